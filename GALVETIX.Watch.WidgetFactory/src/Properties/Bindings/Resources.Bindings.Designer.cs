namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    using System.Windows;

    public class AnalysisMode_avgChannelsView : ResourcesBindingExtension
    {
        public AnalysisMode_avgChannelsView() => this.ResourceKey = "AnalysisMode_avgChannelsView";
    }

    public class AnalysisMode_BlackoutReview : ResourcesBindingExtension
    {
        public AnalysisMode_BlackoutReview() => this.ResourceKey = "AnalysisMode_BlackoutReview";
    }

    public class AnalysisMode_coverage : ResourcesBindingExtension
    {
        public AnalysisMode_coverage() => this.ResourceKey = "AnalysisMode_coverage";
    }

    public class AnalysisMode_datariview : ResourcesBindingExtension
    {
        public AnalysisMode_datariview() => this.ResourceKey = "AnalysisMode_datariview";
    }

    public class AnalysisMode_DiagEventViewer : ResourcesBindingExtension
    {
        public AnalysisMode_DiagEventViewer() => this.ResourceKey = "AnalysisMode_DiagEventViewer";
    }

    public class AnalysisMode_ForSlots : ResourcesBindingExtension
    {
        public AnalysisMode_ForSlots() => this.ResourceKey = "AnalysisMode_ForSlots";
    }

    public class AnalysisMode_groupTrafficSources : ResourcesBindingExtension
    {
        public AnalysisMode_groupTrafficSources() => this.ResourceKey = "AnalysisMode_groupTrafficSources";
    }

    public class AnalysisMode_maxChannelsView : ResourcesBindingExtension
    {
        public AnalysisMode_maxChannelsView() => this.ResourceKey = "AnalysisMode_maxChannelsView";
    }

    public class AnalysisMode_RSSI : ResourcesBindingExtension
    {
        public AnalysisMode_RSSI() => this.ResourceKey = "AnalysisMode_RSSI";
    }

    public class AnalysisMode_RSSI_GPS : ResourcesBindingExtension
    {
        public AnalysisMode_RSSI_GPS() => this.ResourceKey = "AnalysisMode_RSSI_GPS";
    }

    public class AnalysisMode_SystemOverview : ResourcesBindingExtension
    {
        public AnalysisMode_SystemOverview() => this.ResourceKey = "AnalysisMode_SystemOverview";
    }

    public class AnalysisMode_trafficSources : ResourcesBindingExtension
    {
        public AnalysisMode_trafficSources() => this.ResourceKey = "AnalysisMode_trafficSources";
    }

    public class ReportingMode_Blackout : ResourcesBindingExtension
    {
        public ReportingMode_Blackout() => this.ResourceKey = "ReportingMode_Blackout";
    }

    public class Enum_RssiViewType_Peer : ResourcesBindingExtension
    {
        public Enum_RssiViewType_Peer() => this.ResourceKey = "Enum_RssiViewType_Peer";
    }

    public class Enum_RssiViewType_Server : ResourcesBindingExtension
    {
        public Enum_RssiViewType_Server() => this.ResourceKey = "Enum_RssiViewType_Server";
    }

    public class Enum_RssiViewType_Site : ResourcesBindingExtension
    {
        public Enum_RssiViewType_Site() => this.ResourceKey = "Enum_RssiViewType_Site";
    }

    public class Enum_RssiViewType_System : ResourcesBindingExtension
    {
        public Enum_RssiViewType_System() => this.ResourceKey = "Enum_RssiViewType_System";
    }

    public class label_dataCalls : ResourcesBindingExtension
    {
        public label_dataCalls() => this.ResourceKey = "label_dataCalls";
    }

    public class label_voiceCalls : ResourcesBindingExtension
    {
        public label_voiceCalls() => this.ResourceKey = "label_voiceCalls";
    }

    public class Message_TopologyConfirmLayoutDelete : ResourcesBindingExtension
    {
        public Message_TopologyConfirmLayoutDelete() => this.ResourceKey = "Message_TopologyConfirmLayoutDelete";
    }

    public class Mode_Analys_BlackoutReview : ResourcesBindingExtension
    {
        public Mode_Analys_BlackoutReview() => this.ResourceKey = "Mode_Analys_BlackoutReview";
    }

    public class AnalysisMode_ConcurrencyReview : ResourcesBindingExtension
    {
        public AnalysisMode_ConcurrencyReview() => this.ResourceKey = "AnalysisMode_ConcurrencyReview";
    }

    public class AnalysisMode_UsageReview : ResourcesBindingExtension
    {
        public AnalysisMode_UsageReview() => this.ResourceKey = "AnalysisMode_UsageReview";
    }

    public class PanelPeerInfo_dataCalls : ResourcesBindingExtension
    {
        public PanelPeerInfo_dataCalls() => this.ResourceKey = "PanelPeerInfo_dataCalls";
    }

    public class PanelPeerInfo_id : ResourcesBindingExtension
    {
        public PanelPeerInfo_id() => this.ResourceKey = "PanelPeerInfo_id";
    }

    public class PanelPeerInfo_ipaddress : ResourcesBindingExtension
    {
        public PanelPeerInfo_ipaddress() => this.ResourceKey = "PanelPeerInfo_ipaddress";
    }

    public class PanelPeerInfo_IPSiteConnectCallSupport : ResourcesBindingExtension
    {
        public PanelPeerInfo_IPSiteConnectCallSupport() => this.ResourceKey = "PanelPeerInfo_IPSiteConnectCallSupport";
    }

    public class PanelPeerInfo_LocalSiteCallSupportOnly : ResourcesBindingExtension
    {
        public PanelPeerInfo_LocalSiteCallSupportOnly() => this.ResourceKey = "PanelPeerInfo_LocalSiteCallSupportOnly";
    }

    public class PanelPeerInfo_noCallSupport : ResourcesBindingExtension
    {
        public PanelPeerInfo_noCallSupport() => this.ResourceKey = "PanelPeerInfo_noCallSupport";
    }

    public class PanelPeerInfo_port : ResourcesBindingExtension
    {
        public PanelPeerInfo_port() => this.ResourceKey = "PanelPeerInfo_port";
    }

    public class PanelPeerInfo_RESERVED : ResourcesBindingExtension
    {
        public PanelPeerInfo_RESERVED() => this.ResourceKey = "PanelPeerInfo_RESERVED";
    }

    public class PanelPeerInfo_services : ResourcesBindingExtension
    {
        public PanelPeerInfo_services() => this.ResourceKey = "PanelPeerInfo_services";
    }

    public class PanelPeerInfo_site : ResourcesBindingExtension
    {
        public PanelPeerInfo_site() => this.ResourceKey = "PanelPeerInfo_site";
    }

    public class PanelPeerInfo_slot : ResourcesBindingExtension
    {
        public PanelPeerInfo_slot() => this.ResourceKey = "PanelPeerInfo_slot";
    }

    public class PanelPeerInfo_voiceCalls : ResourcesBindingExtension
    {
        public PanelPeerInfo_voiceCalls() => this.ResourceKey = "PanelPeerInfo_voiceCalls";
    }

    public class RDACControl_statusbar_commandError : ResourcesBindingExtension
    {
        public RDACControl_statusbar_commandError() => this.ResourceKey = "RDACControl_statusbar_commandError";
    }

    public class RDACControl_statusbar_successReload : ResourcesBindingExtension
    {
        public RDACControl_statusbar_successReload() => this.ResourceKey = "RDACControl_statusbar_successReload";
    }

    public class RDACControl_statusbar_successreset : ResourcesBindingExtension
    {
        public RDACControl_statusbar_successreset() => this.ResourceKey = "RDACControl_statusbar_successreset";
    }

    public class RDACControl_statusbar_successwrite : ResourcesBindingExtension
    {
        public RDACControl_statusbar_successwrite() => this.ResourceKey = "RDACControl_statusbar_successwrite";
    }

    public class Report_NoDataMessage : ResourcesBindingExtension
    {
        public Report_NoDataMessage() => this.ResourceKey = "Report_NoDataMessage";
    }

    public class Reporting_ActivityDuringBlackout : ResourcesBindingExtension
    {
        public Reporting_ActivityDuringBlackout() => this.ResourceKey = "Reporting_ActivityDuringBlackout";
    }

    public class Reporting_AllChannelsBusyQty : ResourcesBindingExtension
    {
        public Reporting_AllChannelsBusyQty() => this.ResourceKey = "Reporting_AllChannelsBusyQty";
    }

    public class Reporting_Blackouts_ActiveChannelsLegend : ResourcesBindingExtension
    {
        public Reporting_Blackouts_ActiveChannelsLegend() => this.ResourceKey = "Reporting_Blackouts_ActiveChannelsLegend";
    }

    public class Reporting_Blackouts_DisconnectedChannelsLegend : ResourcesBindingExtension
    {
        public Reporting_Blackouts_DisconnectedChannelsLegend() => this.ResourceKey = "Reporting_Blackouts_DisconnectedChannelsLegend";
    }

    public class Reporting_Blackouts_DurationLegend : ResourcesBindingExtension
    {
        public Reporting_Blackouts_DurationLegend() => this.ResourceKey = "Reporting_Blackouts_DurationLegend";
    }

    public class Reporting_caption : ResourcesBindingExtension
    {
        public Reporting_caption() => this.ResourceKey = "Reporting_caption";
    }

    public class Reporting_MaxRowLimitExceeded : ResourcesBindingExtension
    {
        public Reporting_MaxRowLimitExceeded() => this.ResourceKey = "Reporting_MaxRowLimitExceeded";
    }
}
