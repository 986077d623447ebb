/*
 * Holds one position report as public fields, filled either from direct values or from a transport
 * location message. The message-based constructor picks a copy routine from the parsed version.
 * Versions 1.0 to 1.2 go to InitFrom1_0, while 1.3 and 1.4 go to InitFrom1_3, which runs
 * InitFrom1_0 first and then adds RssiTx. The source kind is translated through Convert, and
 * ToString renders the fields as multi-line text.
 */
using System;
using GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location;
using GALVETIX.Time;

namespace GALVETIX.Health.Model
{
    /// <summary>
    /// Position report passed to location subscribers. It can be built from a protocol message
    /// according to the version that message was parsed with.
    /// </summary>
    public class Location
    {
        public DateTimeEx InfoDate;
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public float Radius;
        public short Direction;
        public float Speed;
        public LocationSource SourceType;
        public float RssiTx;
        public Guid SystemId;
        /// <summary>
        /// Site, Peer and Slot may be null. Together with SystemId they form the channel key that
        /// ToString prints.
        /// </summary>
        public int? Site;
        public int? Peer;
        public int? Slot;
        public int? RadioId;

        /// <summary>
        /// The parameter order differs from the field order: deviceRadioID fills RadioId, and
        /// sourceType and rssiTx come last.
        /// </summary>
        public Location(DateTimeEx infoDate, double latitude, double longitude, double altitude, float radius, short direction, float speed, Guid systemId, int? site, int? peer, int? slot, int? deviceRadioID, LocationSource sourceType, float rssiTx)
        {
            InfoDate = infoDate;
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
            Radius = radius;
            Direction = direction;
            Speed = speed;
            SourceType = sourceType;
            SystemId = systemId;
            Site = site;
            Peer = peer;
            Slot = slot;
            RadioId = deviceRadioID;
            RssiTx = rssiTx;
        }

        /// <summary>
        /// Only versions 1.0 to 1.4 are read. Any other version leaves every field at its default.
        /// RssiTx is filled from 1.3 onward, and versions before that leave it at 0.
        /// </summary>
        public Location(Transport.Network.Messages.Subscriptions.Location.Location loc, Version dataParsedFrom)
        {
            // For a major version other than 1, such as 2.0, no branch runs and nothing throws.
            // Numbers stay 0, SystemId stays Guid.Empty, the nullable ints stay null and
            // SourceType stays Unknown (0).
            if (dataParsedFrom.Major == 1)
                switch (dataParsedFrom.Minor)
                {
                    case 0:
                    case 1:
                    case 2:
                        InitFrom1_0(loc, dataParsedFrom);
                        break;
                    // Any minor version above 4, such as 1.5, matches no case and gets the same
                    // all-default result as an unknown major version.
                    case 3:
                    case 4:
                        InitFrom1_3(loc, dataParsedFrom);
                        break;
                }
        }

        /// <summary>
        /// Copies the fields shared by every supported layout. A null loc throws
        /// NullReferenceException on the first access.
        /// </summary>
        private void InitFrom1_0(Transport.Network.Messages.Subscriptions.Location.Location loc, Version dataParsedFrom)
        {
            InfoDate = loc.InfoDate;
            Latitude = loc.Latitude;
            Longitude = loc.Longitude;
            Altitude = loc.Altitude;
            Radius = loc.Radius;
            Direction = loc.Direction;
            Speed = loc.Speed;
            SourceType = Convert(loc.SourceType);
            SystemId = loc.SystemId;
            Site = loc.Site;
            Peer = loc.Peer;
            Slot = loc.Slot;
            RadioId = loc.RadioId;
        }

        private void InitFrom1_3(Transport.Network.Messages.Subscriptions.Location.Location loc, Version dataParsedFrom)
        {
            // The 1.0 fields are copied first and the 1.3 addition is layered on top. A later
            // layout would extend this in the same way.
            InitFrom1_0(loc, dataParsedFrom);
            RssiTx = loc.RssiTx;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Interpolation uses the current culture, so the decimal separator in the coordinates
            // can be a comma on some systems. InfoDate is not printed.
            sb.AppendLine($"Location: la:{Latitude} lo:{Longitude}");
            sb.AppendLine($"Altitude: {Altitude}");
            sb.AppendLine($"Radius: {Radius}");
            sb.AppendLine($"Direction: {Direction}");
            sb.AppendLine($"Speed: {Speed}");
            sb.AppendLine($"RadioID: {RadioId}");
            sb.AppendLine($"Source type: {SourceType}");
            sb.AppendLine($"RssiTX: {RssiTx}");
            // A null part prints as empty text. For example, Site 3, Peer null and Slot 1 give
            // "(<guid>).3..1".
            sb.AppendLine($"Channel key: ({SystemId}).{Site}.{Peer}.{Slot}");
            return sb.ToString();
        }

        /// <summary>
        /// Maps the transport enum to this one by name, not by numeric value. Unknown values and
        /// any source not listed become Unknown.
        /// </summary>
        private static LocationSource Convert(GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource src)
        {
            // A switch on names keeps the mapping correct even if either enum is renumbered. A
            // transport value added later but not listed here falls to default and becomes
            // Unknown.
            switch (src)
            {
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_Query:
                    return LocationSource.GPS_Query;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_Trigger:
                    return LocationSource.GPS_Trigger;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_Emergency:
                    return LocationSource.GPS_Emergency;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_SwiftV1_Query:
                    return LocationSource.GPS_SwiftV1_Query;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_SwiftV1_Trigger:
                    return LocationSource.GPS_SwiftV1_Trigger;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_SwiftV1_Emergency:
                    return LocationSource.GPS_SwiftV1_Emergency;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_SwiftV2_Query:
                    return LocationSource.GPS_SwiftV2_Query;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_SwiftV2_Trigger:
                    return LocationSource.GPS_SwiftV2_Trigger;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.GPS_SwiftV2_Emergency:
                    return LocationSource.GPS_SwiftV2_Emergency;
                case GALVETIX.Health.Transport.Network.Messages.Subscriptions.Location.Location.LocationSource.Unknown:
                default:
                    return LocationSource.Unknown;
            }
        }


        /// <summary>
        /// Numeric values 0 to 9 are kept in step with the mapping in Convert.
        /// </summary>
        public enum LocationSource
        {
            Unknown = 0,
            GPS_Query = 1,
            GPS_Trigger = 2,
            GPS_Emergency = 3,
            GPS_SwiftV1_Query = 4,
            GPS_SwiftV1_Trigger = 5,
            GPS_SwiftV1_Emergency = 6,
            GPS_SwiftV2_Query = 7,
            GPS_SwiftV2_Trigger = 8,
            GPS_SwiftV2_Emergency = 9
        }
    }
}
