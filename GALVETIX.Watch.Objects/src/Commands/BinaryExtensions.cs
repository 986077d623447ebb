/*
 * Provides paired write and read extension methods for a compact binary format built on
 * BinaryWriter and BinaryReader. Nullable and reference values are preceded by a one-byte presence
 * flag, and collections by that flag plus an Int32 count, so null and empty stay distinct: null
 * writes only false, while an empty list writes true and then 0. Nothing in the stream names the
 * type, so data must be read back with the matching Ex reader in exactly the order it was written.
 * Readers of sized collections check the count against the bytes left in a seekable stream before
 * allocating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Media;
using GALVETIX.Shared.Common;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Commands
{
    public static class BinaryExtensions
    {
        /// <summary>
        /// Layout is a bool flag, then the four-byte value only when present, so 5 takes 1 + 4 = 5
        /// bytes and null takes 1 byte. The double, uint, bool, Color and Guid nullable overloads
        /// below follow the same pattern.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, int? i)
        {
            writer.Write(i.HasValue);
            if (i.HasValue)
            {
                writer.Write(i.Value);
            }
        }

        /// <summary>
        /// Reads the flag first; false returns null without consuming any further bytes, which
        /// matches what ExWrite wrote.
        /// </summary>
        public static int? ExReadNullableInt(this BinaryReader reader)
        {
            if (!reader.ReadBoolean())
            {
                return null;
            }

            return reader.ReadInt32();
        }

        public static void ExWrite(this BinaryWriter writer, double? d)
        {
            writer.Write(d.HasValue);
            if (d.HasValue)
            {
                writer.Write(d.Value);
            }
        }

        public static double? ExReadNullableDouble(this BinaryReader reader)
        {
            if (!reader.ReadBoolean())
            {
                return null;
            }

            return reader.ReadDouble();
        }

        public static void ExWrite(this BinaryWriter writer, uint? u)
        {
            writer.Write(u.HasValue);
            if (u.HasValue)
            {
                writer.Write(u.Value);
            }
        }

        public static uint? ExReadNullableUint(this BinaryReader reader)
        {
            if (!reader.ReadBoolean())
            {
                return null;
            }

            return reader.ReadUInt32();
        }

        public static void ExWrite(this BinaryWriter writer, bool? b)
        {
            writer.Write(b.HasValue);
            if (b.HasValue)
            {
                writer.Write(b.Value);
            }
        }

        public static bool? ExReadNullableBool(this BinaryReader reader)
        {
            if (!reader.ReadBoolean())
            {
                return null;
            }

            return reader.ReadBoolean();
        }

        /// <summary>
        /// Writes the presence flag and count, and returns false for a null count so callers stop
        /// before iterating a null collection.
        /// </summary>
        public static bool ExWriteCount(this BinaryWriter writer, int? c)
        {
            ExWrite(writer, c);
            return c.HasValue;
        }

        /// <summary>
        /// A false flag gives c = 0 and a false result, letting callers return null rather than an
        /// empty collection; a negative count throws InvalidDataException.
        /// </summary>
        public static bool ExReadCount(this BinaryReader reader, out int c)
        {
            if (reader.ReadBoolean())
            {
                c = reader.ReadInt32();
                if (c < 0)
                {
                    throw new InvalidDataException("Negative item count.");
                }
                return true;
            }
            c = 0;
            return false;
        }

        /// <summary>
        /// Guards allocation on seekable streams: count times the smallest byte size of one item
        /// must fit in the remaining length, otherwise EndOfStreamException is thrown. The long
        /// cast keeps the product from overflowing int; for example, 200,000,000 double pairs need
        /// 3.2e9 bytes, which is beyond int range. When the stream is missing or can't seek, the
        /// check is skipped and the count is returned unchanged.
        /// </summary>
        private static int ExCheckCount(BinaryReader reader, int count, int minItemSize)
        {
            var stream = reader.BaseStream;
            if (stream != null && stream.CanSeek && (long)count * minItemSize > stream.Length - stream.Position)
            {
                throw new EndOfStreamException();
            }

            return count;
        }

        /// <summary>
        /// Each item writes itself through Serialize; the matching reader is ExReadList&lt;T&gt;,
        /// which needs T to have a parameterless constructor.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, IList<ISerializableObject> list)
        {
            if (!ExWriteCount(writer, list?.Count))
            {
                return;
            }

            foreach (var o in list)
            {
                o.Serialize(writer);
            }
        }

        /// <summary>
        /// The write delegate must produce exactly the bytes that the fabric delegate passed to
        /// ExReadList later consumes.
        /// </summary>
        public static void ExWrite<T>(this BinaryWriter writer, IList<T> list, Action<BinaryWriter, T> write)
        {
            if (!ExWriteCount(writer, list?.Count))
            {
                return;
            }

            foreach (var o in list)
            {
                write(writer, o);
            }
        }

        /// <summary>
        /// Builds each item with new T() and lets it read its own fields, so items must have been
        /// written by their own Serialize in the same order.
        /// </summary>
        public static List<T> ExReadList<T>(this BinaryReader reader)
            where T : ISerializableObject, new()
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            var list = new List<T>();
            for (var i = 0; i < count; i++)
            {
                var o = new T();
                o.Deserialize(reader);
                list.Add(o);
            }

            return list;
        }

        /// <summary>
        /// The fabric delegate is called once per item and must consume exactly the bytes that item
        /// took when written.
        /// </summary>
        public static List<T> ExReadList<T>(this BinaryReader reader, Func<BinaryReader, T> fabric)
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            var list = new List<T>();
            for (var i = 0; i < count; i++)
            {
                var o = fabric(reader);
                list.Add(o);
            }

            return list;
        }

        public static void ExWrite(this BinaryWriter writer, List<(double, double)> list)
        {
            if (!ExWriteCount(writer, list?.Count))
            {
                return;
            }

            foreach (var o in list)
            {
                ExWrite(writer, o);
            }
        }

        /// <summary>
        /// Each pair is two doubles, 16 bytes, which is the minimum item size passed to
        /// ExCheckCount.
        /// </summary>
        public static List<(double, double)> ExReadListDoubleDouble(this BinaryReader reader)
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            var list = new List<(double, double)>(ExCheckCount(reader, count, 16));
            for (var i = 0; i < count; i++)
            {
                list.Add(ExReadDoublePair(reader));
            }

            return list;
        }

        public static void ExWrite(this BinaryWriter writer, List<string> list)
        {
            if (!ExWriteCount(writer, list?.Count))
            {
                return;
            }

            foreach (var s in list)
            {
                ExWrite(writer, s);
            }
        }

        /// <summary>
        /// Each string costs at least its one-byte flag, hence the minimum of 1; entries written as
        /// null or blank come back as null.
        /// </summary>
        public static List<string> ExReadListString(this BinaryReader reader)
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            var list = new List<string>(ExCheckCount(reader, count, 1));
            for (var i = 0; i < count; i++)
            {
                list.Add(ExReadString(reader));
            }

            return list;
        }

        /// <summary>
        /// Null, empty and whitespace-only strings all write a false flag and read back as null, so
        /// "  " does not round-trip. Otherwise BinaryWriter writes a length-prefixed UTF-8 string.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, string s)
        {
            writer.Write(!string.IsNullOrWhiteSpace(s));
            if (!string.IsNullOrWhiteSpace(s))
            {
                writer.Write(s);
            }
        }

        public static string ExReadString(this BinaryReader reader)
        {
            return reader.ReadBoolean() ? reader.ReadString() : null;
        }

        /// <summary>
        /// Writes Major, Minor, Build and Revision as four Int32s; the unset parts of a Version are
        /// -1 and are written that way.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, Version v)
        {
            writer.Write(v != null);
            if (v != null)
            {
                writer.Write(v.Major);
                writer.Write(v.Minor);
                writer.Write(v.Build);
                writer.Write(v.Revision);
            }
        }

        public static Version ExReadVersion(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                var major = reader.ReadInt32();
                var minor = reader.ReadInt32();
                var build = reader.ReadInt32();
                var revision = reader.ReadInt32();

                // Version rejects negative components, so negative parts are dropped by picking a
                // shorter constructor. For example, Version(1, 2) is written as 1, 2, -1, -1 and
                // read back as Version(1, 2); Version(1, 2, 3) is written as 1, 2, 3, -1 and read
                // back as Version(1, 2, 3).
                if (build < 0 || revision < 0)
                {
                    return build >= 0 ? new Version(major, minor, build) : new Version(major, minor);
                }

                return new Version(major, minor, build, revision);
            }
            return null;
        }

        /// <summary>
        /// Bytes are written one at a time after the flag and count, so the layout is the same as
        /// the other list formats.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, byte[] bytes)
        {
            if (!ExWriteCount(writer, bytes?.Length))
            {
                return;
            }

            foreach (var b in bytes)
            {
                writer.Write(b);
            }
        }

        public static byte[] ExReadByteArray(this BinaryReader reader)
        {
            if (ExReadCount(reader, out var count))
            {
                // A count larger than the remaining bytes of a seekable stream throws before the
                // array is allocated.
                var bytes = new byte[ExCheckCount(reader, count, 1)];
                for (var i = 0; i < count; i++)
                {
                    bytes[i] = reader.ReadByte();
                }

                return bytes;
            }
            return null;
        }

        /// <summary>
        /// An address carries two flags: its own, then the presence flag of its byte array followed
        /// by the length. An IPv4 address therefore takes 1 + 1 + 4 + 4 = 10 bytes.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, IPAddress ip)
        {
            writer.Write(ip != null);
            if (ip != null)
            {
                ExWrite(writer, ip.GetAddressBytes());
            }
        }

        public static IPAddress ExReadIpAddress(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return new IPAddress(ExReadByteArray(reader));
            }
            return null;
        }
        /// <summary>
        /// Layout is a flag, then the address in its own format, then the port as an Int32, so an
        /// IPv4 endpoint takes 1 + 10 + 4 = 15 bytes.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, IPEndPoint endpoint)
        {
            writer.Write(endpoint != null);
            if (endpoint != null)
            {
                ExWrite(writer, endpoint.Address);
                writer.Write(endpoint.Port);
            }
        }

        public static IPEndPoint ExReadIpEndPoint(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return new IPEndPoint(ExReadIpAddress(reader), reader.ReadInt32());
            }
            return null;
        }

        /// <summary>
        /// Stored as raw Int64 ticks with no presence flag, so every TimeSpan takes 8 bytes.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, TimeSpan ts)
        {
            writer.Write(ts.Ticks);
        }

        public static TimeSpan ExReadTimeSpan(this BinaryReader reader)
        {
            return new(reader.ReadInt64());
        }

        /// <summary>
        /// Every enum value is widened to eight bytes. Enums based on ulong convert directly; all
        /// others go through long and are reinterpreted as ulong unchecked, so a value of -1 is
        /// stored as 0xFFFFFFFFFFFFFFFF.
        /// </summary>
        public static void ExWrite<T>(this BinaryWriter writer, T? e)
            where T : struct, Enum
        {
            writer.Write(e.HasValue);
            if (e != null)
            {
                writer.Write(Enum.GetUnderlyingType(typeof(T)) == typeof(ulong)
                    ? Convert.ToUInt64(e.Value)
                    : unchecked((ulong)Convert.ToInt64(e.Value)));
            }
        }

        /// <summary>
        /// Reads the eight-byte value written by ExWrite and converts it back with Enum.ToObject,
        /// which returns values not defined in T as they are.
        /// </summary>
        public static T? ExReadEnum<T>(this BinaryReader reader)
            where T : struct, Enum
        {
            if (reader.ReadBoolean())
            {
                var u = reader.ReadUInt64();
                return (T)Enum.ToObject(typeof(T), u);
            }
            return null;
        }

        /// <summary>
        /// Fixed eight bytes: two Int32s with no flag, with Item1 written first.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, (int, int) t)
        {
            writer.Write(t.Item1);
            writer.Write(t.Item2);
        }

        /// <summary>
        /// Tuple elements are evaluated left to right, so the first ReadInt32 fills Item1, matching
        /// the write order.
        /// </summary>
        public static (int, int) ExReadInt32Pair(this BinaryReader reader)
        {
            return (reader.ReadInt32(), reader.ReadInt32());
        }

        public static void ExWrite(this BinaryWriter writer, (double, double) t)
        {
            writer.Write(t.Item1);
            writer.Write(t.Item2);
        }

        public static (double, double) ExReadDoublePair(this BinaryReader reader)
        {
            return (reader.ReadDouble(), reader.ReadDouble());
        }


        /// <summary>
        /// The int has no flag but the string carries one, so a null or blank Item2 reads back as
        /// null.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, (int, string) t)
        {
            writer.Write(t.Item1);
            ExWrite(writer, t.Item2);
        }

        public static (int, string) ExReadIntStringPair(this BinaryReader reader)
        {
            var i = reader.ReadInt32();
            var s = ExReadString(reader);
            return new(i,s);
        }

        /// <summary>
        /// Written in A, R, G, B order as four bytes with no flag. ExReadColor relies on
        /// object-initializer assignments running left to right to read them back in that order.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, Color color)
        {
            writer.Write(color.A);
            writer.Write(color.R);
            writer.Write(color.G);
            writer.Write(color.B);
        }

        public static Color ExReadColor(this BinaryReader reader)
        {
            return new() {A = reader.ReadByte(), R = reader.ReadByte(), G = reader.ReadByte(), B = reader.ReadByte()};
        }

        public static void ExWrite(this BinaryWriter writer, Color? color)
        {
            writer.Write(color.HasValue);
            if (color.HasValue)
            {
                writer.Write(color.Value.A);
                writer.Write(color.Value.R);
                writer.Write(color.Value.G);
                writer.Write(color.Value.B);
            }
        }

        public static Color? ExReadNullableColor(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return new Color {A = reader.ReadByte(), R = reader.ReadByte(), G = reader.ReadByte(), B = reader.ReadByte()};
            }
            return null;
        }

        /// <summary>
        /// Guid.ToByteArray gives 16 bytes and ExReadGuid reads 16. If the stream ends early,
        /// ReadBytes returns fewer bytes and the Guid constructor throws.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, Guid guid)
        {
            writer.Write(guid.ToByteArray());
        }

        public static Guid ExReadGuid(this BinaryReader reader)
        {
            return new(reader.ReadBytes(16));
        }

        public static void ExWrite(this BinaryWriter writer, Guid? guid)
        {
            writer.Write(guid.HasValue);
            if (guid.HasValue)
            {
                ExWrite(writer, guid.Value);
            }
        }

        public static Guid? ExReadNullableGuid(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return ExReadGuid(reader);
            }
            return null;
        }

        /// <summary>
        /// Each entry is the key then the value, eight bytes, which is the minimum item size used
        /// by ExReadDictionaryInt.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, Dictionary<int, int> dict)
        {
            if (!ExWriteCount(writer, dict?.Count))
            {
                return;
            }

            foreach (var o in dict)
            {
                writer.Write(o.Key);
                writer.Write(o.Value);
            }
        }

        public static Dictionary<int, int> ExReadDictionaryInt(this BinaryReader reader)
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            var dict = new Dictionary<int, int>(ExCheckCount(reader, count, 8));
            for (var i = 0; i < count; i++)
            {
                var k = reader.ReadInt32();
                var v = reader.ReadInt32();
                // Assigning through the indexer instead of Add means a repeated key keeps its last
                // value rather than throwing; the other dictionary readers behave the same way.
                dict[k] = v;
            }

            return dict;
        }
 
        public static void ExWrite(this BinaryWriter writer, Dictionary<int, string> dict)
        {
            if (!ExWriteCount(writer, dict?.Count))
            {
                return;
            }

            foreach (var o in dict)
            {
                writer.Write(o.Key);
                ExWrite(writer, o.Value);
            }
        }

        public static Dictionary<int, string> ExReadDictionaryString(this BinaryReader reader)
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            // Minimum 5 bytes per entry: a four-byte key plus the value's flag.
            var dict = new Dictionary<int, string>(ExCheckCount(reader, count, 5));
            for (var i = 0; i < count; i++)
            {
                var k = reader.ReadInt32();
                var v = ExReadString(reader);
                dict[k] = v;
            }

            return dict;
        }

        /// <summary>
        /// Keys are written with plain BinaryWriter.Write and no flag, while values keep their
        /// flag; the reader mirrors this by using ReadString for the key.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, IDictionary<string, string> dict)
        {
            if (!ExWriteCount(writer, dict?.Count))
            {
                return;
            }

            foreach (var o in dict)
            {
                writer.Write(o.Key);
                ExWrite(writer, o.Value);
            }
        }

        public static Dictionary<string, string> ExReadDictionaryStringString(this BinaryReader reader)
        {
            if (!ExReadCount(reader, out var count))
            {
                return null;
            }

            // Minimum 2 bytes per entry: a string key needs at least its one-byte length prefix,
            // and the value needs at least its flag.
            var dict = new Dictionary<string, string>(ExCheckCount(reader, count, 2));
            for (var i = 0; i < count; i++)
            {
                var k = reader.ReadString();
                var v = ExReadString(reader);
                dict[k] = v;
            }

            return dict;
        }

        /// <summary>
        /// A flag precedes the DateTimeEx's own serialized form, which is read back only when the
        /// flag is true.
        /// </summary>
        public static void ExWrite(this BinaryWriter writer, DateTimeEx? dte)
        {
            writer.Write(dte.HasValue);
            if (dte.HasValue)
            {
                dte.Value.Serialize(writer);
            }
        }

        public static DateTimeEx? ExReadNullableDateTimeEx(this BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                return DateTimeEx.Deserialize(reader, false);
            }
            return null;
        }
    }
}
