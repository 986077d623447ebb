/*
 * Builds WPF context-menu items from ActionInfo objects: the header is bound through a language
 * resource binding, the command wraps the action's own command, and the kind of icon is recorded
 * in IconMode. AssociatedUIObject is an inheriting dependency property. The wrapped command copies
 * its current value into the action just before every CanExecute and Execute call, so the action
 * sees the value the property holds when the command runs, not the value it held at construction.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Common;
using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
using GALVETIX.Watch.UI.WPF.Network.WatchContextMenu.Providers;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu
{
    public class BaseMenuDataItem : MenuItem
    {
        /// <summary>
        /// The element the menu was opened on; it passes down to a group's sub items.
        /// </summary>
        public static readonly DependencyProperty AssociatedUIObjectProperty =
            DependencyProperty.Register(
                "AssociatedUIObject", typeof (DependencyObject), typeof (BaseMenuDataItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Stays Unset when the action's icon is none of the three recognised kinds, for example
        /// when it is null.
        /// </summary>
        public static readonly DependencyProperty IconModeProperty =
            DependencyProperty.Register("IconMode", typeof(IconMode), typeof(BaseMenuDataItem), new PropertyMetadata(IconMode.Unset));

        public BaseMenuDataItem() { }

        public BaseMenuDataItem(ActionInfo action) 
        {
            // The header is a binding rather than a fixed string; it is resolved by the
            // MultiBinding that LanguageResourceExtension builds for this action.
            MultiBinding contextMenuItemBinding = new LanguageResourceExtension(action).ResourceBinding;
            SetBinding(HeaderProperty, contextMenuItemBinding);

            Command = CommandHelper.Instance.NewCmd(o =>
                {
                    action.AssociatedUIObject = AssociatedUIObject;
                    action.Cmd.Execute(o);
                },
                o =>
                {
                    action.AssociatedUIObject = AssociatedUIObject;
                    return action.Cmd.CanExecute(o);
                });

            // The checks run in order and the first type match sets the mode; Icon below is
            // assigned in every case, even when the mode stays Unset.
            object iconObj = action.Icon;
            if (iconObj is DataTemplate)
            {
                IconMode = IconMode.DataTemplate;
            }
            else if(iconObj is IconKeys)
            {
                IconMode = IconMode.IconKey;
            }
            else if(iconObj is IconType)
            {
                IconMode = IconMode.IconType;
            }

            Icon = action.Icon;
        }

        public DependencyObject AssociatedUIObject
        {
            get { return (DependencyObject)GetValue(AssociatedUIObjectProperty); }
            set { SetValue(AssociatedUIObjectProperty, value); }
        }

        public IconMode IconMode
        {
            get { return (IconMode)GetValue(IconModeProperty); }
            set { SetValue(IconModeProperty, value); }
        }
    }
}
