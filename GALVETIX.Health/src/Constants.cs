/*
 * Holds the program's shared values: default and protocol-specific network ports, GPS polling
 * limits, text lengths, transmit timing, status and event names, fixed service GUIDs, and time
 * intervals. Most members are const, which the C# compiler copies into every assembly that reads
 * them, so changing one means rebuilding those assemblies. The static readonly fields are read at
 * run time instead. A few plain static fields can be reassigned by any code, and every later
 * reader then sees the new value. Static initializers run in textual order during type
 * initialization, and none of them depends on a field declared after it.
 */
using System;

namespace GALVETIX.Health
{
public static class Constants
{
    #region Default Port

    public const int C_DEFAULT_HEALTH_PORT_WATCH = 4018;
    public const int C_DEFAULT_HEALTH_PORT_ENTERPRISE = 4017;
    public const int C_DEFAULT_HEALTH_PORT_AGENT = 4016;
    /// <summary>
    /// Plain static rather than const: it starts at the watch port 4018 and can be reassigned at
    /// run time, for example to 4017 or 4016 from the two constants above, while those const values
    /// themselves never change.
    /// </summary>
    public static int C_DEFAULT_HEALTH_PORT = C_DEFAULT_HEALTH_PORT_WATCH;
    /// <summary>
    /// 1440 minutes is 24 hours, so the default interval is one day.
    /// </summary>
    public static readonly TimeSpan C_DEF_ARS_INTERVAL = TimeSpan.FromMinutes(1440.0);
    public static readonly TimeSpan C_DEF_ARS_DEACTIVATE = TimeSpan.FromMinutes(5);
    public const int C_PORT_MOTOTRBO_ARS = 4005;
    public const int C_PORT_MOTOTRBO_GPS = 4001;
    /// <summary>
    /// Shares the value 5017 with C_PORT_DMR_GPS.
    /// </summary>
    public const int C_PORT_MOTOTRBO_LIP = 5017;
    public const int C_PORT_MOTOTRBO_JTS = 4013;
    public const int C_PORT_MOTOTRBO_TLM = 4008;
    public const int C_PORT_MOTOTRBO_TMS = 4007;
    public const int C_PORT_MOTOTRBO_XNL = 8002;
    /// <summary>
    /// Sprite, friendly, swift and G4S all use 4004, so matching on the number alone cannot
    /// separate these four names.
    /// </summary>
    public const int C_PORT_MOTOTRBO_SPRITE = 4004;
    public const int C_PORT_MOTOTRBO_FRIENDLY = 4004;
    public const int C_PORT_MOTOTRBO_SWIFT = 4004;
    public const int C_PORT_MOTOTRBO_SWIFT2 = 4104;
    public const int C_PORT_MOTOTRBO_G4S = 4004;
    public const int C_PORT_MOTOTRBO_SWIFT_GPRS = 4080;
    public const int C_PORT_MOTOTRBO_SWIFT2_GPRS = 4180;
    public const int C_PORT_MOTOTRBO_KTERM = 3022;
    public const int C_PORT_MOTOTRBO_KTERM_LAN = 3001;
    public const int C_PORT_MOTOTRBO_ZEBRA = 4072;
    public const int C_PORT_MOTOTRBO_EXT_TMS = 4010;
    public const int C_PORT_MOTOTRBO_EXT_DATA = 4106;
    public const int C_PORT_MOTOTRBO_FORWARD = 4011;
    public const int C_PORT_NOVOX_REQUEST = 8090;
    public const int C_PORT_NOVOX_EVENT = 8091;
    public const int C_PORT_DATA_GATEWAY = 55000;
    public const int C_PORT_VOICE_GATEWAY = 56000;
    public const int C_PORT_VOICE_MCC7500 = 7101;
    public const int C_PORT_DATA_MCC7500 = 6006;
    public const int C_PORT_HYTERA_RRS = 3002;
    public const int C_PORT_HYTERA_GPS = 3003;
    public const int C_PORT_HYTERA_TLM = 3006;
    public const int C_PORT_HYTERA_TMS = 3004;
    public const int C_PORT_HYTERA_CMD = 3005;
    public const int C_PORT_DMR_TMS = 5016;
    public const int C_PORT_DMR_GPS = 5017;
    /// <summary>
    /// Repeater ports come in slot pairs: slot 1 takes the odd number and slot 2 the next even one,
    /// from 30001 to 30010, while the voice pair skips to 30012 and 30014.
    /// </summary>
    public const int C_PORT_HYTERA_REPEATER_RRS_SLOT1 = 30001;
    public const int C_PORT_HYTERA_REPEATER_RRS_SLOT2 = 30002;
    public const int C_PORT_HYTERA_REPEATER_GPS_SLOT1 = 30003;
    public const int C_PORT_HYTERA_REPEATER_GPS_SLOT2 = 30004;
    public const int C_PORT_HYTERA_REPEATER_TLM_SLOT1 = 30005;
    public const int C_PORT_HYTERA_REPEATER_TLM_SLOT2 = 30006;
    public const int C_PORT_HYTERA_REPEATER_TMS_SLOT1 = 30007;
    public const int C_PORT_HYTERA_REPEATER_TMS_SLOT2 = 30008;
    public const int C_PORT_HYTERA_REPEATER_CMD_SLOT1 = 30009;
    public const int C_PORT_HYTERA_REPEATER_CMD_SLOT2 = 30010;
    public const int C_PORT_HYTERA_REPEATER_VOICE_SLOT1 = 30012;
    public const int C_PORT_HYTERA_REPEATER_VOICE_SLOT2 = 30014;
    #endregion

