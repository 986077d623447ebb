/*
 * Holds the server's whole configuration and moves it between memory, an XML file and a binary
 * stream. Scalar settings are stored in three ways: as direct XML elements, as a flat string map
 * (GetProperties/SetProperties), or in nested objects. Load reads a file, and OnDeserialize picks
 * a reader by the file's version, with newer readers calling the older ones first and then adding
 * fields. Save writes through OnSerialize, and a private flag can cut the output down to the
 * database-related part. The systems tree (Systems) is the store behind the lookup and alias
 * helpers and the Edit* editors, and legacy flat lists are rebuilt into that tree when old files
 * are read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Description;
using GALVETIX.Logger;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Database;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Legacy;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.TrboSystem;

namespace GALVETIX.Watch.Objects.Config
{
    //########################################################################
    public class ConfigServer : ConfigBase, IEditorConfig<ConfigBase>
    {
        /// <summary>
        /// These key strings are the names stored in the property map and in XML element names.
        /// Existing files are matched by the literal value, not by the member name, so changing a
        /// value stops older files from supplying that setting.
        /// </summary>
        public const string NameMaxDbSelect = "MaxDbSelect";

        public const string NameMinimumRssi = "MinimumRssi";
        public const string NameMaximumRssi = "MaximumRssi";

        public const string NameAuthTimeoutMs = "AuthTimeoutMs";
        public const string NameUserSessionTimeoutMs = "UserSessionTimeoutMs";
        public const string NameMaxLiveStatTimeSpan = "MaxLiveStatTimeSpan";
        public const string NamePushTtlInSeconds = "PushTtlInSeconds";

        public const string NameLatitude = "Latitude";
        public const string NameLongitude = "Longitude";

        public const string NameCreated = "Created";

        public const string NameColor = "Color";

        public const string NameMaintenanceModeEndTime = "MaintenanceModeEndTime";

        public const string NamePushServerHost = "PushServerHost";
        public const string NamePushServerPort = "PushServrePort";

        public const string NameConfigMobile = "ConfigMobile";
        public const string NameConfigCallsCoerce = "ConfigCallsCoerce";
        public const string NameConfigDataTypes = "ConfigDataTypes";
        public const string NameConfigEmail = "ConfigEmail";
        public const string NameConfigEmailIncoming = "ConfigEmailIncoming";

        public const string NameSlowDbCmdTimeout = "SlowDbCmdTimeout";
        public const string NameFastDbCmdTimeout = "FastDbCmdTimeout";
        public const string NameSysDbCmdTimeout = "SysDbCmdTimeout";

        public const string NameControlCrc = "ControlCrc";

        public const string NameMaxClientTimeSeriesCount = "MaxClientTimeSeriesCount";
        public const string NameDashboardTimeSpan = "DashboardTimeSpan";
        public const string NameDashboardTopCount = "DashboardTopCount";

        public const string NamePnRangeSet = "PnRangeSet";
        public const string NameRssiRangeSet = "RssiRangeSet";

        public const string NameDurationFormat = "DurationFormat";

        public const string NameVotingRepeaterAllowControlVoltage = "VotingRepeaterAllowControlVoltage";
        public const string NameVotingRepeaterAllowModemCurrent = "VotingRepeaterAllowModemCurrent";
        public const string NameVotingRepeaterAllowExciterCurrentSense = "VotingRepeaterAllowExciterCurrentSense";

        /// <summary>
        /// These are the default values for the three database command timeouts. CreateTestConfig
        /// also reuses the 10 and the 15 as item counts and random bounds.
        /// </summary>
        public const int C_DEFAULT_SLOWCMD_TIMEOUT = 600;
        public const int C_DEFAULT_FASTCMD_TIMEOUT = 15;
        public const int C_DEFAULT_SYSCMD_TIMEOUT = 10;

        /// <summary>
        /// This flag is read only by OnSerialize(XmlNode). Save sets it for the length of a single
        /// serialization and resets it in its finally block, so no other write ever sees it set.
        /// </summary>
        private bool m_saveToFileOnlyDbConfigMode = false;

        public override ConfigType Type => ConfigType.Server;

        /// <summary>
        /// Version 1.3 must match the newest branch in OnDeserialize(XmlNode, Version). Load
        /// compares a file's version with this value to decide whether to copy the file to a .bak
        /// backup.
        /// </summary>
        public override Version GetVersion()
        {
            return new Version(1, 3);
        }

        /// <summary>
        /// Color and Created have no XML elements of their own. They travel only in the property
        /// map, under NameColor and NameCreated.
        /// </summary>
        public string Color { get; set; } = "";
        public DateTimeEx Created { get; set; } = DateTimeEx.Now;

        /// <summary>
        /// These are the backing fields for DashboardTimeSpan and DashboardTopCount, whose setters
        /// clamp or reject values. Code that writes the fields directly bypasses those checks.
        /// </summary>
        private TimeSpan m_dashboardTimeSpan = TimeSpan.FromSeconds(60.0);
        private int m_dashboardTopCount = 100;

        /// <summary>
        /// The database defaults come from the shared description constants. The V0 and V1 readers
        /// replace this object with the parsed "Database" element, or with a default built from a
        /// factory when that element is absent.
        /// </summary>
        public ConfigDbProperties Database { get; set; } = new ConfigDbProperties(Crypter.Instance, GALVETIX.Shared.Database.ServerType.Firebird, GALVETIX.Description.Config.DatabaseDefaultName);

        public ConfigDatabaseMaintenance ConfigDatabaseMaintenance { get; set; } = new ConfigDatabaseMaintenance();

        /// <summary>
        /// The V0 reader sets this to -1 when the legacy MaxDBSelect element carries
        /// enable="false".
        /// </summary>
        public int MaxDbSelect { get; set; } = 100000;

        public int SlowDbCmdTimeout { get; set; } = C_DEFAULT_SLOWCMD_TIMEOUT;
        public int FastDbCmdTimeout { get; set; } = C_DEFAULT_FASTCMD_TIMEOUT;
        public int SysDbCmdTimeout { get; set; } = C_DEFAULT_SYSCMD_TIMEOUT;

        /// <summary>
        /// DataPortStart and DataPortEnd describe a port range. With the defaults the Math.Min call
        /// yields 4122, so the range is 4022..4122. No setter checks that the start is below the
        /// end.
        /// </summary>
        public int ServerPort { get; set; } = GALVETIX.Health.Constants.C_DEFAULT_MONITORING_PORT;
        public int DataPortStart { get; set; } = 4022;
        public int DataPortEnd { get; set; } = Math.Min(4122, 65535);
        public int WebServerPort { get; set; } = 80;


        /// <summary>
        /// Culture is stored only by its Name. The V0 reader resolves it with
        /// CultureInfo.GetCultureInfo, which throws for an unknown name; Load then logs the
        /// exception and returns false.
        /// </summary>
        public CultureInfo Culture { get; set; } = Shared.Common.Langs.GetDefaultLang();
        public LogSeverity OutputLogSeverity { get; set; } = LogSeverity.Information;



        public DurationFormat DurationFormat { get; set; } = DurationFormat.Seconds;

        /// <summary>
        /// The RSSI limits go into XML under NameMinimumRssi and NameMaximumRssi. V0 files use the
        /// upper-case element names "MinimumRSSI" and "MaximumRSSI" instead.
        /// </summary>
        public int MinimumRssi { get; set; } = -130;
        public int MaximumRssi { get; set; } = -20;

        public bool EnableExtDiag { get; set; } = true;

        public ConfigDataTypes ConfigDataTypes { get; set; } = new ConfigDataTypes();

        public bool ControlCrc { get; set; } = true;

        /// <summary>
        /// The tree starts without a server reference (the cast picks the constructor overload).
        /// Every system lookup and editor in this class reads through Systems, so replacing this
        /// object changes what all of them see.
        /// </summary>
        public ConfigSystemTree Systems { get; set; } = new ConfigSystemTree((ConfigServer)null);

        public ConfigHealth Health { get; set; } = new ConfigHealth();

        public bool LockManagerTraceMode { get; set; } = false;

        public bool HealthDebug { get; set; } = false;

        public MobileConfig ConfigMobile { get; set; } = new MobileConfig();

        public ConfigSnmpModel ConfigSnmpModel { get; set; } = new ConfigSnmpModel();

        public ConfigEmail ConfigEmail { get; set; } = new ConfigEmail();

        public ConfigEmailIncoming ConfigEmailIncoming { get; set; } = new ConfigEmailIncoming();

        public ConfigCallsCoerce ConfigCallsCoerce { get; set; } = new ConfigCallsCoerce();

        /// <summary>
        /// This flag is set only on the Health object built by default. V1.2+ XML reads and binary
        /// reads replace Health with the deserialized object, so after loading the flag reflects
        /// the stored data.
        /// </summary>
        public ConfigServer()
        {
            Health.ServerConfig.CheckSql = true;
        }

        public Guid ServerGuid { get; set; }

        public double? Latitude { get; set; } = null;

        public double? Longitude { get; set; } = null;

        /// <summary>
        /// MaintenanceModeEndTime is stored in the property map, with an empty string standing for
        /// "no value". SetProperties ignores an empty or missing entry, so loading never resets an
        /// existing value to null.
        /// </summary>
        public DateTimeEx? MaintenanceModeEndTime
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike UserSessionTimeoutMs, this timeout has no clamp, so zero or negative values are
        /// kept as given.
        /// </summary>
        public int AuthTimeoutMs { get; set; } = 30000;

        private int m_userSessionTimeoutMs = 15000;

        /// <summary>
        /// Values below one second are raised to one second; for example, 0.3 s is stored as 1 s.
        /// GetProperties stores whole seconds truncated, so 90.7 s round-trips as 90 s.
        /// </summary>
        public TimeSpan DashboardTimeSpan
        {
            get { return m_dashboardTimeSpan; }
            set
            {
                if (value < TimeSpan.FromSeconds(1.0))
                {
                    value = TimeSpan.FromSeconds(1.0);
                }
                m_dashboardTimeSpan = value;
            }
        }

        /// <summary>
        /// Zero or negative values are ignored and the previous count is kept. For example, setting
        /// -5 after 100 leaves 100.
        /// </summary>
        public int DashboardTopCount
        {
            get { return m_dashboardTopCount; }
            set
            {
                if (value > 0)
                {
                    m_dashboardTopCount = value;
                }
            }
        }

        /// <summary>
        /// The default of 86400000 ms is one day. The setter caps the value at three days, which is
        /// 259200000 ms.
        /// </summary>
        private int m_maxLiveStatTimespan = 86400000;

        public int PushTtlInSeconds { get; set; } = 14400;

        public string PushServerHost { get; set; } = "notify.example";
        public int PushServerPort { get; set; } = 58776;

        private int m_maxClientTimeSeriesCount = 20;

        /// <summary>
        /// EncryptData, AllowWebServer and the port fields are written as their own XML elements. A
        /// V1.0 file does not read them, so they keep these defaults.
        /// </summary>
        public bool EncryptData { get; set; } = false;
        public bool AllowWebServer { get; set; } = false;

        /// <summary>
        /// Values below 5000 ms are raised to 5000. For example, a stored 1000 loads as 5000.
        /// Negative values are raised the same way.
        /// </summary>
        public int UserSessionTimeoutMs
        {
            get
            {
                return m_userSessionTimeoutMs;
            }
            set
            {
                if (value < 5000)
                {
                    value = 5000;
                }
                m_userSessionTimeoutMs = value;
            }
        }

        public int MaxLiveStatTimeSpan
        {
            get
            {
                return m_maxLiveStatTimespan;
            }
            // Only the upper bound is enforced: 300000000 becomes 259200000. Negative values pass
            // through unchanged.
            set
            {
                var maxValue = TimeSpan.FromDays(3.0).TotalMilliseconds;
                if (value > maxValue)
                {
                    value = (int)maxValue;
                }
                m_maxLiveStatTimespan = value;
            }
        }

        public int MaxClientTimeSeriesCount
        {
            get
            {
                return m_maxClientTimeSeriesCount;
            }
            // The value is capped at 64 from above. Anything below 1 falls back to 20, not to 1.
            // For example, 100 becomes 64, and both 0 and -3 become 20.
            set
            {
                m_maxClientTimeSeriesCount = value;
                if (m_maxClientTimeSeriesCount > 64)
                {
                    m_maxClientTimeSeriesCount = 64;
                }
                if (m_maxClientTimeSeriesCount < 1)
                {
                    m_maxClientTimeSeriesCount = 20;
                }
            }
        }

        /// <summary>
        /// Accounts are keyed by the account's Guid. The XML readers build this dictionary with
        /// ToDictionary, which throws on a duplicate Guid; Load then reports failure.
        /// </summary>
        public Dictionary<Guid, Account> Accounts { get; set; } = new Dictionary<Guid, Account>();

        public List<AccountOperationInfo> AccountChangeLog { get; set; } = new List<AccountOperationInfo>();

        public List<DeviceRegistration> Devices
        {
            get;
            set;
        } = new List<DeviceRegistration>();

        /// <summary>
        /// These lists are written as XML lists and as binary lists. The XML readers always replace
        /// them with new lists, which are empty when the element is absent.
        /// </summary>
        public List<SlaRecord> IM_Sla { get; set; } = new List<SlaRecord>();
        public List<Preset> NotificationPresets { get; set; } = new List<Preset>();
        public List<EmailGroup> EmailGroups { get; set; } = new List<EmailGroup>();
        public List<DetectionRuleRecord> DetectionRules { get; set; } = new List<DetectionRuleRecord>();

        /// <summary>
        /// Both range sets start from their static defaults. The V1.3 reader falls back to the same
        /// factories when the elements are absent.
        /// </summary>
        public RangeSet PnRangeSet { get; set; } = RangeSet.GetDefaultPnRangeSet();
        public RangeSet RssiRangeSet { get; set; } = RangeSet.GetDefaultRssiRangeSet();

        /// <summary>
        /// The three voting-repeater flags are written both into the property map and as their own
        /// XML elements. The V1.3 reader applies the element values after SetProperties, so those
        /// win.
        /// </summary>
        public bool VotingRepeaterAllowControlVoltage { get; set; } = false;
        public bool VotingRepeaterAllowModemCurrent { get; set; } = false;
        public bool VotingRepeaterAllowExciterCurrentSense { get; set; } = false;

        /// <summary>
        /// Base members are visited first and this object last. The factory f is called again here,
        /// so the visitor may be a different instance from the one the base used.
        /// </summary>
        public override void Accept(Func<IConfigVisitor> f)
        {
            base.Accept(f);
            f().Visit(this);
        }

        /// <summary>
        /// Writes the configuration to path under a "Configuration" root. With saveOnlyDbConfig
        /// set, only the leading group of elements in OnSerialize is written. Exceptions are logged
        /// rather than rethrown, so callers cannot tell a failed save from a successful one.
        /// </summary>
        public void Save(string path, bool saveOnlyDbConfig, ILogger logger)
        {
            m_saveToFileOnlyDbConfigMode = saveOnlyDbConfig;
            try
            {
                Xml_Helper.SerializeXmlToFile(path, this, "Configuration");
            }
            catch (Exception e)
            {
                logger?.WriteLog(e);
            }
            finally
            {
                // The flag is reset in finally, so a throwing save cannot leave later
                // serializations truncated.
                m_saveToFileOnlyDbConfigMode = false;
            }
        }

        /// <summary>
        /// Returns false for an empty or unreadable file, or for any exception during parsing or
        /// deserialization, which is logged. When the stored version differs from GetVersion(), the
        /// file on disk is copied to path + ".bak" after it has been read successfully.
        /// </summary>
        public bool Load(string path, ILogger logger)
        {
            try
            {
                var xml = Xml_Helper.LoadXmlFromFile(path);
                // An empty or missing content string is reported as a failed load, without
                // logging.
                if (string.IsNullOrEmpty(xml))
                {
                    return false;
                }
                var doc = Xml_Helper.LoadXmlDocum(xml);
                // Deserialization starts at the document's first child, which is expected to be
                // the root element. Deserialize then routes to OnDeserialize(XmlNode, Version).
                Deserialize(doc.FirstChild as XmlElement);
                try
                {
                    // A missing version counts as 0.0, which always differs from 1.3 and so
                    // triggers the backup. Any error inside this block is swallowed, so a failed
                    // backup does not turn a good load into a failure.
                    var version = Xml_Helper.GetValueVersion(doc.FirstChild, NameVersion, new Version(0, 0));
                    if (version != GetVersion() && File.Exists(path))
                    {
                        File.Copy(path, path + ".bak", true);
                    }
                }
                catch
                {
                    // ignored
                }
                return true;
            }
            catch (Exception e)
            {
                logger?.WriteLog(e);
                return false;
            }
        }

        public IDictionary<string, string> GetProperties()
        {
            // Builds the flat string map that the XML "Properties" list, the binary stream and
            // Equals all rely on. Numbers are written in invariant culture, booleans as "0"/"1",
            // and nested objects as their own XML strings. A null Latitude or Longitude becomes a
            // null value, and a missing maintenance end time becomes an empty string.
            return new Dictionary<string, string>
            {
                [NameMaxDbSelect] = Int2Str(MaxDbSelect),
                [NameAuthTimeoutMs] = Int2Str(AuthTimeoutMs),
                [NameUserSessionTimeoutMs] = Int2Str(UserSessionTimeoutMs),
                [NameMaxLiveStatTimeSpan] = Int2Str(MaxLiveStatTimeSpan),
                [NamePushTtlInSeconds] = Int2Str(PushTtlInSeconds),
                [NameLatitude] = Double2Str(Latitude),
                [NameLongitude] = Double2Str(Longitude),
                [NameCreated] = Created.SerializeXml(),
                [NameColor] = Color,
                [NameMaintenanceModeEndTime] = MaintenanceModeEndTime.HasValue ? MaintenanceModeEndTime.Value.SerializeXml() : string.Empty,
                [NamePushServerHost] = PushServerHost,
                [NamePushServerPort] = Int2Str(PushServerPort),
                [NameConfigCallsCoerce] = ConfigCallsCoerce.SerializeXml(NameConfigCallsCoerce),
                [NameConfigDataTypes] = ConfigDataTypes.SerializeXml(NameConfigDataTypes),
                [NameConfigEmail] = ConfigEmail.SerializeXml(NameConfigEmail),
                [NameConfigEmailIncoming] = ConfigEmailIncoming.SerializeXml(NameConfigEmailIncoming),
                [NameSlowDbCmdTimeout] = Int2Str(SlowDbCmdTimeout),
                [NameFastDbCmdTimeout] = Int2Str(FastDbCmdTimeout),
                [NameSysDbCmdTimeout] = Int2Str(SysDbCmdTimeout),
                [NameControlCrc] = Bool2Str(ControlCrc),
                [NameMaxClientTimeSeriesCount] = Int2Str(MaxClientTimeSeriesCount),
                [NameDashboardTimeSpan] = Int2Str((int)DashboardTimeSpan.TotalSeconds),
                [NameDashboardTopCount] = Int2Str(DashboardTopCount),
                [NamePnRangeSet] = PnRangeSet.SerializeXml(NamePnRangeSet),
                [NameRssiRangeSet] = RssiRangeSet.SerializeXml(NameRssiRangeSet),
                [NameVotingRepeaterAllowControlVoltage] = Bool2Str(VotingRepeaterAllowControlVoltage),
                [NameVotingRepeaterAllowModemCurrent] = Bool2Str(VotingRepeaterAllowModemCurrent),
                [NameVotingRepeaterAllowExciterCurrentSense] = Bool2Str(VotingRepeaterAllowExciterCurrentSense)
            };
        }

        /// <summary>
        /// Applies only the keys present in d; absent keys leave the current values untouched, so a
        /// partial map is safe to apply. Values go through the property setters, so their clamps
        /// apply; a DashboardTopCount of "0", for example, is ignored. Unparseable numbers throw
        /// FormatException from Convert, which ends the load.
        /// </summary>
        public void SetProperties(IDictionary<string, string> d)
        {
            if (d.TryGetValue(NameMaxDbSelect, out string value_MaxDbSelect))
            {
                MaxDbSelect = Str2Int(value_MaxDbSelect);
            }
            if (d.TryGetValue(NameAuthTimeoutMs, out string value_AuthTimeoutMs))
            {
                AuthTimeoutMs = Str2Int(value_AuthTimeoutMs);
            }
            if (d.TryGetValue(NameUserSessionTimeoutMs, out string value_UserSessionTimeoutMs))
            {
                UserSessionTimeoutMs = Str2Int(value_UserSessionTimeoutMs);
            }
            if (d.TryGetValue(NameMaxLiveStatTimeSpan, out string value_MaxLiveStatTimeSpan))
            {
                MaxLiveStatTimeSpan = Str2Int(value_MaxLiveStatTimeSpan);
            }
            if (d.TryGetValue(NamePushTtlInSeconds, out string value_PushTtlInSeconds))
            {
                PushTtlInSeconds = Str2Int(value_PushTtlInSeconds);
            }
            if (d.TryGetValue(NameLatitude, out string value_Latitude))
            {
                Latitude = Str2Double(value_Latitude);
            }
            if (d.TryGetValue(NameLongitude, out string value_Longitude))
            {
                Longitude = Str2Double(value_Longitude);
            }
            if (d.TryGetValue(NameCreated, out string value_Created))
            {
                // The current Created value is passed as the second argument when the stored text
                // is parsed.
                Created = DateTimeEx.DeserializeXml(value_Created, Created);
            }
            // An empty string is how GetProperties encodes "no maintenance end time", so it is
            // skipped rather than parsed.
            if(d.ContainsKey(NameMaintenanceModeEndTime) && d[NameMaintenanceModeEndTime]!=string.Empty)
            {
                MaintenanceModeEndTime = DateTimeEx.DeserializeXml(d[NameMaintenanceModeEndTime]);
            }
            if (d.TryGetValue(NameColor, out string value_Color))
            {
                Color = value_Color;
            }
            if (d.TryGetValue(NamePushServerHost, out string value_PushServerHost))
            {
                PushServerHost = value_PushServerHost;
            }
            if (d.TryGetValue(NamePushServerPort, out string value_PushServerPort))
            {
                PushServerPort = Str2Int(value_PushServerPort);
            }
            if (d.TryGetValue(NameConfigCallsCoerce, out string value_ConfigCallsCoerce))
            {
                // Each nested object is rebuilt from its own XML string, which replaces the
                // earlier instance rather than merging into it.
                ConfigCallsCoerce = new ConfigCallsCoerce(value_ConfigCallsCoerce);
            }
            if (d.TryGetValue(NameConfigDataTypes, out string value_ConfigDataTypes))
            {
                ConfigDataTypes = new ConfigDataTypes(value_ConfigDataTypes);
            }
            if (d.TryGetValue(NameConfigEmail, out string value_ConfigEmail))
            {
                ConfigEmail = new ConfigEmail(value_ConfigEmail);
            }
            if (d.TryGetValue(NameConfigEmailIncoming, out string value_ConfigEmailIncoming))
            {
                ConfigEmailIncoming = new ConfigEmailIncoming(value_ConfigEmailIncoming);
            }
            if (d.TryGetValue(NameSlowDbCmdTimeout, out string value_SlowDbCmdTimeout))
            {
                SlowDbCmdTimeout = Str2Int(value_SlowDbCmdTimeout);
            }
            if (d.TryGetValue(NameFastDbCmdTimeout, out string value_FastDbCmdTimeout))
            {
                FastDbCmdTimeout = Str2Int(value_FastDbCmdTimeout);
            }
            if (d.TryGetValue(NameSysDbCmdTimeout, out string value_SysDbCmdTimeout))
            {
                SysDbCmdTimeout = Str2Int(value_SysDbCmdTimeout);
            }
            if (d.TryGetValue(NameControlCrc, out string value_ControlCrc))
            {
                ControlCrc = Str2Bool(value_ControlCrc);
            }
            if (d.TryGetValue(NameMaxClientTimeSeriesCount, out string value_MaxClientTimeSeriesCount))
            {
                MaxClientTimeSeriesCount = Str2Int(value_MaxClientTimeSeriesCount);
            }
            if (d.TryGetValue(NameDashboardTimeSpan, out string value_DashboardTimeSpan))
            {
                // The stored value is a count of whole seconds; "0" ends up as one second because
                // of the DashboardTimeSpan setter.
                DashboardTimeSpan = TimeSpan.FromSeconds(Str2Int(value_DashboardTimeSpan));
            }
            if (d.TryGetValue(NameDashboardTopCount, out string value_DashboardTopCount))
            {
                DashboardTopCount = Str2Int(value_DashboardTopCount);
            }
            if (d.TryGetValue(NamePnRangeSet, out string value_PnRangeSet))
            {
                PnRangeSet = new RangeSet(value_PnRangeSet);
            }
            if (d.TryGetValue(NameRssiRangeSet, out string value_RssiRangeSet))
            {
                RssiRangeSet = new RangeSet(value_RssiRangeSet);
            }
            if(d.TryGetValue(NameVotingRepeaterAllowControlVoltage, out string value_VotingRepeaterAllowControlVoltage))
            {
                VotingRepeaterAllowControlVoltage = Str2Bool(value_VotingRepeaterAllowControlVoltage);
            }
            if (d.TryGetValue(NameVotingRepeaterAllowExciterCurrentSense, out string value_VotingRepeaterAllowExciterCurrentSense))
            {
                VotingRepeaterAllowExciterCurrentSense = Str2Bool(value_VotingRepeaterAllowExciterCurrentSense);
            }
            if (d.TryGetValue(NameVotingRepeaterAllowModemCurrent, out string value_VotingRepeaterAllowModemCurrent))
            {
                VotingRepeaterAllowModemCurrent = Str2Bool(value_VotingRepeaterAllowModemCurrent);
            }
        }

        /// <summary>
        /// Any non-zero integer reads as true, for example "2" gives true and "0" gives false. Text
        /// such as "true" is not accepted by Convert.ToInt32 and throws.
        /// </summary>
        private static bool Str2Bool(string value)
        {
            return Convert.ToInt32(value) != 0;
        }

        private static string Bool2Str(bool value)
        {
            return (!value) ? "0" : "1";
        }

        /// <summary>
        /// Parsing uses invariant culture, so "1,000" is rejected whatever the server's locale. Per
        /// Convert's rules, a null string gives 0.
        /// </summary>
        private static int Str2Int(string value)
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        private static string Int2Str(int value)
        {
            return Convert.ToString(Convert.ToInt32(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Null, empty or whitespace text maps to null, which pairs with Double2Str writing null
        /// for a missing coordinate.
        /// </summary>
        private static double? Str2Double(string value)
        {
            return !string.IsNullOrWhiteSpace(value) ? (double?)Convert.ToDouble(value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// Returns null for a missing value, and invariant text otherwise; for example, 12.5
        /// becomes "12.5" even under a comma-decimal culture.
        /// </summary>
        private static string Double2Str(double? value)
        {
            return value.HasValue ? Convert.ToString(value, CultureInfo.InvariantCulture) : null;
        }

        /// <summary>
        /// Returns Guid.Empty for text that does not parse, instead of throwing.
        /// </summary>
        private static Guid Str2Guid(string value)
        {
            return Guid.TryParse(value, out Guid result) ? result : Guid.Empty;
        }

        private static string Guid2Str(Guid value)
        {
            return value.ToString();
        }

        #region Mototrbo search by ID
        /// <summary>
        /// Counts the entries in the server node's AllChildren collection.
        /// </summary>
        public int GetSystemCount()
        {
            return Systems.ServerNode.AllChildren.Values.Count;
        }

        /// <summary>
        /// Each call builds a fresh editor over the current tree and scans the SystemGeneric list
        /// for the first matching Guid.
        /// </summary>
        public bool TryGetSystemGeneric(Guid id, out ConfigSystemGeneric item)
        {
            item = EditSystems().SystemGeneric.FirstOrDefault(x => x.Guid == id);
            return item != null;
        }

        public bool TryGetCapMax(Guid id, out ConfigCapMax config)
        {
            config = EditSystems().CapMax.FirstOrDefault(x => x.Guid == id);
            return config != null;
        }

        /// <summary>
        /// Returns null when no CapMax entry has this Guid.
        /// </summary>
        public ConfigCapMax GetCapMax(Guid id)
        {
            return EditSystems().CapMax.FirstOrDefault(x => x.Guid == id);
        }

        public bool TryGetSwiftAgent(Guid id, out ConfigSwiftAgent item)
        {
            item = EditSystems().Swift.FirstOrDefault(x => x.Guid == id);
            return item != null;
        }

        /// <summary>
        /// Looks in the SystemGeneric peers first, then the CapMax peers, and otherwise returns a
        /// generated label from the Info_Peer resource. The site and peer ids are cast to uint for
        /// the generic lookup.
        /// </summary>
        public string GetAliasForPeer(Guid sysId, int siteId, int peerId)
        {
            if (TryGetSystemGeneric(sysId, out var gen) && gen.TryGetPeer((uint)siteId, (uint)peerId, out var genPeerConfig))
            {
                return genPeerConfig.Name;
            }

            if (TryGetCapMax(sysId, out var capMax) && capMax.TryGetPeer(siteId, peerId, out var capmaxPeerConfig))
            {
                return capmaxPeerConfig.Name;
            }

            // Site 0 formats the peer id alone, while other sites use "site.peer". For example,
            // site 3 and peer 12 insert "3.12" into the resource format.
            return siteId == 0 ? string.Format(GALVETIX.Watch.Objects.Properties.Resources.Info_Peer, string.Format("{0}", peerId)) : string.Format(GALVETIX.Watch.Objects.Properties.Resources.Info_Peer, string.Format("{0}.{1}", siteId, peerId));
        }

        /// <summary>
        /// Resolves the name through the tree's own key lookup instead of the per-type lists.
        /// FindNames supplies the peer name for the key FindId returns.
        /// </summary>
        public string GetAliasForCapMaxPeer(Guid sysId, int siteId, int peerId)
        {
            var key = Systems.FindId(sysId, siteId, peerId);
            var names = Systems.FindNames(key);
            return names.PeerName;
        }

        /// <summary>
        /// The uint ids are cast to int before delegating, so values above int.MaxValue turn
        /// negative there.
        /// </summary>
        public string GetAliasForPeer(Guid sysId, uint siteId, uint peerId)
        {
            return GetAliasForPeer(sysId, (int)siteId, (int)peerId);
        }

        public string GetAliasForPeer(ChannelKey key)
        {
            var sysId = key.Guid;
            var siteId = key.SiteId;
            var peerId = key.PeerId;
            return GetAliasForPeer(sysId, siteId, peerId);
        }

        /// <summary>
        /// The peer's RadioId is used as the system Guid for the lookup.
        /// </summary>
        public string GetAliasForPeer(MonitoringPeer peer)
        {
            var sysId = peer.RadioId;
            var siteId = peer.SiteId;
            var peerId = peer.PeerId;
            return GetAliasForPeer(sysId, (int)siteId, (int)peerId);
        }

        /// <summary>
        /// The site id is cast to int for the tree lookup, and the site name comes from the names
        /// FindNames returns.
        /// </summary>
        public string GetAliasForSite(Guid keySysId, uint keySiteId)
        {
            var key = Systems.FindId(keySysId, (int)keySiteId);
            var names = Systems.FindNames(key);
            return names.SiteName;
        }

        /// <summary>
        /// Tries SystemGeneric, then CapMax, then Swift, and returns the first match's name. It
        /// returns an empty string, not null, when nothing matches.
        /// </summary>
        public string GetAliasForSystem(Guid id)
        {
            var gen = EditSystems().SystemGeneric.FirstOrDefault(x => x.Guid == id);
            if (gen != null)
            {
                return gen.Name;
            }

            var max = EditSystems().CapMax.FirstOrDefault(x => x.Guid == id);
            if (max != null)
            {
                return max.Name;
            }

            var swift = EditSystems().Swift.FirstOrDefault(x => x.Guid == id);
            if (swift != null)
            {
                return swift.Name;
            }

            return "";
        }

        /// <summary>
        /// The search order matches the Guid overload, but this one compares the WatchKey Id
        /// instead of the Guid.
        /// </summary>
        public string GetAliasForSystem(WatchKey wid)
        {
            var gen = EditSystems().SystemGeneric.FirstOrDefault(x => x.Id == wid);
            if (gen != null)
            {
                return gen.Name;
            }

            var max = EditSystems().CapMax.FirstOrDefault(x => x.Id == wid);
            if (max != null)
            {
                return max.Name;
            }

            var swift = EditSystems().Swift.FirstOrDefault(x => x.Id == wid);
            if (swift != null)
            {
                return swift.Name;
            }

            return "";
        }
        #endregion

        /// <summary>
        /// Reads the three legacy flat lists ("SystemsGeneric", "CapMaxs", "SwiftAgents") from the
        /// node and builds a systems tree from them. V1.0 files always go through this path, and
        /// V1.1+ files use it only when they lack a "SystemTree" element.
        /// </summary>
        public ConfigSystemTree TryCreateSystemTreeFromV0(XmlNode node)
        {
            return TryCreateSystemTreeFromV0(Xml_Helper.GetValuesObjectList<ConfigSystemGeneric>(node, "SystemsGeneric"), Xml_Helper.GetValuesObjectList<ConfigCapMax>(node, "CapMaxs"), Xml_Helper.GetValuesObjectList<ConfigSwiftAgent>(node, "SwiftAgents"));
        }

        /// <summary>
        /// Builds a new tree in three passes. Generic systems are placed with their sites, peers
        /// and two slots per site. Swift agents are added directly under the server node. CapMax
        /// controllers are added with their elements, and RF site router elements also get their
        /// matching peers. Ids are generated only after the whole tree exists.
        /// </summary>
        public ConfigSystemTree TryCreateSystemTreeFromV0(IEnumerable<ConfigSystemGeneric> gen, IEnumerable<ConfigCapMax> max, IEnumerable<ConfigSwiftAgent> swift)
        {
            ConfigSystemTree cfg = new ConfigSystemTree((ConfigServer)null);
            foreach (var item in gen)
            {
                var systemNode = cfg.ServerNode.AddOrUpdateObject(item, x => x.GetHashCode());
                foreach (var peerCfg in item.Peers)
                {
                    // The site factory supplies a site named "Site N" when a peer's site is not
                    // yet in the tree. For example, a peer with SiteId 4 creates "Site 4".
                    Func<ConfigBase> siteFactory = () => new ConfigSystemGenericSite(peerCfg.ApplicationId, peerCfg.SiteId, $"Site {peerCfg.SiteId}", DateTimeEx.Now, null, null, null);
                    // The key selector identifies peers by PeerId and sites by SiteId. Other
                    // objects are identified by their watch key when they have a non-null one, and
                    // otherwise by their hash code. The predicate passed here marks site-0 generic
                    // peers.
                    var siteNode = systemNode.AddOrUpdatePeer(peerCfg, x => x is ConfigSystemGenericPeer p && p.SiteId == 0, siteFactory, x =>
                    {
                        if (x is ConfigSystemGenericPeer peer)
                        {
                            return peer.PeerId;
                        }

                        if (x is ConfigSystemGenericSite site)
                        {
                            return site.SiteId;
                        }

                        if (x.HasWatchKey && x.Id.IsNotNull)
                        {
                            return x.Id;
                        }

                        return (object)x.GetHashCode();
                    });
                    // Two slot children, numbered 0 and 1, are added under the node returned for
                    // each peer.
                    var swiftSlot0 = siteNode.AddOrUpdateObject(new ConfigSlot(0), x => x.GetHashCode());
                    var swiftSlot1 = siteNode.AddOrUpdateObject(new ConfigSlot(1), x => x.GetHashCode());
                }
            }

            foreach (var item in swift)
            {
                cfg.ServerNode.AddChild(item);
            }

            foreach (var item in max)
            {
                var node = cfg.ServerNode.AddChild(item);
                foreach (var e in item.Elements)
                {
                    var n = node.AddChild(e);
                    // Only RF site router elements get peers; a peer is attached when its SiteId
                    // equals the element's SiteId.
                    if (e.SystemType == ApplicationTypes.MAX_RFSiteRouter)
                    {
                        foreach (var p in item.Peers)
                        {
                            if (p.SiteId == e.SiteId)
                            {
                                n.AddChild(p);
                            }
                        }
                    }
                }
            }

            // This must stay last, so that ids are assigned to every node added above.
            cfg.GenerateIdsForAllElements();

            return cfg;
        }

        /// <summary>
        /// Appends the health systems under the server node and regenerates ids so the new nodes
        /// get them too.
        /// </summary>
        public void TryAppendSystemTreeFromPm(ConfigSystemTree cfgTree, IEnumerable<ConfigHealthSystem> pmWatchAndEnterprise)
        {
            foreach (var x in pmWatchAndEnterprise)
            {
                cfgTree.ServerNode.AddChild(x);
            }

            cfgTree.GenerateIdsForAllElements();
        }

        #region Serialize/Deserialize XML

        /// <summary>
        /// The first group of elements, from Database to HealthDebug, is always written. Everything
        /// after the early return is skipped in database-only mode. The XML readers for V1.1 to
        /// V1.3 expect these element names.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "Database", Database);
            Xml_Helper.AddValue(node, "Language", Culture.Name);
            Xml_Helper.AddValue(node, "ServerPort", ServerPort);
            Xml_Helper.AddValue(node, "DataPortStart", DataPortStart);
            Xml_Helper.AddValue(node, "DataPortEnd", DataPortEnd);
            Xml_Helper.AddValue(node, "EncryptData", EncryptData);
            Xml_Helper.AddValue(node, "AllowWebServer", AllowWebServer);
            Xml_Helper.AddValue(node, "WebServerPort", WebServerPort);
            Xml_Helper.AddValue(node, NameMinimumRssi, MinimumRssi);
            Xml_Helper.AddValue(node, NameMaximumRssi, MaximumRssi);
            Xml_Helper.AddValue(node, "EnableExtDiag", EnableExtDiag);

            Xml_Helper.AddValue(node, "OutputLogSeverity", OutputLogSeverity);
            Xml_Helper.AddValue(node, "Health", Health);

            Xml_Helper.AddValue(node, NameConfigMobile, ConfigMobile);
            Xml_Helper.AddValue(node, "DatabaseMaintenanceProfile", ConfigDatabaseMaintenance);
            Xml_Helper.AddValue(node, "Snmp", ConfigSnmpModel);

            Xml_Helper.AddValue(node, NameDurationFormat, DurationFormat);
            Xml_Helper.AddValue(node, "LockManagerTraceMode", LockManagerTraceMode);
            Xml_Helper.AddValue(node, "HealthDebug", HealthDebug);



            // In database-only mode the properties, systems tree, accounts, lists, range sets and
            // voting flags are not written.
            if (m_saveToFileOnlyDbConfigMode)
            {
                return;
            }


            // The property map is stored as a list of key/value pairs; the V1.x readers turn it
            // back into a dictionary and apply it through SetProperties.
            Xml_Helper.AddListOfObjects(node, "Properties", GetProperties().Select(x => new KvpString(x.Key, x.Value)));

            Xml_Helper.AddValue(node, "SystemTree", Systems);


            Xml_Helper.AddListOfObjects(node, "Accounts", Accounts.Values);
            Xml_Helper.AddListOfObjects(node, "AccountChangeLog", AccountChangeLog);

            Xml_Helper.AddListOfObjects(node, "Devices", Devices);

            Xml_Helper.AddListOfObjects(node, "IM_Sla", IM_Sla);
            Xml_Helper.AddListOfObjects(node, "NotificationPresets", NotificationPresets);
            Xml_Helper.AddListOfObjects(node, "EmailGroups", EmailGroups);
            Xml_Helper.AddListOfObjects(node, "DetectionRules", DetectionRules);
            Xml_Helper.AddValue(node, NamePnRangeSet, PnRangeSet);
            Xml_Helper.AddValue(node, NameRssiRangeSet, RssiRangeSet);

            Xml_Helper.AddValue(node, NameVotingRepeaterAllowControlVoltage, VotingRepeaterAllowControlVoltage);
            Xml_Helper.AddValue(node, NameVotingRepeaterAllowModemCurrent, VotingRepeaterAllowModemCurrent);
            Xml_Helper.AddValue(node, NameVotingRepeaterAllowExciterCurrentSense, VotingRepeaterAllowExciterCurrentSense);
        }

        /// <summary>
        /// Dispatches on the stored version: 0.x uses the legacy reader, and 1.0 to 1.3 each have
        /// their own reader. Any other version throws; for example, both 1.4 and 2.0 throw
        /// ArgumentException, which Load logs before returning false.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            if (version.Major == 0)
            {
                OnDeserializeV0(node);
            }
            else if (version.Major == 1)
            {
                if (version.Minor == 0)
                {
                    OnDeserializeV1(node);
                    return;
                }
                if (version.Minor == 1)
                {
                    OnDeserializeV1_1(node);
                    return;
                }
                if (version.Minor == 2)
                {
                    OnDeserializeV1_2(node);
                    return;
                }
                if (version.Minor == 3)
                {
                    OnDeserializeV1_3(node);
                    return;
                }

                throw new ArgumentException("Unsupported GetType configuration file version");
            }
            else
            {
                throw new ArgumentException("Unsupported GetType configuration file version");
            }
        }

        private void OnDeserializeV0(XmlNode rootNode)
        {
            // Missing legacy elements fall back to the current values or the usual defaults.
            L_XmlHelper.TryGetString(rootNode, "Language", out string langName, Culture.Name);
            Culture = CultureInfo.GetCultureInfo(langName);

            L_XmlHelper.TryGetInt(rootNode, "OutputLogSeverity", out int severity, (int)LogSeverity.Information);
            OutputLogSeverity = (LogSeverity)severity;
            L_XmlHelper.TryGetInt(rootNode, "ServerPort", out int serverPort, GALVETIX.Health.Constants.C_DEFAULT_MONITORING_PORT);
            ServerPort = serverPort;
            L_XmlHelper.TryGetBoolean(rootNode, "EncryptData", out bool encryptData, false);
            EncryptData = encryptData;

            // The maintenance profile read next is overwritten further down by a profile built
            // straight from the same "DataBaseMaintanceProfile" node, so that later assignment is
            // the one that remains.
            Database = Xml_Helper.GetXmlObjectOrDefault<ConfigDbProperties>(rootNode, "Database",
                () => new ConfigDbProperties(Crypter.Instance, GALVETIX.Description.Config.DatabaseDefaultName));
            ConfigDatabaseMaintenance = Xml_Helper.GetXmlObjectOrDefault<ConfigDatabaseMaintenance>(rootNode, "DataBaseMaintanceProfile",
                () => new ConfigDatabaseMaintenance());

            // MaxDBSelect is applied only when the element exists. An enable attribute of "false"
            // sets -1, and a value other than true or false makes Boolean.Parse throw.
            XmlNode maxDbSelectNode = rootNode.SelectSingleNode("MaxDBSelect");
            if (maxDbSelectNode != null)
            {
                MaxDbSelect = L_XmlHelper.TryGetInt(rootNode, "MaxDBSelect", 100000);
                if (!Boolean.Parse(L_XmlHelper.GetAttributeValue(maxDbSelectNode, "enable", "true")))
                {
                    MaxDbSelect = -1;
                }
            }

            // The legacy device section, when present, is rebuilt into Systems by
            // DeserializeMototrboV0.
            XmlNode mototrboNode = rootNode.SelectSingleNode("Mototrbo");
            if (mototrboNode != null)
            {
                DeserializeMototrboV0(mototrboNode as XmlElement);
            }

            var snmpNode = rootNode.SelectSingleNode("Snmp");
            ConfigSnmpModel = (snmpNode != null) ? new ConfigSnmpModel(snmpNode as XmlElement) : new ConfigSnmpModel();

            ConfigDatabaseMaintenance = new ConfigDatabaseMaintenance(rootNode.SelectSingleNode("DataBaseMaintanceProfile"));

            L_XmlHelper.TryGetInt(rootNode, "MinimumRSSI", out int minimumRSSI, -130);
            L_XmlHelper.TryGetInt(rootNode, "MaximumRSSI", out int maximumRSSI, -20);
            MinimumRssi = minimumRSSI;
            MaximumRssi = maximumRSSI;

            L_XmlHelper.TryGetBoolean(rootNode, "EnableExtDiag", out bool enableDiag, EnableExtDiag);
            EnableExtDiag = enableDiag;

            // The legacy TOT interval is stored into the calls-coerce settings, and the current
            // value is kept when the element is missing.
            L_XmlHelper.TryGetInt(rootNode, "TOTinterval", out int totInterval, ConfigCallsCoerce.TotIntervalMs);
            ConfigCallsCoerce.TotIntervalMs = totInterval;

            // Both auth timeouts are read only when AuthServerNode exists; the
            // UserSessionTimeoutMs setter still clamps the loaded value.
            var authServerNode = rootNode.SelectSingleNode("AuthServerNode");
            {
                if (authServerNode != null)
                {
                    L_XmlHelper.TryGetInt(authServerNode, "AuthTimeout", out int authTimeout, AuthTimeoutMs);
                    AuthTimeoutMs = authTimeout;
                    L_XmlHelper.TryGetInt(authServerNode, "UserSessionTimeout", out int usTimeout, UserSessionTimeoutMs);
                    UserSessionTimeoutMs = usTimeout;
                }
            }

            // Both values are read through their property setters, so the three-day cap applies to
            // the live-stat span.
            L_XmlHelper.TryGetInt(rootNode, NameMaxLiveStatTimeSpan, out int maxLiveStatTimespan, MaxLiveStatTimeSpan);
            MaxLiveStatTimeSpan = maxLiveStatTimespan;
            L_XmlHelper.TryGetInt(rootNode, NamePushTtlInSeconds, out int pushTtlInSeconds, PushTtlInSeconds);
            PushTtlInSeconds = pushTtlInSeconds;
        }

        /// <summary>
        /// Converts the legacy device layout into the systems tree. It collects Swift agents, a
        /// peer-name map, generic systems built from repeaters, and CapMax controllers, and finally
        /// replaces Systems. Malformed entries at every level are skipped silently instead of
        /// failing the load.
        /// </summary>
        private void DeserializeMototrboV0(XmlNode rootNode)
        {
            var swifts = new List<ConfigSwiftAgent>();
            // "RemoteRadios" is the fallback container when "SwiftAgents" is missing, and both
            // "Agent" and "Station" children are accepted.
            var swiftNode = rootNode.SelectSingleNode("SwiftAgents");
            if (swiftNode == null)
            {
                swiftNode = rootNode.SelectSingleNode("RemoteRadios");
            }

            if (swiftNode != null)
            {
                foreach (XmlNode agentNode in swiftNode.ChildNodes)
                {
                    if (agentNode is XmlElement)
                    {
                        if (agentNode.Name == "Agent" || agentNode.Name == "Station")
                        {
                            try
                            {
                                swifts.Add(new ConfigSwiftAgent(agentNode as XmlElement));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            // Peer names are keyed by (system Guid, site id, peer id). A duplicate key makes Add
            // throw inside the per-peer catch, so the first name read is kept.
            var ipscs_peerNameMap = new Dictionary<Tuple<Guid, uint, uint>, string>();
            var sisNode = rootNode.SelectSingleNode("SystemInfoItems");
            if (sisNode != null)
            {
                foreach (XmlNode systemInfoNode in sisNode.ChildNodes)
                {
                    if (systemInfoNode is XmlElement && systemInfoNode.Name == "SystemInfo")
                    {
                        try
                        {
                            Guid systemId = Guid.Parse(L_XmlHelper.GetAttributeValue(systemInfoNode, "SystemID"));
                            var sitesNode = systemInfoNode.SelectSingleNode("Sites");
                            if (sitesNode != null)
                            {
                                foreach (XmlNode siteNode in sitesNode.ChildNodes)
                                {
                                    if (siteNode is XmlElement && siteNode.Name == "Site")
                                    {
                                        try
                                        {
                                            uint siteId = Convert.ToUInt32(L_XmlHelper.GetAttributeValue(siteNode, "SiteID"));
                                            var peersNode = siteNode.SelectSingleNode("Peers");
                                            if (peersNode != null)
                                            {
                                                foreach (XmlNode peerNode in peersNode.ChildNodes)
                                                {
                                                    if (peerNode is XmlElement && peerNode.Name == "Peer")
                                                    {
                                                        try
                                                        {
                                                            // A peer without a PeerID attribute gets id 0.
                                                            uint peerId = uint.Parse(L_XmlHelper.GetAttributeValue(peerNode, "PeerID", 0.ToString()));
                                                            string peerName = L_XmlHelper.GetAttributeValue(peerNode, "Name");

                                                            ipscs_peerNameMap.Add(Tuple.Create(systemId, siteId, peerId), peerName);
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        catch
                                        {
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            var repeaters = new List<StationInfoMototrboRepeater>();
            var ipscs = new List<ConfigSystemGeneric>();
            var reptsNode = rootNode.SelectSingleNode("Repeaters");
            if (reptsNode != null)
            {
                foreach (XmlNode repeaterNode in reptsNode.ChildNodes)
                {
                    if (repeaterNode is XmlElement)
                    {
                        if (repeaterNode.Name == "Repeater")
                        {
                            try
                            {
                                // The monitoring level is set before Deserialize, so the stored
                                // XML can still override it.
                                var repeater = new StationInfoMototrboRepeater
                                {
                                    MonitoringLevel = MonitoringLevel.PrivilegedReadAndControl
                                };

                                repeater.Deserialize(repeaterNode as XmlElement);

                                var galdezo = new ConfigSystemGeneric(repeater, DateTimeEx.Now, null, null, null)
                                {
                                    Created = DateTimeEx.Now
                                };

                                // Entries whose type is not a plain repeater become generic
                                // systems. Their peers come from the name map entries whose system
                                // Guid matches the repeater's, with the site id narrowed to
                                // ushort. Plain repeaters are collected separately.
                                if (repeater.SystemType != SystemTypes.MototrboRepeater)
                                {
                                    ipscs.Add(galdezo);
                                    galdezo.Peers.AddRange(
                                        ipscs_peerNameMap
                                        .Where(x => x.Key.Item1 == repeater.Guid)
                                        .Select(x => new ConfigSystemGenericPeer(repeater.Guid, (ushort)x.Key.Item2, x.Key.Item3, x.Value))
                                        );

                                }
                                else
                                {
                                    repeaters.Add(repeater);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            var maxs = new List<ConfigCapMax>();
            // "PresenceNotifiers" is the fallback container for "MAX", and both "Controller" and
            // "PresenceNotifier" children are accepted.
            var maxsNode = rootNode.SelectSingleNode("MAX");
            if (maxsNode == null)
            {
                maxsNode = rootNode.SelectSingleNode("PresenceNotifiers");
            }

            if (maxsNode != null)
            {
                foreach (XmlNode controllerNode in maxsNode.ChildNodes)
                {
                    if (controllerNode is XmlElement)
                    {
                        if (controllerNode.Name == "Controller" ||
                            controllerNode.Name == "PresenceNotifier")
                        {
                            try
                            {
                                var controller = new ConfigCapMax(controllerNode as XmlElement);
                                maxs.Add(controller);

                                // The controller is added to maxs before its elements are read. An
                                // element that fails to parse jumps to the outer catch, so the
                                // controller keeps only the elements read up to that point.
                                controller.Elements.Clear();
                                var elementsNode = controllerNode.SelectSingleNode("Elements");
                                if (elementsNode != null)
                                {
                                    foreach (XmlNode elementNode in elementsNode.ChildNodes)
                                    {
                                        if (elementNode is XmlElement)
                                        {
                                            if (elementNode.Name == "Element")
                                            {
                                                var element = new ConfigCapMaxElement(elementNode as XmlElement);
                                                element.Guid = controller.Guid;
                                                controller.Elements.Add(element);

                                                // The peers already loaded for this element's site
                                                // are dropped, so the element's "Childrens" list
                                                // becomes the only source of that site's peers.
                                                controller.Peers.RemoveAll(x => x.SiteId == element.SiteId);

                                                var childrensNode = elementNode.SelectSingleNode("Childrens");
                                                if (childrensNode != null)
                                                {
                                                    foreach (XmlNode childNode in childrensNode.ChildNodes)
                                                    {
                                                        if (childNode is XmlElement)
                                                        {
                                                            if (childNode.Name == "Child")
                                                            {
                                                                try
                                                                {
                                                                    var peer = new ConfigCapMaxPeer(childNode as XmlElement);
                                                                    // Peers and elements take the controller's Guid, so
                                                                    // later lookups by system Guid find them.
                                                                    peer.Guid = controller.Guid;
                                                                    controller.Peers.Add(peer);
                                                                }
                                                                catch
                                                                {
                                                                }

                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }

            Systems = TryCreateSystemTreeFromV0(ipscs, maxs, swifts);
        }

        /// <summary>
        /// Reads a V1.0 file. The database, language and property map are read first, so settings
        /// are in place before the systems tree is built from the legacy lists. Health clients and
        /// their merge links are then taken from the "ConfigHealth" property, followed by accounts
        /// and the record lists.
        /// </summary>
        private void OnDeserializeV1(XmlNode node)
        {
            Database = Xml_Helper.GetXmlObjectOrDefault<ConfigDbProperties>(node, "Database", () => new ConfigDbProperties(Crypter.Instance, GALVETIX.Description.Config.DatabaseDefaultName));
            Culture = Xml_Helper.GetValueCultureInfo(node, "Language", Culture);

            var properties = Xml_Helper.GetValuesObjectList<KvpString>(node, "Properties").ToDictionary(x => x.Key, x => x.Value);
            SetProperties(properties);

            Systems = TryCreateSystemTreeFromV0(node);
            var hd = new Dictionary<Guid, List<MergedItem>>();
            // "ConfigHealth" is read from the raw property map; SetProperties ignores that key and
            // GetProperties never writes it.
            if (properties.TryGetValue("ConfigHealth", out var health))
            {
                var doc = Xml_Helper.LoadXmlDocum(health);
                var clients = Xml_Helper.GetListXmlObjects<ConfigHealthSystem>(doc.FirstChild, "Clients");
                // Client entries are parsed twice: once as health systems appended to the tree,
                // and once as raw XML to read their merge links.
                TryAppendSystemTreeFromPm(Systems, clients);

                var merged = Xml_Helper.GetListXmlObjects(doc.FirstChild, "Clients");
                foreach (string item in merged)
                {
                    var mergedDoc = Xml_Helper.LoadXmlDocum(item);
                    Guid pmId = Xml_Helper.GetSimpleValueGuid(mergedDoc.FirstChild, NameId);
                    // Clients with an empty Id are skipped. For a repeated Id, the later client's
                    // merge list replaces the earlier one.
                    if (pmId != Guid.Empty)
                    {
                        var mergedItems = Xml_Helper.GetValuesObjectList(
                            mergedDoc.FirstChild,
                            "Merged",
                            xml =>
                            {
                                var mergedItemDoc = Xml_Helper.LoadXmlDocum(xml);
                                string enterpriseName = Xml_Helper.GetValueStr(mergedItemDoc.FirstChild, "EnterpriseName");
                                // A missing EnterpriseId becomes Guid.Empty instead of null.
                                Guid enterpriseId = Xml_Helper.GetValueGuid(mergedItemDoc.FirstChild, "EnterpriseId", Guid.Empty) ?? Guid.Empty;
                                var watchId = Xml_Helper.GetValueGuid(mergedItemDoc.FirstChild, "WatchId");
                                return new MergedItem(enterpriseId, enterpriseName, watchId);
                            }).ToList();
                        hd[pmId] = mergedItems;
                    }
                }

                foreach (var kv in hd)
                {
                    foreach (var value in kv.Value)
                    {
                        // Only direct children of the server node are searched. The match is
                        // stamped with the client's id and the enterprise id and name, provided it
                        // is a generic system or a CapMax.
                        var sys = Systems.ServerNode.DirectChildren.Values.FirstOrDefault(x => x.Id.Guid == value.WatchMergedId) as ConfigSystemGeneric;
                        if (sys != null)
                        {
                            sys.PmId = kv.Key;
                            sys.PmSystemId = value.EnterpriseId;
                            sys.PmSystemName = value.EnterpriseName;
                        }

                        var max = Systems.ServerNode.DirectChildren.Values.FirstOrDefault(x => x.Id.Guid == value.WatchMergedId) as ConfigCapMax;
                        if (max != null)
                        {
                            max.PmId = kv.Key;
                            max.PmSystemId = value.EnterpriseId;
                            max.PmSystemName = value.EnterpriseName;
                        }
                    }
                }


            }

            // Accounts are rebuilt keyed by Guid, and a duplicate Guid throws, which makes Load
            // fail.
            Accounts = Xml_Helper.GetValuesObjectList<Account>(node, "Accounts").ToDictionary(x => x.Guid, x => x);
            AccountChangeLog = Xml_Helper.GetValuesObjectList<AccountOperationInfo>(node, "AccountChangeLog").ToList();

            Devices = Xml_Helper.GetValuesObjectList<DeviceRegistration>(node, "Devices").ToList();

            IM_Sla = Xml_Helper.GetValuesObjectList<SlaRecord>(node, "IM_Sla").ToList();
            NotificationPresets = Xml_Helper.GetValuesObjectList<Preset>(node, "NotificationPresets").ToList();
            EmailGroups = Xml_Helper.GetValuesObjectList<EmailGroup>(node, "EmailGroups").ToList();
            DetectionRules = Xml_Helper.GetValuesObjectList<DetectionRuleRecord>(node, "DetectionRules").ToList();
        }

        /// <summary>
        /// Extends the V1.0 layout with the port and flag elements, and prefers a stored
        /// "SystemTree" over rebuilding from the legacy lists. The health-client merge step that
        /// follows works the same way as in the V1.0 reader.
        /// </summary>
        private void OnDeserializeV1_1(XmlNode node)
        {
            Database = Xml_Helper.GetXmlObjectOrDefault<ConfigDbProperties>(node, "Database", () => new ConfigDbProperties(Crypter.Instance, GALVETIX.Description.Config.DatabaseDefaultName));
            Culture = Xml_Helper.GetValueCultureInfo(node, "Language", Culture);

            // Each element falls back to the current value, so a missing element keeps the
            // default.
            ServerPort = Xml_Helper.GetSimpleValueInt(node, "ServerPort", ServerPort);
            DataPortStart = Xml_Helper.GetSimpleValueInt(node, "DataPortStart", DataPortStart);
            DataPortEnd = Xml_Helper.GetSimpleValueInt(node, "DataPortEnd", DataPortEnd);
            EncryptData = Xml_Helper.GetSimpleValueBool(node, "EncryptData", EncryptData);
            AllowWebServer = Xml_Helper.GetSimpleValueBool(node, "AllowWebServer", AllowWebServer);
            WebServerPort = Xml_Helper.GetSimpleValueInt(node, "WebServerPort", WebServerPort);

            var properties = Xml_Helper.GetValuesObjectList<KvpString>(node, "Properties").ToDictionary(x => x.Key, x => x.Value);
            SetProperties(properties);

            // The factory is only a fallback; it rebuilds the tree from legacy lists when no
            // "SystemTree" element exists.
            Systems = Xml_Helper.GetXmlObjectOrDefault(node, "SystemTree", () => TryCreateSystemTreeFromV0(node));

            var hd = new Dictionary<Guid, List<MergedItem>>();
            if (properties.TryGetValue("ConfigHealth", out var health))
            {
                var doc = Xml_Helper.LoadXmlDocum(health);
                var clients = Xml_Helper.GetListXmlObjects<ConfigHealthSystem>(doc.FirstChild, "Clients");
                TryAppendSystemTreeFromPm(Systems, clients);

                var merged = Xml_Helper.GetListXmlObjects(doc.FirstChild, "Clients");
                foreach (string item in merged)
                {
                    var mergedDoc = Xml_Helper.LoadXmlDocum(item);
                    Guid pmId = Xml_Helper.GetSimpleValueGuid(mergedDoc.FirstChild, NameId);
                    if (pmId != Guid.Empty)
                    {
                        var mergedItems = Xml_Helper.GetValuesObjectList(
                            mergedDoc.FirstChild,
                            "Merged",
                            xml =>
                            {
                                var mergedItemDoc = Xml_Helper.LoadXmlDocum(xml);
                                string enterpriseName = Xml_Helper.GetValueStr(mergedItemDoc.FirstChild, "EnterpriseName");
                                Guid enterpriseId = Xml_Helper.GetValueGuid(mergedItemDoc.FirstChild, "EnterpriseId", Guid.Empty) ?? Guid.Empty;
                                var watchId = Xml_Helper.GetValueGuid(mergedItemDoc.FirstChild, "WatchId");
                                return new MergedItem(enterpriseId, enterpriseName, watchId);
                            }).ToList();
                        hd[pmId] = mergedItems;
                    }
                }

                foreach (var kv in hd)
                {
                    foreach (var value in kv.Value)
                    {
                        var sys = Systems.ServerNode.DirectChildren.Values.FirstOrDefault(x => x.Id.Guid == value.WatchMergedId) as ConfigSystemGeneric;
                        if (sys != null)
                        {
                            sys.PmId = kv.Key;
                            sys.PmSystemId = value.EnterpriseId;
                            sys.PmSystemName = value.EnterpriseName;
                        }

                        var max = Systems.ServerNode.DirectChildren.Values.FirstOrDefault(x => x.Id.Guid == value.WatchMergedId) as ConfigCapMax;
                        if (max != null)
                        {
                            max.PmId = kv.Key;
                            max.PmSystemId = value.EnterpriseId;
                            max.PmSystemName = value.EnterpriseName;
                        }
                    }
                }
            }

            Accounts = Xml_Helper.GetValuesObjectList<Account>(node, "Accounts").ToDictionary(x => x.Guid, x => x);
            AccountChangeLog = Xml_Helper.GetValuesObjectList<AccountOperationInfo>(node, "AccountChangeLog").ToList();

            Devices = Xml_Helper.GetValuesObjectList<DeviceRegistration>(node, "Devices").ToList();

            IM_Sla = Xml_Helper.GetValuesObjectList<SlaRecord>(node, "IM_Sla").ToList();
            NotificationPresets = Xml_Helper.GetValuesObjectList<Preset>(node, "NotificationPresets").ToList();
            EmailGroups = Xml_Helper.GetValuesObjectList<EmailGroup>(node, "EmailGroups").ToList();
            DetectionRules = Xml_Helper.GetValuesObjectList<DetectionRuleRecord>(node, "DetectionRules").ToList();
        }

        /// <summary>
        /// Reads everything V1.1 reads, then the fields that became separate XML elements in 1.2.
        /// These later assignments replace any value set while reading V1.1.
        /// </summary>
        private void OnDeserializeV1_2(XmlNode node)
        {
            OnDeserializeV1_1(node);

            ConfigDatabaseMaintenance = Xml_Helper.GetXmlObjectOrDefault<ConfigDatabaseMaintenance>(node, "DatabaseMaintenanceProfile");
            OutputLogSeverity = Xml_Helper.GetValueEnum<LogSeverity>(node, "OutputLogSeverity", OutputLogSeverity);
            MinimumRssi = Xml_Helper.GetSimpleValueInt(node, NameMinimumRssi, MinimumRssi);
            MaximumRssi = Xml_Helper.GetSimpleValueInt(node, NameMaximumRssi, MaximumRssi);
            EnableExtDiag = Xml_Helper.GetSimpleValueBool(node, "EnableExtDiag", EnableExtDiag);

            // Health, Snmp and mobile settings are replaced wholesale by the stored objects.
            Health = Xml_Helper.GetXmlObjectOrDefault<ConfigHealth>(node, "Health");
            ConfigSnmpModel = Xml_Helper.GetXmlObjectOrDefault<ConfigSnmpModel>(node, "Snmp");

            ConfigMobile = Xml_Helper.GetXmlObjectOrDefault<MobileConfig>(node, NameConfigMobile);
        }

        /// <summary>
        /// Reads everything V1.2 reads, then the 1.3 additions. The range sets fall back to their
        /// default factories, and the two trace flags default to false when absent.
        /// </summary>
        private void OnDeserializeV1_3(XmlNode node)
        {
            OnDeserializeV1_2(node);

            PnRangeSet = Xml_Helper.GetXmlObjectOrDefault(node, NamePnRangeSet, RangeSet.GetDefaultPnRangeSet);
            RssiRangeSet = Xml_Helper.GetXmlObjectOrDefault(node, NameRssiRangeSet, RangeSet.GetDefaultRssiRangeSet);

            DurationFormat = Xml_Helper.GetValueEnum(node, NameDurationFormat, DurationFormat);
            LockManagerTraceMode = Xml_Helper.GetSimpleValueBool(node, "LockManagerTraceMode", false);
            HealthDebug = Xml_Helper.GetSimpleValueBool(node, "HealthDebug", false);
            // These element values are read after SetProperties has already applied the same keys,
            // so the elements take precedence.
            VotingRepeaterAllowControlVoltage = Xml_Helper.GetSimpleValueBool(node, NameVotingRepeaterAllowControlVoltage, VotingRepeaterAllowControlVoltage);
            VotingRepeaterAllowModemCurrent = Xml_Helper.GetSimpleValueBool(node, NameVotingRepeaterAllowModemCurrent, VotingRepeaterAllowModemCurrent);
            VotingRepeaterAllowExciterCurrentSense = Xml_Helper.GetSimpleValueBool(node, NameVotingRepeaterAllowExciterCurrentSense, VotingRepeaterAllowExciterCurrentSense);
        }

        #endregion

        /// <summary>
        /// Writes the binary form. OnDeserialize(BinaryReader) reads the fields in exactly this
        /// order and with these types, so any change here must be mirrored there or every later
        /// field will be misread.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            Database.Serialize(writer);
            // A null culture is written as a null string, and the reader then falls back to a
            // default culture.
            writer.ExWrite(Culture?.Name);
            writer.Write(ServerPort);
            writer.Write(DataPortStart);
            writer.Write(DataPortEnd);
            writer.Write(EncryptData);
            writer.Write(AllowWebServer);
            writer.Write(WebServerPort);
            writer.Write(MinimumRssi);
            writer.Write(MaximumRssi);
            writer.Write(EnableExtDiag);
            writer.Write((int)OutputLogSeverity);
            writer.Write((int)DurationFormat);

            Health.Serialize(writer);
            ConfigMobile.Serialize(writer);
            ConfigDatabaseMaintenance.Serialize(writer);
            ConfigSnmpModel.Serialize(writer);

            // The property map carries all the settings that have no dedicated binary field here,
            // such as the timeouts, dashboard values and coordinates.
            writer.ExWrite(GetProperties());
            Systems.Serialize(writer);

            // A count is written first; when it reports a collection, each account follows as its
            // Guid key and then the serialized account.
            if (writer.ExWriteCount(Accounts?.Count))
            {
                foreach (var item in Accounts)
                {
                    writer.ExWrite(item.Key);
                    item.Value.Serialize(writer);
                }
            }

            writer.ExWrite(AccountChangeLog?.Cast<ISerializableObject>().ToList());

            writer.ExWrite(Devices?.Cast<ISerializableObject>().ToList());

            writer.ExWrite(IM_Sla?.Cast<ISerializableObject>().ToList());
            writer.ExWrite(NotificationPresets?.Cast<ISerializableObject>().ToList());
            writer.ExWrite(EmailGroups?.Cast<ISerializableObject>().ToList());
            writer.ExWrite(DetectionRules?.Cast<ISerializableObject>().ToList());
            PnRangeSet.Serialize(writer);
            RssiRangeSet.Serialize(writer);

            writer.Write(VotingRepeaterAllowControlVoltage);
            writer.Write(VotingRepeaterAllowModemCurrent);
            writer.Write(VotingRepeaterAllowExciterCurrentSense);
        }

        /// <summary>
        /// Mirrors OnSerialize(BinaryWriter) field by field. Fields that are not read here, such as
        /// LockManagerTraceMode and HealthDebug, keep whatever values the instance already held.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            Database = Create(reader) as ConfigDbProperties;
            // An "en" culture is passed as the fallback for a missing or unknown culture name.
            Culture = Xml_Helper.convertToCulture(reader.ExReadString(), new CultureInfo("en"));

            ServerPort = reader.ReadInt32();
            DataPortStart = reader.ReadInt32();
            DataPortEnd = reader.ReadInt32();

            EncryptData = reader.ReadBoolean();
            AllowWebServer = reader.ReadBoolean();
            WebServerPort = reader.ReadInt32();

            MinimumRssi = reader.ReadInt32();
            MaximumRssi = reader.ReadInt32();
            EnableExtDiag = reader.ReadBoolean();

            OutputLogSeverity = (LogSeverity)reader.ReadInt32();
            DurationFormat = (DurationFormat)reader.ReadInt32();

            Health = Create(reader) as ConfigHealth;

            ConfigMobile = Create(reader) as MobileConfig;
            ConfigDatabaseMaintenance = Create(reader) as ConfigDatabaseMaintenance;
            ConfigSnmpModel = Create(reader) as ConfigSnmpModel;

            // The property map goes through SetProperties, so the clamps and the keep-on-missing
            // rules apply to binary input as well.
            SetProperties(reader.ExReadDictionaryStringString());
            Systems = new ConfigSystemTree(reader);

            // A stream that reports no collection leaves Accounts null, while a reported count
            // fills a new dictionary.
            Accounts = reader.ExReadCount(out var accountCount) ? new Dictionary<Guid, Account>() : null;
            for (var i = 0; i < accountCount; i++)
            {
                var key = reader.ExReadGuid();
                Accounts[key] = new Account(reader);
            }

            AccountChangeLog = reader.ExReadList(r => new AccountOperationInfo(r));

            Devices = reader.ExReadList<DeviceRegistration>();

            IM_Sla = reader.ExReadList(r => new SlaRecord(r));
            NotificationPresets = reader.ExReadList(r => new Preset(r));
            EmailGroups = reader.ExReadList(r => new EmailGroup(r));
            DetectionRules = reader.ExReadList(r => new DetectionRuleRecord(r));
            PnRangeSet = new RangeSet(reader);
            RssiRangeSet = new RangeSet(reader);

            VotingRepeaterAllowControlVoltage = reader.ReadBoolean();
            VotingRepeaterAllowModemCurrent = reader.ReadBoolean();
            VotingRepeaterAllowExciterCurrentSense = reader.ReadBoolean();
        }

        //###########################################################################################################################
        //###########################################################################################################################
        public static void CreateTestConfig(ConfigServer config)
        {
            // Populates config with sample systems, using the default timeout constants as counts.
            // The sample has 10 each of Swift, outdoor, CPSS, CPMS and ERDM systems plus 5 CapMax
            // controllers. Peer and site counts are random, so two runs differ.
            var rnd = new Random();

            foreach (int index in Enumerable.Range(1, C_DEFAULT_SYSCMD_TIMEOUT))
            {
                var swift = config.EditSystems().Swift.DoAdd(null, null, null);
                swift.MonitoringLevel = MonitoringLevel.PrivilegedReadAndControl;
                swift.Name = $"Swift {index}";
            }

            foreach (int index in Enumerable.Range(1, C_DEFAULT_SYSCMD_TIMEOUT))
            {
                var galdezo = config.EditSystems().SystemGeneric.DoAdd(null, null, null);
                galdezo.Config.SystemType = SystemTypes.MototrboGaldezoOutdoor;
                galdezo.Config.Name = $"GALDEZO {index}";


                // Random.Next excludes the upper bound, so peerCount is 10..14. Because of the
                // minus one, that gives 9..13 peers numbered from 1.
                int peerCount = rnd.Next(C_DEFAULT_SYSCMD_TIMEOUT, C_DEFAULT_FASTCMD_TIMEOUT);
                foreach (int peerIndex in Enumerable.Range(1, peerCount - 1))
                {
                    galdezo.Peers.Add(new ConfigSystemGenericPeer(galdezo.Guid, 0, (uint)peerIndex, $"Peer {peerIndex}"));
                }
            }

            foreach (int index in Enumerable.Range(1, C_DEFAULT_SYSCMD_TIMEOUT))
            {
                var cpss = config.EditSystems().SystemGeneric.DoAdd(null, null, null);
                cpss.Config.SystemType = SystemTypes.MototrboCpss;
                cpss.Config.Name = $"CPSS {index}";


                // This yields 4 or 5, and so 3 or 4 voice peers. The data count that follows is
                // always 2, since Next(2, 3) can only return 2, and data peers continue the
                // numbering; after 3 voice peers, for example, they are 4 and 5.
                int voicePeersCount = rnd.Next(4, 6);
                foreach (int peerIndex in Enumerable.Range(1, voicePeersCount - 1))
                {
                    cpss.Peers.Add(new ConfigSystemGenericPeer(cpss.Guid, 0, (uint)peerIndex, $"Voice {peerIndex}"));
                }

                int dataPeersCount = rnd.Next(2, 3);
                int offset = cpss.Peers.Count + 1;
                foreach (int peerIndex in Enumerable.Range(offset, dataPeersCount))
                {
                    cpss.Peers.Add(new ConfigSystemGenericPeer(cpss.Guid, 0, (uint)peerIndex, $"Data {peerIndex}"));
                }
            }

            foreach (int index in Enumerable.Range(1, C_DEFAULT_SYSCMD_TIMEOUT))
            {
                var cpms = config.EditSystems().SystemGeneric.DoAdd(null, null, null);
                cpms.Config.SystemType = SystemTypes.MototrboCpms;
                cpms.Config.Name = $"CPMS {index}";


                // siteCount is 7..9, so 6 to 8 sites are created, numbered from 1.
                int siteCount = rnd.Next(7, C_DEFAULT_SYSCMD_TIMEOUT);
                foreach (int siteIndex in Enumerable.Range(1, siteCount - 1))
                {
                    cpms.Sites.Add(new ConfigSystemGenericSite(cpms.Guid, (ushort)siteIndex, $"Site {siteIndex}", DateTimeEx.Now, null, null, null));

                    int voicePeersCount = rnd.Next(2, 4);
                    foreach (int peerIndex in Enumerable.Range(1, voicePeersCount - 1))
                    {
                        cpms.Peers.Add(new ConfigSystemGenericPeer(cpms.Guid, (ushort)siteIndex, (uint)peerIndex, $"Voice {peerIndex}"));
                    }

                    int dataPeersCount = rnd.Next(2, 3);
                    // Peers accumulate across all sites, so numbering does not restart per site.
                    // For example, site 1 with 1 voice peer gets data peers 2 and 3; site 2 then
                    // gets voice peer 1 and data peers 5 and 6.
                    int offset = cpms.Peers.Count + 1;
                    foreach (int peerIndex in Enumerable.Range(offset, dataPeersCount))
                    {
                        cpms.Peers.Add(new ConfigSystemGenericPeer(cpms.Guid, (ushort)siteIndex, (uint)peerIndex, $"Data {peerIndex}"));
                    }
                }
            }

            foreach (int index in Enumerable.Range(1, C_DEFAULT_SYSCMD_TIMEOUT))
            {
                var erdm = config.EditSystems().SystemGeneric.DoAdd(null, null, null);
                erdm.Config.Name = $"ERDM {index}";
                erdm.Config.SystemType = SystemTypes.MototrboErdm;
                erdm.Config.MonitoringLevel = MonitoringLevel.PrivilegedReadAndControl;
            }

            // Each controller gets two trunk controllers, two data gateways and two voice
            // gateways. It also gets two RF site routers for sites 1 and 2, each with two peers.
            foreach (int index in Enumerable.Range(1, 5))
            {
                var max = config.EditSystems().CapMax.DoAdd(null, null, null);
                max.Name = $"Max {index}";

                max.Elements.Add(new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_SystemTrunkController, Name = "TC 250", SiteId = 250, HostName = "127.0.0.1" });
                max.Elements.Add(new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_SystemTrunkController, Name = "TC 251", SiteId = 251, HostName = "127.0.0.2" });

                max.Elements.Add(new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_DataGW, Name = "DGW 277", SiteId = 277, HostName = "127.0.0.77" });
                max.Elements.Add(new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_DataGW, Name = "DGW 278", SiteId = 278, HostName = "127.0.0.78" });

                max.Elements.Add(new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_VoiceGW, Name = "V 255", SiteId = 255, HostName = "127.0.0.55" });
                max.Elements.Add(new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_VoiceGW, Name = "V 256", SiteId = 256, HostName = "127.0.0.58" });

                foreach (int rfIndex in Enumerable.Range(1, 2))
                {
                    var rf = new ConfigCapMaxElement { Guid = max.Guid, SystemType = ApplicationTypes.MAX_RFSiteRouter, Name = $"RF {rfIndex}", SiteId = (ushort)rfIndex, HostName = "127.0.0.58", BaseIP = new System.Net.IPAddress(435555) };

                    // rf.Guid was set to max.Guid in the initializer above, so these peers carry
                    // the controller's Guid.
                    foreach (int peerIndex in Enumerable.Range(1, 2))
                    {
                        max.Peers.Add(new ConfigCapMaxPeer(rf.Guid, (ushort)rf.SiteId, (uint)peerIndex, $"Peer {rf.SiteId}.{peerIndex}", "127.0.0.1", null, null, "Red", new List<IRegion>(), new List<IRegion>()));
                    }

                    max.Elements.Add(rf);
                }
            }
        }

        /// <summary>
        /// Returns a new editor over the current Systems.Tree on every call. An editor keeps the
        /// tree it was created with, so after Systems is replaced a new one must be requested.
        /// </summary>
        public IEditorSystems EditSystems()
        {
            return new EditorSystems<ConfigBase>(Systems.Tree, t => t.Root.Child, x => x, x => x);
        }

        /// <summary>
        /// These editors are scoped to the first tree node that holds the given config object.
        /// </summary>
        public IEditorCollection<ConfigSystemGenericSite> EditSystemGenericSite(ConfigBase sys)
        {
            return Editors.EditSystemGenericSite(Systems.Tree.GetTreeDictFirstNode(sys), x => x, x => x);
        }

        public IEditorCollection<ConfigSystemGenericPeer> EditSystemGenericPeer(ConfigBase sysOrSite)
        {
            return Editors.EditSystemGenericPeer(Systems.Tree.GetTreeDictFirstNode(sysOrSite), x => x, x => x);
        }

        public IEditorCollection<ConfigCapMaxElement> EditCapMaxElement(ConfigBase max, ApplicationTypes type)
        {
            return Editors.EditCapMaxElement(Systems.Tree.GetTreeDictFirstNode(max), x => x, x => x, type);
        }

        public IEditorCollection<ConfigCapMaxPeer> EditCapMaxPeer(ConfigBase site)
        {
            return Editors.EditCapMaxPeer(Systems.Tree.GetTreeDictFirstNode(site), x => x, x => x);
        }

        /// <summary>
        /// Compares the base fields first, then every field in the same groups as the serializers.
        /// Settings held in the property map are compared through GetProperties, so two objects
        /// with values that format to the same strings count as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
            {
                return false;
            }
            var o = obj as ConfigServer;
            if (o == null) return false;
            if (!Equals(Database, o.Database)) return false;
            if (Culture?.Name != o.Culture?.Name) return false;
            if (ServerPort != o.ServerPort) return false;
            if (DataPortStart != o.DataPortStart) return false;
            if (DataPortEnd != o.DataPortEnd) return false;
            if (EncryptData != o.EncryptData) return false;
            if (AllowWebServer != o.AllowWebServer) return false;
            if (WebServerPort != o.WebServerPort) return false;
            if (MinimumRssi != o.MinimumRssi) return false;
            if (MaximumRssi != o.MaximumRssi) return false;
            if (EnableExtDiag != o.EnableExtDiag) return false;
            if (OutputLogSeverity != o.OutputLogSeverity) return false;
            if (!Equals(Health, o.Health)) return false;
            if (!Equals(ConfigMobile, o.ConfigMobile)) return false;
            if (!Equals(ConfigDatabaseMaintenance, o.ConfigDatabaseMaintenance)) return false;
            if (!Equals(ConfigSnmpModel, o.ConfigSnmpModel)) return false;
            // Comparing the formatted maps means the dashboard span is compared in whole seconds;
            // for example, 60.2 s and 60.9 s count as equal.
            if (!EqualsDictionary(GetProperties(), o.GetProperties())) return false;
            if (!Equals(Systems, o.Systems)) return false;
            if (!EqualsDictionary(Accounts, o.Accounts)) return false;
            if (!EqualsList(AccountChangeLog, o.AccountChangeLog)) return false;
            if (!EqualsList(Devices, o.Devices)) return false;
            if (!EqualsList(IM_Sla, o.IM_Sla)) return false;
            if (!EqualsList(NotificationPresets, o.NotificationPresets)) return false;
            if (!EqualsList(EmailGroups, o.EmailGroups)) return false;
            if (!EqualsList(DetectionRules, o.DetectionRules)) return false;
            if (!Equals(PnRangeSet, o.PnRangeSet)) return false;
            if (!Equals(RssiRangeSet, o.RssiRangeSet)) return false;
            if (!Equals(DurationFormat, o.DurationFormat)) return false;
            if (VotingRepeaterAllowControlVoltage != o.VotingRepeaterAllowControlVoltage) return false;
            if (VotingRepeaterAllowModemCurrent != o.VotingRepeaterAllowModemCurrent) return false;
            if (VotingRepeaterAllowExciterCurrentSense != o.VotingRepeaterAllowExciterCurrentSense) return false;
            return true;
        }
    }
}
