/*
 * Builds the composite keys that identify server-side entities, either from a ServerWatch alone or
 * from a node's branch with root, server, folder, user and empty parts removed. It also checks
 * whether a key is usable.
 */
using System;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.Model;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public static class SeKey
    {
        public static KeyComposite GetServerKey(ServerWatch obj)
        {
            return KeyComposite.New.AndWith(new KeyServer(obj.Id));
        }

        public static KeyComposite GetSeKey<T, TObj>(INode<TObj> node, Func<TObj, T> conv) where T : IData
        {
            var key = KeyComposite.New;

            // A node holding a ServerWatch is keyed by that server's own key part alone, without
            // its ancestors.
            if (conv(node.Data) is ServerWatch server)
            {
                key.AndWith(server.GetKeyPart());
                return key;
            }

            // Example: a branch whose key parts are KeyRoot, KeyServer, KeyFolder, KeySystem,
            // KeySite, KeyPeer yields the key [KeySystem, KeySite, KeyPeer].
            foreach (var n in node.GetBranch())
            {
                var current = conv(n).GetKeyPart();
                if (current is KeyEmpty ||
                    current is KeyRoot ||
                    current is KeyServer ||
                    current is KeyServerOld ||
                    current is KeyFolder ||
                    current is KeyUser)
                    continue;

                key.AndWith(current);
            }

            return key;
        }

        /// <summary>
        /// Has no ServerWatch shortcut and always walks the whole branch.
        /// </summary>
        public static KeyComposite GetSeKey<T, TObj>(DtoNode<TObj> node, Func<TObj, T> conv) where T : IData
        {
            var key = KeyComposite.New;

            foreach (var n in node.GetBranch())
            {
                var current = conv(n).GetKeyPart();
                if (current is KeyEmpty ||
                    current is KeyRoot ||
                    current is KeyServer ||
                    current is KeyServerOld ||
                    current is KeyFolder ||
                    current is KeyUser)
                    continue;

                key.AndWith(current);
            }

            return key;
        }
        
        /// <summary>
        /// A composite counts as valid when it has any part, even if every part is KeyEmpty.
        /// </summary>
        public static bool IsValid(IData key)
        {
            if (key == null)
                return false;
            if (key is KeyEmpty)
                return false;
            if (!(key is KeyComposite keyComposite))
                return true;
            return IsValid(keyComposite);
        }

        public static bool IsValid(KeyComposite key)
        {
            if (key == null)
                return false;
            if (key.IsEmpty)
                return false;
            return true;
        }
    }
}