    #region Variables
    public const string C_PRODUCT_ENTERPRISE = "ENTERPRISE";
    public const string C_PRODUCT_PLUS = "PLUS";
    public const string C_PRODUCT_PHONE = "PHONE";
    public const int C_DEFAULT_HEALTH_CLIENTS_COUNT = 10;
    /// <summary>
    /// The int and float GPS interval limits share the maximum 86400 and the default 30 but not the
    /// minimum: it is 10 here against 7.5 at C_MIN_GPS_INTERVAL, so a value of 8 lies inside the
    /// float range and below the int one.
    /// </summary>
    public const int C_MIN_GPS_INTERVAL_INT = 10;
    public const int C_MAX_GPS_INTERVAL_INT = 86400;
    public const int C_DEF_GPS_INTERVAL_INT = 30;
    public const float C_MIN_GPS_INTERVAL = 7.5f;
    public const float C_MAX_GPS_INTERVAL = 86400f;
    public const float C_DEF_GPS_INTERVAL = 30f;
    public const int C_DEF_GPS_COUNT = 1;
    public const int C_DEF_GPS_NOTIFY = 5;
    public const int C_DEF_GPS_DISTANCE_DELTA = 1000;
    public const int C_DEF_GPS_DISTANCE_INTERVAL = 10;
    public const int C_DEF_GPS_RESET_ON_NOSTART = 600;
    public const double C_ACCURACY = 0.1;
    public const int C_MIN_GPS_ACCURACY = 50;
    public const int C_MAX_GPS_SPEED = 120;
    public const int C_MIN_STOP_TIME = 30;
    public const int C_GPS_TIME_ERROR = 30;
    public const int C_BEACON_LOST_INTERVAL = 10;
    /// <summary>
    /// GLOBAL_EMPTY_ID equals C_GROUP_BROADCAST (0) and GLOBAL_VARIABLE_ID equals C_GROUP_ALL (-1),
    /// so a bare integer compared against these cannot tell the two meanings apart.
    /// </summary>
    public const int GLOBAL_EMPTY_ID = 0;
    public const int GLOBAL_VARIABLE_ID = -1;
    /// <summary>
    /// The group markers are -2, -1 and 0, each distinct from the others.
    /// </summary>
    public const int C_GROUP_PRIVATE_CALL = -2;
    public const int C_GROUP_ALL = -1;
    public const int C_GROUP_BROADCAST = 0;
    public const int C_DEFAULT_AGENT_PORT = 4020;
    public const int C_DEFAULT_SERVER_PORT = 4021;
    public const int C_DEFAULT_VOICE_PORT = 4022;
    public const int C_DEFAULT_VIDEO_PORT = 13152;
    public const int C_BROADCAST_VOICE_PORT = 5000;
    public const int C_DEFAULT_MONITORING_PORT = 4019;
    /// <summary>
    /// 5060 is the standard SIP port and is also the default at C_DEFAULT_ED137_SIP_PORT and
    /// C_DEFAULT_ZENITEL_SIP_PORT; the client default is one higher.
    /// </summary>
    public const int C_DEFAULT_SIP_SERVER_PORT = 5060;
    public const int C_DEFAULT_SIP_CLIENT_PORT = 5061;
    public const int C_DEFAULT_MOBILE_PORT = 5070;
    public const int C_DEFAULT_REPEATER_PORT = 50000;
    public const int C_DEFAULT_NEXEDGE_PORT = 50600;
    public const int C_DEFAULT_SELEX_PORT = 6080;
    public const int C_DEFAULT_SELEX_AUDIO_PORT = 6090;
    public const int C_DEFAULT_SELEX_DATA_PORT = 6070;
    public const int C_DEFAULT_SELEX_GATEWAY_ID = 16770000;
    public const int C_DEFAULT_MASTER_RADIO_ID = 64250;
    public const int C_DEFAULT_DATA_RADIO_ID = 64251;
    /// <summary>
    /// Typed ushort, so any replacement value must stay within 0 to 65535; 60000 fits.
    /// </summary>
    public const ushort C_DEFAULT_DISPATCHER_ID = 60000;
    public const int C_DEFAULT_BEACON_PORT = 3390;
    public const int C_DEFAULT_XRT9000_PORT = 10001;
    public const int C_DEFAULT_XRC9000_RDAC_PORT = 38000;
    public const int C_DEFAULT_PNMAX_PORT = 50015;
    public const int C_DEFAULT_DDMS_PORT = 3000;
    public const int C_DEFAULT_DDMS_AUTH_PORT = 5055;
    public const int C_DEFAULT_CLOUD_PORT = 5030;
    public const int C_DEFAULT_WAVE_PORT = 4502;
    public const int C_DEFAULT_KAIROS_PORT = 40000;
    public const int C_DEFAULT_ED137_CMD_PORT = 3008;
    public const int C_DEFAULT_ED137_SIP_PORT = 5060;
    public const string C_DEFAULT_ED137_USER = "900";
    public const int C_DEFAULT_ZENITEL_CMD_PORT = 50004;
    public const int C_DEFAULT_ZENITEL_SIP_PORT = 5060;
    /// <summary>
    /// Group hangtime is 3000, while private and emergency hangtime share 4000.
    /// </summary>
    public const int C_DEFAULT_HANGTIME_GROUP = 3000;
    public const int C_DEFAULT_HANGTIME_PRIVATE = 4000;
    public const int C_DEFAULT_HANGTIME_EMERGENCY = 4000;
    /// <summary>
    /// The default of 60 sits above the lower bound C_MIN_TX_TIMEOUT of 15.
    /// </summary>
    public const int C_DEFAULT_TX_TIMEOUT = 60;
    public const int C_MIN_TX_TIMEOUT = 15;
    public const int C_DEFAULT_TX_PREAMBLE = 120;
    public const int C_DEFAULT_GRANT_TIMEOUT = 15;
    public const int C_DEFAULT_PREEMPTION_TIMEOUT = 1800;
    public const int C_CLIENT_LIST_LIMIT = 5000;
    public const int C_MAX_DB_SELECT = 100000;
    /// <summary>
    /// Peer IDs are uint; the watch default 110 and the connect-plus default 15 differ from the
    /// general default 100.
    /// </summary>
    public const uint C_DEFAULT_PEER_ID = 100u;
    public const uint C_DEFAULT_WATCH_PEER_ID = 110u;
    public const uint C_DEFAULT_WATCH_CONNECT_PLUS_PEER_ID = 15u;
    public const uint C_DEFAULT_WATCH_LOCAL_PORT = 50100u;
    public const uint C_TEST_PEER_ID = 16777215u;
    public const int C_DMR_DELAY = 60;
    public const int C_MESSAGING_DELAY_NORMAL = 60;
    public const int C_MESSAGING_DELAY_HIGH = 90;
    public const int C_DEFAULT_SQUELCH = 150;
    /// <summary>
    /// Feet per mile, so for example 2 miles is 2 × 5280 = 10560 feet.
    /// </summary>
    public const int C_FEETS_IN_MILE = 5280;
    public const string C_JTS_PREFIX = "<JTS>";
    public const string C_STATUS_ALARM_PRITATRO_NAME = "Alarm";
    public const string C_STATUS_ALARM_SOS_NAME = "Alarm_SOS";
    public const string C_STATUS_ALARM_OB_NAME = "Alarm_OB";
    public const string C_STATUS_ALARM_MANDOWN_NAME = "Alarm_ManDown";
    public const string C_STATUS_ALARM_NOMOVEMENT_NAME = "Alarm_NoMovement";
    public const string C_STATUS_ALARM_LONEWORKER_NAME = "Alarm_LoneWorker";
    public const string C_STATUS_ALARM_LONEWORKER_OFFLINE_NAME = "Alarm_LoneWorker_Offline";
    public const string C_STATUS_ALARM_CRASHDETECT_NAME = "Alarm_CrashDetect";
    public const string C_STATUS_ALARM_SHAKE_NAME = "Alarm_Shake";
    public const string C_STATUS_ALARM_LOW_BATTERY_NAME = "Alarm_LowBattery";
    public const string C_STATUS_INACTIVE_NAME = "Inactive";
    public const string C_STATUS_JOB_TICKET_PREFIX = "JobTicket";
    public const string C_STATUS_JOB_TICKET_ACC = "JobTicketACCEPTED";
    public const string C_STATUS_JOB_TICKET_PRO = "JobTicketINPROGRESS";
    public const string C_STATUS_JOB_TICKET_COMP = "JobTicketCOMPLETED";
    public const string C_STATUS_JOB_TICKET_RJT = "JobTicketREJECTED";
    public const string C_STATUS_LOCK = "Lock";
    public const string C_STATUS_UNLOCK = "Unlock";
    public const string C_EVENT_CALLALERT = "CallAlert";
    public const string C_EVENT_STATUS = "Status";
    public const string C_TAG_ZEBRA_TICKET_ID = "{TicketID}";
    public const string C_TAG_ZEBRA_DESCRIPTION = "{Description}";
    public const int C_NETCRR_PORT = 9094;
    public const int C_RECORDER_PORT = 9000;
    public const int C_WEB_REQUEST_TIMEOUT = 5000;
    #endregion

