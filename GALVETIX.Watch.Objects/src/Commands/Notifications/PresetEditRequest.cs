/*
 * Wraps one Preset as the body of an EditPresetRequest command, in the preset's own serialized
 * form with no flag or length before it. A receiver built with the parameterless constructor has a
 * null Preset until Deserialize replaces it with a new one read from the stream.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    /// <summary>
    /// Sends one preset to be stored. Preset must be set before serializing.
    /// </summary>
    public class PresetEditRequest : RequestBase
    {
        public Preset Preset { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.EditPresetRequest;
            }
        }

        public PresetEditRequest()
        {

        }
        public PresetEditRequest(Preset records)
        {
            Preset = records;
        }

        public override void Deserialize(BinaryReader reader)
        {
            Preset = new Preset(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            Preset.Serialize(writer);
        }
    }
}
