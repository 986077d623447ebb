/*
 * Acknowledges an archive request and adds nothing to the stream beyond what ResponseBase writes
 * and reads.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.IM
{
    public class IncidentArchiveResponse : ResponseBase
    {
        protected override void OnDeserialize(BinaryReader reader)
        {
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
        }
    }
}
