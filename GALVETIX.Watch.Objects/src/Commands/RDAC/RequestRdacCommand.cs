using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.TrboSystem.Diagnostics;

namespace GALVETIX.Watch.Objects.Commands.RDAC
{
    /// <summary>
    /// Request executes rdac command on remote radio
    /// </summary>
    public class RequestRdacCommand : RequestBase
    {
        /// <summary>
        /// Command
        /// </summary>
        public override CommandEnum Command => CommandEnum.RdacCommand;

        /// <summary>
        /// Properties
        /// </summary>
        public RdacCommandEventArgs Args { get; set; }

        /// <summary>
        /// Args must be set before serializing.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            Args.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            // The constructor reads the fields in the order that Args.Serialize writes them.
            Args = new RdacCommandEventArgs(reader);
        }
    }
}
