/*
 * Lists relative XAML resource paths for a resource loader: one general list and four smaller
 * lists for specific grids. Each list is returned lazily, in declaration order, by a yield
 * iterator. The general list's class also drives the application theme: its static constructor
 * sets a start theme, subscribes to the shared theme and culture events, and applies the current
 * culture at once. Theme failures are logged through Settings.Logger, whose first use creates the
 * data folder and a file logger.
 */
using System.Collections.Generic;
using DevExpress.Xpf.Core;
using GALVETIX.Common;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;

namespace GALVETIX.Watch.UI.WPF
{
    /// <summary>
    /// Paths for report grids. Both also appear in the live grid list, so these two files serve
    /// both lists.
    /// </summary>
    public class UiResourcesForReportsGrid : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return "Resources/Styles/Grid/RowIndicatorTemplate.xaml";
            yield return "Resources/Styles/Grid/DataNavigatorTemplate.xaml";
        }
    }

    /// <summary>
    /// The fullest grid list. It adds the table view, lightweight cell editor and border files to
    /// the two it shares with the report grid list.
    /// </summary>
    public class UiResourcesForLiveGrid : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return "Resources/Styles/Grid/TableViewStyle.xaml";
            yield return "Resources/Styles/Grid/LightweightCellEditorStyle.xaml";
            yield return "Resources/Styles/Grid/RowIndicatorTemplate.xaml";
            yield return "Resources/Styles/Grid/BorderTemplate.xaml";
            yield return "Resources/Styles/Grid/DataNavigatorTemplate.xaml";
        }
    }

    /// <summary>
    /// Shares the border and data navigator files with the live grid list, but yields no table view
    /// or row indicator file.
    /// </summary>
    public class UiResourcesForDiagMototrboPeersGrid : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return "Resources/Styles/Grid/BorderTemplate.xaml";
            yield return "Resources/Styles/Grid/DataNavigatorTemplate.xaml";
        }
    }

    /// <summary>
    /// A single grid dictionary. The aliases edit controls and the aliases control style are
    /// yielded by the general list instead, which does not include this file.
    /// </summary>
    public class UiResourcesForAliasesGrid : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return "Resources/Styles/Controls/Settings/Server/Aliases/AliasesGridResources.xaml";
        }
    }

    /// <summary>
    /// Supplies the general resource list. Through its static members it also keeps the application
    /// theme and the generated resource culture in step with the shared theme and culture settings.
    /// </summary>
    public class UiResources : IUiResources
    {
        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used. The theme and both subscriptions therefore exist before Enumerate can be called on
        /// any instance.
        /// </summary>
        static UiResources()
        {
            // An exception escaping a static constructor would leave the type unusable behind a
            // TypeInitializationException. A failed theme assignment is therefore only logged, and
            // the subscriptions below still run.
            try
            {
                // This start theme stays until ThemeChanged fires, after which the handler below
                // picks the theme from the selected theme type.
                ApplicationThemeHelper.ApplicationThemeName = "Office2019Colorful";
            }
            catch (System.Exception e)
            {
                // The first use of Settings.Logger creates the data folder and a file logger, so
                // this may be the first entry written to the UI log file.
                Settings.Logger.WriteLog(e);
            }
            
            // Both handlers are static and are never removed, so they stay subscribed for the life
            // of the process.
            GlobalThemeHelper.Instance.ThemeChanged += InstanceOnThemeChanged;

            Base.CultureChanged += Base_CultureChanged;
            // Subscribing does not invoke the handler, so it is called once directly to apply the
            // current culture now. A null sender and empty args are enough because the handler
            // reads Base.CurrentCulture itself.
            Base_CultureChanged(null, System.EventArgs.Empty);
        }

        private static void Base_CultureChanged(object sender, System.EventArgs e)
        {
            // Sets the culture the generated resource class uses for its string lookups, so
            // strings read after a culture change follow the new culture.
            Properties.Resources.Culture = Base.CurrentCulture;
        }

        private static void InstanceOnThemeChanged()
        {
            try
            {
                // Light maps to Office2016White. Colored maps to Office2019Colorful, the same
                // theme the static constructor starts with. Any other value falls through to
                // Office2019Black.
                switch (GlobalThemeHelper.Instance.SelectedThemeType)
                {
                    case ThemeType.Light:
                        ApplicationThemeHelper.ApplicationThemeName = "Office2016White";
                        break;
                    case ThemeType.Colored:
                        ApplicationThemeHelper.ApplicationThemeName = "Office2019Colorful";
                        break;
                    default:
                        ApplicationThemeHelper.ApplicationThemeName = "Office2019Black";
                        break;
                }
            }
            catch (System.Exception e)
            {
                // Logged rather than rethrown, so a failing theme switch does not propagate into
                // whatever code raised ThemeChanged.
                Settings.Logger.WriteLog(e);
            }
        }

        /// <summary>
        /// Nothing runs until the result is iterated, and each new iteration replays the list from
        /// the top in this order. Being an instance method, it can only be reached after the static
        /// constructor has set the theme.
        /// </summary>
        public IEnumerable<string> Enumerate()
        {
            // The brush dictionary comes first, then the general control styles. The order of
            // these yield statements is the only sequence information a consumer gets from this
            // class, so moving a line changes only where that path appears.
            yield return "Resources/Styles/Brushes/ConnectionBrush.xaml";
            yield return "Resources/Styles/Controls/ReadOnlyComboBoxStyle.xaml";
            yield return "Resources/Styles/Controls/GridSplitterWithDotsStyle.xaml";
            yield return "Resources/Styles/Controls/XTree/MonitoringTree.xaml";
            yield return "Resources/Styles/Controls/ToastStyle.xaml";
            yield return "Resources/Styles/Controls/Menu.xaml";
            yield return "Resources/Styles/Controls/Buttons.xaml";
            yield return "Resources/Styles/Controls/ToolbarSeparator.xaml";
            yield return "Resources/Styles/Controls/FreeFormControlStyle.xaml";
            yield return "Resources/Styles/Controls/CurvedPopupComboBoxStyle.xaml";
            yield return "Resources/Styles/Controls/IntegerUpDownStyle.xaml";
            yield return "Resources/Styles/Controls/FloatingToolbarStyle.xaml";
            yield return "Resources/Styles/Controls/TimePickerView.xaml";
            yield return "Resources/Styles/Controls/DateTimePickerView.xaml";
            yield return "Resources/Styles/Controls/SegmentedComboBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CircularProgressBarStyle.xaml";
            yield return "Resources/Styles/Controls/WindowFooterControlStyle.xaml";
            // The message box block yields a base control style and a window style first, then one
            // style per button combination.
            yield return "Resources/Styles/Controls/CustomMessageBox/MessageBoxControlStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/MessageBoxCustomWindowStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/SkipOverwriteMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/YesNoMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/ValidationResultMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/ImportOkGotoAliasesMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/ImportAndDisableCancelMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/DiscardAllCancelMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/DeleteCancelMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/ApplyCancelMessageBoxStyle.xaml";
            yield return "Resources/Styles/Controls/CustomMessageBox/InfoOkMessageBoxStyle.xaml";
            // The context menu item template and item styles come first. The separator, menu
            // template and menu style follow them.
            yield return "Resources/Styles/Controls/ContextMenu/WatchMenuItemTemplate.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchMenuItemStyle.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchMenuItemDeleteStyle.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchMenuItemGroupStyle.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchMenuItemIconStyle.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchContextMenuTemplate.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchContextMenuSeparatorStyle.xaml";
            yield return "Resources/Styles/Controls/ContextMenu/WatchContextMenuStyle.xaml";
            yield return "Resources/Styles/Controls/KeyValueStyle.xaml";
            yield return "Resources/Styles/Controls/LicenseControlStyle.xaml";
            yield return "Resources/Styles/Controls/FlyoutControl.xaml";
            // This IM style sits among the control styles, apart from the other IM settings styles
            // that are yielded later in the settings block.
            yield return "Resources/Styles/Controls/Settings/Server/IM/SLAInfo_Style.xaml";
            yield return "Resources/Styles/Controls/IncidentIMHistoryRecordDataTemplate.xaml";
            yield return "Resources/Styles/Controls/IncidentIMInfo_DataTemplate.xaml";
            // The filter combo box style is yielded here, well before the rest of
            // Filter/Conditions/Common near the start of the filter block.
            yield return "Resources/Styles/Filter/Conditions/Common/FilterComboBoxStyle.xaml";
            yield return "Resources/Styles/Controls/MaintenanceModeStyle.xaml";
            // Configuration tree, item and item-test styles, including the test window and the
            // paragraph templates used by item tests.
            yield return "Resources/Styles/Controls/Configuration/ConfigurationItemsStyle.xaml";
            yield return "Resources/Styles/Controls/Configuration/ConfigurationTreeStyle.xaml";
            yield return "Resources/Styles/Controls/Configuration/ItemTest/ItemTestControlStyle.xaml";
            yield return "Resources/Styles/Controls/Configuration/ItemTest/TestWindowStyle.xaml";
            yield return "Resources/Styles/Controls/Configuration/ItemTest/ParagraphTemplate.xaml";
            yield return "Resources/Styles/Controls/Configuration/ItemTest/ImportParagraphTemplate.xaml";
            yield return "Resources/Styles/Controls/DashboardComboBoxStyle.xaml";
            // The tree map files run from the item presentation style up to the control itself.
            yield return "Resources/Styles/Controls/TreeMapControl/TreeMapItemPresentationStyle.xaml";
            yield return "Resources/Styles/Controls/TreeMapControl/TreeMapLegendControl.xaml";
            yield return "Resources/Styles/Controls/TreeMapControl/TreeMapStyle.xaml";
            yield return "Resources/Styles/Controls/TreeMapControl/TreeMapControl.xaml";
            yield return "Resources/Styles/Controls/DashboardCounterControlStyle.xaml";
            yield return "Resources/Styles/Controls/DashboardChartStyle.xaml";
            yield return "Resources/Styles/Controls/HelpAndValidationFooterControlStyle.xaml";
            // The tooltip style is yielded before the glyphs and the monitoring object control
            // style, while its section files are yielded after them.
            yield return "Resources/Styles/Controls/MonitoringObjectTooltip/MonitoringObjectTooltipStyle.xaml";
            yield return "Resources/Styles/Glyphs/AlarmDataSignTemplate.xaml";
            yield return "Resources/Styles/Glyphs/ExclamationSignYellow.xaml";
            yield return "Resources/Styles/Glyphs/DisconnectedSign.xaml";
            yield return "Resources/Styles/Glyphs/MainSignTree.xaml";
            yield return "Resources/Styles/Glyphs/MainSignPopupStyle.xaml";
            yield return "Resources/Styles/Glyphs/ConfigSignTree.xaml";
            yield return "Resources/Styles/Glyphs/ConfigSignPopupStyle.xaml";
            yield return "Resources/Styles/Controls/MonitoringObjectControlStyle.xaml";
            yield return "Resources/Styles/Controls/MonitoringObjectTooltip/PeerTooltipSection.xaml";
            yield return "Resources/Styles/Controls/MonitoringObjectTooltip/LocationTooltipSection.xaml";
            yield return "Resources/Styles/Controls/MonitoringObjectTooltip/AgentIoTooltipSection.xaml";
            yield return "Resources/Styles/Controls/MonitoringObjectTooltip/HealthTooltipSection.xaml";
            // The network element block yields the small state style first, then shared templates
            // for common element shapes, then the per-type tooltip and large files.
            yield return "Resources/Styles/Network/Elements/ElementSmallStateStyle.xaml";
            yield return "Resources/Styles/Network/Elements/Common/PcTemplate.xaml";
            yield return "Resources/Styles/Network/Elements/Common/RepeaterTemplate.xaml";
            yield return "Resources/Styles/Network/Elements/Common/RoundLabelInFrameTemplate.xaml";
            yield return "Resources/Styles/Network/Elements/Common/ServerTemplate.xaml";
            yield return "Resources/Styles/Network/Elements/Common/SmallPathStyle.xaml";
            yield return "Resources/Styles/Network/Elements/Common/UnknownPeerTemplate.xaml";
            yield return "Resources/Styles/Network/Elements/Common/CapMaxCloudTemplate.xaml";
            yield return "Resources/Styles/Network/Elements/Common/NetworkSwitchTemplate.xaml";
            // Mnis, MototrboPeer, Folder, RepeaterVirtual, RoIPSwiftAgent, WatchPM and
            // EnterprisePM get only a tooltip file here. The other element types get both a
            // tooltip file and a large file.
            yield return "Resources/Styles/Network/Elements/Mnis/MnisTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/MototrboPeer/MototrboPeerTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/MototrboRepeater/MototrboRepeaterTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/MototrboRepeater/MototrboRepeaterLarge.xaml";
            yield return "Resources/Styles/Network/Elements/ServerWatch/ServerWatchTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/ServerWatch/ServerWatchLarge.xaml";
            yield return "Resources/Styles/Network/Elements/SystemGeneric/SystemGenericTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/SystemGeneric/SystemGenericLarge.xaml";
            // CapMax has its own pair plus pairs for the Tc, Vrc, Dgw and RfSite subfolders. Each
            // CapMax pair lists Large first, while the MototrboRepeater and ServerWatch pairs list
            // Tooltip first.
            yield return "Resources/Styles/Network/Elements/CapMax/CapMaxLarge.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/CapMaxTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/Tc/CapMaxTcLarge.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/Tc/CapMaxTcTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/Vrc/CapMaxVrcLarge.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/Vrc/CapMaxVrcTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/Dgw/CapMaxDgwLarge.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/Dgw/CapMaxDgwTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/RfSite/CapMaxRfSiteLarge.xaml";
            yield return "Resources/Styles/Network/Elements/CapMax/RfSite/CapMaxRfSiteTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/User/UserTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/User/UserLarge.xaml";
            yield return "Resources/Styles/Network/Elements/Folder/FolderTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/SiteLE/SiteLETooltip.xaml";
            yield return "Resources/Styles/Network/Elements/SiteLE/SiteLELarge.xaml";
            yield return "Resources/Styles/Network/Elements/RepeaterSlot/RepeaterSlotTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/RepeaterSlot/RepeaterSlotLarge.xaml";
            yield return "Resources/Styles/Network/Elements/RepeaterVirtual/RepeaterVirtualTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/RoIPSwiftAgent/RoIPSwiftAgentTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/WatchPM/WatchPMTooltip.xaml";
            yield return "Resources/Styles/Network/Elements/EnterprisePM/EnterprisePMTooltip.xaml";
            // The generic element tooltip and small styles come after every per-type file and
            // close the network element block.
            yield return "Resources/Styles/Network/Elements/ElementTooltipStyle.xaml";
            yield return "Resources/Styles/Network/Elements/ElementSmallStyle.xaml";
            yield return "Resources/Styles/Controls/WatchHamburgerMenuControlStyle.xaml";
            // The settings block yields the console options and map files first. Then come the
            // server pages for user management, IM, notification, ranges and aliases, and finally
            // the server settings control style.
            yield return "Resources/Styles/Controls/Settings/Console/Map/MapListControl.xaml";
            yield return "Resources/Styles/Controls/Settings/Console/Map/MapConfigControl.xaml";
            yield return "Resources/Styles/Controls/Settings/Console/OptionsControlView.xaml";
            yield return "Resources/Styles/Controls/Settings/Console/GeneralOptionsControlStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/UserManagement/Controls/BansControlStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/UserManagement/Controls/AccountControlStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/UserManagement/Controls/IssueBanControl.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/UserManagement/AccountsControlStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/UserManagement/UsersControlStyle.xaml";
            // IM detection rule and SLA styles. The SLA info style was already yielded earlier
            // among the control styles.
            yield return "Resources/Styles/Controls/Settings/Server/IM/DetectionRuleAdd_DataTemplate.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/IM/DetectionRulesStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/IM/Sla_Style.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Notification/EmailGroupsStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Notification/EmailSettingsStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Notification/EmailSettingsControlStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Notification/EmailIncomingSettingsStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Notification/PresetsStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Ranges/RowControlStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Ranges/RangeEditorStyle.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Ranges/RangesControlStyle.xaml";
            // The aliases edit controls and control style. The aliases grid dictionary is yielded
            // only by UiResourcesForAliasesGrid.
            yield return "Resources/Styles/Controls/Settings/Server/Aliases/EditTagControl.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Aliases/EditRadioAliasControl.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Aliases/EditGroupAliasControl.xaml";
            yield return "Resources/Styles/Controls/Settings/Server/Aliases/AliasesControlStyle.xaml";
            yield return "Resources/Styles/Controls/ServerSettingsControlStyle.xaml";
            // The filter block yields common buttons and trees, the expandable condition style,
            // and one data template per condition type. The filter styles and the per-filter-kind
            // templates follow.
            yield return "Resources/Styles/Filter/Conditions/Common/Buttons.xaml";
            yield return "Resources/Styles/Filter/Conditions/Common/NamedTreeStyle.xaml";
            yield return "Resources/Styles/Filter/Conditions/Common/ObjectTreeStyle.xaml";
            yield return "Resources/Styles/Filter/Conditions/ExpandableFilterConditionStyle.xaml";
            yield return "Resources/Styles/Filter/Conditions/RssiLevelParamsVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/AcVoltage_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/StatusesIMVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/RealTimePresets_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/SubscribersParams_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/MessagesParamsVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/OptionsCallSourceVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/ShowRCMVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/MiscOptionsGroupVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/FilterRulesVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/WorkHourParamsVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/TimeSpanParamsVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/ThresholdVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/QuantityParamsVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/StructureModelVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/CategoriesIMParamsVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/EventTypesVm_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/OwnerUsersIM_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/PrioritiesIM_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/Conditions/DateTimeRangeVm_DataTemplate.xaml";
            // Filter styles and templates for the analytics, real-time, incident and map filters,
            // then the info and report filter styles.
            yield return "Resources/Styles/Filter/FilterStyle.xaml";
            yield return "Resources/Styles/Filter/FilterAnalytics_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/FilterRealTime_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/FilterIncident_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/FilterMap_DataTemplate.xaml";
            yield return "Resources/Styles/Filter/InfoFilterStyle.xaml";
            yield return "Resources/Styles/Filter/ReportFilterStyle.xaml";
            yield return "Resources/Styles/Controls/WatchConsoleFooterStatusBarStyle.xaml";
            yield return "Resources/Styles/Network/Notification/WatchConsoleNotificationDataTemplate.xaml";
            yield return "Resources/Styles/Network/Notification/IMNotificationTemplate.xaml";
            yield return "Resources/Styles/Network/ObjectTreeConfig/ObjectTreeConfig.xaml";
            yield return "Resources/Styles/Network/ConnectionControl/ConnectionControlWatch.xaml";
            yield return "Resources/Styles/Notifications/BasicNotificationTemplate.xaml";
            // Only these two grid files are in the general list. The table view, cell editor, row
            // indicator, border and navigator files come only from the per-grid classes above.
            yield return "Resources/Styles/Grid/Buttons/PauseResumeBtnStyle.xaml";
            yield return "Resources/Styles/Grid/GridColumnStyle.xaml";
            // Chart styles. The points chart menu template from Reports/Buttons is yielded between
            // the base chart style and the remaining chart styles.
            yield return "Resources/Styles/Reports/Charts/ChartStyle.xaml";
            yield return "Resources/Styles/Reports/Buttons/PointsChartMenuTemplate.xaml";
            yield return "Resources/Styles/Reports/Charts/ChannelsChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/RadioCallsChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/SandBoxChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/GroupPieChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/MultiPieChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/PointsChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/ProtocolsPieChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/ToolbarChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/ToolbarPieChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/TimeSpanChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/OverviewMainChartStyle.xaml";
            yield return "Resources/Styles/Reports/Charts/OverviewHistoryPartChartStyle.xaml";
            yield return "Resources/Styles/Reports/TimeBar/TimeBarTemplate.xaml";
            // This system overview message box file is separate from the CustomMessageBox styles
            // in the control block.
            yield return "Resources/Styles/Reports/SystemOverview/AnnotationStyle.xaml";
            yield return "Resources/Styles/Reports/SystemOverview/MessageBox.xaml";
            yield return "Resources/Styles/Reports/EngineeringControl/EngineeringCallsGridStyle.xaml";
            yield return "Resources/Styles/Reports/EngineeringControl/EngineeringStateGridGridStyle.xaml";
            yield return "Resources/Styles/Reports/EngineeringControl/EngineeringChartStyle.xaml";
            yield return "Resources/Styles/Reports/EngineeringControl/EngineeringStyle.xaml";
            // One style per report view, starting with the report grid control style.
            yield return "Resources/Styles/Reports/ReportGridControlStyle.xaml";
            yield return "Resources/Styles/Reports/ReportDegradationRssiStyle.xaml";
            yield return "Resources/Styles/Reports/ReportStatusEventStyle.xaml";
            yield return "Resources/Styles/Reports/ReportActivitiesByGroupStyle.xaml";
            yield return "Resources/Styles/Reports/ReportActivitiesByRadioStyle.xaml";
            yield return "Resources/Styles/Reports/ReportActivitiesOverTimeStyle.xaml";
            yield return "Resources/Styles/Reports/ReportAllChannelsBusyStyle.xaml";
            yield return "Resources/Styles/Reports/ReportCallInterruptionsStyle.xaml";
            yield return "Resources/Styles/Reports/ReportFrequencyUsageStyle.xaml";
            yield return "Resources/Styles/Reports/ReportGPSDataStyle.xaml";
            yield return "Resources/Styles/Reports/ReportRCMMessagesStyle.xaml";
            yield return "Resources/Styles/Reports/ReportTextMessagesStyle.xaml";
            yield return "Resources/Styles/Reports/ReportIncidentsStyle.xaml";
            yield return "Resources/Styles/Reports/ReportQueuedStyle.xaml";
            yield return "Resources/Styles/Reports/ReportACPowerStabilityStyle.xaml";
            yield return "Resources/Styles/Reports/ReportRSSINoiseStyle.xaml";
            // The analytics views follow the reports. After the last entry the iterator ends and
            // the enumerator reports no more items.
            yield return "Resources/Styles/Reports/AnalyticsActivitiesByGroupStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsActivitiesByRadioDurationStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsActivitiesByRadioQuantityStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsAllChannelsBusyStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsChannelsUsageStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsChartSandboxStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsConcurrencyReportStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsDataOverviewStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsFrequencyUsageStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsRSSILevelsGPSOnlyStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsRSSILevelsAllDataStyle.xaml";
            yield return "Resources/Styles/Reports/AnalyticsSystemOverviewStyle.xaml";
        }
    }

}
