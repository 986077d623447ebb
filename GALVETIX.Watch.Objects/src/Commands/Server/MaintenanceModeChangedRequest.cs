/*
 * Request command carrying a WatchKey, a device alias, a boolean value, an include-children flag,
 * a note and a RelativeTimePreset. Serialize writes the two booleans, the note, the alias, the
 * preset as an int and finally the key; Deserialize reads that same order, which differs from the
 * constructor's parameter order.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class MaintenanceModeChangedRequest : RequestBase
    {
        public WatchKey Key { get; set; }
        public string DeviceAlias { get; set; }
        public bool Value { get; set; }
        public bool IncludeChildren { get; set; }

        public string Note { get; set; }
        public RelativeTimePreset TimePreset { get; set; }

        public override CommandEnum Command => CommandEnum.MaintenanceModeChanged;

        public MaintenanceModeChangedRequest()
        {
        }

        public MaintenanceModeChangedRequest(WatchKey deviceKey, bool value, bool includeChildren, string note, RelativeTimePreset time, string deviceAlias)
        {
            Key = deviceKey;
            Value = value;
            Note = note;
            TimePreset = time;
            DeviceAlias = deviceAlias;
            IncludeChildren = includeChildren;
        }

        public override void Deserialize(BinaryReader reader)
        {
            Value = reader.ReadBoolean();
            IncludeChildren = reader.ReadBoolean();
            Note = reader.ReadString();
            DeviceAlias = reader.ReadString();
            TimePreset = (RelativeTimePreset)reader.ReadInt32();
            Key = WatchKey.FromBinary(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Value);
            writer.Write(IncludeChildren);
            // A null note or alias is written as an empty string, so after a round trip it comes
            // back empty rather than null.
            writer.Write(Note ?? string.Empty);
            writer.Write(DeviceAlias ?? string.Empty);
            writer.Write((int)TimePreset);
            // Key has no presence flag, so it must be set before serializing.
            Key.Serialize(writer);
        }
    }
}
