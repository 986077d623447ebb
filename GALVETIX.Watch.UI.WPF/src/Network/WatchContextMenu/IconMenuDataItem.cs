/*
 * Menu item that also offers a disabled-state icon, copied from the action only when that icon is
 * a DataTemplate; any other kind leaves DisabledIcon at its default of null.
 */
using System.Windows;
using GALVETIX.Common.WPF.ViewModel;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu
{
    public class IconMenuDataItem : BaseMenuDataItem
    {
        public static readonly DependencyProperty DisabledIconProperty = DependencyProperty.Register(
            "DisabledIcon", typeof (object), typeof (IconMenuDataItem), new PropertyMetadata(default(DataTemplate)));

        public IconMenuDataItem() {}

        public IconMenuDataItem(ActionInfo action)
            : base(action)
        {
            if (action.DisabledIcon is DataTemplate)
            {
                DisabledIcon = (DataTemplate)action.DisabledIcon;
            }
        }

        public object DisabledIcon
        {
            get { return GetValue(DisabledIconProperty); }
            set { SetValue(DisabledIconProperty, value); }
        }
    }
}
