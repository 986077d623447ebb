/*
 * Walks the subtree under a node depth-first and collects the nodes whose Wid is not a key in a
 * map built from another tree, giving the nodes present here but absent there. The constructor
 * builds that key map once from the other tree's root. Run drains MoveNext, which checks each node
 * it steps to, then frees the map and returns Items, so an instance can run only once.
 */
using System.Collections.Generic;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Helper;

namespace GALVETIX.Watch.Objects.Rest
{
    public class DifferenceEnumerator : BaseNodesEnumerableCollection<IData>
    {
        public List<INode<IData>> Items { get; private set; } = new List<INode<IData>>();

        private readonly INode<IData> m_current;
        private readonly ITree<IData> m_actual;
        private readonly KeyMapEn2<WatchKey, IData> m_mapKey;
        private bool m_locked;

        public DifferenceEnumerator(INode<IData> current, ITree<IData> actual) : base((NodeTree<IData>)current)
        {
            m_current = current;
            m_actual = actual;
            m_mapKey = new KeyMapEn2<WatchKey, IData>(actual.Root, x => x.Data.Wid);
        }

        protected override BaseNodesEnumerableCollection<IData> CreateCopy()
        {
            return new DifferenceEnumerator(m_current, m_actual);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                // The walk descends to a child first. With no child, it climbs until the node
                // itself or an ancestor has a next sibling, and stops at Root so it never leaves
                // the subtree. Example: if the current node is Root and its children are A and B,
                // the steps go to A, then to B, then up to Root, where the walk ends.
                if (CurrentNode.Child != null)
                {
                    ProcessNode(CurrentNode.Child);
                    CurrentNode = CurrentNode.Child;

                    return true;
                }
                while (CurrentNode.Parent != null)
                {
                    if (CurrentNode == Root)
                        break;

                    if (CurrentNode.Next != null)
                    {
                        ProcessNode(CurrentNode.Next);
                        CurrentNode = CurrentNode.Next;

                        return true;
                    }

                    CurrentNode = CurrentNode.Parent;
                }
            }

            AfterLast = true;
            return false;
        }

        private void ProcessNode(INode<IData> current)
        {
            if (!m_mapKey.Contains(current.Data.Wid))
            {
                Items.Add(current);
            }
        }

        public List<INode<IData>> Run()
        {
            if (m_locked)
            {
                throw new System.InvalidOperationException();
            }
            m_locked = true;


            while (MoveNext()) { }
            m_mapKey.Clear();


            return Items;
        }
    }
}
