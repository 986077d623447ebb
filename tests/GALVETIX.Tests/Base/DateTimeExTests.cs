/*
 * Checks that DateTimeEx keeps one instant across its UTC and local views, and across arithmetic.
 * Its binary, XML, raw-binary and JSON forms must each round-trip to an equal value. It also
 * checks what the readers do with unreadable input, and that the MinValue and MaxValue extremes
 * keep their DateTime ticks.
 */
using System;
using System.IO;
using GALVETIX.Time;
using Newtonsoft.Json;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class DateTimeExTests
    {
        [Fact]
        public void LocalAndUtcParts_NameTheSameInstant()
        {
            var utc = new DateTimeEx(2000, 1, 22, 15, 45, 32, DateTimeExKind.Utc);
            // Built from the local DateTime, and still equal to utc, so equality compares instants
            // rather than fields.
            var local = new DateTimeEx(utc.LocalDateTime);

            Assert.Equal(new DateTime(2000, 1, 22, 15, 45, 32, DateTimeKind.Utc), utc.UtcDateTime);
            Assert.Equal(utc, local);
            Assert.Equal(utc.UtcDateTime.ToLocalTime(), local.LocalDateTime);
            // Subtracting two values gives a TimeSpan, here exactly 2 h.
            Assert.Equal(TimeSpan.FromHours(2), utc.AddHours(2) - utc);
        }

        [Fact]
        public void BinaryAndXmlForms_RoundTrip()
        {
            // The 123 ms makes each round trip also prove that sub-second precision is kept.
            var value = new DateTimeEx(2005, 1, 10, 8, 30, 0, DateTimeExKind.Utc).AddMilliseconds(123);
            var mem = new MemoryStream();
            value.Serialize(new BinaryWriter(mem));
            mem.Position = 0;

            Assert.Equal(value, DateTimeEx.Deserialize(new BinaryReader(mem), false));
            Assert.Equal(value, DateTimeEx.DeserializeXml(value.SerializeXml(), DateTimeEx.MinValue));
            Assert.Equal(value, DateTimeEx.FromBinary(value.ToBinary()));
            // The value goes through the nullable type, so the JSON converter must handle
            // DateTimeEx? as well.
            Assert.Equal(value, JsonConvert.DeserializeObject<DateTimeEx?>(JsonConvert.SerializeObject((DateTimeEx?)value)));
        }

        [Fact]
        public void UnreadableInput_GivesTheDefaultOrIsRefused()
        {
            // Unparseable XML text gives back the default passed in, and a null default with null
            // text gives null.
            Assert.Equal(DateTimeEx.MinValue, DateTimeEx.DeserializeXml("not a date", DateTimeEx.MinValue));
            Assert.Null(DateTimeEx.DeserializeXml(null, null));

            var mem = new MemoryStream();
            // long.MaxValue is a binary form that Deserialize refuses with InvalidDataException
            // rather than clamping.
            new BinaryWriter(mem).Write(long.MaxValue);
            mem.Position = 0;
            Assert.Throws<InvalidDataException>(() => DateTimeEx.Deserialize(new BinaryReader(mem)));
        }

        [Fact]
        public void MinAndMaxValue_KeepTheirLocalView()
        {
            // The local views of the extremes keep the DateTime tick values and are not moved by
            // the time-zone offset.
            Assert.Equal(DateTime.MinValue.Ticks, DateTimeEx.MinValue.LocalDateTime.Ticks);
            Assert.Equal(DateTime.MaxValue.Ticks, DateTimeEx.MaxValue.LocalDateTime.Ticks);
            Assert.Equal(DateTimeEx.MinValue, new DateTimeEx(DateTime.MinValue));
        }
    }
}
