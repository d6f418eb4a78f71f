/*
 * Builds read-only SecureString values from text and turns them back into plain strings;
 * Decode(Initialize("example")) returns "example".
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonHelper
{
    /// <summary>
    /// Converts between plain strings and SecureString.
    /// </summary>
    public static class SStringHelper
    {
        public static SecureString Initialize(string value)
        {
            var secureString = new SecureString();
            // Null input yields an empty SecureString rather than an exception.
            foreach (char character in value ?? string.Empty)
            {
                secureString.AppendChar(character);
            }

            // After this, AppendChar or any other change throws InvalidOperationException.
            secureString.MakeReadOnly();
            return secureString;
        }

        public static string Decode(this SecureString value)
        {
            if (value == null)
            {
                return null;
            }

            IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                return Marshal.PtrToStringUni(pointer, value.Length);
            }
            finally
            {
                // The unmanaged copy is zeroed and freed even if building the string throws.
                Marshal.ZeroFreeGlobalAllocUnicode(pointer);
            }
        }
    }
}
