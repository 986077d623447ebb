/*
 * A configuration item view model over the generic ConfigBase type. It adds no members and passes
 * the node and widget to the base class.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Localization;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    public class ConfigurationUnsetVm : ConfigurationItemBaseVm<ConfigBase>
    {
        public ConfigurationUnsetVm(ConfigNode node, ConfigurationWidget widget)
            : base(node, widget)
        {
        }
    }
}
