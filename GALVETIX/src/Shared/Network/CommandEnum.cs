/*
 * The command members are a group or flag constant ORed with a small number, so one value names
 * both the command and how the transport treats it. For example AUTH_LOGIN is 0x02000000 | 0x2101
 * = 0x02002101, and masking it with CG_MASK gives 0x02000000, the monitoring group. Ping is
 * 0x00800003: its group bits are zero and its SystemFlag bit is set. Within a group the numbers
 * differ, but across groups they repeat, so ConnectRequest and SYNC_RESPONSE both end in 0x0001
 * and differ only in their group bits.
 */
namespace GALVETIX.Shared.Network
{
    /// <summary>
    /// Command codes of the network packets. A code fits in the low 28 bits of the packet flags
    /// (the top bits carry the encrypted and compressed flags). Bits 24-27 are the command group
    /// (CG_MASK), bits 20-21 pick the send queue and bit 23 marks the transport's own commands.
    /// Some requests give their code as a number, so the values must not move.
    /// </summary>
    public enum CommandEnum
    {
        #region Groups and flags

        /// <summary>Command group bits.</summary>
        CG_MASK = 0x0F000000,
        /// <summary>Group of the health protocol messages.</summary>
        HealthFlag = 0x01000000,
        /// <summary>Group of the monitoring server's TCP commands.</summary>
        CG_TCP_COMMAND_MONITOR = 0x02000000,
        /// <summary>Commands of the monitoring server (the group that its requests are sent under).</summary>
        DevelopedServer = CG_TCP_COMMAND_MONITOR,
        /// <summary>Transport commands: sent unencrypted and not passed on as data.</summary>
        SystemFlag = 0x00800000,
        /// <summary>Send queue bits.</summary>
        QueueFlag = 0x00300000,
        /// <summary>Sent at once, ahead of the queue.</summary>
        Force = 0x00100000,
        /// <summary>Voice data: sent and processed in the fast (voice) queue.</summary>
        CG_TYPE_VOICE = 0x00200000,
        /// <summary>
        /// Voice is a second name for the CG_TYPE_VOICE bit, not a new value. Together with Force
        /// it fills QueueFlag (0x00100000 | 0x00200000 = 0x00300000). No command member below sets
        /// either queue bit, so value &amp; QueueFlag is zero for each of them.
        /// </summary>
        Voice = CG_TYPE_VOICE,

        #endregion

        #region Transport (system) commands: never encrypted, handled by the network layer itself

        /// <summary>
        /// Apart from DisconnectNotification, the system commands are SystemFlag (bit 23) ORed with
        /// a number, so ConnectRequest is 0x00800001 and value &amp; CG_MASK gives zero for them.
        /// </summary>
        ConnectRequest = SystemFlag | 0x0001,
        ConnectResponse = SystemFlag | 0x0002,
        Ping = SystemFlag | 0x0003,
        DeliveryAck = SystemFlag | 0x0004,
        /// <summary>
        /// The system numbers run from 0x0001 to 0x0006, and 0x0005 belongs to
        /// DisconnectNotification below. Its full value is 0x01800005: masked with CG_MASK it gives
        /// HealthFlag while its SystemFlag bit stays set, so a test on either flag matches it.
        /// </summary>
        SyncRequest = SystemFlag | 0x0006,
        /// <summary>Carries the health flag as well: the health client and server render it as a message.</summary>
        DisconnectNotification = HealthFlag | SystemFlag | 0x0005,

        #endregion

        #region Health protocol messages

        /// <summary>
        /// Health messages are HealthFlag (bit 24) ORed with 0x0100 to 0x010C, so
        /// SubscribeHealthDataRequest is 0x01000100. None of them sets SystemFlag, so they fall
        /// outside the transport commands that SystemFlag marks.
        /// </summary>
        SubscribeHealthDataRequest = HealthFlag | 0x0100,
        EventHealthData = HealthFlag | 0x0101,
        SubscribeLocationRequest = HealthFlag | 0x0102,
        Location = HealthFlag | 0x0103,
        SubscribeRedundancy = HealthFlag | 0x0104,
        Redundancy = HealthFlag | 0x0105,
        /// <summary>
        /// From 0x0100 to 0x010B the names pair up at consecutive numbers, with a request or
        /// subscription at the even number and its counterpart at the next odd one; ServerError at
        /// 0x010C has no pair.
        /// </summary>
        ConfigRequest = HealthFlag | 0x0106,
        ConfigResponse = HealthFlag | 0x0107,
        RedundancyConfigRequest = HealthFlag | 0x0108,
        RedundancyConfigResponse = HealthFlag | 0x0109,
        AliasRequest = HealthFlag | 0x010A,
        AliasResponse = HealthFlag | 0x010B,
        ServerError = HealthFlag | 0x010C,