    #region Product
    public const string C_LICENSE_FEATURE_AllowAESEncryption = "AllowAESEncryption";
    #endregion

    #region Sizes
    /// <summary>
    /// The total length 1400 is five times this 280, and the default 140 below is half of it.
    /// </summary>
    public const int C_MAX_TEXT_MAX_LENGTH = 280;
    public const int C_MAX_TEXT_TOTAL_LENGTH = 1400;
    public const int C_MAX_TEXT_SUBJ_LENGTH = 50;
    public const int C_MAX_PUSH_TEXT_LENGTH = 1000;
    public const int C_MAX_PUSH_SUBJ_LENGTH = 50;
    public const int C_DEFAULT_TEXT_MAX_LENGTH = 140;
    public const int C_MAX_TEXT_LOCK_REASON = 120;
    public const int C_MAX_GROUP_RADIO_CONFIRM = 200;
    public const int C_MAX_JTS_TEXT_LENGTH = 493;
    #endregion

    #region Intervals
    /// <summary>
    /// The three-argument TimeSpan constructor takes hours, minutes and seconds, so this is 5
    /// minutes; the next two are 10 and 3 seconds, and the confirm timeout is 1 minute.
    /// </summary>
    public static readonly TimeSpan C_UDP_DELIVER_TIMEOUT = new TimeSpan(0, 5, 0);
    public static readonly TimeSpan C_UDP_REPEAT_INTERVAL = new TimeSpan(0, 0, 10);
    public static readonly TimeSpan C_UDP_SEND_INTERVAL = new TimeSpan(0, 0, 3);
    /// <summary>
    /// The five-argument constructor takes days, hours, minutes, seconds and milliseconds, giving
    /// 360 milliseconds.
    /// </summary>
    public static readonly TimeSpan C_UDP_RECEIVE_INTERVAL = new TimeSpan(0, 0, 0, 0, 360);
    public static readonly TimeSpan C_UDP_CONFIRM_TIMEOUT = new TimeSpan(0, 1, 0);
    public const int C_DEFAULT_SIP_EXPIRE = 3600;
    public const int C_DEFAULT_SIP_PTIME = 60;
    public const int C_MAX_SIP_TIME = 10;
    public const int C_MAX_SIP_INVITE_TIME = 30;
    public const int C_DEFAULT_MONITOR_TIMEOUT = 30;
    #endregion

