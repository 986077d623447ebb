/*
 * Splits a subclass's tags between an available list and a used list that a UI can bind to. The
 * constructor fills AvailableTags from GetTags. Take and Free move one tag between the lists, but
 * only tags that GetTags yields and IndispensableTags does not. TakeAll and FreeAll repeat this
 * over a snapshot, and Reset rebuilds the initial state.
 */
using GALVETIX.Watch.UI.WPF.Network.Tags;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Controls.Xtree.TagTree
{
    public abstract class TagSetBase
    {
        public ObservableCollection<TagBase> AvailableTags { get; } = new ObservableCollection<TagBase>();

        public ObservableCollection<TagBase> UsedTags { get; } = new ObservableCollection<TagBase>();

        /// <summary>
        /// GetTags runs here, before a subclass constructor body, so overrides must not depend on
        /// fields that the subclass sets in its constructor.
        /// </summary>
        protected TagSetBase()
        {
            Prepare();
        }

        private void Prepare()
        {
            foreach (TagBase tag in GetTags())
            {
                AvailableTags.Add(tag);
            }
        }

        protected abstract IEnumerable<TagBase> GetTags();

        protected abstract IEnumerable<TagBase> IndispensableTags();

        public void Take(TagBase tag)
        {
            // Indispensable tags are never moved, even by TakeAll or FreeAll.
            if(IndispensableTags().Contains(tag))
            {
                return;
            }
            // Tags that the set does not yield itself are ignored.
            if (!GetTags().Contains(tag))
            {
                return;
            }
            AvailableTags.Remove(tag);
            UsedTags.Add(tag);
        }

        public void Free(TagBase tag)
        {
            if (IndispensableTags().Contains(tag))
            {
                return;
            }
            if (!GetTags().Contains(tag))
            {
                return;
            }
            AvailableTags.Add(tag);
            UsedTags.Remove(tag);
        }

        public void TakeAll()
        {
            // Iterates over a copy because Take removes items from AvailableTags.
            foreach (TagBase tag in AvailableTags.ToList())
            {
                Take(tag);
            }
        }

        public void FreeAll()
        {
            foreach (TagBase tag in UsedTags.ToList())
            {
                Free(tag);
            }
        }

        /// <summary>
        /// Both lists are cleared before refilling, so every tag ends up available and none used.
        /// </summary>
        public void Reset()
        {
            AvailableTags.Clear();
            UsedTags.Clear();
            Prepare();
        }
    }
}