        #endregion

        #region Monitoring server: sync answers

        /// <summary>
        /// Monitoring codes are CG_TCP_COMMAND_MONITOR (0x02000000) plus a 16-bit number whose top
        /// digit matches the regions: 0x0xxx for sync answers, 0x1xxx for events and 0x2xxx for
        /// requests. SYNC_RESPONSE is therefore 0x02000001.
        /// </summary>
        SYNC_RESPONSE = CG_TCP_COMMAND_MONITOR | 0x0001,
        SYNC_ERROR = CG_TCP_COMMAND_MONITOR | 0x0002,
        SYNC_COMMAND_READY_FOR_EVENTS = CG_TCP_COMMAND_MONITOR | 0x0003,

        #endregion

        #region Monitoring server: pushed events

        /// <summary>
        /// Events run without gaps from 0x1001 to 0x1011, so EVENT_MONITORING_RADIO_TAG_CHANGED is
        /// 0x02001011 and the next free event number is 0x1012.
        /// </summary>
        EVENT_SYSTEM_MESSAGE_BUNCH = CG_TCP_COMMAND_MONITOR | 0x1001,
        EVENT_DIAG_RADIO_STATUS = CG_TCP_COMMAND_MONITOR | 0x1002,
        EVENT_USERS_CHANGED = CG_TCP_COMMAND_MONITOR | 0x1003,
        EVENT_USER_CHANGED = CG_TCP_COMMAND_MONITOR | 0x1004,
        EVENT_ACCOUNTS_CHANGED = CG_TCP_COMMAND_MONITOR | 0x1005,
        EVENT_ACCOUNT_BANNED = CG_TCP_COMMAND_MONITOR | 0x1006,
        EVENT_REMOTE_MESSAGE = CG_TCP_COMMAND_MONITOR | 0x1007,
        EVENT_INCIDENT_ADDED = CG_TCP_COMMAND_MONITOR | 0x1008,
        EVENT_INCIDENT_CHANGED = CG_TCP_COMMAND_MONITOR | 0x1009,
        EVENT_IM_DETECTION_CHANGED = CG_TCP_COMMAND_MONITOR | 0x100A,
        EVENT_SERVER_STATUS_CHANGED = CG_TCP_COMMAND_MONITOR | 0x100B,
        EVENT_DASHBOARD_DATA = CG_TCP_COMMAND_MONITOR | 0x100C,
        EVENT_DASHBOARD_LIVE_DATA = CG_TCP_COMMAND_MONITOR | 0x100D,
        EVENT_PN_CHANGED = CG_TCP_COMMAND_MONITOR | 0x100E,
        EVENT_RSSI_CHANGED = CG_TCP_COMMAND_MONITOR | 0x100F,
        EVENT_CONSOLE_NOTIFICATION_ADDED = CG_TCP_COMMAND_MONITOR | 0x1010,
        EVENT_MONITORING_RADIO_TAG_CHANGED = CG_TCP_COMMAND_MONITOR | 0x1011,

        #endregion

        #region Monitoring server: requests

