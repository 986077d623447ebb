/*
 * Defines the shared part of a family of diagnostic messages and the binary form they share.
 * ToBinary writes a format version, a type tag chosen from the runtime subtype, and every shared
 * field, with each optional field behind a presence flag. It then writes the subtype's own fields
 * through ToBinaryProtected. FromBinary reverses this: it reads the version and tag, creates the
 * matching subtype, fills the shared fields with the reader for that version, and passes the rest
 * of the stream to the subtype's FromBinary, so the write order and both read orders must stay in
 * step. Update copies the shared fields from another message, and Dump renders one fixed-width
 * text line that each subtype extends through OnDump.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using GALVETIX.Shared;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax.Enums;

namespace GALVETIX.Watch.Objects.TrboSystem.Diagnostics.CapMax
{
    /// <summary>
    /// Subtypes add their fields by implementing ToBinaryProtected, FromBinary and OnDump; the
    /// static FromBinary only constructs the five subtypes listed in its switch.
    /// </summary>
    public abstract class AtiaMessage
    {
        /// <summary>
        /// ToBinary always writes this version, while FromBinary also still reads version 1 data,
        /// whose layout has no Wid.
        /// </summary>
        public const Int32 VERSION = 2;
        public WatchKey Wid { get; set; }

        public Guid ApplicationId { get; set; }

        public String SystemAlias { get; set; }

        public IPEndPoint IPEndPoint { get; set; }

        public Int32 DestUniqueID { get; set; }

        public DateTimeEx EventTime { get; set; }

        public RoleInfo RoleInfo { get; set; }

        public Boolean? IsPrimary { get; set; }

        public Byte? RepeaterId { get; set; }

        public AppTypeId? AppTypeId { get; set; }

        public Byte? ServerId { get; set; }

        public Int32? SiteId { get; set; }

        public Int32 Value { get; set; }

        public Int32? CSN { get; set; }

        public Int32? Src { get; set; }

        public Int32? Tgt { get; set; }

        public Int32? SiteAllCallSiteId { get; set; }

        public Byte[] ToBinary()
        {
            using (var ms = new MemoryStream())
            using (var writer = new BinaryWriter(ms))
            {
                // The version goes first so that FromBinary can pick a layout before reading
                // anything else.
                writer.Write(VERSION); // Version
                // Serialize type and version first
                switch (this)
                {
                    // QueuedMessage must be tested before TcStatus: it derives from TcStatus, so
                    // with the cases swapped it would be tagged as a TcStatus and read back as
                    // one, without its own fields.
                    case QueuedMessage _: writer.Write((Int32)SerializedObjectType.QueMessage); break;
                    case TcStatus _: writer.Write((Int32)SerializedObjectType.TcStatus); break;
                    case CallStatus _: writer.Write((Int32)SerializedObjectType.CallStatus); break;
                    case DataGwStatus _: writer.Write((Int32)SerializedObjectType.DataGwStatus); break;
                    case RepeaterState _: writer.Write((Int32)SerializedObjectType.RepeaterState); break;
                }
                // Guid.ToByteArray gives 16 bytes, which is why both readers call ReadBytes(16).
                writer.Write(ApplicationId.ToByteArray());
                Wid.Serialize(writer);
                // An optional value is written as a one-byte presence flag, followed by the value
                // only when it is present; the readers test the same flag before reading, so a
                // null value takes one byte.
                writer.Write(SystemAlias != null);
                if (SystemAlias != null)
                {
                    writer.Write(SystemAlias);
                }
                writer.Write(IPEndPoint != null);
                if (IPEndPoint != null)
                {
                    // The address is stored as text and the port as an Int32; the readers rebuild
                    // the endpoint with IPAddress.Parse.
                    writer.Write(IPEndPoint.Address.ToString());
                    writer.Write(IPEndPoint.Port);
                }
                writer.Write(DestUniqueID);
                // EventTime and Wid serialize themselves; the readers call DateTimeEx.Deserialize
                // and WatchKey.FromBinary at the matching positions.
                EventTime.Serialize(writer);
                // Enum values are stored as their Int32 numbers, so renumbering RoleInfo or
                // AppTypeId members changes how stored data is read back.
                writer.Write((Int32)RoleInfo);
                writer.Write(IsPrimary.HasValue);
                if (IsPrimary.HasValue)
                {
                    writer.Write(IsPrimary.Value);
                }
                writer.Write(RepeaterId.HasValue);
                if (RepeaterId.HasValue)
                {
                    writer.Write(RepeaterId.Value);
                }
                writer.Write(AppTypeId.HasValue);
                if (AppTypeId.HasValue)
                {
                    writer.Write((Int32)AppTypeId.Value);
                }
                writer.Write(ServerId.HasValue);
                if (ServerId.HasValue)
                {
                    writer.Write(ServerId.Value);
                }
                writer.Write(SiteId.HasValue);
                if (SiteId.HasValue)
                {
                    writer.Write(SiteId.Value);
                }
                writer.Write(Value);
                writer.Write(CSN.HasValue);
                if (CSN.HasValue)
                {
                    writer.Write(CSN.Value);
                }
                writer.Write(Src.HasValue);
                if (Src.HasValue)
                {
                    writer.Write(Src.Value);
                }
                writer.Write(Tgt.HasValue);
                if (Tgt.HasValue)
                {
                    writer.Write(Tgt.Value);
                }
                writer.Write(SiteAllCallSiteId.HasValue);
                if (SiteAllCallSiteId.HasValue)
                {
                    writer.Write(SiteAllCallSiteId.Value);
                }
                // Subtype fields come after every shared field, and the subtype's FromBinary runs
                // once the shared fields have been read, at the same stream position.
                ToBinaryProtected(writer);
                // Closing the writer also closes the MemoryStream, but MemoryStream.ToArray still
                // returns the buffered bytes after it is closed.
                writer.Close();
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Throws InvalidDataException for an unknown version or type tag; a truncated buffer makes
        /// the BinaryReader throw partway through reading.
        /// </summary>
        public static AtiaMessage FromBinary(Byte[] data)
        {
            using (var ms = new MemoryStream(data))
            using (var reader = new BinaryReader(ms))
            {
                var versionCampax = reader.ReadInt32();
                switch (versionCampax)
                {
                    // Version 1 has the version 2 layout except that no Wid follows the
                    // ApplicationId, so such messages come back with Wid left at its default.
                    case 1:
                        {
                            var id = reader.ReadInt32();
                            AtiaMessage res;
                            switch ((SerializedObjectType)id)
                            {
                                case SerializedObjectType.TcStatus: res = new TcStatus(); break;
                                case SerializedObjectType.CallStatus: res = new CallStatus(); break;
                                case SerializedObjectType.DataGwStatus: res = new DataGwStatus(); break;
                                case SerializedObjectType.RepeaterState: res = new RepeaterState(); break;
                                case SerializedObjectType.QueMessage: res = new QueuedMessage(); break;
                                default: throw new InvalidDataException("Unknown campax db binary data type");
                            }

                            res.FromBinaryV1(reader);
                            res.FromBinary(reader);
                            return res;
                        }
                    case 2:
                        {
                            var id = reader.ReadInt32();
                            AtiaMessage res;
                            switch ((SerializedObjectType)id)
                            {
                                case SerializedObjectType.TcStatus: res = new TcStatus(); break;
                                case SerializedObjectType.CallStatus: res = new CallStatus(); break;
                                case SerializedObjectType.DataGwStatus: res = new DataGwStatus(); break;
                                case SerializedObjectType.RepeaterState: res = new RepeaterState(); break;
                                case SerializedObjectType.QueMessage: res = new QueuedMessage(); break;
                                default: throw new InvalidDataException("Unknown campax db binary data type");
                            }

                            res.FromBinaryV2(reader);
                            res.FromBinary(reader);
                            return res;
                        }
                    default: throw new InvalidDataException("Unknown capmax db binary version");
                }
            }
        }

        /// <summary>
        /// Called last by ToBinary; it must write exactly what the subtype's FromBinary reads, in
        /// the same order.
        /// </summary>
        protected abstract void ToBinaryProtected(BinaryWriter writer);

        /// <summary>
        /// Reads the subtype fields that follow the shared ones; it shares its name with the public
        /// static FromBinary but takes a reader.
        /// </summary>
        protected abstract void FromBinary(BinaryReader reader);

        /// <summary>
        /// Reads the version 1 shared layout, which is the ToBinary sequence without Wid.
        /// </summary>
        private void FromBinaryV1(BinaryReader reader)
        {
            ApplicationId = new Guid(reader.ReadBytes(16));
            if (reader.ReadBoolean())
            {
                SystemAlias = reader.ReadString();
            }
            if (reader.ReadBoolean())
            {
                IPEndPoint = new IPEndPoint(IPAddress.Parse(reader.ReadString()), reader.ReadInt32());
            }
            DestUniqueID = reader.ReadInt32();
            EventTime = DateTimeEx.Deserialize(reader);
            RoleInfo = (RoleInfo)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                IsPrimary = reader.ReadBoolean();
            }
            if (reader.ReadBoolean())
            {
                RepeaterId = reader.ReadByte();
            }
            if (reader.ReadBoolean())
            {
                AppTypeId = (AppTypeId)reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                ServerId = reader.ReadByte();
            }
            if (reader.ReadBoolean())
            {
                SiteId = reader.ReadInt32();
            }
            Value = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                CSN = reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                Src = reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                Tgt = reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                SiteAllCallSiteId = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Reads the current shared layout in exactly the order ToBinary writes it; a change to one
        /// must be made to the other as well.
        /// </summary>
        private void FromBinaryV2(BinaryReader reader)
        {
            ApplicationId = new Guid(reader.ReadBytes(16));
            // Wid sits between ApplicationId and SystemAlias, as in ToBinary.
            Wid = WatchKey.FromBinary(reader);
            if (reader.ReadBoolean())
            {
                SystemAlias = reader.ReadString();
            }
            if (reader.ReadBoolean())
            {
                IPEndPoint = new IPEndPoint(IPAddress.Parse(reader.ReadString()), reader.ReadInt32());
            }
            DestUniqueID = reader.ReadInt32();
            EventTime = DateTimeEx.Deserialize(reader);
            RoleInfo = (RoleInfo)reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                IsPrimary = reader.ReadBoolean();
            }
            if (reader.ReadBoolean())
            {
                RepeaterId = reader.ReadByte();
            }
            if (reader.ReadBoolean())
            {
                AppTypeId = (AppTypeId)reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                ServerId = reader.ReadByte();
            }
            if (reader.ReadBoolean())
            {
                SiteId = reader.ReadInt32();
            }
            Value = reader.ReadInt32();
            if (reader.ReadBoolean())
            {
                CSN = reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                Src = reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                Tgt = reader.ReadInt32();
            }
            if (reader.ReadBoolean())
            {
                SiteAllCallSiteId = reader.ReadInt32();
            }
        }

        /// <summary>
        /// Copies only the shared fields and leaves subtype fields alone, so a subtype that needs a
        /// full copy adds its own Update that calls this one.
        /// </summary>
        public void Update(AtiaMessage src)
        {
            Wid = src.Wid;
            ApplicationId = src.ApplicationId;
            SystemAlias = src.SystemAlias;
            // The endpoint is rebuilt from the address bytes and port, so this message does not
            // share the IPEndPoint object with src.
            IPEndPoint = src.IPEndPoint == null ?
                null :
                new IPEndPoint(new IPAddress(src.IPEndPoint.Address.GetAddressBytes()), src.IPEndPoint.Port);
            DestUniqueID = src.DestUniqueID;
            EventTime = src.EventTime;
            RoleInfo = src.RoleInfo;
            IsPrimary = src.IsPrimary;
            RepeaterId = src.RepeaterId;
            AppTypeId = src.AppTypeId;
            ServerId = src.ServerId;
            SiteId = src.SiteId;
            Value = src.Value;
            CSN = src.CSN;
            Src = src.Src;
            Tgt = src.Tgt;
            SiteAllCallSiteId = src.SiteAllCallSiteId;
        }

        /// <summary>
        /// Returns level spaces, e.g. level 2 gives two spaces, used as the indent before a block
        /// of dump text.
        /// </summary>
        protected String Offset(Int32 level)
        {
            var builder = new StringBuilder();
            for (Int32 i = 0; i < level; i++)
            {
                builder.Append(" ");
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each shared field is written as a label plus a value padded to a fixed width, so lines
        /// from many messages line up in columns; a missing optional value prints as blanks of the
        /// same width.
        /// </summary>
        public String Dump(Int32 level = 0)
        {
            var sb = new StringBuilder();
            sb.Append(Offset(level) + GetType().Name.PadRight(16));
            sb.Append((IPEndPoint?.ToString() ?? "").PadRight(21));
            sb.Append(" " + EventTime.ToString() + " ");
            sb.Append("DestUniqueID " + DestUniqueID.ToString().PadRight(5));
            sb.Append("RoleInfo " + RoleInfo.ToString().PadRight(27));
            // IsPrimary prints as "1 ", "0 ", or two spaces when unset, which keeps the column two
            // characters wide.
            sb.Append("IsPrimary " + (!IsPrimary.HasValue ? "  " : IsPrimary.Value ? "1 " : "0 "));
            sb.Append("RepeaterId " + (RepeaterId.HasValue ? RepeaterId.ToString() : "").PadRight(5));
            sb.Append("AppTypeId " + (AppTypeId.HasValue ? AppTypeId.Value.ToString() : "").PadRight(8));
            sb.Append("ServerId " + (ServerId.HasValue ? ServerId.Value.ToString() : "").PadRight(4));
            sb.Append("SiteId " + (SiteId.HasValue ? SiteId.ToString() : "").PadRight(4));
            sb.Append("Value " + Value.ToString().PadRight(6));
            sb.Append("CSN " + (CSN.HasValue ? CSN.ToString() : "").PadRight(11));
            sb.Append("Src " + (Src.HasValue ? Src.ToString() : "").PadRight(11));
            sb.Append("Tgt " + (Tgt.HasValue ? Tgt.ToString() : "").PadRight(11));
            sb.Append("SiteAllCallSiteId " + (SiteAllCallSiteId.HasValue ? SiteAllCallSiteId.Value.ToString() : "").PadRight(4));
            // Subtype text follows on the same line, one level deeper; for Dump(0), Offset(1) puts
            // one space before it.
            OnDump(sb, level + 1);
            return sb.ToString();
        }

        /// <summary>
        /// Appends the subtype's own fields to the line that Dump has built so far.
        /// </summary>
        protected abstract void OnDump(StringBuilder sb, Int32 level = 0);
    }
}
