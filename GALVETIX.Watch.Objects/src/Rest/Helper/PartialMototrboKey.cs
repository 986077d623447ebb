/*
 * Holds an address in which any part may be missing; the Is properties classify the level from
 * which parts are set.
 */
using System;

namespace GALVETIX.Watch.Objects.Rest.Helper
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
        /// IsServer needs neither SysId nor KeyId. IsPm depends on KeyId alone, so it can be true
        /// together with IsSystem, IsSite, IsPeer or IsSlot.
        /// </summary>
        public bool IsServer => !SysId.HasValue && !KeyId.HasValue;
        public bool IsSystem => SysId.HasValue && !SiteId.HasValue && !PeerId.HasValue;
        public bool IsSite => SysId.HasValue && SiteId.HasValue && !PeerId.HasValue;
        /// <summary>
        /// SysId, SiteId and PeerId set without SlotId gives IsPeer; adding SlotId turns it into
        /// IsSlot.
        /// </summary>
        public bool IsPeer => SysId.HasValue && SiteId.HasValue && PeerId.HasValue && !SlotId.HasValue;
        public bool IsSlot => SysId.HasValue && SiteId.HasValue && PeerId.HasValue && SlotId.HasValue;
        public bool IsPm => KeyId.HasValue;
        public PartialMototrboKey(Guid? sysId, uint? siteId, uint? peerId, uint? slotId, bool isRoipSwift, Guid? pmId)
        {
            SysId = sysId;
            SiteId = siteId;
            PeerId = peerId;
            SlotId = slotId;
            IsRoipSwift = isRoipSwift;
            // The pmId argument is stored as KeyId.
            KeyId = pmId;
        }


    }
}
