/*
 * Returns detection rule records as a flag-terminated sequence: a true flag comes before each
 * record and a false flag ends the sequence, so two rules give true, rule, true, rule, false.
 * DetectionRules must be non-null when serializing.
 */
using GALVETIX.Watch.Objects.IM.Detection;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.IM.Detection
{
    public class DetectionRuleAddOrUpdateResponse : ResponseBase
    {
        private List<DetectionRuleRecord> m_detectionRule;
        public List<DetectionRuleRecord> DetectionRules { get { return m_detectionRule; } set { m_detectionRule = value; } }
        protected override void OnSerialize(BinaryWriter writer)
        {
            foreach (DetectionRuleRecord DetectionRule in DetectionRules)
            {
                writer.Write(true);
                DetectionRule.Serialize(writer);
            }
            writer.Write(false);
        }
        protected override void OnDeserialize(BinaryReader reader)
        {
            List<DetectionRuleRecord> DetectionRules = new List<DetectionRuleRecord>();
            for (bool hasTranslation = reader.ReadBoolean(); hasTranslation; hasTranslation = reader.ReadBoolean())
            {
                DetectionRuleRecord DetectionRule = new DetectionRuleRecord(reader);
                DetectionRules.Add(DetectionRule);
            }
            // The list is built locally and assigned only after the closing false is read, so an
            // exception partway through leaves the previous DetectionRules in place.
            this.DetectionRules = DetectionRules;
        }
    }
}
