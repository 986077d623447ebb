/*
 * Carries one GPS position report with its source, system, and optional site, peer, slot and radio
 * identifiers. It is either copied from the model Location or parsed from bytes. The wire body
 * exists from protocol 1.1: versions 1.1 and 1.2 share one layout, 1.3 appends RssiTx, 1.4 equals
 * 1.3, and 1.0 throws NotImplementedException. Render and parse hooks must stay in step field by
 * field, since the layout has no field tags. Convert translates the model's source enum into this
 * class's own enum, whose numeric values are what go on the wire.
 */
using System;
using System.IO;
using System.Text;
using GALVETIX.Time;

namespace GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location
{
    public class Location : HealthMessage
    {
        /// <summary>
        /// The int value of each member is sent, so reordering or inserting members changes how
        /// peers read SourceType. Appending new members keeps existing values.
        /// </summary>
        public enum LocationSource
        {
            Unknown,
            GPS_Query,            // GPS Location query result from server
            GPS_Trigger,          // GPS Location trigger from server
            GPS_Emergency,        // Emergency GPS Location from server

            GPS_SwiftV1_Query,    // GPS Location query from swift devices (V1 version)
            GPS_SwiftV1_Trigger,  // GPS Location trigger from swift devices (V1 version)
            GPS_SwiftV1_Emergency,// Emergency GPS Location from swift devices (V1 version)

            GPS_SwiftV2_Query,    // GPS Location query from swift devices (V2 version)
            GPS_SwiftV2_Trigger,  // GPS Location trigger from swift devices (V2 version)
            GPS_SwiftV2_Emergency,// Emergency GPS Location from swift devices (V2 version)
        }

        public DateTimeEx InfoDate;            // when was the GPS generated (Site Time)
        public double Latitude;                // -90 to 90 in degrees
        public double Longitude;               // -180 to 180 in degrees
        public double Altitude;                // in meters based on WGS84 datum
        public float Radius;                   // in meters
        public short Direction;                // in degrees
        public float Speed;                    // in miles/hr
        public LocationSource SourceType;      // source of the locatio data
        public Guid SystemId;

        /// <summary>
        /// Each nullable id is sent as a presence byte followed by an int32 only when present, so a
        /// null stays null after parsing.
        /// </summary>
        public int? Site;
        public int? Peer;
        public int? Slot;
        public int? RadioId;

        /// <summary>
        /// Carried only at 1.3 and later; messages parsed from 1.1 or 1.2 leave it at 0.
        /// </summary>
        public float RssiTx;

        public override CommandEnum Command => CommandEnum.Location;

        /// <summary>
        /// Copies every field from the model. The source type goes through Convert rather than a
        /// cast, so the two enums may differ in numeric order.
        /// </summary>
        public Location(Model.Location m)
        {
            InfoDate = m.InfoDate;            // when was the GPS generated (Site Time)
            Latitude = m.Latitude;                // -90 to 90 in degrees
            Longitude = m.Longitude;               // -180 to 180 in degrees
            Altitude = m.Altitude;                // in meters based on WGS84 datum
            Radius = m.Radius;                   // in meters
            Direction = m.Direction;                // in degrees
            Speed = m.Speed;                    // in miles/hr
            SourceType = Convert(m.SourceType);      // source of the locatio data
            SystemId = m.SystemId;

            Site = m.Site;
            Peer = m.Peer;
            Slot = m.Slot;
            RadioId = m.RadioId;

            RssiTx = m.RssiTx;
        }

        public Location(byte[] data) : base(data) { }

        protected override void RenderV1_0(BinaryWriter bw)
        {
            throw new NotImplementedException("Location not supported in v1.0");
        }

        /// <summary>
        /// The layout after the date written by DateTimeEx.Serialize is: three doubles (24 bytes),
        /// Radius float (4), Direction short (2), Speed float (4), SourceType int32 (4), SystemId
        /// as 16 Guid bytes, then four flag-and-value pairs. Example: with all four ids null, the
        /// part after the date is 58 bytes; with all present, it is 74.
        /// </summary>
        protected override void RenderV1_1(BinaryWriter bw)
        {
            InfoDate.Serialize(bw);
            bw.Write(Latitude);
            bw.Write(Longitude);
            bw.Write(Altitude);
            bw.Write(Radius);
            bw.Write(Direction);
            bw.Write(Speed);
            bw.Write((int)SourceType);
            bw.Write(SystemId.ToByteArray());
            bw.Write(Site.HasValue);
            if (Site.HasValue) { bw.Write(Site.Value); }
            bw.Write(Peer.HasValue);
            if (Peer.HasValue) { bw.Write(Peer.Value); }
            bw.Write(Slot.HasValue);
            if (Slot.HasValue) { bw.Write(Slot.Value); }
            bw.Write(RadioId.HasValue);
            if(RadioId.HasValue) { bw.Write(RadioId.Value); }
        }

        protected override void RenderV1_2(BinaryWriter bw)
        {
            RenderV1_1(bw);
        }

