/*
 * Pins how JsonDateTimeConverter reads and writes nullable dates. Unparseable or blank strings
 * become the SQL Server minimum date, and JSON null stays null. Bare or quoted integers are read
 * as Unix time. Written values are clamped to that minimum and formatted as yyyy-MM-dd HH:mm:ss.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Data.SqlTypes;
using Xunit;

namespace VelraTro.Security.Upstream.JZ.Tests
{
    public class JsonDateTimeConverterTests
    {
        private static DateTime? Read(string json) => JsonConvert.DeserializeObject<DateTime?>(json, new JsonDateTimeConverter());

        [Fact]
        public void ReadFallsBackToTheSqlMinimumAndPicksTheUnitByDigitCount()
        {
            var min = SqlDateTime.MinValue.Value;

            Assert.Equal(min, Read("\"not a date\""));
            Assert.Equal(min, Read("\" \""));
            Assert.Null(Read("null"));
            // Ten digits are read as seconds and thirteen as milliseconds, both converted to local
            // time. The quoted copy shows that digit strings take the same path.
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1609459200).LocalDateTime, Read("1609459200"));
            Assert.Equal(DateTimeOffset.FromUnixTimeMilliseconds(1609459200123).LocalDateTime, Read("1609459200123"));
            Assert.Equal(DateTimeOffset.FromUnixTimeSeconds(1609459200).LocalDateTime, Read("\"1609459200\""));
            Assert.Equal(new DateTime(2026, 3, 4, 5, 6, 7), Read("\"2026-03-04 05:06:07\""));
        }

        [Fact]
        public void WriteClampsToTheSqlMinimum()
        {
            var converter = new JsonDateTimeConverter();

            // DateTime(1,1,1) lies before SqlDateTime.MinValue, so it is written as 1753-01-01.
            Assert.Equal("\"1753-01-01 00:00:00\"", JsonConvert.SerializeObject(new DateTime(1, 1, 1), converter));
            Assert.Equal("\"2026-03-04 05:06:07\"", JsonConvert.SerializeObject(new DateTime(2026, 3, 4, 5, 6, 7), converter));
        }
    }
}
