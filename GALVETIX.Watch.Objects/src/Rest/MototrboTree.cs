using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.Objects.Rest
{
    public static class MototrboTree
    {
        /// <summary>
        /// Add or update node with new one in tree
        /// </summary>
        /// <typeparam name="T">IData type, all nodes are IData</typeparam>
        /// <typeparam name="Tk">Type of Id</typeparam>
        /// <param name="parentNode">Parent node</param>
        /// <param name="obj">Node that passed for update</param>
        /// <param name="getId">Function-selector that return Id from Obj</param>
        /// <param name="updateSourceTarget">This body is executed if Node Id equals Obj Id</param>
        /// <returns>Node that was updated or added</returns>
        public static INode<T> AddOrUpdateObject<T, Tk>(
            this INode<T> parentNode,
            T obj,
            Func<T, Tk> getId,
            Action<T, INode<T>> updateSourceTarget = null)
        {
            var node = FindNodeOrDefault(parentNode, obj, getId);

            if (node is null)
            {
                // No child with the same id exists, so the object is added and the update action
                // is not run.
                return parentNode.AddChild(obj);
            }


            // The existing node is passed so the action can copy data into it; a null action
            // leaves the node unchanged.
            updateSourceTarget?.Invoke(obj, node);

            return node;
        }
        
        /// <summary>
        /// Adds new site to system or update if its already exist
        /// </summary>
        public static INode<T> AddOrUpdateSite<T, Tk>(
            INode<T> systemNode,
            Func<T> getSite,
            Func<T, Tk> getId)
        {
            var site = getSite();

            var fromNode = FindNodeOrDefault(systemNode, site, getId);

            return fromNode is null ? systemNode.AddChild(site) : fromNode;
        }

        /// <summary>
        /// Adds or updated peer and add site to system if peer-zero
        /// </summary>
        /// <typeparam name="T">IData type, all nodes are IData</typeparam>
        /// <typeparam name="Tk">Type of Id</typeparam>
        /// <param name="systemNode">RootNode</param>
        /// <param name="peer">New Peer</param>
        /// <param name="isPeerFromZeroSite">Checks whether the peer belongs to the zero site</param>
        /// <param name="getSite">Get site</param>
        /// <param name="getId">Function-selector that return Id from Obj</param>
        /// <param name="updateSourceTarget">This body is executed if Node Id equals Obj Id</param>
        public static INode<T> AddOrUpdatePeer<T, Tk>(
            this INode<T> systemNode,
            T peer,
            Predicate<T> isPeerFromZeroSite,
            Func<T> getSite,
            Func<T, Tk> getId,
            Action<T, INode<T>> updateSourceTarget = null)
        {
            // Peers of the zero site hang directly under the system node; every other peer goes
            // under its site, which is created on demand.
            if (isPeerFromZeroSite(peer))
                return AddOrUpdateObject(systemNode, peer, getId, updateSourceTarget);

            var site = getSite();

            var siteNode = FindNodeOrDefault(systemNode, site, getId) ?? systemNode.AddChild(site);

            return AddOrUpdateObject(siteNode, peer, getId, updateSourceTarget);
        }

        /// <summary>
        /// Gets system of site and all peers
        /// </summary>
        /// <param name="systemOrSiteNode">System or site peer</param>
        /// <param name="getSysId">Returns system identifier; Return null when T is not system </param>
        /// <param name="getSiteId">Returns site identifier</param>
        /// <param name="isPeer">Check T is peer or not</param>
        /// <param name="sysId">Returns system identifier</param>
        /// <param name="siteId">Returns site identifier, or 0 when the node is a system</param>
        /// <param name="peers">Returns all peers</param>
        public static void GetAllPeers<T>(
            INode<T> systemOrSiteNode,
            Func<T, Guid?> getSysId,
            Func<T, int?> getSiteId,
            Predicate<T> isPeer,
            out Guid sysId,
            out int siteId,
            out IEnumerable<T> peers)
        {
            var resultPeers = new List<T>();
            (sysId, siteId) = GetSysAndSiteIds(systemOrSiteNode, getSysId, getSiteId);

            // For a system node the peers are searched below the system itself; for a site node
            // the search goes up to the parent system, so peers of all sites are returned, not
            // just those of this site.
            var children = (siteId == 0 ? systemOrSiteNode : systemOrSiteNode.Parent).AllChildren.Nodes;

            foreach (var node in children)
            {
                if (isPeer(node.Data))
                {
                    resultPeers.Add(node.Data);
                }
            }
            peers = resultPeers.ToList();
        }

        /// <summary>
        /// Update or add Slots
        /// </summary>
        public static bool AddOrUpdateSlots<T>(
            INode<T> parentNode,
            Func<T> s1Add,
            Action<T> s1Update,
            Func<T> s2Add,
            Action<T> s2Update,
            bool isErdm)
        {
            var isCreated = false;
            // An ERDM parent holds a single slot built by the second-slot delegates; otherwise the
            // first two children are treated as slot 1 and slot 2 by position.
            if (isErdm)
            {
                var node = parentNode.Children.FirstOrDefault();
                if (node is null)
                {
                    parentNode.AddChild(s2Add());
                    isCreated = true;
                }
                else
                {
                    s2Update(node.Data);
                }
            }
            else
            {
                var node1 = parentNode.Children.FirstOrDefault();
                if (node1 is null)
                {
                    parentNode.AddChild(s1Add());
                    isCreated = true;
                }
                else
                {
                    s1Update(node1.Data);
                }

                var node2 = parentNode.Children.Skip(1).FirstOrDefault();
                if (node2 is null)
                {
                    parentNode.AddChild(s2Add());
                    isCreated = true;
                }
                else
                {
                    s2Update(node2.Data);
                }
            }

            // True when at least one slot node had to be created.
            return isCreated;
        }

        private static INode<T> FindNodeOrDefault<T, Tk>(INode<T> parent, T obj, Func<T, Tk> getId)
        {
            foreach (var node in parent.DirectChildren.Nodes)
            {
                // Only direct children are searched, and the id of obj is recomputed for every
                // child.
                if (getId(node.Data).Equals(getId(obj)))
                {
                    return node;
                }
            }

            return null;
        }

        private static (Guid sysId, int siteId) GetSysAndSiteIds<T>(INode<T> systemOrSiteNode,
            Func<T, Guid?> getSysId,
            Func<T, int?> getSiteId)
        {
            var sysIdOrNull = getSysId(systemOrSiteNode.Data);

            Guid sysId;
            int siteId;

            // A null system id means the node is a site, so the system id comes from its parent.
            // Throws if the site id is null or the node has no parent.
            if (sysIdOrNull is null)
            {
                siteId = getSiteId(systemOrSiteNode.Data).Value;
                sysId = getSysId(systemOrSiteNode.Parent.Data).Value;
            }
            else
            {
                sysId = (Guid)sysIdOrNull;
                // Zero marks the node as a system for GetAllPeers.
                siteId = 0;
            }

            return (sysId, siteId);
        }
    }
}
