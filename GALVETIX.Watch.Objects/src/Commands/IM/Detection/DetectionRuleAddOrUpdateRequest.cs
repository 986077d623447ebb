/*
 * Carries a batch of detection rules for CMD_INCIDENT_DETECTION_RULE as a bool-framed list. Each
 * rule is preceded by true and the list ends with a single false, so the reader loops until it
 * meets that false.
 */
using System.Collections.Generic;
using System.IO;

using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.IM.Detection
{
    public class DetectionRuleAddOrUpdateRequest : RequestBase
    {
        public List<DetectionRuleRecord> DetectionRules { get; set; }

        public override CommandEnum Command => CommandEnum.CMD_INCIDENT_DETECTION_RULE;

        /// <summary>
        /// Leaves DetectionRules null. It must be assigned, or filled by Deserialize, before
        /// Serialize runs, because the foreach needs a list.
        /// </summary>
        public DetectionRuleAddOrUpdateRequest() { }

        public DetectionRuleAddOrUpdateRequest(DetectionRuleRecord rule)
        {
            DetectionRules = new List<DetectionRuleRecord> { rule };
        }

        public DetectionRuleAddOrUpdateRequest(List<DetectionRuleRecord> rules)
        {
            DetectionRules = rules;
        }

        public override void Deserialize(BinaryReader reader)
        {
            List<DetectionRuleRecord> rules = new List<DetectionRuleRecord>();
            while (reader.ReadBoolean())
            {
                var rule = new DetectionRuleRecord(reader);
                rules.Add(rule);
            }

            DetectionRules = rules;
        }

        public override void Serialize(BinaryWriter writer)
        {
            foreach (DetectionRuleRecord rule in DetectionRules)
            {
                writer.Write(true);
                rule.Serialize(writer);
            }

            // The terminator is written even for an empty list, which then encodes as a single
            // false byte.
            writer.Write(false);
        }
    }
}
