using System;
using System.ComponentModel;
using System.Reflection;

namespace IxneTor
{
    public static class PrintLibHelper
    {
        /// <summary>
        /// Returns the text of the first Description attribute, or else the enum name. Combined
        /// flags or undefined values match no field and fall back to ToString. A null argument
        /// throws.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fi = value.GetType().GetField(value.ToString());

            if (fi != null)
            {
                DescriptionAttribute[] attributes =
                    (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

                if (attributes != null && attributes.Length > 0)
                    return attributes[0].Description;
            }

            return value.ToString();
        }
    }
}
