using System.Collections.Generic;
using System.Windows.Controls;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Network.WatchContextMenu;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
    /// <summary>
    /// Picks the configuration widget's actions that fit a node, by the node's config type: the
    /// adds its children take, then the actions every node has. Each action's own CanExecute
    /// still decides whether it is enabled.
    /// </summary>
    public class ConfigurationViewContextMenuProvider
    {
        public static ConfigurationViewContextMenuProvider Instance { get; } = new ConfigurationViewContextMenuProvider();

        /// <summary>
        /// Menu items for the node, with the (node, widget) pair the actions expect as parameter.
        /// </summary>
        public List<Control> Get(ConfigNode node, ConfigurationWidget widget)
        {
            var list = new List<Control>();
            foreach (var ai in GetActions(node))
            {
                // The delete entry takes the delete item's look, as in the monitored objects' menus.
                var item = ai == ConfigurationWidget.DeleteConfigNodeAi ? new DeleteMenuDataItem(ai) : new BaseMenuDataItem(ai);
                item.CommandParameter = (node, widget);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Command buttons for the node's side panel; each finds its widget when it is loaded.
        /// </summary>
        public IEnumerable<Control> GetCommands(ConfigNode node)
        {
            foreach (var ai in GetActions(node))
            {
                yield return new ConfigurationCommandControl(ai, node);
            }
        }

        private static IEnumerable<ActionInfo> GetActions(ConfigNode node)
        {
            switch (node?.Config?.Type)
            {
                case null:
                    yield break;
                case ConfigType.Server:
                    yield return ConfigurationWidget.AddSwiftAgentAi;
                    yield return ConfigurationWidget.AddWatchPMAi;
                    yield return ConfigurationWidget.AddEnterprisePlusPMAi;
                    yield return ConfigurationWidget.AddCapMaxAi;
                    yield return ConfigurationWidget.AddLcpAi;
                    yield return ConfigurationWidget.AddIPSiteAi;
                    yield return ConfigurationWidget.AddCapacityPlusAi;
                    yield return ConfigurationWidget.AddErdmAi;
                    yield return ConfigurationWidget.SettingsAi;
                    break;
                case ConfigType.SystemGeneric:
                    yield return ConfigurationWidget.AddSystemGenericSiteAi;
                    yield return ConfigurationWidget.AddSystemGenericPeerAi;
                    yield return ConfigurationWidget.LoadPeers;
                    yield return ConfigurationWidget.TestConnectionAi;
                    break;
                case ConfigType.SystemGenericSite:
                    yield return ConfigurationWidget.AddSystemGenericPeerAi;
                    break;
                case ConfigType.CapMax:
                    yield return ConfigurationWidget.AddCapMaxRFSiteRouterAi;
                    yield return ConfigurationWidget.AddSystemTrunkControllerAi;
                    yield return ConfigurationWidget.AddCapMaxDataGWAi;
                    yield return ConfigurationWidget.AddCapMaxVoiceGWAi;
                    break;
                case ConfigType.CapMaxElement:
                    // Only RF site routers own peers.
                    if (((ConfigCapMaxElement)node.Config).SystemType == ApplicationTypes.MAX_RFSiteRouter)
                        yield return ConfigurationWidget.AddCapMaxPeerAi;
                    break;
                case ConfigType.HealthSystem:
                    yield return ConfigurationWidget.TestConnectionAi;
                    yield return ConfigurationWidget.HealthReloadAliases;
                    yield return ConfigurationWidget.HealthImportRadios;
                    yield return ConfigurationWidget.HealthImportGroups;
                    break;
                case ConfigType.SwiftAgent:
                    yield return ConfigurationWidget.TestConnectionAi;
                    break;
            }

            if (node.Config.Type == ConfigType.Server)
                yield break;

            yield return ConfigurationWidget.EnabledAi;
            yield return ConfigurationWidget.DisableAi;
            yield return ConfigurationWidget.SetDefaultsAi;
            yield return ConfigurationWidget.UndoChangesAi;
            yield return node.MarkedAsDeleted ? ConfigurationWidget.CancelDeleteAi : ConfigurationWidget.DeleteConfigNodeAi;
        }
    }
}
