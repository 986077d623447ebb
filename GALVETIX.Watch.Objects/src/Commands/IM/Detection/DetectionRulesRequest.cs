/*
 * Asks for the detection rules under the DetectionRules command; it has no payload, so Serialize
 * and Deserialize are empty.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.IM.Detection
{
    public class DetectionRulesRequest : RequestBase
    {
        #region RequestBase

        public override CommandEnum Command => CommandEnum.DetectionRules;

        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }

        #endregion RequestBase
    }
}
