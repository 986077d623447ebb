/*
 * Describes one settings menu entry: a header, the Type to navigate to and an optional icon. All
 * three are dependency properties, so the header can be bound instead of fixed. Id is set only by
 * the constructor that takes it and stays 0 otherwise.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl
{
    public class SettingMenuSelectorItem : DependencyObject
    {
        public SettingMenuSelectorItem(string header, Type targetType, Geometry icon = null)
        {
            Header = header;
            NavigationTargetType = targetType;
            Icon = icon;
        }

        /// <summary>
        /// The binding is attached to this object, so Header follows its binding source instead of
        /// holding a fixed string.
        /// </summary>
        public SettingMenuSelectorItem(Binding headerBinding, Type targetType, Geometry icon)
        {
            BindingOperations.SetBinding(this, HeaderProperty, headerBinding);
            NavigationTargetType = targetType;
            Icon = icon;
        }

        /// <summary>
        /// Chains to the binding constructor, then records the Id.
        /// </summary>
        public SettingMenuSelectorItem(Binding headerBinding, Type targetType, Geometry icon,int id) : this(headerBinding,targetType,icon)
        {
            Id = id;
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        public Type NavigationTargetType
        {
            get { return (Type)GetValue(NavigationTargetTypeProperty); }
            set { SetValue(NavigationTargetTypeProperty, value); }
        }
        public Geometry Icon
        {
            get { return (Geometry)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public int Id { get; private set; }
        public static DependencyProperty HeaderProperty = DependencyProperty.Register("Header",
            typeof(string), typeof(SettingMenuSelectorItem));
        public static DependencyProperty NavigationTargetTypeProperty = DependencyProperty.Register("NavigationTargetType",
            typeof(Type), typeof(SettingMenuSelectorItem));
        public static DependencyProperty IconProperty = DependencyProperty.Register("Icon",
            typeof(Geometry), typeof(SettingMenuSelectorItem));
    }
}
