/*
 * Two menu item variants: a group item that carries a section header brush and a collection of
 * child items, and a delete item that adds nothing to its base apart from its own type.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;

using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu
{
    public class GroupMenuDataItem : BaseMenuDataItem
    {
        public static readonly DependencyProperty SectionHeaderBackgroundProperty =
            DependencyProperty.Register("SectionHeaderBackground", typeof (Brush), typeof (GroupMenuDataItem), new PropertyMetadata());

        public GroupMenuDataItem()
        {
            // Only this constructor creates DataItems; an item built from an action starts with
            // DataItems null until something assigns it.
            DataItems = new ObservableCollection<BaseMenuDataItem>();
        }

        public GroupMenuDataItem(ActionInfo action)
            :base(action)
        {
        }

        public Brush SectionHeaderBackground
        {
            get { return (Brush)GetValue(SectionHeaderBackgroundProperty); }
            set { SetValue(SectionHeaderBackgroundProperty, value); }
        }

        public ObservableCollection<BaseMenuDataItem> DataItems { get; set; }
    }

    public class DeleteMenuDataItem : BaseMenuDataItem
    {
        public DeleteMenuDataItem()
            : base() {}
        public DeleteMenuDataItem(ActionInfo action)
            : base(action) { }
    }
}
