/*
 * Binds one grid cell to a pair of a radio row and a tag column. Reading Res gives the Checked
 * flag of the row's TagRow with the tag's id, or the tag's DefaultValue when the row has no such
 * entry. Writing Res sets Checked on the existing entry, or adds a new TagRow to the row, and then
 * raises PropertyChanged for Res.
 */
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows;

using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    class TagValue : INotifyPropertyChanged
    {
        public RadioAliasRow Row { get; set; }

        public AliasTag Tag { get; set; }

        public object Res
        {
            get
            {
                // A cell with no row shows null.
                if (Row == null)
                    return null;

                // With a null Tag, the comparison is against null and no entry matches.
                var tag = Row.Tags.FirstOrDefault(x => x.Id == Tag?.Id);
                if (tag != null) 
                    return tag.Checked;

                return Tag.DefaultValue;
            }
            set
            {
                if (Row == null 
                    || Tag == null)
                    return;

                var tag = Row.Tags.FirstOrDefault(x => x.Id == Tag?.Id);
                if (tag != null)
                    tag.Checked = value is bool ch && ch;
                else
                    Row.Tags.Add(new EditAlias.TagRow (Tag, value is bool ch && ch));

                OnPropertyChanged(nameof(Res));
            }
        }

        public TagValue(RadioAliasRow row, AliasTag tag)
        {
            Row = row;
            Tag = tag;
        }

        #region CTP
        
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) 
                return false;
            
            field = value;
            
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion
    }
}
