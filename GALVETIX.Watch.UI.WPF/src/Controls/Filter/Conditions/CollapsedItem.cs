/*
 * Holds an object together with the text, check flag and icon settings used to show it in a list,
 * and raises PropertyChanged when Checked, Item, ShowIcon, Icon or Name actually changes. Each
 * setter compares the new value with its backing field and notifies only on a difference, passing
 * the property's own name. Localize gives the displayed text and lets a localizable Item take
 * precedence over Name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GALVETIX.Common.Interfaces;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions
{
    /// <summary>
    /// Wraps an arbitrary item with a display name, check state and optional icon for list display.
    /// </summary>
    public class CollapsedItem : INotifyPropertyChanged, ISupportLocalize
    {
        #region Constructor
        /// <summary>
        /// Name is taken from the item's ToString, so the item must not be null.
        /// </summary>
        public CollapsedItem(object obj)
        {
            Item = obj;
            // If ToString returns null, Name stays null and no PropertyChanged is raised, since
            // the field already holds null.
            Name = obj.ToString();
        }

        /// <summary>
        /// Unlike the other constructor, Name is taken as given and obj may be null; the icon stays
        /// hidden unless showIcon is true.
        /// </summary>
        public CollapsedItem(object obj, string name, bool showIcon = false, object icon = null)
        {
            Item = obj;
            Name = name;
            ShowIcon = showIcon;
            Icon = icon;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Starts false in both constructors; only the setter changes it.
        /// </summary>
        private bool m_checked;
        public bool Checked
        {
            get
            {
                return m_checked;
            }
            set
            {
                if (m_checked != value)
                {
                    m_checked = value;
                    OnPropertyChanged("Checked");
                }
            }
        }

        private object m_item;

        public object Item
        {
            get
            {
                return m_item;
            }
            set
            {
                // Reference comparison for objects; a different but equal instance still raises
                // the change notification.
                if (m_item != value)
                {
                    m_item = value;
                    OnPropertyChanged("Item");
                }
            }
        }

        private bool m_showIcon;

        public bool ShowIcon
        {
            get
            {
                return m_showIcon;
            }
            set
            {
                if (m_showIcon != value)
                {
                    m_showIcon = value;
                    OnPropertyChanged("ShowIcon");
                }
            }
        }

        private object m_icon;

        public object Icon
        {
            get
            {
                return m_icon;
            }
            set
            {
                if (m_icon != value)
                {
                    m_icon = value;
                    OnPropertyChanged("Icon");
                }
            }
        }

        private string m_name;
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // String inequality compares text rather than references, so assigning equal text
                // from another string instance raises nothing, unlike Item.
                if (m_name != value)
                {
                    m_name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        #endregion

        #region RaisePropertyChanged
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscriber nothing is raised; every setter passes its name explicitly, so
            // the CallerMemberName default is never used.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// A localizable item supplies its own text; otherwise the stored Name is returned as is.
        /// </summary>
        public string Localize()
        {
            if (Item is ISupportLocalize localize)
            {
                // This takes precedence even when the second constructor was given its own name,
                // so Name is not what a localizable Item shows.
                return localize.Localize();
            }

            return Name;
        }
    }
}
