/*
 * Both overrides write and read nothing, so the body is empty. A field added to one must be added
 * to the other, in the same order.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Notifications
{
    /// <summary>
    /// An empty body acknowledges the send.
    /// </summary>
    public class SendTestNotificationResponse : ResponseBase
    {

        protected override void OnDeserialize(BinaryReader reader)
        {
            
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            
        }
    }
}
