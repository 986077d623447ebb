/*
 * One palette group: a caption, a group type, an expanded flag and an observable list of
 * CommonAddWidgetRule items. Caption is a dependency property with a default text. The other
 * properties are plain fields that raise PropertyChanged when set. FilterRuleConverter builds
 * filtered groups with the caption constructor, and WidgetsSelector calls RuleSpoofing to swap a
 * dragged rule for a copy.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class WidgetsSelectorGroup : DependencyObject, INotifyPropertyChanged
    {
        #region Variables
        private WidgetsSelectorGroupType m_GroupType;
        private bool m_IsExpanded;
        private ObservableCollection<CommonAddWidgetRule> m_WidgetsCollection;
        #endregion

        #region CLR Properties
        /// <summary>
        /// Backed by CaptionProperty, so it defaults to "Widgets Group" when the single-argument
        /// constructor is used.
        /// </summary>
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        #region GroupType
        public WidgetsSelectorGroupType GroupType
        {
            get { return m_GroupType; }
            set
            {
                m_GroupType = value;
                OnPropertyChanged("GroupType");
            }
        }
        #endregion

        #region IsExpanded
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                OnPropertyChanged("IsExpanded");
            }
        }
        #endregion

        #region WidgetsCollection
        /// <summary>
        /// Replacing the whole collection raises PropertyChanged; changes inside it are reported by
        /// the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<CommonAddWidgetRule> WidgetsCollection
        {
            get { return m_WidgetsCollection; }
            set
            {
                m_WidgetsCollection = value;
                OnPropertyChanged("WidgetsCollection");
            }
        }
        #endregion

        #endregion
        public static DependencyProperty CaptionProperty =
                                DependencyProperty.Register("Caption", typeof(string), typeof(WidgetsSelectorGroup), new PropertyMetadata("Widgets Group"));

        #region Constructors
        public WidgetsSelectorGroup(WidgetsSelectorGroupType type)
        {
            WidgetsCollection = new ObservableCollection<CommonAddWidgetRule>();
            GroupType = type;
        }

        public WidgetsSelectorGroup(WidgetsSelectorGroupType type, string caption)
        {
            WidgetsCollection = new ObservableCollection<CommonAddWidgetRule>();
            GroupType = type;
            Caption = caption;
        }
        #endregion

        /// <summary>
        /// Swaps each occurrence of the given rule instance for a fresh copy in place, keeping
        /// order and count, e.g. [A, R, B] at i=1 becomes [A, R, R, B] after Insert, and Remove
        /// then drops R, leaving [A, R', B].
        /// </summary>
        public void RuleSpoofing(CommonAddWidgetRule rule)
        {
            for (int i = 0; i < WidgetsCollection.Count; i++)
            {
                if (WidgetsCollection[i] == rule)
                {
                    WidgetsCollection.Insert(i, rule.GetCopy());
                    WidgetsCollection.Remove(rule);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
