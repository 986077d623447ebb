/*
 * Reply to the OAuth login carrying a message count, a success flag and an error text. They keep a
 * fixed order, as an Int32, a Boolean and a string.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class LogInOAuthResponse : ResponseBase
    {
        public int MessagesCount { get; set; }
        public bool ResultSuccess { get; set; }
        public string ErrorMessage { get; set; }

        protected override void OnDeserialize(BinaryReader reader)
        {
            MessagesCount = reader.ReadInt32();
            ResultSuccess = reader.ReadBoolean();
            ErrorMessage = reader.ReadString();
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(MessagesCount);
            writer.Write(ResultSuccess);
            // A null ErrorMessage is sent as empty, so the receiver gets an empty string.
            writer.Write(ErrorMessage ?? string.Empty);
        }
    }
}
