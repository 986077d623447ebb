/*
 * Reply holding only an error text, sent as a single string. A null ErrorMessage is written as
 * empty and so arrives as an empty string.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    public class SendTestMessageResponse : ResponseBase
    {
        public string ErrorMessage { get; set; }
        protected override void OnDeserialize(BinaryReader reader)
        {
            ErrorMessage = reader.ReadString();
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(ErrorMessage ?? string.Empty);
        }
    }
}
