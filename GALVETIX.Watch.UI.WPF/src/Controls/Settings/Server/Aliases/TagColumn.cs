/*
 * Grid column for one AliasTag. Its header is bound to the tag's Name through a binding relative
 * to the column itself, so renaming the tag updates the header. Id exposes the tag's id.
 */
using DevExpress.Xpf.Grid;

using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Data;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    internal class TagColumn : GridColumn
    {
        /// <summary>
        /// Reads through AliasTag, so it throws NullReferenceException if the column was built with
        /// a null tag.
        /// </summary>
        public int Id => AliasTag.Id;

        public AliasTag AliasTag { get; }

        public TagColumn(AliasTag tag)
        {
            AliasTag = tag;
            // AliasTag raises PropertyChanged for Name, which lets this binding refresh the
            // header.
            SetBinding(HeaderProperty,
                new Binding("AliasTag.Name") { RelativeSource = new RelativeSource(RelativeSourceMode.Self) });

        }

        #region CTP

        /// <summary>
        /// Declared with new, so this event is separate from any PropertyChanged event on the base
        /// column.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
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
