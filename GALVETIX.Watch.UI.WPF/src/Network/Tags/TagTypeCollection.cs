using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagTypeCollection
    {
        static List<Type> m_items;

        /// <summary>
        /// Every TagType name must map to a type named "Tag" plus that name (PeerSite0 and
        /// PeerSite1toN to TagPeerFromSite0 and TagPeerFromSite1toN) in this namespace of TagBase's
        /// assembly. One missing type makes the constructor throw, so any access to
        /// TagTypeCollection then fails.
        /// </summary>
        static TagTypeCollection()
        {
            m_items = new List<Type>();
            var assemply = typeof(TagBase).Assembly;
            var rootNamespace = typeof(TagTypeCollection).Namespace;
            foreach (string name in Enum.GetNames(typeof(TagType)))
            {
                m_items.Add(assemply.GetType(rootNamespace + ".Tag" + name.Replace("PeerSite", "PeerFromSite")));
            }

            if (m_items.Any(x => x == null))
            {
                throw new Exception(
                    string.Format("Not all types of {0} discoveried", typeof(TagBase)));
            }
        }

        public static IEnumerable<Type> Items
        {
            get { return m_items; }
        }
        
    }
}
