/*
 * Translates enum members to and from their file text, using the StringValue attribute where one
 * is present. Each lookup reflects over the enum's fields, and parsing takes the first member
 * whose text matches exactly and case-sensitively.
 */
using System;
using System.Linq;
using System.Reflection;

namespace JaldeMex.Automation.SoMachineBasic.Common.CommonCore
{
    /// <summary>
    /// Maps enum members to their StringValue text (the member name where none is given) and back.
    /// </summary>
    public static class StringEnum
    {
        public static string GetStringValue(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            var attribute = field == null ? null : field.GetCustomAttribute<StringValueAttribute>();
            // Values with no field of their own, such as undefined numbers or flag combinations,
            // fall back to ToString.
            return attribute == null ? value.ToString() : attribute.Value;
        }

        public static bool IsStringDefined(Type enumType, string stringValue)
        {
            return Find(enumType, stringValue) != null;
        }

        public static object Parse(Type enumType, string stringValue)
        {
            object value = Find(enumType, stringValue);
            if (value == null)
            {
                throw new ArgumentException(stringValue, "stringValue");
            }

            return value;
        }

        private static object Find(Type enumType, string stringValue)
        {
            // Example: for UserLabelLanguageCode, "en" finds English, while "English" finds
            // nothing because the attribute replaces the name.
            return Enum.GetValues(enumType).Cast<Enum>().FirstOrDefault(value => GetStringValue(value) == stringValue);
        }
    }
}
