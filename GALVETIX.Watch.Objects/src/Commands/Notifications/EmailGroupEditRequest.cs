/*
 * Wraps one EmailGroup as the body of an EditEmailGroupRequest command. The body is the group's
 * own serialized form with no presence flag, so EmailGroup.Serialize and the EmailGroup(reader)
 * constructor must agree on layout.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    /// <summary>
    /// Sends one mail group to be stored. EmailGroup must be set before serializing.
    /// </summary>
    public class EmailGroupEditRequest : RequestBase
    {
        public EmailGroup EmailGroup { get; set; }

        public override CommandEnum Command
        {
            get
            {
                return CommandEnum.EditEmailGroupRequest;
            }
        }

        public EmailGroupEditRequest()
        {

        }
        public EmailGroupEditRequest(EmailGroup records)
        {
            EmailGroup = records;
        }

        public override void Deserialize(BinaryReader reader)
        {
            // Replaces any earlier group with a new one read from the stream; until then a
            // parameterless-built request holds null.
            EmailGroup = new EmailGroup(reader);
        }

        public override void Serialize(BinaryWriter writer)
        {
            EmailGroup.Serialize(writer);
        }
    }
}