        /// <summary>
        /// RssiTx follows the whole 1.1 layout as a trailing 4-byte float, so a 1.3 body is the 1.1
        /// body plus four bytes.
        /// </summary>
        protected override void RenderV1_3(BinaryWriter bw)
        {
            RenderV1_2(bw);
            bw.Write(RssiTx);
        }

        protected override void RenderV1_4(BinaryWriter bw)
        {
            RenderV1_3(bw);
        }

        protected override void ParseV1_0(BinaryReader br)
        {
            throw new NotImplementedException("Location not supported in v1.0");
        }

        protected override void ParseV1_1(BinaryReader br)
        {
            // Reads in exactly the order of RenderV1_1. DateTimeEx.Deserialize must consume what
            // Serialize wrote, or every following offset is misread.
            InfoDate = DateTimeEx.Deserialize(br, false);
            Latitude = br.ReadDouble();
            Longitude = br.ReadDouble();
            Altitude = br.ReadDouble();
            Radius = br.ReadSingle();
            Direction = br.ReadInt16();
            Speed = br.ReadSingle();
            // An int with no matching member still casts, and Dump then prints it as a number.
            SourceType = (LocationSource)br.ReadInt32();
            SystemId = new Guid(br.ReadBytes(16));
            if (br.ReadBoolean())
            {
                Site = br.ReadInt32();
            }
            if (br.ReadBoolean())
            {
                Peer = br.ReadInt32();
            }
            if (br.ReadBoolean())
            {
                Slot = br.ReadInt32();
            }
            if (br.ReadBoolean())
            {
                RadioId = br.ReadInt32();
            }
        }

        protected override void ParseV1_2(BinaryReader br)
        {
            ParseV1_1(br);
        }

        /// <summary>
        /// A 1.3 header without the trailing RssiTx makes ReadSingle reach the end of the stream
        /// and throw EndOfStreamException.
        /// </summary>
        protected override void ParseV1_3(BinaryReader br)
        {
            ParseV1_2(br);
            RssiTx = br.ReadSingle();
        }

        protected override void ParseV1_4(BinaryReader br)
        {
            ParseV1_3(br);
        }

        /// <summary>
        /// Nullable ids print as empty text when absent.
        /// </summary>
        protected override void OnDump(StringBuilder sb, int indent = 0)
        {
            base.OnDump(sb, indent);

            var strIndent = GetIndent(indent);
            sb.AppendLine($"{strIndent}InfoDate: {InfoDate}");
            sb.AppendLine($"{strIndent}Latitude: {Latitude}");
            sb.AppendLine($"{strIndent}Longitude: {Longitude}");
            sb.AppendLine($"{strIndent}Altitude: {Altitude}");
            sb.AppendLine($"{strIndent}Radius: {Radius}");
            sb.AppendLine($"{strIndent}Direction: {Direction}");
            sb.AppendLine($"{strIndent}Speed: {Speed}");
            sb.AppendLine($"{strIndent}SourceType: {SourceType}");
            sb.AppendLine($"{strIndent}SystemId: {SystemId}");
            sb.AppendLine($"{strIndent}Site: {Site}");
            sb.AppendLine($"{strIndent}Peer: {Peer}");
            sb.AppendLine($"{strIndent}Slot: {Slot}");
            sb.AppendLine($"{strIndent}RadioId: {RadioId}");
            sb.AppendLine($"{strIndent}RssiTx: {RssiTx}");
        }

        /// <summary>
        /// Maps by member name, not numeric value. Unknown and any unlisted value fall through to
        /// Unknown, so a new model member reports as Unknown until a case is added here.
        /// </summary>
        private static Location.LocationSource Convert(Model.Location.LocationSource src)
        {
            switch (src)
            {
                case Model.Location.LocationSource.GPS_Query:
                    return LocationSource.GPS_Query;
                case Model.Location.LocationSource.GPS_Trigger:
                    return LocationSource.GPS_Trigger;
                case Model.Location.LocationSource.GPS_Emergency:
                    return LocationSource.GPS_Emergency;
                case Model.Location.LocationSource.GPS_SwiftV1_Query:
                    return LocationSource.GPS_SwiftV1_Query;
                case Model.Location.LocationSource.GPS_SwiftV1_Trigger:
                    return LocationSource.GPS_SwiftV1_Trigger;
                case Model.Location.LocationSource.GPS_SwiftV1_Emergency:
                    return LocationSource.GPS_SwiftV1_Emergency;
                case Model.Location.LocationSource.GPS_SwiftV2_Query:
                    return LocationSource.GPS_SwiftV2_Query;
                case Model.Location.LocationSource.GPS_SwiftV2_Trigger:
                    return LocationSource.GPS_SwiftV2_Trigger;
                case Model.Location.LocationSource.GPS_SwiftV2_Emergency:
                    return LocationSource.GPS_SwiftV2_Emergency;
                case Model.Location.LocationSource.Unknown:
                default:
                    return LocationSource.Unknown;
            }
        }
    }
}
