/*
 * Carries one EmailGroup back as the whole response body, with nothing written before or after it.
 * The group's own Serialize and reader constructor therefore define the entire layout.
 */
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.NotificationNew;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    /// <summary>
    /// Returns the stored group. It must be set before serializing.
    /// </summary>
    public class EmailGroupEditResponse : ResponseBase
    {
        public EmailGroup EmailGroup { get; set; }
        protected override void OnDeserialize(BinaryReader reader)
        {
            EmailGroup = new EmailGroup(reader);
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            EmailGroup.Serialize(writer);
        }
    }
}
