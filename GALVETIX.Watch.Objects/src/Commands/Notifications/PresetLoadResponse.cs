/*
 * Reply listing presets. The sender sets the write-only Source, which is sent as a list of
 * serializable objects. The receiver gets Records, with each Preset built from the reader. Records
 * never reflects Source.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class PresetLoadResponse : ResponseBase
    {
        public IEnumerable<Preset> Source
        {
            private get;
            set;
        }

        public List<Preset> Records { get; private set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(Source?.ToList()?.Cast<ISerializableObject>().ToList());
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Records = reader.ExReadList(r => new Preset(r));
        }
    }
}
