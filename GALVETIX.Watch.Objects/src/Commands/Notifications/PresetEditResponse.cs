/*
 * Reply carrying one Preset, which is built straight from the reader with no presence flag.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class PresetEditResponse: ResponseBase
    {
        public Preset Preset { get; set; }
        protected override void OnDeserialize(BinaryReader reader)
        {
            Preset = new Preset(reader);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            // Preset must be set before sending, since a null value throws here.
            Preset.Serialize(writer);
        }
    }
}
