/*
 * Finds an object of type T on a tree node's branch, using the visitor so that only
 * DeviceServerWatch objects are collected. The Object getter walks the branch under the tree's
 * lock and lets each non-network object accept this visitor. It then returns the first collected
 * item that is a T, or default(T).
 */
using System;
using System.Collections.Generic;
using GALVETIX.Lock;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Visitors
{
    /// <summary>
    /// Посетитель, который находит первого предка
    /// с указанным типом.
    /// Только для серверов и сети!
    /// </summary>
    public class AncestorVisitor<T> :  MonObjectVisitor
        where T : IMonitoringObject

    {
        private readonly INode<IMonitoringObject> m_node;

        public AncestorVisitor(INode<IMonitoringObject> node)
        {
            m_node = node;
        }


        /// <summary>
        /// Collected server objects, in the order GetBranch yields them.
        /// </summary>
        readonly List<IMonitoringObject> m_items = new List<IMonitoringObject>();

        public override void Visit(DeviceServerWatch obj)
        {
            m_items.Add(obj);
        }

        public  T Object
        {
            get
            {
                // Holding the tree's SyncRoot keeps the branch from changing while it is walked.
                // The type check below runs after the lock is released.
                using (LockManager.Lock(m_node.Tree.SyncRoot))
                {
                    foreach (IMonitoringObject o in m_node.GetBranch())
                    {
                        // Network objects are skipped, so only servers reached through Visit are
                        // gathered.
                        if (! (o is MonitoringNetwork))
                        {
                            o.Accept(() => this);
                        }
                    }
                }
                
                // The first match in collection order wins. With no DeviceServerWatch of type T,
                // the result is default(T), which is null for reference types.
                foreach (IMonitoringObject o in m_items)
                {
                    if (o is T)
                    {
                        return (T)o;
                    }
                }

                return default(T);
            }
        }
    }
}
