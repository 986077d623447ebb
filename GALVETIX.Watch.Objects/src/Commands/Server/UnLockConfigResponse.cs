/*
 * Response whose whole body is a single success flag, written and read as one boolean byte.
 */
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class UnLockConfigResponse : ResponseBase
    {
        public bool IsSuccess;

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(IsSuccess);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            IsSuccess = reader.ReadBoolean();
        }
    }
}
