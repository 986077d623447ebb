/*
 * A configuration item view model for a server entry that overrides Name with trimmed input.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Localization;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using System;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
    public class ConfigurationWatchServerVm : ConfigurationItemBaseVm<ConfigServerGhost>
    {
        private string m_name;

        public override string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // Trims before comparing, so "  srv " is stored as "srv", and null stays null.
                SetField(ref m_name, value?.Trim());
            }
        }

        public ConfigurationWatchServerVm(ConfigNode node, ConfigurationWidget widget, string serverName)
            : base(node, widget)
        {
            // Assigns the field directly, so the initial name is not trimmed and raises no change
            // event.
            m_name = serverName;
        }
    }
}
