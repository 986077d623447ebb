/*
 * Classifies a partially filled key by which of its nullable parts are set. Example: with SysId
 * and SiteId set and PeerId null, IsSite is true; adding PeerId makes IsPeer true, and then adding
 * SlotId makes IsSlot true. The checks can overlap: with both KeyId and SysId set, IsPm and
 * IsSystem are both true. IsRoipSwift is read by none of them.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Data.View.Hierarchy.Common
{
    public class PartialMototrboKey
    {
        public Guid? SysId { get; set; }

        public uint? SiteId { get; set; }

        public uint? PeerId { get; set; }

        public uint? SlotId { get; set; }

        public bool IsRoipSwift { get; set; }

        public Guid? KeyId { get; set; }

        /// <summary>
        /// True only when neither SysId nor KeyId is set, whatever the other parts hold.
        /// </summary>
        public bool IsServer => !SysId.HasValue && !KeyId.HasValue;

        public bool IsSystem => SysId.HasValue && !SiteId.HasValue && !PeerId.HasValue;

        public bool IsSite => SysId.HasValue && SiteId.HasValue && !PeerId.HasValue;

        public bool IsPeer => SysId.HasValue && SiteId.HasValue && PeerId.HasValue && !SlotId.HasValue;

        public bool IsSlot => SysId.HasValue && SiteId.HasValue && PeerId.HasValue && SlotId.HasValue;

        public bool IsPm => KeyId.HasValue;

        public PartialMototrboKey(Guid? sysId, uint? siteId, uint? peerId, uint? slotId, bool isRoipSwift, Guid? pmId)
        {
            this.SysId = sysId;
            this.SiteId = siteId;
            this.PeerId = peerId;
            this.SlotId = slotId;
            this.IsRoipSwift = isRoipSwift;
            // The pmId argument is stored as KeyId, which IsPm and IsServer test.
            this.KeyId = pmId;
        }

    }
}
