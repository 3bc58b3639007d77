/*
 * A Json.NET converter that reads dates from JSON date tokens, Unix timestamps given as numbers or
 * digit strings, and date text, turning each into local time. It writes DateTime and
 * DateTimeOffset as plain "yyyy-MM-dd HH:mm:ss" text. Only a JSON null reads as null; blank text,
 * unparsable text and other token types read as SqlDateTime.MinValue (1753-01-01). Writes raise
 * earlier dates to that same minimum, so reading and writing share one floor.
 */
using VelraTro.Security.Upstream.JZ;

using Newtonsoft.Json;

using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Newtonsoft.Json.Converters
{
    /// <summary>
    /// 系统时间转换器。
    /// </summary>
    internal class JsonDateTimeConverter
        : DateTimeConverterBase
    {
        /// <summary>
        /// An optional sign and then digits only, so "1600000000" counts as a timestamp but "1.6e9"
        /// or " 123" do not.
        /// </summary>
        private const string REGEX_NUMBERIC = "^[+-]?[0-9]+$";

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            if (reader.TokenType == JsonToken.Date)
                return ((DateTime)reader.Value).ToLocalTime();

            long ticks;
            string dt;

            if (reader.TokenType == JsonToken.Integer)
            {
                ticks = reader.Value != null ? (long)reader.Value : 0L;
                return ToDateTime(ticks);
            }

            if (reader.TokenType == JsonToken.String)
            {
                dt = reader.Value.ToString();

                if (string.IsNullOrWhiteSpace(dt))
                    return SqlDateTime.MinValue.Value;

                // A digit string is treated as a timestamp; digits beyond the range of long make
                // Convert.ToInt64 throw OverflowException.
                if (IsNumeric(dt))
                {
                    ticks = Convert.ToInt64(dt);
                    return ToDateTime(ticks);
                }

                DateTime result = SqlDateTime.MinValue.Value;
                // Parsed with the current culture's formats; text without a zone is taken as local
                // time, and text carrying an offset ends up in local time.
                if (DateTime.TryParse(dt, CultureInfo.CurrentCulture.DateTimeFormat, DateTimeStyles.AssumeLocal, out result))
                    return result.ToLocalTime();
                // TryParse leaves result as default(DateTime) when it fails, so the SQL minimum is
                // returned explicitly.
                return SqlDateTime.MinValue.Value;
            }

            // Any other token, such as a boolean or a float, also gives the minimum instead of an
            // error.
            return SqlDateTime.MinValue.Value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var result = String.Empty;

            if (value is DateTime) // DateTime
            {
                DateTime d = (DateTime)value;
                // Dates before 1753-01-01 are written as 1753-01-01 00:00:00.
                if (d < SqlDateTime.MinValue.Value)
                    d = SqlDateTime.MinValue.Value;
                // Kind and fractional seconds are dropped, so a value that is written and read
                // back loses its sub-second part.
                result = d.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else if (value is DateTimeOffset)// DateTimeOffset
            {
                DateTimeOffset d = (DateTimeOffset)value;
                // Only the clock value is compared and written; the offset is ignored.
                if (d.DateTime < SqlDateTime.MinValue.Value)
                    d = SqlDateTime.MinValue.Value;
                result = d.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                // Values of any other type throw instead of being written.
                throw new Exception("时间格式错误.2");
            }

            writer.WriteValue(result);
        }

        /// <summary>
        /// 是否为数字。
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool IsNumeric(string value)
        {
            var regex = new Regex(REGEX_NUMBERIC);
            return regex.IsMatch(value);
        }

        /// <summary>
        /// 转换为时间。
        /// </summary>
        /// <param name="ticks"></param>
        /// <returns></returns>
        private DateTime ToDateTime(long ticks)
        {
            // The length of the decimal text picks the unit: 1600000000 (10 digits) is read as
            // seconds and 1600000000000 (13 digits) as milliseconds, and both give the same
            // instant. A minus sign counts toward the length.
            var dt = ticks.ToString().Length <= 10
                   ? DateTimeOffset.FromUnixTimeSeconds(ticks)
                   : DateTimeOffset.FromUnixTimeMilliseconds(ticks);
            return dt.ToLocalTime().DateTime;
        }
    }
}
