/*
 * Declares one small subclass of ResourcesBindingExtension per resource entry, each named exactly
 * after the key it carries. Every class has one member, a public parameterless constructor, and
 * that constructor only sets the inherited ResourceKey to nameof of a member of the Resources
 * class, aliased here as LangProvider. nameof is resolved at compile time, so the stored key is
 * the member's bare identifier: nameof(LangProvider.Add) is "Add". A key with no matching
 * Resources member fails the build instead of producing an unknown key at run time. No class
 * refers to another or holds state of its own, so the order of the classes in the file has no
 * effect.
 */
using System.Windows.Markup;
using LangProvider = GALVETIX.Watch.WidgetFactory.Properties.Resources;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    /// <summary>
    /// The class name and the key match character for character, but only the nameof argument
    /// decides the key. Renaming this class alone still stores
    /// "Reporting_NoActivityDuringBlackout", and renaming only the Resources member breaks the
    /// build here.
    /// </summary>
    public class Reporting_NoActivityDuringBlackout : ResourcesBindingExtension
    {
        /// <summary>
        /// This is the only constructor, so every instance of the class starts with this key no
        /// matter how it is created. Anything that sets ResourceKey after construction, such as an
        /// object initializer, replaces the value assigned here.
        /// </summary>
        public Reporting_NoActivityDuringBlackout()
        {
            // nameof does not call the Resources property getter, so no text is loaded and no
            // culture is consulted at this point. Only the identifier string is assigned, and it
            // is fixed when the code is compiled.
            ResourceKey = nameof(LangProvider.Reporting_NoActivityDuringBlackout);
        }
    }

    /// <summary>
    /// The three Reporting_PrintHeader_ classes differ only in the last part of the key. The shared
    /// prefix is part of each key string, not a grouping that the code knows about.
    /// </summary>
    public class Reporting_PrintHeader_Eventlog : ResourcesBindingExtension
    {
        public Reporting_PrintHeader_Eventlog()
        {
            // The LangProvider alias and the Resources class name do not appear in the result.
            // nameof keeps only the final identifier, so the key is
            // "Reporting_PrintHeader_Eventlog" and not a qualified path.
            ResourceKey = nameof(LangProvider.Reporting_PrintHeader_Eventlog);
        }
    }

    public class Reporting_PrintHeader_ReportAllSystems : ResourcesBindingExtension
    {
        public Reporting_PrintHeader_ReportAllSystems()
        {
            ResourceKey = nameof(LangProvider.Reporting_PrintHeader_ReportAllSystems);
        }
    }

    /// <summary>
    /// This key and Reporting_PrintHeader_ReportAllSystems differ only after the last underscore.
    /// Choosing the wrong class compiles without complaint and simply yields the other key.
    /// </summary>
    public class Reporting_PrintHeader_ReportSelectedSystems : ResourcesBindingExtension
    {
        public Reporting_PrintHeader_ReportSelectedSystems()
        {
            ResourceKey = nameof(LangProvider.Reporting_PrintHeader_ReportSelectedSystems);
        }
    }

    /// <summary>
    /// The trailing digit belongs to the identifier and therefore to the key. The stored string is
    /// "ReportingMode_radiosActivity2", and a Resources member without the 2 would not satisfy this
    /// line.
    /// </summary>
    public class ReportingMode_radiosActivity2 : ResourcesBindingExtension
    {
        public ReportingMode_radiosActivity2()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_radiosActivity2);
        }
    }

    /// <summary>
    /// Most ReportingMode_ keys in this block have a _descr counterpart further down, each set by
    /// its own class. The pairing exists only in the names; nothing in the code links a mode key to
    /// its description key.
    /// </summary>
    public class ReportingMode_allData : ResourcesBindingExtension
    {
        public ReportingMode_allData()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_allData);
        }
    }

    /// <summary>
    /// Adding another mode of this kind means adding its Resources entries first. Until they exist,
    /// the nameof argument in the new constructor does not compile.
    /// </summary>
    public class ReportingMode_Events : ResourcesBindingExtension
    {
        public ReportingMode_Events()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_Events);
        }
    }

    public class ReportingMode_FrequencyUsage : ResourcesBindingExtension
    {
        public ReportingMode_FrequencyUsage()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_FrequencyUsage);
        }
    }

    public class ReportingMode_GPS : ResourcesBindingExtension
    {
        public ReportingMode_GPS()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_GPS);
        }
    }

    public class ReportingMode_groupActivity : ResourcesBindingExtension
    {
        public ReportingMode_groupActivity()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_groupActivity);
        }
    }

    /// <summary>
    /// The key is "ReportingMode_Rcm", with the casing copied exactly from the Resources member.
    /// </summary>
    public class ReportingMode_Rcm : ResourcesBindingExtension
    {
        public ReportingMode_Rcm()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_Rcm);
        }
    }

    public class ReportingMode_SMS : ResourcesBindingExtension
    {
        public ReportingMode_SMS()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_SMS);
        }
    }

    /// <summary>
    /// nameof keeps casing exactly, so "Reports_CantReceiveData" here and
    /// "REPORTS_channelAvgUsageText" below carry differently cased prefixes. Changing the case of
    /// either member in Resources breaks the matching line at compile time, because C# identifiers
    /// are case-sensitive.
    /// </summary>
    public class Reports_CantReceiveData : ResourcesBindingExtension
    {
        public Reports_CantReceiveData()
        {
            ResourceKey = nameof(LangProvider.Reports_CantReceiveData);
        }
    }

    /// <summary>
    /// This class and REPORTS_channelMaxUsageText form a pair of separate keys that differ only in
    /// Avg and Max. Each class sets exactly one of them.
    /// </summary>
    public class REPORTS_channelAvgUsageText : ResourcesBindingExtension
    {
        public REPORTS_channelAvgUsageText()
        {
            ResourceKey = nameof(LangProvider.REPORTS_channelAvgUsageText);
        }
    }

    public class REPORTS_channelMaxUsageText : ResourcesBindingExtension
    {
        public REPORTS_channelMaxUsageText()
        {
            ResourceKey = nameof(LangProvider.REPORTS_channelMaxUsageText);
        }
    }

    /// <summary>
    /// This key and REPORTS_channelAvgUsageText differ in both case and wording, so they are
    /// unrelated strings as far as this code is concerned.
    /// </summary>
    public class Reports_ChannelUsage : ResourcesBindingExtension
    {
        public Reports_ChannelUsage()
        {
            ResourceKey = nameof(LangProvider.Reports_ChannelUsage);
        }
    }

    public class ReportingMode_DiagEvents : ResourcesBindingExtension
    {
        public ReportingMode_DiagEvents()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_DiagEvents);
        }
    }

    /// <summary>
    /// This is the last REPORTS_ key in this block. Like the others, it is a single identifier
    /// copied verbatim into ResourceKey.
    /// </summary>
    public class REPORTS_individualChannelsDiagramText : ResourcesBindingExtension
    {
        public REPORTS_individualChannelsDiagramText()
        {
            ResourceKey = nameof(LangProvider.REPORTS_individualChannelsDiagramText);
        }
    }

    /// <summary>
    /// Class names starting with a lowercase letter, like selectAlarm and selectStatus, are legal
    /// in C#. Here they mirror the Resources member names exactly rather than following the usual
    /// naming style.
    /// </summary>
    public class selectAlarm : ResourcesBindingExtension
    {
        public selectAlarm()
        {
            ResourceKey = nameof(LangProvider.selectAlarm);
        }
    }

    public class selectStatus : ResourcesBindingExtension
    {
        public selectStatus()
        {
            ResourceKey = nameof(LangProvider.selectStatus);
        }
    }

    /// <summary>
    /// text_Duration, LiveGrid_Duration and AnalysisMode_trafficSources_duration are three distinct
    /// keys. Each class binds only the one named in its own constructor.
    /// </summary>
    public class text_Duration : ResourcesBindingExtension
    {
        public text_Duration()
        {
            ResourceKey = nameof(LangProvider.text_Duration);
        }
    }

    /// <summary>
    /// The key is "text_Qty". The similarly named AnalysisMode_trafficSources_qty is a separate
    /// entry with lowercase qty, set by its own class further down.
    /// </summary>
    public class text_Qty : ResourcesBindingExtension
    {
        public text_Qty()
        {
            ResourceKey = nameof(LangProvider.text_Qty);
        }
    }

    /// <summary>
    /// The Topology keys below use two forms: one with an underscore (Topology_CustomLayoutTooltip)
    /// and the rest joined directly (TopologyBackground). Each class copies its own form unchanged.
    /// </summary>
    public class Topology_CustomLayoutTooltip : ResourcesBindingExtension
    {
        public Topology_CustomLayoutTooltip()
        {
            ResourceKey = nameof(LangProvider.Topology_CustomLayoutTooltip);
        }
    }

    public class TopologyBackground : ResourcesBindingExtension
    {
        public TopologyBackground()
        {
            ResourceKey = nameof(LangProvider.TopologyBackground);
        }
    }

    /// <summary>
    /// TopologyHorizontalLayout and TopologyVerticalLayout are independent keys. Nothing here ties
    /// them together or makes them mutually exclusive.
    /// </summary>
    public class TopologyHorizontalLayout : ResourcesBindingExtension
    {
        public TopologyHorizontalLayout()
        {
            ResourceKey = nameof(LangProvider.TopologyHorizontalLayout);
        }
    }

    public class TopologyLabels : ResourcesBindingExtension
    {
        public TopologyLabels()
        {
            ResourceKey = nameof(LangProvider.TopologyLabels);
        }
    }

    /// <summary>
    /// TopologyNoNodes and TopologyNoSelectedNodes are separate keys. Each constructor sets one
    /// fixed key and cannot switch between them.
    /// </summary>
    public class TopologyNoNodes : ResourcesBindingExtension
    {
        public TopologyNoNodes()
        {
            ResourceKey = nameof(LangProvider.TopologyNoNodes);
        }
    }

    public class TopologyNoSelectedNodes : ResourcesBindingExtension
    {
        public TopologyNoSelectedNodes()
        {
            ResourceKey = nameof(LangProvider.TopologyNoSelectedNodes);
        }
    }

    /// <summary>
    /// TopologyStandardColors and TopologyThemeColors form another independent pair of keys set by
    /// separate classes.
    /// </summary>
    public class TopologyStandardColors : ResourcesBindingExtension
    {
        public TopologyStandardColors()
        {
            ResourceKey = nameof(LangProvider.TopologyStandardColors);
        }
    }

    public class TopologyThemeColors : ResourcesBindingExtension
    {
        public TopologyThemeColors()
        {
            ResourceKey = nameof(LangProvider.TopologyThemeColors);
        }
    }

    public class TopologyVerticalLayout : ResourcesBindingExtension
    {
        public TopologyVerticalLayout()
        {
            ResourceKey = nameof(LangProvider.TopologyVerticalLayout);
        }
    }

    public class TreeToolbar_AddServer : ResourcesBindingExtension
    {
        public TreeToolbar_AddServer()
        {
            ResourceKey = nameof(LangProvider.TreeToolbar_AddServer);
        }
    }

    /// <summary>
    /// The txt_RssiTooltip_ classes appear in two places in this file: five here, and peer and site
    /// further down. Because no class references another, that split has no effect on behaviour.
    /// </summary>
    public class txt_RssiTooltip_area : ResourcesBindingExtension
    {
        public txt_RssiTooltip_area()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_area);
        }
    }

    public class txt_RssiTooltip_color : ResourcesBindingExtension
    {
        public txt_RssiTooltip_color()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_color);
        }
    }

    public class txt_RssiTooltip_counts : ResourcesBindingExtension
    {
        public txt_RssiTooltip_counts()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_counts);
        }
    }

    /// <summary>
    /// The key is "txt_RssiTooltip_rssi", with lowercase rssi exactly as in the Resources member.
    /// </summary>
    public class txt_RssiTooltip_rssi : ResourcesBindingExtension
    {
        public txt_RssiTooltip_rssi()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_rssi);
        }
    }

    public class txt_RssiTooltip_system : ResourcesBindingExtension
    {
        public txt_RssiTooltip_system()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_system);
        }
    }

    /// <summary>
    /// The txt-prefixed keys from here on have no underscore after txt, unlike txt_RssiTooltip_.
    /// Both forms are copied through nameof exactly as written.
    /// </summary>
    public class txtEditIncident : ResourcesBindingExtension
    {
        public txtEditIncident()
        {
            ResourceKey = nameof(LangProvider.txtEditIncident);
        }
    }

    /// <summary>
    /// The trailing 2 is part of the key "txtEditMap2". txtAddMap2 at the end of the file follows
    /// the same pattern and is set by its own class.
    /// </summary>
    public class txtEditMap2 : ResourcesBindingExtension
    {
        public txtEditMap2()
        {
            ResourceKey = nameof(LangProvider.txtEditMap2);
        }
    }

    /// <summary>
    /// txtWorkflow and txtWorkflowIncident are separate keys. The shorter name is not a prefix that
    /// the longer one falls back to.
    /// </summary>
    public class txtWorkflow : ResourcesBindingExtension
    {
        public txtWorkflow()
        {
            ResourceKey = nameof(LangProvider.txtWorkflow);
        }
    }

    public class txtWorkflowIncident : ResourcesBindingExtension
    {
        public txtWorkflowIncident()
        {
            ResourceKey = nameof(LangProvider.txtWorkflowIncident);
        }
    }

    /// <summary>
    /// This and the next class finish the txt_RssiTooltip_ set. They are placed apart from the
    /// other five, but the keys are formed the same way.
    /// </summary>
    public class txt_RssiTooltip_peer : ResourcesBindingExtension
    {
        public txt_RssiTooltip_peer()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_peer);
        }
    }

    public class txt_RssiTooltip_site : ResourcesBindingExtension
    {
        public txt_RssiTooltip_site()
        {
            ResourceKey = nameof(LangProvider.txt_RssiTooltip_site);
        }
    }

    /// <summary>
    /// The key is "txtPrintMap", stored as a plain string with no lookup at construction time.
    /// </summary>
    public class txtPrintMap : ResourcesBindingExtension
    {
        public txtPrintMap()
        {
            ResourceKey = nameof(LangProvider.txtPrintMap);
        }
    }

    /// <summary>
    /// The key is "MonitoringMapRssiData", set exactly like every other class in this file.
    /// </summary>
    public class MonitoringMapRssiData : ResourcesBindingExtension
    {
        public MonitoringMapRssiData()
        {
            ResourceKey = nameof(LangProvider.MonitoringMapRssiData);
        }
    }

    /// <summary>
    /// Inside a class named Add, an unqualified Add would resolve to the class itself. nameof(Add)
    /// would still give "Add" but would no longer be checked against Resources, so the LangProvider
    /// qualification is what ties the key to the resource member.
    /// </summary>
    public class Add : ResourcesBindingExtension
    {
        public Add()
        {
            // Worked example: nameof(LangProvider.Add) evaluates to "Add", and that string becomes
            // ResourceKey.
            ResourceKey = nameof(LangProvider.Add);
        }
    }

    /// <summary>
    /// The key is exactly the identifier AnalyticsWidget_CommandStoped. The Resources member must
    /// be spelled the same way for this line to compile.
    /// </summary>
    public class AnalyticsWidget_CommandStoped : ResourcesBindingExtension
    {
        public AnalyticsWidget_CommandStoped()
        {
            ResourceKey = nameof(LangProvider.AnalyticsWidget_CommandStoped);
        }
    }

    /// <summary>
    /// The three AnalyticsWidget_ classes each set one independent key under the same prefix.
    /// </summary>
    public class AnalyticsWidget_DataMissFilter : ResourcesBindingExtension
    {
        public AnalyticsWidget_DataMissFilter()
        {
            ResourceKey = nameof(LangProvider.AnalyticsWidget_DataMissFilter);
        }
    }

    public class AnalyticsWidget_NoConnectionToServer : ResourcesBindingExtension
    {
        public AnalyticsWidget_NoConnectionToServer()
        {
            ResourceKey = nameof(LangProvider.AnalyticsWidget_NoConnectionToServer);
        }
    }

    /// <summary>
    /// BackgroundColor and BorderColor are keys set by separate classes. Despite their names,
    /// nothing here carries a color value; only the identifier string is stored.
    /// </summary>
    public class BackgroundColor : ResourcesBindingExtension
    {
        public BackgroundColor()
        {
            ResourceKey = nameof(LangProvider.BackgroundColor);
        }
    }

    public class BeginEditMap : ResourcesBindingExtension
    {
        public BeginEditMap()
        {
            ResourceKey = nameof(LangProvider.BeginEditMap);
        }
    }

    public class BorderColor : ResourcesBindingExtension
    {
        public BorderColor()
        {
            ResourceKey = nameof(LangProvider.BorderColor);
        }
    }

    /// <summary>
    /// The key is "CannotContinueOrSave", a single identifier.
    /// </summary>
    public class CannotContinueOrSave : ResourcesBindingExtension
    {
        public CannotContinueOrSave()
        {
            ResourceKey = nameof(LangProvider.CannotContinueOrSave);
        }
    }

    /// <summary>
    /// Copy and Delete share their names with common members elsewhere in .NET. The qualified
    /// LangProvider.Copy ensures that nameof resolves against Resources and not against anything
    /// else in scope.
    /// </summary>
    public class Copy : ResourcesBindingExtension
    {
        public Copy()
        {
            ResourceKey = nameof(LangProvider.Copy);
        }
    }
    public class Delete : ResourcesBindingExtension
    {
        public Delete()
        {
            ResourceKey = nameof(LangProvider.Delete);
        }
    }

    /// <summary>
    /// The key is "Error2", digit included.
    /// </summary>
    public class Error2 : ResourcesBindingExtension
    {
        public Error2()
        {
            ResourceKey = nameof(LangProvider.Error2);
        }
    }
    /// <summary>
    /// The FeedListBox_ classes are split between this spot and a later block. Their order in the
    /// file has no effect.
    /// </summary>
    public class FeedListBox_License : ResourcesBindingExtension
    {
        public FeedListBox_License()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_License);
        }
    }
    public class FeedListBox_Offline : ResourcesBindingExtension
    {
        public FeedListBox_Offline()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_Offline);
        }
    }

    /// <summary>
    /// Header is a common word. Qualifying it through LangProvider keeps nameof from resolving to
    /// this class or to any other Header in scope.
    /// </summary>
    public class Header : ResourcesBindingExtension
    {
        public Header()
        {
            ResourceKey = nameof(LangProvider.Header);
        }
    }

    /// <summary>
    /// The key is "HierarchyViewWidget_AutoActions", copied as one identifier.
    /// </summary>
    public class HierarchyViewWidget_AutoActions : ResourcesBindingExtension
    {
        public HierarchyViewWidget_AutoActions()
        {
            ResourceKey = nameof(LangProvider.HierarchyViewWidget_AutoActions);
        }
    }
    /// <summary>
    /// The key is "Icons". Despite the name, only a string key is stored here, with no image.
    /// </summary>
    public class Icons : ResourcesBindingExtension
    {
        public Icons()
        {
            ResourceKey = nameof(LangProvider.Icons);
        }
    }

    /// <summary>
    /// The key is "IncidentIMAssignVM_NotAssigned", used exactly as named.
    /// </summary>
    public class IncidentIMAssignVM_NotAssigned : ResourcesBindingExtension
    {
        public IncidentIMAssignVM_NotAssigned()
        {
            ResourceKey = nameof(LangProvider.IncidentIMAssignVM_NotAssigned);
        }
    }

    /// <summary>
    /// The LiveGrid_ classes form two runs: these keys, and a second set starting at
    /// LiveGrid_Duration further down. Their constructors are identical apart from the key.
    /// </summary>
    public class LiveGrid_Clear : ResourcesBindingExtension
    {
        public LiveGrid_Clear()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Clear);
        }
    }
    public class LiveGrid_Filter : ResourcesBindingExtension
    {
        public LiveGrid_Filter()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Filter);
        }
    }

    public class LiveGrid_Group : ResourcesBindingExtension
    {
        public LiveGrid_Group()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Group);
        }
    }
    public class LiveGrid_NoActivity : ResourcesBindingExtension
    {
        public LiveGrid_NoActivity()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_NoActivity);
        }
    }
    /// <summary>
    /// LiveGrid_Pause and LiveGrid_Start are unrelated keys. No state in these classes reflects
    /// whether anything is paused or started.
    /// </summary>
    public class LiveGrid_Pause : ResourcesBindingExtension
    {
        public LiveGrid_Pause()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Pause);
        }
    }

    public class LiveGrid_Reload : ResourcesBindingExtension
    {
        public LiveGrid_Reload()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Reload);
        }
    }

    public class LiveGrid_Reset : ResourcesBindingExtension
    {
        public LiveGrid_Reset()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Reset);
        }
    }


    /// <summary>
    /// The two blank lines above have no effect on compilation. This class is built exactly like
    /// its neighbours.
    /// </summary>
    public class LiveGrid_Start : ResourcesBindingExtension
    {
        public LiveGrid_Start()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Start);
        }
    }

    /// <summary>
    /// The Map_ classes mix lowercase (dataLicense) and capitalized (NoDataToView) endings. Each is
    /// copied exactly as declared in Resources.
    /// </summary>
    public class Map_dataLicense : ResourcesBindingExtension
    {
        public Map_dataLicense()
        {
            ResourceKey = nameof(LangProvider.Map_dataLicense);
        }
    }

    public class Map_NoDataToView : ResourcesBindingExtension
    {
        public Map_NoDataToView()
        {
            ResourceKey = nameof(LangProvider.Map_NoDataToView);
        }
    }

    /// <summary>
    /// NoData, Map_NoDataToView and Map_ObjectNoData are three distinct keys. Each class fixes one
    /// of them.
    /// </summary>
    public class Map_ObjectNoData : ResourcesBindingExtension
    {
        public Map_ObjectNoData()
        {
            ResourceKey = nameof(LangProvider.Map_ObjectNoData);
        }
    }

    public class Map_SetLocation : ResourcesBindingExtension
    {
        public Map_SetLocation()
        {
            ResourceKey = nameof(LangProvider.Map_SetLocation);
        }
    }

    /// <summary>
    /// Map_SetLocation and Map_SetLocationEditMode are separate keys. The longer key does not
    /// extend the shorter one in any way this code handles.
    /// </summary>
    public class Map_SetLocationEditMode : ResourcesBindingExtension
    {
        public Map_SetLocationEditMode()
        {
            ResourceKey = nameof(LangProvider.Map_SetLocationEditMode);
        }
    }

    public class NoData : ResourcesBindingExtension
    {
        public NoData()
        {
            ResourceKey = nameof(LangProvider.NoData);
        }
    }
    /// <summary>
    /// The key is "PresetsControl_Test". PresetsControl_TextFor next to it is a separate entry.
    /// </summary>
    public class PresetsControl_Test : ResourcesBindingExtension
    {
        public PresetsControl_Test()
        {
            ResourceKey = nameof(LangProvider.PresetsControl_Test);
        }
    }

    public class PresetsControl_TextFor : ResourcesBindingExtension
    {
        public PresetsControl_TextFor()
        {
            ResourceKey = nameof(LangProvider.PresetsControl_TextFor);
        }
    }

    public class SelectObject : ResourcesBindingExtension
    {
        public SelectObject()
        {
            ResourceKey = nameof(LangProvider.SelectObject);
        }
    }

    /// <summary>
    /// The three Server classes each set a separate key. No connection state is read or checked
    /// here.
    /// </summary>
    public class ServerConnectionLost : ResourcesBindingExtension
    {
        public ServerConnectionLost()
        {
            ResourceKey = nameof(LangProvider.ServerConnectionLost);
        }
    }

    public class ServerNotConnected : ResourcesBindingExtension
    {
        public ServerNotConnected()
        {
            ResourceKey = nameof(LangProvider.ServerNotConnected);
        }
    }
    public class ServerNotFound : ResourcesBindingExtension
    {
        public ServerNotFound()
        {
            ResourceKey = nameof(LangProvider.ServerNotFound);
        }
    }

    /// <summary>
    /// A class named Settings in a namespace under Properties shares a common name. The
    /// LangProvider qualification keeps nameof bound to the Resources member of that name.
    /// </summary>
    public class Settings : ResourcesBindingExtension
    {
        public Settings()
        {
            ResourceKey = nameof(LangProvider.Settings);
        }
    }

    /// <summary>
    /// The key is "IconSize", a plain string identifier.
    /// </summary>
    public class IconSize : ResourcesBindingExtension
    {
        public IconSize()
        {
            ResourceKey = nameof(LangProvider.IconSize);
        }
    }

    /// <summary>
    /// The Desc suffix here is capitalized without an underscore, unlike the _descr suffix in the
    /// AnalysisMode_ and ReportingMode_ keys. Each key is copied exactly as written.
    /// </summary>
    public class SpecifyCircleRegion : ResourcesBindingExtension
    {
        public SpecifyCircleRegion()
        {
            ResourceKey = nameof(LangProvider.SpecifyCircleRegion);
        }
    }

    public class SpecifyCircleRegionDesc : ResourcesBindingExtension
    {
        public SpecifyCircleRegionDesc()
        {
            ResourceKey = nameof(LangProvider.SpecifyCircleRegionDesc);
        }
    }

    /// <summary>
    /// SpecifyPolylineRegion and SpecifyPolylineRegionDesc repeat the same pattern as the circle
    /// pair above.
    /// </summary>
    public class SpecifyPolylineRegion : ResourcesBindingExtension
    {
        public SpecifyPolylineRegion()
        {
            ResourceKey = nameof(LangProvider.SpecifyPolylineRegion);
        }
    }

    public class SpecifyPolylineRegionDesc : ResourcesBindingExtension
    {
        public SpecifyPolylineRegionDesc()
        {
            ResourceKey = nameof(LangProvider.SpecifyPolylineRegionDesc);
        }
    }

    /// <summary>
    /// The key is "Titles", set the same way as every other class.
    /// </summary>
    public class Titles : ResourcesBindingExtension
    {
        public Titles()
        {
            ResourceKey = nameof(LangProvider.Titles);
        }
    }


    /// <summary>
    /// This second LiveGrid_ run uses the same prefix as the first. The file position has no
    /// influence on the key, only the identifier does.
    /// </summary>
    public class LiveGrid_Duration : ResourcesBindingExtension
    {
        public LiveGrid_Duration()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Duration);
        }
    }

    public class LiveGrid_Peer : ResourcesBindingExtension
    {
        public LiveGrid_Peer()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Peer);
        }
    }

    public class LiveGrid_Protocol : ResourcesBindingExtension
    {
        public LiveGrid_Protocol()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Protocol);
        }
    }

    public class LiveGrid_ReceivedFrom : ResourcesBindingExtension
    {
        public LiveGrid_ReceivedFrom()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_ReceivedFrom);
        }
    }

    public class LiveGrid_Site : ResourcesBindingExtension
    {
        public LiveGrid_Site()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Site);
        }
    }

    public class LiveGrid_Slot : ResourcesBindingExtension
    {
        public LiveGrid_Slot()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Slot);
        }
    }

    public class LiveGrid_Source : ResourcesBindingExtension
    {
        public LiveGrid_Source()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Source);
        }
    }

    /// <summary>
    /// LiveGrid_Source and LiveGrid_SourceAlias are separate keys, as are LiveGrid_Target and
    /// LiveGrid_TargetAlias below.
    /// </summary>
    public class LiveGrid_SourceAlias : ResourcesBindingExtension
    {
        public LiveGrid_SourceAlias()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_SourceAlias);
        }
    }

    public class LiveGrid_System : ResourcesBindingExtension
    {
        public LiveGrid_System()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_System);
        }
    }

    public class LiveGrid_Target : ResourcesBindingExtension
    {
        public LiveGrid_Target()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Target);
        }
    }

    public class LiveGrid_TargetAlias : ResourcesBindingExtension
    {
        public LiveGrid_TargetAlias()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_TargetAlias);
        }
    }

    public class LiveGrid_Type : ResourcesBindingExtension
    {
        public LiveGrid_Type()
        {
            ResourceKey = nameof(LangProvider.LiveGrid_Type);
        }
    }
    /// <summary>
    /// Apply and Cancel2 are independent keys. The digit in Cancel2 is part of its key string.
    /// </summary>
    public class Apply : ResourcesBindingExtension
    {
        public Apply()
        {
            ResourceKey = nameof(LangProvider.Apply);
        }
    }
    public class Cancel2 : ResourcesBindingExtension
    {
        public Cancel2()
        {
            ResourceKey = nameof(LangProvider.Cancel2);
        }
    }
    /// <summary>
    /// EmailGroups_Info, EmailGroup and Emails are three unrelated keys. Plural and singular forms
    /// are not normalised.
    /// </summary>
    public class EmailGroups_Info : ResourcesBindingExtension
    {
        public EmailGroups_Info()
        {
            ResourceKey = nameof(LangProvider.EmailGroups_Info);
        }
    }
    public class FeedListBox_ControlChannel : ResourcesBindingExtension
    {
        public FeedListBox_ControlChannel()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_ControlChannel);
        }
    }
    public class FeedListBox_Info : ResourcesBindingExtension
    {
        public FeedListBox_Info()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_Info);
        }
    }
    public class FeedListBox_NoLicense : ResourcesBindingExtension
    {
        public FeedListBox_NoLicense()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_NoLicense);
        }
    }
    public class FeedListBox_NoSlotToView : ResourcesBindingExtension
    {
        public FeedListBox_NoSlotToView()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_NoSlotToView);
        }
    }
    /// <summary>
    /// The key is "FeedListBox_percentFor", with a lowercase p exactly as in Resources.
    /// </summary>
    public class FeedListBox_percentFor : ResourcesBindingExtension
    {
        public FeedListBox_percentFor()
        {
            ResourceKey = nameof(LangProvider.FeedListBox_percentFor);
        }
    }
    /// <summary>
    /// GroupBy, LiveGrid_Group and Group are three different keys, each set by its own class.
    /// </summary>
    public class GroupBy : ResourcesBindingExtension
    {
        public GroupBy()
        {
            ResourceKey = nameof(LangProvider.GroupBy);
        }
    }
    /// <summary>
    /// The three MapListComboBoxStyle_ classes share a prefix and nothing else.
    /// </summary>
    public class MapListComboBoxStyle_ManageMaps : ResourcesBindingExtension
    {
        public MapListComboBoxStyle_ManageMaps()
        {
            ResourceKey = nameof(LangProvider.MapListComboBoxStyle_ManageMaps);
        }
    }
    public class MapListComboBoxStyle_Maps : ResourcesBindingExtension
    {
        public MapListComboBoxStyle_Maps()
        {
            ResourceKey = nameof(LangProvider.MapListComboBoxStyle_Maps);
        }
    }

    public class MapListComboBoxStyle_NewMap : ResourcesBindingExtension
    {
        public MapListComboBoxStyle_NewMap()
        {
            ResourceKey = nameof(LangProvider.MapListComboBoxStyle_NewMap);
        }
    }

    public class Map_SelectMap : ResourcesBindingExtension
    {
        public Map_SelectMap()
        {
            ResourceKey = nameof(LangProvider.Map_SelectMap);
        }
    }

    /// <summary>
    /// The Map_Show classes each set one key. Nothing here holds or toggles whether anything is
    /// shown.
    /// </summary>
    public class Map_ShowIntersections : ResourcesBindingExtension
    {
        public Map_ShowIntersections()
        {
            ResourceKey = nameof(LangProvider.Map_ShowIntersections);
        }
    }

    public class Map_ShowLabels : ResourcesBindingExtension
    {
        public Map_ShowLabels()
        {
            ResourceKey = nameof(LangProvider.Map_ShowLabels);
        }
    }

    public class Map_ShowLoadedRssi : ResourcesBindingExtension
    {
        public Map_ShowLoadedRssi()
        {
            ResourceKey = nameof(LangProvider.Map_ShowLoadedRssi);
        }
    }

    public class Map_ShowRetrAndSystems : ResourcesBindingExtension
    {
        public Map_ShowRetrAndSystems()
        {
            ResourceKey = nameof(LangProvider.Map_ShowRetrAndSystems);
        }
    }

    public class Map_ShowRssiRegionsRx : ResourcesBindingExtension
    {
        public Map_ShowRssiRegionsRx()
        {
            ResourceKey = nameof(LangProvider.Map_ShowRssiRegionsRx);
        }
    }

    /// <summary>
    /// The key is "Map_UseBackground". Only the string is stored; no background setting is read.
    /// </summary>
    public class Map_UseBackground : ResourcesBindingExtension
    {
        public Map_UseBackground()
        {
            ResourceKey = nameof(LangProvider.Map_UseBackground);
        }
    }
    /// <summary>
    /// OnlineVoiceControl_Mute and OnlineVoiceControl_UnMute are separate keys. The capital M in
    /// UnMute is kept by nameof.
    /// </summary>
    public class OnlineVoiceControl_Mute : ResourcesBindingExtension
    {
        public OnlineVoiceControl_Mute()
        {
            ResourceKey = nameof(LangProvider.OnlineVoiceControl_Mute);
        }
    }

    public class OnlineVoiceControl_UnMute : ResourcesBindingExtension
    {
        public OnlineVoiceControl_UnMute()
        {
            ResourceKey = nameof(LangProvider.OnlineVoiceControl_UnMute);
        }
    }
    /// <summary>
    /// The three RssiInfoPanel_ classes each carry one key. No signal value is involved in these
    /// classes.
    /// </summary>
    public class RssiInfoPanel_Bad : ResourcesBindingExtension
    {
        public RssiInfoPanel_Bad()
        {
            ResourceKey = nameof(LangProvider.RssiInfoPanel_Bad);
        }
    }
    public class RssiInfoPanel_Good : ResourcesBindingExtension
    {
        public RssiInfoPanel_Good()
        {
            ResourceKey = nameof(LangProvider.RssiInfoPanel_Good);
        }
    }
    public class RssiInfoPanel_Level : ResourcesBindingExtension
    {
        public RssiInfoPanel_Level()
        {
            ResourceKey = nameof(LangProvider.RssiInfoPanel_Level);
        }
    }

    /// <summary>
    /// The key is "Alarm". selectAlarm near the top is a different, lowercase-prefixed key.
    /// </summary>
    public class Alarm : ResourcesBindingExtension
    {
        public Alarm()
        {
            ResourceKey = nameof(LangProvider.Alarm);
        }
    }

    /// <summary>
    /// AnalysisMode_ keys start here, some with a matching _descr key below. As with
    /// ReportingMode_, the pairing lives only in the names.
    /// </summary>
    public class AnalysisMode_FrequencyUsage : ResourcesBindingExtension
    {
        public AnalysisMode_FrequencyUsage()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_FrequencyUsage);
        }
    }
    /// <summary>
    /// The suffixes _duration and _qty are lowercase and part of the key strings.
    /// </summary>
    public class AnalysisMode_trafficSources_duration : ResourcesBindingExtension
    {
        public AnalysisMode_trafficSources_duration()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_trafficSources_duration);
        }
    }
    public class AnalysisMode_trafficSources_qty : ResourcesBindingExtension
    {
        public AnalysisMode_trafficSources_qty()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_trafficSources_qty);
        }
    }
    /// <summary>
    /// The AnalysisMode_*_descr classes that follow differ only in the middle of the key. Each
    /// constructor stores its full identifier, such as "AnalysisMode_BlackoutReview_descr".
    /// </summary>
    public class AnalysisMode_BlackoutReview_descr : ResourcesBindingExtension
    {
        public AnalysisMode_BlackoutReview_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_BlackoutReview_descr);
        }
    }
    public class AnalysisMode_ConcurrencyReview_descr : ResourcesBindingExtension
    {
        public AnalysisMode_ConcurrencyReview_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_ConcurrencyReview_descr);
        }
    }
    /// <summary>
    /// The key is exactly "AnalysisMode_datariview_descr", taken as it stands from the identifier.
    /// </summary>
    public class AnalysisMode_datariview_descr : ResourcesBindingExtension
    {
        public AnalysisMode_datariview_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_datariview_descr);
        }
    }
    public class AnalysisMode_FrequencyUsage_descr : ResourcesBindingExtension
    {
        public AnalysisMode_FrequencyUsage_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_FrequencyUsage_descr);
        }
    }
    public class AnalysisMode_groupTrafficSources_descr : ResourcesBindingExtension
    {
        public AnalysisMode_groupTrafficSources_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_groupTrafficSources_descr);
        }
    }
    public class AnalysisMode_RSSI_descr : ResourcesBindingExtension
    {
        public AnalysisMode_RSSI_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_RSSI_descr);
        }
    }
    /// <summary>
    /// AnalysisMode_RSSI_GPS_descr and AnalysisMode_RSSI_descr are separate keys. The shorter key
    /// is not a fallback for the longer one.
    /// </summary>
    public class AnalysisMode_RSSI_GPS_descr : ResourcesBindingExtension
    {
        public AnalysisMode_RSSI_GPS_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_RSSI_GPS_descr);
        }
    }
    public class AnalysisMode_SystemOverview_descr : ResourcesBindingExtension
    {
        public AnalysisMode_SystemOverview_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_SystemOverview_descr);
        }
    }
    public class AnalysisMode_trafficSources_duration_descr : ResourcesBindingExtension
    {
        public AnalysisMode_trafficSources_duration_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_trafficSources_duration_descr);
        }
    }
    public class AnalysisMode_trafficSources_qty_descr : ResourcesBindingExtension
    {
        public AnalysisMode_trafficSources_qty_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_trafficSources_qty_descr);
        }
    }
    public class AnalysisMode_UsageReview_descr : ResourcesBindingExtension
    {
        public AnalysisMode_UsageReview_descr()
        {
            ResourceKey = nameof(LangProvider.AnalysisMode_UsageReview_descr);
        }
    }
    /// <summary>
    /// The ReportingMode_*_descr classes mirror the mode keys near the top of the file. The key for
    /// this one is "ReportingMode_radiosActivity_descr", without the 2 carried by the mode key.
    /// </summary>
    public class ReportingMode_radiosActivity_descr : ResourcesBindingExtension
    {
        public ReportingMode_radiosActivity_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_radiosActivity_descr);
        }
    }
    public class ReportingMode_allData_descr : ResourcesBindingExtension
    {
        public ReportingMode_allData_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_allData_descr);
        }
    }
    /// <summary>
    /// The key is "ReportingMode_Blackout_descr", set exactly like the other description keys.
    /// </summary>
    public class ReportingMode_Blackout_descr : ResourcesBindingExtension
    {
        public ReportingMode_Blackout_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_Blackout_descr);
        }
    }
    public class ReportingMode_DiagEvents_descr : ResourcesBindingExtension
    {
        public ReportingMode_DiagEvents_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_DiagEvents_descr);
        }
    }
    public class ReportingMode_Events_descr : ResourcesBindingExtension
    {
        public ReportingMode_Events_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_Events_descr);
        }
    }
    public class ReportingMode_FrequencyUsage_descr : ResourcesBindingExtension
    {
        public ReportingMode_FrequencyUsage_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_FrequencyUsage_descr);
        }
    }
    public class ReportingMode_GPS_descr : ResourcesBindingExtension
    {
        public ReportingMode_GPS_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_GPS_descr);
        }
    }
    public class ReportingMode_groupActivity_descr : ResourcesBindingExtension
    {
        public ReportingMode_groupActivity_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_groupActivity_descr);
        }
    }
    public class ReportingMode_Rcm_descr : ResourcesBindingExtension
    {
        public ReportingMode_Rcm_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_Rcm_descr);
        }
    }
    public class ReportingMode_SMS_descr : ResourcesBindingExtension
    {
        public ReportingMode_SMS_descr()
        {
            ResourceKey = nameof(LangProvider.ReportingMode_SMS_descr);
        }
    }


    /// <summary>
    /// From here on, the classes hold single-word or short keys. Every one follows the same
    /// one-line constructor pattern.
    /// </summary>
    public class ApplyForAllTabs : ResourcesBindingExtension
    {
        public ApplyForAllTabs()
        {
            ResourceKey = nameof(LangProvider.ApplyForAllTabs);
        }
    }
    /// <summary>
    /// Connect and Disconnect are separate keys. No connection is opened or closed by these
    /// classes.
    /// </summary>
    public class Connect : ResourcesBindingExtension
    {
        public Connect()
        {
            ResourceKey = nameof(LangProvider.Connect);
        }
    }
    public class CreatedBy : ResourcesBindingExtension
    {
        public CreatedBy()
        {
            ResourceKey = nameof(LangProvider.CreatedBy);
        }
    }
    /// <summary>
    /// The key is "dBm2", with lowercase d and the digit both preserved.
    /// </summary>
    public class dBm2 : ResourcesBindingExtension
    {
        public dBm2()
        {
            ResourceKey = nameof(LangProvider.dBm2);
        }
    }
    public class Disconnect : ResourcesBindingExtension
    {
        public Disconnect()
        {
            ResourceKey = nameof(LangProvider.Disconnect);
        }
    }
    /// <summary>
    /// The key is "DocCreatedOpen2", copied as one identifier.
    /// </summary>
    public class DocCreatedOpen2 : ResourcesBindingExtension
    {
        public DocCreatedOpen2()
        {
            ResourceKey = nameof(LangProvider.DocCreatedOpen2);
        }
    }
    public class Hide : ResourcesBindingExtension
    {
        public Hide()
        {
            ResourceKey = nameof(LangProvider.Hide);
        }
    }
    public class IncludeMisc : ResourcesBindingExtension
    {
        public IncludeMisc()
        {
            ResourceKey = nameof(LangProvider.IncludeMisc);
        }
    }
    /// <summary>
    /// Latitude and Longitude only set text keys. They store no coordinates.
    /// </summary>
    public class Latitude : ResourcesBindingExtension
    {
        public Latitude()
        {
            ResourceKey = nameof(LangProvider.Latitude);
        }
    }
    public class Longitude : ResourcesBindingExtension
    {
        public Longitude()
        {
            ResourceKey = nameof(LangProvider.Longitude);
        }
    }
    public class Misc : ResourcesBindingExtension
    {
        public Misc()
        {
            ResourceKey = nameof(LangProvider.Misc);
        }
    }
    /// <summary>
    /// The key is "NA2", digit included.
    /// </summary>
    public class NA2 : ResourcesBindingExtension
    {
        public NA2()
        {
            ResourceKey = nameof(LangProvider.NA2);
        }
    }


    /// <summary>
    /// AllDevices and AllUsers are separate keys set by separate classes.
    /// </summary>
    public class AllDevices : ResourcesBindingExtension
    {
        public AllDevices()
        {
            ResourceKey = nameof(LangProvider.AllDevices);
        }
    }
    public class AllUsers : ResourcesBindingExtension
    {
        public AllUsers()
        {
            ResourceKey = nameof(LangProvider.AllUsers);
        }
    }
    public class Caption2 : ResourcesBindingExtension
    {
        public Caption2()
        {
            ResourceKey = nameof(LangProvider.Caption2);
        }
    }
    public class Channel : ResourcesBindingExtension
    {
        public Channel()
        {
            ResourceKey = nameof(LangProvider.Channel);
        }
    }
    public class CheckTime : ResourcesBindingExtension
    {
        public CheckTime()
        {
            ResourceKey = nameof(LangProvider.CheckTime);
        }
    }
    /// <summary>
    /// Clear and LiveGrid_Clear are distinct keys. The prefix is what separates them.
    /// </summary>
    public class Clear : ResourcesBindingExtension
    {
        public Clear()
        {
            ResourceKey = nameof(LangProvider.Clear);
        }
    }
    public class ClientStatus : ResourcesBindingExtension
    {
        public ClientStatus()
        {
            ResourceKey = nameof(LangProvider.ClientStatus);
        }
    }
    public class ColorCode : ResourcesBindingExtension
    {
        public ColorCode()
        {
            ResourceKey = nameof(LangProvider.ColorCode);
        }
    }
    public class ConfirmationTime : ResourcesBindingExtension
    {
        public ConfirmationTime()
        {
            ResourceKey = nameof(LangProvider.ConfirmationTime);
        }
    }
    /// <summary>
    /// ConnectedNoRDACsupported and ConnectedRDACsupported differ only by No. Each class fixes one
    /// of them.
    /// </summary>
    public class ConnectedNoRDACsupported : ResourcesBindingExtension
    {
        public ConnectedNoRDACsupported()
        {
            ResourceKey = nameof(LangProvider.ConnectedNoRDACsupported);
        }
    }
    public class ConnectedRDACsupported : ResourcesBindingExtension
    {
        public ConnectedRDACsupported()
        {
            ResourceKey = nameof(LangProvider.ConnectedRDACsupported);
        }
    }
    public class Description : ResourcesBindingExtension
    {
        public Description()
        {
            ResourceKey = nameof(LangProvider.Description);
        }
    }
    public class EmailGroup : ResourcesBindingExtension
    {
        public EmailGroup()
        {
            ResourceKey = nameof(LangProvider.EmailGroup);
        }
    }
    public class Emails : ResourcesBindingExtension
    {
        public Emails()
        {
            ResourceKey = nameof(LangProvider.Emails);
        }
    }
    /// <summary>
    /// EnabledImap and EnabledSmtp only store keys. They neither read nor change any mail setting.
    /// </summary>
    public class EnabledImap : ResourcesBindingExtension
    {
        public EnabledImap()
        {
            ResourceKey = nameof(LangProvider.EnabledImap);
        }
    }
    public class EnabledSmtp : ResourcesBindingExtension
    {
        public EnabledSmtp()
        {
            ResourceKey = nameof(LangProvider.EnabledSmtp);
        }
    }
    public class EstablishingConnection : ResourcesBindingExtension
    {
        public EstablishingConnection()
        {
            ResourceKey = nameof(LangProvider.EstablishingConnection);
        }
    }
    public class Export : ResourcesBindingExtension
    {
        public Export()
        {
            ResourceKey = nameof(LangProvider.Export);
        }
    }
    public class Filter2 : ResourcesBindingExtension
    {
        public Filter2()
        {
            ResourceKey = nameof(LangProvider.Filter2);
        }
    }
    public class Firmware : ResourcesBindingExtension
    {
        public Firmware()
        {
            ResourceKey = nameof(LangProvider.Firmware);
        }
    }
    public class Group : ResourcesBindingExtension
    {
        public Group()
        {
            ResourceKey = nameof(LangProvider.Group);
        }
    }
    /// <summary>
    /// The imap-prefixed keys start with a lowercase letter, so the class names do too, exactly
    /// matching the Resources members.
    /// </summary>
    public class imapPort : ResourcesBindingExtension
    {
        public imapPort()
        {
            ResourceKey = nameof(LangProvider.imapPort);
        }
    }
    public class imapServer : ResourcesBindingExtension
    {
        public imapServer()
        {
            ResourceKey = nameof(LangProvider.imapServer);
        }
    }
    public class imapUseSSL : ResourcesBindingExtension
    {
        public imapUseSSL()
        {
            ResourceKey = nameof(LangProvider.imapUseSSL);
        }
    }
    public class IncludeSnmp : ResourcesBindingExtension
    {
        public IncludeSnmp()
        {
            ResourceKey = nameof(LangProvider.IncludeSnmp);
        }
    }
    /// <summary>
    /// IsLicensed, FeedListBox_License and Map_dataLicense are three unrelated keys. None of these
    /// classes checks a licence.
    /// </summary>
    public class IsLicensed : ResourcesBindingExtension
    {
        public IsLicensed()
        {
            ResourceKey = nameof(LangProvider.IsLicensed);
        }
    }
    public class Legend : ResourcesBindingExtension
    {
        public Legend()
        {
            ResourceKey = nameof(LangProvider.Legend);
        }
    }
    public class Loading : ResourcesBindingExtension
    {
        public Loading()
        {
            ResourceKey = nameof(LangProvider.Loading);
        }
    }
    /// <summary>
    /// Worked example: for a class named Name, nameof(LangProvider.Name) yields "Name". Qualifying
    /// it keeps the lookup on the Resources member rather than on this class.
    /// </summary>
    public class Name : ResourcesBindingExtension
    {
        public Name()
        {
            ResourceKey = nameof(LangProvider.Name);
        }
    }
    public class NoDownloadedChannels : ResourcesBindingExtension
    {
        public NoDownloadedChannels()
        {
            ResourceKey = nameof(LangProvider.NoDownloadedChannels);
        }
    }
    /// <summary>
    /// The last class follows the same pattern: the key "txtAddMap2" is set once, in the
    /// constructor, and is checked against Resources at compile time.
    /// </summary>
    public class txtAddMap2 : ResourcesBindingExtension
    {
        public txtAddMap2()
        {
            ResourceKey = nameof(LangProvider.txtAddMap2);
        }
    }
}
