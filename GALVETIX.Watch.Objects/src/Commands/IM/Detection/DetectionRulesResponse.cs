/*
 * Returns detection rules through separate send and receive properties. The sender sets Source,
 * which OnSerialize copies into an ISerializableObject list for ExWrite; the receiver reads
 * Records, which ExReadList builds with one DetectionRuleRecord per entry.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.IM.Detection;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GALVETIX.Watch.Objects.Commands.IM.Detection
{
    public class DetectionRulesResponse : ResponseBase
    {
        #region Public Properties

        /// <summary>
        /// Source has a private getter and Records a private setter, so a deserialized instance
        /// exposes only Records.
        /// </summary>
        public IEnumerable<DetectionRuleRecord> Source { private get; set; }
        public List<DetectionRuleRecord> Records { get; private set; }

        #endregion Public Properties

        #region Protected Methods

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(this.Source?.ToList().Cast<ISerializableObject>().ToList());
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Records = reader.ExReadList(r => new DetectionRuleRecord(r));
        }

        #endregion Protected Methods
    }
}
