/*
 * Empty reply to the PN range set update. Both overrides do nothing, so it adds no bytes of its
 * own.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Ranges
{
    public class SetPnRangeSetResponse: ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
            
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            
        }
    }
}
