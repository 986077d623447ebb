/*
 * Alias row for a radio that also holds TagRow entries, whose Checked flags mark the tags assigned
 * to it. Adding or removing entries, or any property change on an entry, raises PropertyChanged
 * for BindingNotifier, a self-typed property that bindings can listen to so per-tag cells refresh.
 * Rows are built either from a RadioAlias DTO plus a tag lookup, or from an id with an optional
 * alias factory. CreateNext makes the row for the following id. CheckIfChanged adds the tag list
 * to the base check, and ToDto sends back only the checked tag ids.
 */
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.EditAlias;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows
{
    public class RadioAliasRow : AliasRow
    {
        public Func<int, string> CreateAlias { get; set; }
        
        /// <summary>
        /// Свойство для обновления биндингов
        /// </summary>
        public RadioAliasRow BindingNotifier { get; set; }

        public ObservableCollection<TagRow> Tags { get; } = new ObservableCollection<TagRow>();

        /// <summary>
        /// Snapshot of the loaded tags keyed by id; it stays empty for rows not built from a DTO.
        /// </summary>
        private Dictionary<int, TagRow> m_initTags = new Dictionary<int, TagRow>();

        public RadioAliasRow()
        {
            // Subscribes to each added TagRow and unsubscribes each removed one, so edits inside a
            // tag also raise the notifier.
            Tags.CollectionChanged += (sender, args) =>
            {
                OnPropertyChanged(nameof(BindingNotifier));
                
                if (args.NewItems != null) 
                    foreach (TagRow item in args.NewItems)
                        item.PropertyChanged += TagRowOnPropertyChanged;

                if (args.OldItems != null) 
                    foreach (TagRow item in args.OldItems)
                        item.PropertyChanged -= TagRowOnPropertyChanged;
            };
        }

        /// <summary>
        /// Создать новый радио радио-таг
        /// </summary>
        /// <param name="id">Номер новой радио</param>
        /// <param name="createAlias">Метод создания Alias без связи с Id</param>
        /// <param name="alias">Переименованный Alias</param>
        public RadioAliasRow(int id,
            Func<int, string> createAlias = null,
            string alias = null)
            :this()
        {
            InitId = Id = id;

            Alias = alias;

            if (string.IsNullOrWhiteSpace(Alias) && createAlias != null)
                Alias = createAlias(Id);

            InitAlias = Alias;

            CreateAlias = createAlias;
        }

        public RadioAliasRow(RadioAlias src,
            Dictionary<int, RadioTag> tags)
            : this()
        {
            InitId = Id = src.Id;
            InitAlias = Alias = src.Name;
            
            // tags must not be null whenever src.Tags has entries, because it is looked up for
            // each one.
            if (src.Tags != null)
                foreach (var collectionRadioTag in src.Tags)
                {
                    string tagName = null;
                    if (tags.TryGetValue(collectionRadioTag, out var tag))
                        tagName = tag.Name;
                    // Tags from the DTO are created checked; an id missing from the lookup gets a
                    // null name.
                    Tags.Add(new TagRow(collectionRadioTag, tagName, true));
                }

            // ToDictionary throws if src.Tags contains the same id twice.
            m_initTags = Tags.ToDictionary(x => x.Id, x => x);
        }

        /// <summary>
        /// Example: from Id 7 it creates Id 8 with the alias CreateAlias(8), or "8" without a
        /// factory. The alias is passed in explicitly, so the new row's baseline already includes
        /// it.
        /// </summary>
        public RadioAliasRow CreateNext()
        {
            return new RadioAliasRow (Id+1,
                CreateAlias,
                CreateAlias != null
                    ? CreateAlias(Id + 1)
                    : string.Format("{0}", Id + 1));
        }

        public void Update(RadioAliasRow src)
        {
            Id = src.Id;
            Alias = src.Alias;
            
            // Tags are replaced by new TagRow objects built from src's tags, while m_initTags is
            // left untouched.
            Tags.Clear();
            if(src.Tags != null)
                foreach (var tag in src.Tags)
                    Tags.Add(new TagRow (tag));
        }

        public override bool CheckIfChanged()
        {
            if (base.CheckIfChanged())
                return true;
            
            // A different count means a tag was added or removed.
            if(m_initTags.Count != Tags.Count)
                return true;
                
            // Each current tag must be unchanged and present in the snapshot by id; with equal
            // counts this also catches a removal paired with an addition.
            foreach (var tag in Tags)
                if (tag.CheckIfChanged())
                    return true;
                else if(!m_initTags.TryGetValue(tag.Id, out var init))
                    return true;

            return false;
        }

        public RadioAlias ToDto()
        {
            // Unchecked entries are dropped, so the DTO lists only the ids of assigned tags.
            return new RadioAlias (Id, Alias, Tags.Where(x => x.Checked).Select(x => x.Id));
        }
        
        private void TagRowOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(BindingNotifier));
        }
    }
}
