/*
 * Carries the QueryDbInfo command with no payload of its own.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.QueryDatabaseInfo
{
    /// <summary>
    /// Request database information
    /// </summary>
    public class QueryDatabaseInfoRequest : RequestBase
    {
        /// <summary>
        /// Command
        /// </summary>
        public override CommandEnum Command => CommandEnum.QueryDbInfo;

        /// <summary>
        /// Writes nothing, and Deserialize reads nothing, so the two stay in step with an empty
        /// body.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
        }

        public override void Deserialize(BinaryReader reader)
        {
        }
    }
}
