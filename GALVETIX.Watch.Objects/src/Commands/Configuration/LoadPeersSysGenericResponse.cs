/*
 * Returns a list of peer id pairs, each written as two UInt32 values with islPeerId first, so a
 * pair (5, 7) adds eight bytes inside the list framing that ExWrite and ExReadList share.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    public class LoadPeersSysGenericResponse : ResponseBase
    {
        public List<(uint islPeerId, uint channelPeerId)> Peers;

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(Peers, (bw, tuple) => { bw.Write(tuple.islPeerId); bw.Write(tuple.channelPeerId); });
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Peers = reader.ExReadList(
                br =>
                    (islPeerId: br.ReadUInt32(), channelPeerId: br.ReadUInt32()));
        }
    }
}
