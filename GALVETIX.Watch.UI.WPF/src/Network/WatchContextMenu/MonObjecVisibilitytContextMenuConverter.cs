/*
 * Multi-value converter for context menu bindings that turns a tree node and a view type into a
 * boxed bool. values[0] must be an INode of IMonitoringObject and values[1] a ContextMenuViewType.
 * Only the MCV view can produce true, and then only for nodes whose Data is not a
 * DeviceServerWatch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;

namespace GALVETIX.Watch.UI.WPF.Network.WatchContextMenu
{
    [ValueConversion(typeof(INode<IMonitoringObject>), typeof(IList<ActionInfo>), ParameterType = typeof(ContextMenuViewType))]
    public class MonObjecVisibilitytContextMenuConverter : MarkupExtension, IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any input count other than two skips the checks and ends in false.
            if (values.Length == 2)
            {
                var treeItem = values[0] as INode<IMonitoringObject>;
                if (treeItem != null)
                {
                    ContextMenuViewType contextMenuViewType;
                    var param = values[1];

                    // The view type comes from the second bound value, not from the converter
                    // parameter.
                    if (param is ContextMenuViewType)
                    {
                        contextMenuViewType = (ContextMenuViewType)param;

                        switch (contextMenuViewType)
                        {
                            // With MCV, a node holding a DeviceServerWatch gives false and every
                            // other node gives true.
                            case ContextMenuViewType.MCV:
                            {
                                if (treeItem.Data is DeviceServerWatch)
                                    return false;
                                else
                                    return true;
                            }
                            default:
                                    return false;
                        }
                    }
                }

            }

            // Reached when the first value is not a node or the second is not a
            // ContextMenuViewType.
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// Returning the instance itself lets XAML use the converter directly as a markup
        /// extension, without declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
