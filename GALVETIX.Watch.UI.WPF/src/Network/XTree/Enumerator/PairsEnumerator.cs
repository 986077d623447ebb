/*
 * Collects the parent-to-child edges of a tree as pairs of node data. PairsEnumerator walks the
 * tree in the same pre-order as the basic enumerator and records a pair each time it steps down to
 * a first child or across to a sibling. The HashSet keeps a single entry when identical data pairs
 * occur more than once. For example, root A with children B (which has child C) and D gives A->B,
 * B->C and A->D.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator
{
    public struct Pair<T> : IEquatable<Pair<T>>
    {
        public T Tag1 { get; }
        public T Tag2 { get; }

        public Pair(T tag1, T tag2)
        {
            Tag1 = tag1;
            Tag2 = tag2;
        }

        public bool Equals(Pair<T> other)
        {
            // Uses the default equality comparer of T, which also handles null tags.
            return EqualityComparer<T>.Default.Equals(Tag1, other.Tag1) && EqualityComparer<T>.Default.Equals(Tag2, other.Tag2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            return obj is Pair<T> && Equals((Pair<T>)obj);
        }

        public override string ToString()
        {
            return $"{Tag1}  ->  {Tag2}";
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply and XOR wrap on overflow instead of throwing.
            unchecked
            {
                return (EqualityComparer<T>.Default.GetHashCode(Tag1) * 397)
                       ^ EqualityComparer<T>.Default.GetHashCode(Tag2);
            }
        }
    }

    public class PairsEnumerator<TClass> : BaseNodesEnumerableCollection<TClass>
    {
        private readonly ITree<TClass> m_blueprint;
        /// <summary>
        /// Filled across MoveNext calls; Run returns this same set, not a copy.
        /// </summary>
        private HashSet<Pair<TClass>> m_pairs;

        public PairsEnumerator(ITree<TClass> blueprint) : base((NodeTree<TClass>)blueprint)
        {
            m_blueprint = blueprint;
            m_pairs = new HashSet<Pair<TClass>>();
        }

        /// <summary>
        /// The copy starts with an empty pair set.
        /// </summary>
        protected override BaseNodesEnumerableCollection<TClass> CreateCopy()
        {
            return new PairsEnumerator<TClass>(m_blueprint);
        }

        public override bool MoveNext()
        {
            if (base.MoveNext())
            {
                if (CurrentNode.Child != null)
                {
                    m_pairs.Add(new Pair<TClass>(CurrentNode.Data, CurrentNode.Child.Data));
                    CurrentNode = CurrentNode.Child;
                    return true;
                }

                while (CurrentNode.Parent != null)
                {
                    if (CurrentNode == Root)
                        break;

                    if (CurrentNode.Next != null)
                    {
                        // The sibling's pair uses the parent it shares with the current node, not
                        // the node being left.
                        m_pairs.Add(new Pair<TClass>(CurrentNode.Parent.Data, CurrentNode.Next.Data));
                        CurrentNode = CurrentNode.Next;
                        return true;
                    }
                    else
                    {
                        CurrentNode = CurrentNode.Parent;
                    }
                }
            }

            AfterLast = true;
            return false;
        }

        public HashSet<Pair<TClass>> Run()
        {
            while (MoveNext())
            {
            }

            return m_pairs;
        }
    }
}
