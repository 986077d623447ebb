/*
 * Turns a ChannelKey into a composite key of system, site and peer parts, in that order, plus a
 * slot part when a slot is set.
 */
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Rest.Helper
{
	public static class KeyExtensions
    {
        public static KeyComposite GetKey(this ChannelKey key)
        {
            if (key.Slot.HasValue)
            {
                return KeyComposite.New.AndWith(new KeySystem(key.Guid))
                                   .AndWith(new KeySite((int) key.SiteId))
                                   .AndWith(new KeyPeer((int) key.PeerId))
                                   .AndWith(new KeySlot((int) key.Slot.Value));
            }

            // Without a slot the key stops at the peer part, which matches the shape WithoutSlot
            // gives a slotted key.
            return KeyComposite.New.AndWith(new KeySystem(key.Guid))
                               .AndWith(new KeySite((int) key.SiteId))
                               .AndWith(new KeyPeer((int) key.PeerId));
        }
    }
}
