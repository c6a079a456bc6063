/*
 * A Json.NET converter for double and decimal values, nullable or not. It writes whole numbers
 * with no fractional part and other values with invariant culture, and it reads JSON values back
 * into the requested type.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;

namespace GarbeVik.TaxReports
{
    public class TrimNumberConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(double) ||
                   objectType == typeof(double?) ||
                   objectType == typeof(decimal) ||
                   objectType == typeof(decimal?);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value == null)
            {
                writer.WriteNull();
                return;
            }

            // A double is first converted to decimal, so the whole-number test and the output both
            // use decimal.
            decimal v = Convert.ToDecimal(value);

            // If no decimal part → write as integer
            if (v % 1 == 0)
            {
                // For example, 12.0 gives 12 % 1 == 0 and is written as 12.
                writer.WriteRawValue(Convert.ToInt64(v).ToString(CultureInfo.InvariantCulture));
                return;
            }

            // Otherwise write with dot (.) and no trailing zeros
            writer.WriteRawValue(v.ToString(CultureInfo.InvariantCulture));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.Value == null)
                return null;

            // Decimal targets use Convert.ToDecimal and all other handled types get a double; a
            // JSON null gives null.
            if (objectType == typeof(decimal) || objectType == typeof(decimal?))
                return Convert.ToDecimal(reader.Value);

            return Convert.ToDouble(reader.Value);
        }
    }
}
