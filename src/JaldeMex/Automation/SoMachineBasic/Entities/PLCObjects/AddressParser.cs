using System.Globalization;
using System.Text.RegularExpressions;

namespace JaldeMex.Automation.SoMachineBasic.Entities.PLCObjects
{
    /// <summary>
    /// Extracts the numbers of a PLC address such as %MW12, %SBR1.3 or %SC3.V5.
    /// </summary>
    public static class AddressParser
    {
        private static readonly Regex Number = new Regex(@"\d+", RegexOptions.CultureInvariant);

        /// <summary>
        /// The first number of the address, the object index: 12 in %MW12, 3 in %SC3.V5.
        /// </summary>
        public static bool ExtractIndexFromVariable(string variable, out int index)
        {
            return TryParse(variable, false, out index);
        }

        /// <summary>
        /// The last number of the address, the element index: 5 in %SC3.V5, 12 in %MW12.
        /// </summary>
        public static bool ExtractLastIndexFromVariable(string variable, out int index)
        {
            return TryParse(variable, true, out index);
        }

        private static bool TryParse(string variable, bool last, out int index)
        {
            index = 0;
            if (string.IsNullOrEmpty(variable))
            {
                return false;
            }
            MatchCollection matches = Number.Matches(variable);
            if (matches.Count == 0)
            {
                return false;
            }
            Match match = last ? matches[matches.Count - 1] : matches[0];
            return int.TryParse(match.Value, NumberStyles.None, CultureInfo.InvariantCulture, out index);
        }
    }
}