        /// <summary>
        /// Requests start at 0x2101, so AUTH_LOGIN is 0x02002101. The AUTH_ entries fill 0x2101 to
        /// 0x2110 in order.
        /// </summary>
        AUTH_LOGIN = CG_TCP_COMMAND_MONITOR | 0x2101,
        AUTH_LOGIN_PKEY = CG_TCP_COMMAND_MONITOR | 0x2102,
        AUTH_LOGOUT = CG_TCP_COMMAND_MONITOR | 0x2103,
        AUTH_TEST = CG_TCP_COMMAND_MONITOR | 0x2104,
        AUTH_GET_USERS = CG_TCP_COMMAND_MONITOR | 0x2105,
        AUTH_GET_ACCOUNTS = CG_TCP_COMMAND_MONITOR | 0x2106,
        AUTH_GET_ACCOUNTS_EXTENDED = CG_TCP_COMMAND_MONITOR | 0x2107,
        AUTH_ACCOUNT_ADD = CG_TCP_COMMAND_MONITOR | 0x2108,
        AUTH_ACCOUNT_EDIT = CG_TCP_COMMAND_MONITOR | 0x2109,
        AUTH_ACCOUNT_CHANGE_LOG = CG_TCP_COMMAND_MONITOR | 0x210A,
        AUTH_BAN_ACCOUNT = CG_TCP_COMMAND_MONITOR | 0x210B,
        AUTH_REMOVE_BAN = CG_TCP_COMMAND_MONITOR | 0x210C,
        AUTH_CLIENT_ACCOUNT_UPDATE = CG_TCP_COMMAND_MONITOR | 0x210D,
        AUTH_CLIENT_DEVICE_UPDATE = CG_TCP_COMMAND_MONITOR | 0x210E,
        AUTH_CLIENT_DEVICE_UPDATE_2 = CG_TCP_COMMAND_MONITOR | 0x210F,
        AUTH_FORGET_ALL_DEVICES = CG_TCP_COMMAND_MONITOR | 0x2110,
        GetServerConfigRequest = CG_TCP_COMMAND_MONITOR | 0x2111,
        ServerConfigurationRequest = CG_TCP_COMMAND_MONITOR | 0x2112,
        ApplyConfigRequest = CG_TCP_COMMAND_MONITOR | 0x2113,
        LockConfigRequest = CG_TCP_COMMAND_MONITOR | 0x2114,
        /// <summary>
        /// 0x2115, which lies between LockConfigRequest and UnLockConfigRequest, belongs to
        /// CheckCanApplyConfigRequest further down. The order of the members does not follow their
        /// values, so look for a free number by value, not by the last line.
        /// </summary>
        UnLockConfigRequest = CG_TCP_COMMAND_MONITOR | 0x2116,
        MaintenanceModeChanged = CG_TCP_COMMAND_MONITOR | 0x2117,
        UpdateElementLocationRequest = CG_TCP_COMMAND_MONITOR | 0x2118,
        LicenseRequest = CG_TCP_COMMAND_MONITOR | 0x2119,
        Devices = CG_TCP_COMMAND_MONITOR | 0x211A,
        Data2 = CG_TCP_COMMAND_MONITOR | 0x211B,
        Dashboard = CG_TCP_COMMAND_MONITOR | 0x211C,
        Dashboard_Live_Data = CG_TCP_COMMAND_MONITOR | 0x211D,
        DumpMessageRequest = CG_TCP_COMMAND_MONITOR | 0x211E,
        QueryDbInfo = CG_TCP_COMMAND_MONITOR | 0x211F,
        DbClean = CG_TCP_COMMAND_MONITOR | 0x2120,
        RdacCommand = CG_TCP_COMMAND_MONITOR | 0x2121,
        SystemsStatusRequest = CG_TCP_COMMAND_MONITOR | 0x2122,
        TestConnection = CG_TCP_COMMAND_MONITOR | 0x2123,
        ImportAliases = CG_TCP_COMMAND_MONITOR | 0x2124,
        LoadHealthAliases = CG_TCP_COMMAND_MONITOR | 0x2125,
        LoadPeersSysGeneric = CG_TCP_COMMAND_MONITOR | 0x2126,
        LOAD_GROUPALIASE = CG_TCP_COMMAND_MONITOR | 0x2127,
        UpdateGroupAliasesRequest = CG_TCP_COMMAND_MONITOR | 0x2128,
        LoadRadioAliasesRequest = CG_TCP_COMMAND_MONITOR | 0x2129,
        UpdateRadioAliasesRequest = CG_TCP_COMMAND_MONITOR | 0x212A,
        LoadRadioTagsRequest = CG_TCP_COMMAND_MONITOR | 0x212B,
        UpdateTagsRequest = CG_TCP_COMMAND_MONITOR | 0x212C,
        LoadPnRangeSetRequest = CG_TCP_COMMAND_MONITOR | 0x212D,
        SetPnRangeSetRequest = CG_TCP_COMMAND_MONITOR | 0x212E,
        LoadRssiRangeSetRequest = CG_TCP_COMMAND_MONITOR | 0x212F,
        SetRssiRangeSetRequest = CG_TCP_COMMAND_MONITOR | 0x2130,
        LoadPresetRequest = CG_TCP_COMMAND_MONITOR | 0x2131,
        EditPresetRequest = CG_TCP_COMMAND_MONITOR | 0x2132,
        RegisterSlotAudioClientRequest = CG_TCP_COMMAND_MONITOR | 0x2133,
        UnregisterSlotAudioClientRequest = CG_TCP_COMMAND_MONITOR | 0x2134,
        CMD_GET_MONITORING_MAP_ELEMENT = CG_TCP_COMMAND_MONITOR | 0x2135,
        CMD_INCIDENT_IM = CG_TCP_COMMAND_MONITOR | 0x2136,
        CMD_INCIDENT_EDIT = CG_TCP_COMMAND_MONITOR | 0x2137,
        CMD_INCIDENT_ARCHIVE = CG_TCP_COMMAND_MONITOR | 0x2138,
        CMD_INCIDENT_RECORDS = CG_TCP_COMMAND_MONITOR | 0x2139,
        CMD_INCIDENT_DETECTION_RULE = CG_TCP_COMMAND_MONITOR | 0x213A,
        CMD_INCIDENT_EDIT_SLA = CG_TCP_COMMAND_MONITOR | 0x213B,
        CMD_INCIDENT_LOAD_SLA = CG_TCP_COMMAND_MONITOR | 0x213C,
        DetectionRules = CG_TCP_COMMAND_MONITOR | 0x213D,
        LoadEmailGroupRequest = CG_TCP_COMMAND_MONITOR | 0x213E,
        EditEmailGroupRequest = CG_TCP_COMMAND_MONITOR | 0x213F,
        LoadEmailSettingsRequest = CG_TCP_COMMAND_MONITOR | 0x2140,
        EditEmailSettingsRequest = CG_TCP_COMMAND_MONITOR | 0x2141,
        ConfigEmailCheckEmails = CG_TCP_COMMAND_MONITOR | 0x2142,
        SmtpTestSend = CG_TCP_COMMAND_MONITOR | 0x2143,
        EditNotificationRecordRequest = CG_TCP_COMMAND_MONITOR | 0x2144,
        SendNotificationRecordRequest = CG_TCP_COMMAND_MONITOR | 0x2145,
        /// <summary>
        /// No member holds 0x2146 to 0x2148, so REPORT_NOTIFICATION_REQ at 0x2149 comes straight
        /// after SendNotificationRecordRequest at 0x2145.
        /// </summary>
        REPORT_NOTIFICATION_REQ = CG_TCP_COMMAND_MONITOR | 0x2149,
        RequestSwiftResetCommand = CG_TCP_COMMAND_MONITOR | 0x214A,
        ObtainAccessToken = CG_TCP_COMMAND_MONITOR | 0x214B,
        DiagnosticSystemActivity = CG_TCP_COMMAND_MONITOR | 0x214C,
        /// <summary>
        /// The alias below has this same value, 0x02002115. Parsing either name gives one value,
        /// and Enum.ToString on that value may return either name.
        /// </summary>
        CheckCanApplyConfigRequest = CG_TCP_COMMAND_MONITOR | 0x2115,
        /// <summary>The same command under the name that CheckСanApplyConfigRequest (spelt with a Cyrillic С) uses.</summary>
        CheckСanApplyConfigRequest = CheckCanApplyConfigRequest,
        GetReportActivitiesByGroupByServerRequest = CG_TCP_COMMAND_MONITOR | 0x214D,
        GetReportActivitiesOverTime = CG_TCP_COMMAND_MONITOR | 0x214E,
        GetReportAllChannelsBusy = CG_TCP_COMMAND_MONITOR | 0x214F,
        GetReportAllChannelsBusyParty = CG_TCP_COMMAND_MONITOR | 0x2150,
        GetReportFrequencyUsage = CG_TCP_COMMAND_MONITOR | 0x2151,
        GetReportGPSData = CG_TCP_COMMAND_MONITOR | 0x2152,
        GetReportRCMMessages = CG_TCP_COMMAND_MONITOR | 0x2153,
        /// <summary>
        /// No member holds 0x2154 or 0x2157, so the report and analytics numbers skip these two.
        /// </summary>
        GetReportTextMessages = CG_TCP_COMMAND_MONITOR | 0x2155,
        GetAnalyticsFrequencyUsage = CG_TCP_COMMAND_MONITOR | 0x2156,
        GetAnalyticsRssiLevelsAllData = CG_TCP_COMMAND_MONITOR | 0x2158,
        GetAnalyticsSystemOverview = CG_TCP_COMMAND_MONITOR | 0x2159,
        AnalyticsSystemOverviewEngineering = CG_TCP_COMMAND_MONITOR | 0x215A,
        ReportCallInterruptions = CG_TCP_COMMAND_MONITOR | 0x215B,
        ReportExtPowerStabilityRequest = CG_TCP_COMMAND_MONITOR | 0x215C,
        Command_Data_Instance_Reports_AnalyticsActivitiesByGroup = CG_TCP_COMMAND_MONITOR | 0x215D,
        Command_Data_Instance_Reports_DegradationRssi = CG_TCP_COMMAND_MONITOR | 0x215E,
        Command_Data_Instance_Reports_Incidents = CG_TCP_COMMAND_MONITOR | 0x215F,
        Command_Data_Instance_Reports_Queued = CG_TCP_COMMAND_MONITOR | 0x2160,
        Command_Data_Instance_Reports_RSSINoise = CG_TCP_COMMAND_MONITOR | 0x2161,
        Command_Data_Instance_Reports_StatusEvent = CG_TCP_COMMAND_MONITOR | 0x2162,
        /// <summary>
        /// The highest number in the enum is 0x2163, which gives 0x02002163. Every value, the
        /// 0x0F000000 mask included, stays below 0x10000000 and so within the 28 bits a code may
        /// use.
        /// </summary>
        Command_Data_Instance_Reports_AnalyticsActivitiesByRadioTime = CG_TCP_COMMAND_MONITOR | 0x2163,

        #endregion
    }
}
