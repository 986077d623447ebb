using System;
using System.Collections;
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.Model.Collections
{
    /// <summary>
    /// Base of the step-by-step walks over the subtree below a node. The first MoveNext puts
    /// CurrentNode on Root and answers true; each derived MoveNext calls it first and then moves
    /// CurrentNode on itself, setting AfterLast when the walk is over. Enumerating the collection
    /// walks a fresh copy made by CreateCopy.
    /// </summary>
    public abstract class BaseNodesEnumerableCollection<T> : IEnumerable<INode<T>>, IEnumerator<INode<T>>
    {
        private readonly NodeTree<T> m_root;
        private INode<T> m_currentNode;
        private bool m_beforeFirst = true;
        private bool m_afterLast;

        protected BaseNodesEnumerableCollection(NodeTree<T> root)
        {
            if (root == null) throw new ArgumentNullException(nameof(root));
            m_root = root;
        }

        /// <summary>
        /// The node the walk starts from and does not leave.
        /// </summary>
        protected NodeTree<T> Root => m_root;

        protected INode<T> CurrentNode
        {
            get { return m_currentNode; }
            set { m_currentNode = value; }
        }

        protected bool AfterLast
        {
            get { return m_afterLast; }
            set { m_afterLast = value; }
        }

        protected abstract BaseNodesEnumerableCollection<T> CreateCopy();

        public virtual bool MoveNext()
        {
            if (m_afterLast) return false;
            if (m_beforeFirst)
            {
                m_beforeFirst = false;
                m_currentNode = m_root;
            }
            return true;
        }

        public INode<T> Current
        {
            get
            {
                if (m_beforeFirst || m_afterLast) throw new InvalidOperationException();
                return m_currentNode;
            }
        }

        object IEnumerator.Current => Current;

        public virtual void Reset()
        {
            m_beforeFirst = true;
            m_afterLast = false;
            m_currentNode = null;
        }

        public virtual void Dispose()
        {
        }

        public IEnumerator<INode<T>> GetEnumerator()
        {
            return CreateCopy();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
