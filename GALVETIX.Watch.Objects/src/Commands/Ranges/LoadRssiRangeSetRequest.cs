/*
 * Request for LoadRssiRangeSetRequest that carries no data, so only the command identifies it.
 */
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Ranges
{
    public class LoadRssiRangeSetRequest : RequestBase
    {
        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.LoadRssiRangeSetRequest;
            }
        }

        /// <summary>
        /// Writes nothing, and Deserialize reads nothing, so the request adds zero bytes of its
        /// own.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            
        }

        public override void Deserialize(BinaryReader reader)
        {
               
        }
    }
}
