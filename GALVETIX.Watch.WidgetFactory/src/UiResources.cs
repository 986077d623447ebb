/*
 * Supplies the list of XAML resource paths for this assembly and keeps the assembly's resource
 * culture in step with the application culture.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Watch.WidgetFactory
{
    public class UiResources : IUiResources
    {
        /// <summary>
        /// The static constructor runs once, before the first use of the type. It subscribes to
        /// CultureChanged and also applies the current culture right away, so Resources.Culture is
        /// correct even if the culture never changes afterwards.
        /// </summary>
        static UiResources()
        {
            // The handler is static and is never unsubscribed, so it stays attached for the
            // lifetime of the process.
            GALVETIX.Common.Base.CultureChanged += Base_CultureChanged;
            Base_CultureChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// This copies the shared current culture into the generated resources class, so later
        /// resource lookups resolve strings for that culture; sender and e are ignored.
        /// </summary>
        private static void Base_CultureChanged(object sender, EventArgs e)
        {
            Properties.Resources.Culture = GALVETIX.Common.Base.CurrentCulture;
        }

        #region IResources Members

        /// <summary>
        /// This is an iterator, so each enumeration produces the whole sequence again, lazily, in
        /// the order written here. A consumer sees the paths in exactly this order, which matters
        /// if it loads them one after another and later entries reuse keys from earlier ones.
        /// Adding a new style file means adding a yield line here.
        /// </summary>
        public IEnumerable<string> Enumerate()
        {
            // The first group covers the configuration controls and the per-view-model data
            // templates. It uses forward slashes, while the groups below use backslashes; the
            // strings are yielded as written and nothing here normalizes them.
            yield return @"Styles/Controls/Configuration/Controls/BridgeControlStyle.xaml";
            yield return @"Styles/Controls/Configuration/Controls/PersistenceRulesControlStyle.xaml";
            yield return @"Styles/Controls/Configuration/VM/Common/ConfigurationButtonsStyle.xaml";
            yield return @"Styles/Controls/Configuration/VM/Common/ConfigurationHeaderStyle.xaml";
            yield return @"Styles/Controls/Configuration/VM/Common/KeyInfoDataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/Common/RuleControlStyle.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationCapMaxDgwVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationCapMaxElementVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationCapMaxPeerVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationCapMaxTcVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationCapMaxVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationCapMaxVrcVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationHealthSystemVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationSlotVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationSwiftAgentVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationSystemGenericPeer_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationSystemGenericSite_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationSystemGenericVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/VM/ConfigurationWatchServerVm_DataTemplate.xaml";
            yield return @"Styles/Controls/Configuration/Controls/PrerenderedControlStyle.xaml";
            // From here on come the shared control styles: toggle buttons, radio lists, the Rdac
            // alarm and pin parts, live grid, feed list, incident management, notification and the
            // status control.
            yield return @"Styles\Controls\ToggleButton.xaml";
            yield return @"Styles\Controls\RadioButtonList\RadioButtonListStyle.xaml";
            yield return @"Styles\Controls\Rdac\AlarmItemsStyle.xaml";
            yield return @"Styles\Controls\Rdac\AlarmInfoStyle.xaml";
            yield return @"Styles\Controls\Rdac\PinListStyle.xaml";
            yield return @"Styles\Controls\Rdac\PinSettingStyle.xaml";
            yield return @"Styles\Controls\NotifyMessageLegendStyle.xaml";
            yield return @"Styles\Controls\OnlineVoiceControlStyle.xaml";
            yield return @"Styles\Controls\LiveGrid\LiveGridStyle.xaml";
            yield return @"Styles\Controls\FeedListBox\FeedListBoxStyle.xaml";
            yield return @"Styles\Controls\IM\IncidentTreeStyle.xaml";
            yield return @"Styles\Controls\IM\IncidentIMAssing_DataTemplate.xaml";
            yield return @"Styles\Controls\IM\IncidentIMWorkflow_DataTemplate.xaml";
            yield return @"Styles\Controls\IM\IncidentIMEdit_DataTemplate.xaml";
            yield return @"Styles\Controls\IM\IncidentIMHistory_DataTemplate.xaml";
            yield return @"Styles\Controls\Notification\EmailGroupsStyle.xaml";
            yield return @"Styles\Controls\Notification\PresetsStyle.xaml";
            yield return @"Styles\Controls\Notification\EmailSettingsStyle.xaml";
            yield return @"Styles\Controls\Configuration\ConfigurationCommandControlStyle.xaml";
            yield return @"Styles\Controls\CircleStatusControl.xaml";
            // Styles for the widgets themselves start here, including the dock container and the
            // Rdac sub-parts that the widgets use.
            yield return @"Styles\Widgets\WatchWidgetDockContainer.xaml";
            yield return @"Styles\Widgets\Parts\Rdac\RdacChannelsStyle.xaml";
            yield return @"Styles\Widgets\Parts\Rdac\RdacCommandsStyle.xaml";
            yield return @"Styles\Widgets\FilterWidgetStyle.xaml";
            yield return @"Styles\Widgets\HierarchyViewWidgetStyle.xaml";
            yield return @"Styles\Widgets\MultiChannelViewWidgetView.xaml";
            yield return @"Styles\Widgets\DummyWidgetStyle.xaml";
            yield return @"Styles\Widgets\RdacViewWidgetStyle.xaml";
            // These four dashboard entries are grouped together ahead of the remaining standalone
            // widget styles.
            yield return @"Styles\Widgets\Dashboard\TemplatedDashboardComboBoxStyle.xaml";
            yield return @"Styles\Widgets\Dashboard\TooltipSectionStyle.xaml";
            yield return @"Styles\Widgets\Dashboard\DashboardStatusRowControlStyle.xaml";
            yield return @"Styles\Widgets\Dashboard\DashboardWidgetStyle.xaml";
            yield return @"Styles\Widgets\DiagMototrboPeersWidgetStyle.xaml";
            yield return @"Styles\Widgets\IncidentManagementWidgetStyle.xaml";
            yield return @"Styles\Widgets\PictureViewWidgetStyle.xaml";
            yield return @"Styles\Widgets\TopologyViewWidgetStyle.xaml";
            yield return @"Styles\Widgets\DummyRepeaterWidgetStyle.xaml";
            yield return @"Styles\Widgets\AnalyticsWidgetStyle.xaml";
            yield return @"Styles\Widgets\ConfigurationWidgetStyle.xaml";
            // The map view entries come last, ending with the monitoring map widget style itself.
            yield return @"Styles\Widgets\MapView\ScaleControlStyle.xaml";
            yield return @"Styles\Widgets\MapView\MapListComboBoxStyle.xaml";
            yield return @"Styles\Widgets\MapView\GroupByComboBoxStyle.xaml";
            yield return @"Styles\Widgets\MapView\RssiInfoControlStyle.xaml";
            yield return @"Styles\Widgets\MapView\Tooltip.xaml";
            yield return @"Styles\Widgets\MapView\MouseActionTemplate.xaml";
            yield return @"Styles\Widgets\MapView\MapGroupedObjectTemplate.xaml";
            yield return @"Styles\Widgets\MapView\MapGroupedObjectTooltipStyle.xaml";
            yield return @"Styles\Widgets\MapView\MonitoringMapWidgetStyle.xaml";
        }

        #endregion
    }
}
