/*
 * Caches parent-to-child relations between tree items and serves them to a tree item generator.
 * TagRelations is filled by Add calls; each call is keyed by parent tag, child tag and parent
 * item, and its child item goes into a set that uses the supplied comparer. TagCachedGenerator
 * answers Generate with a lookup in that cache, so it returns only what was added earlier and
 * computes nothing itself.
 */
using System;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Generator
{
    public class TagCachedGenerator<T> : ITreeItemGenerator<TagBase, T>
    {
        private readonly TagRelations<T> m_cache;

        public TagCachedGenerator(TagRelations<T> cache)
        {
            m_cache = cache;
        }

        public IEqualityComparer<T> Comparer => m_cache.Comparer;

        /// <summary>
        /// When the key exists, this returns the set held by the cache itself, so a caller that
        /// changes it changes later results for that key.
        /// </summary>
        public HashSet<T> Generate(TagBase parentClass, T parent, TagBase childClass)
        {
            return m_cache.Get(parentClass, parent, childClass);
        }
    }

    /// <summary>
    /// The key has a direction: Tag1 is the parent tag and Tag2 the child tag in Add and Get, so
    /// swapping them gives a different key.
    /// </summary>
    public struct TagRelationKey<T> : IEquatable<TagRelationKey<T>>
    {
        public TagBase Tag1 { get; }
        public TagBase Tag2 { get; }
        public T Parent { get; }

        public TagRelationKey(TagBase tag1, TagBase tag2, T parent)
        {
            // For a non-nullable value-type T the parent check never fires, since such a value
            // cannot be null.
            if (tag1 == null || tag2 == null || parent == null)
                throw new ArgumentNullException();

            Tag1 = tag1;
            Tag2 = tag2;
            Parent = parent;
        }

        public override string ToString()
        {
            return $"{Tag1.Name}({Parent.GetHashCode()}) -> {Tag2.Name}";
        }

        public bool Equals(TagRelationKey<T> other)
        {
            // Parent is compared with its own Equals, not with the comparer given to TagRelations;
            // that comparer applies only to the children sets.
            return Equals(Tag1, other.Tag1) && Equals(Tag2, other.Tag2) && Equals(Parent, other.Parent);
        }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;

            return obj is TagRelationKey<T> key && Equals(key);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // With hashes 1, 2 and 3: (1*397)^2 = 399, then (399*397)^3 = 158403^3 = 158400;
                // unchecked lets large products wrap instead of throwing.
                var hashCode = Tag1.GetHashCode();
                hashCode = (hashCode * 397) ^ Tag2.GetHashCode();
                hashCode = (hashCode * 397) ^ Parent.GetHashCode();
                return hashCode;
            }
        }
    }

    public class TagRelationItem<T>
    {
        public TagRelationKey<T> Key { get; }
        public List<T> Children { get; }
        public HashSet<T> ChildrenHashset { get; }

        public TagRelationItem(TagRelationKey<T> key, IEqualityComparer<T> comparer)
        {
            Children = new List<T>();
            ChildrenHashset = new HashSet<T>(comparer);
            Key = key;
        }
    }

    public class TagRelations<T>
    {
        private readonly Dictionary<TagRelationKey<T>, TagRelationItem<T>> m_pairs;

        public IEqualityComparer<T> Comparer { get; }

        public TagRelations(IEqualityComparer<T> comparer)
        {
            m_pairs = new Dictionary<TagRelationKey<T>, TagRelationItem<T>>();
            Comparer = comparer;
        }

        public void Add(TagBase tag1, T item1, TagBase tag2, T item2)
        {
            // item1 becomes the key's parent and item2 a child, so Add(A, p, B, c1), Add(A, p, B,
            // c2), Add(A, p, B, c1) makes Get(A, p, B) return {c1, c2}, with the repeat ignored.
            var key = new TagRelationKey<T>(tag1, tag2, item1);

            TagRelationItem<T> val;
            if (!m_pairs.ContainsKey(key))
            {
                m_pairs.Add(key, val = new TagRelationItem<T>(key, Comparer));
            }
            else
            {
                val = m_pairs[key];
            }

            val.ChildrenHashset.Add(item2);
        }

        public HashSet<T> Get(TagBase parentClass, T parent, TagBase childClass)
        {
            var key = new TagRelationKey<T>(parentClass, childClass, parent);
            if (m_pairs.ContainsKey(key))
            {
                var val = m_pairs[key];
                return val.ChildrenHashset;
            }

            // This empty set is not stored, so adding to it creates no entry, and each miss
            // returns a new set.
            return new HashSet<T>(Comparer);
        }
    }
}