    #region GUID
    public static readonly Guid C_ALL_TRANSMIT_ID = Guid.Empty;
    /// <summary>
    /// Each Guid string is parsed during type initialization, so a malformed one would make the
    /// first access to a static field of Constants throw TypeInitializationException.
    /// </summary>
    public static readonly Guid C_INTERCOM_SYSTEM_ID = new Guid("23AF51C6-540D-4219-B7B7-1106A5040EE1");
    public static readonly Guid C_INTERCOM_GROUP_ID = new Guid("23AF51C6-540D-4219-B7B7-000000000000");
    public static readonly Guid C_SIP_SYSTEM_ID = new Guid("E08B9F5A-B983-4fd9-AE8F-D11DAA2D72ED");
    public static readonly Guid C_BEACON_SERVICE_ID = new Guid("F9B33FAF-6679-4F2B-81B6-A7A7DC12EE9D");
    public static readonly Guid C_IP_SERVICE_ID = new Guid("E21D6EF6-C748-4225-88FA-C63DE4346AA2");
    public static readonly Guid C_PLAYER_ID = new Guid("FAA0C1BA-EFA6-4F8D-A778-A239F5CE1671");
    public static readonly Guid C_AGENT_STATE_ID = new Guid("B6994EEF-8441-4225-B52D-78D1E79832D9");
    #endregion

    #region Value
    public const uint C_PSTN_SOURCE_ID = 16776896u;
    #endregion

    #region Timeouts
    /// <summary>
    /// Initialized once from the const 4020; reassigning it at run time changes only this field.
    /// </summary>
    public static int C_DEFAULT_COMMAND_PORT = C_DEFAULT_AGENT_PORT;
    /// <summary>
    /// Five seconds, with arguments in hours, minutes, seconds order.
    /// </summary>
    public static readonly TimeSpan C_LOCK_WAIT_TIMEOUT = new TimeSpan(0, 0, 5);
    /// <summary>
    /// This is how long AQueue.StopQueue waits for its worker to drain before dropping the lists
    /// anyway.
    /// </summary>
    public static readonly TimeSpan C_WAIT_STOP_QUEUE = new TimeSpan(0, 0, 15);
    /// <summary>
    /// This is the wait used by AQueue.StopForce, which discards pending items first, so a short
    /// bound is enough.
    /// </summary>
    public static readonly TimeSpan C_WAIT_STOP_QUEUE_FORCE = new TimeSpan(0, 0, 1);
    #endregion

    #region External Constants
    /// <summary>
    /// Each builds a one-character string from a control code point; these are plain static fields,
    /// so any code can replace them and later readers see the replacement.
    /// </summary>
    public static string JOB_TICKET_SWIFT_CANCEL = ((char)0x11).ToString();
    public static string JOB_TICKET_SWIFT_ACCEPT = ((char)0x12).ToString();
    public static string JOB_TICKET_SWIFT_STARTED = ((char)0x13).ToString();
    public static string JOB_TICKET_SWIFT_INPROGRESS = ((char)0x14).ToString();
    public static string JOB_TICKET_SWIFT_COMPLETED = ((char)0x15).ToString();
    public static string JOB_TICKET_SWIFT_RADIO_ID = ((char)0x0C).ToString();
    #endregion

    #region Version
    public static readonly Version C_EMPTY_VERSION = new Version(0, 0, 0, 0);
    public static Version C_RSSINEW_PEER_VERSION = new Version(2, 30, 10, 0);
    #endregion

    #region AQueue
    /// <summary>
    /// One minute, with arguments in hours, minutes, seconds order.
    /// </summary>
    public static readonly TimeSpan C_MAX_QUEUE_TIME = new TimeSpan(0, 1, 0);
    #endregion

    #region Push Notification Server
    public const string C_PUSH_SERVER_NAME = "push.service.example";
    public const int C_PUSH_SERVER_PORT = 58776;
    public const string C_APPID_MOBILE_CLIENT = "MOBILE";
    public const string C_APPID_TRBOSOS = "TRBOSOS";
    public const string C_APPID_WATCH = "WATCH";
    /// <summary>
    /// Request IDs run from 1 to 7 with no repeats.
    /// </summary>
    public const int C_PERIODIC_REQUEST_ID = 1;
    public const int C_EMERGENCY_REQUEST_ID = 2;
    public const int C_DISTANCE_REQUEST_ID = 3;
    public const int C_TELEMETRY_REQUEST_ID = 4;
    public const int C_PTT_REQUEST_ID = 5;
    public const int C_PTTEMERGENCY_REQUEST_ID = 6;
    public const int C_IMMEDIATE_REQUEST_ID = 7;

    /// <summary>
    /// 100 milliseconds.
    /// </summary>
    public static readonly TimeSpan C_MIN_SIP_RESPONSE_TIME = TimeSpan.FromMilliseconds(100);
    #endregion
}
}
