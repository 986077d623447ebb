/*
 * Holds the console's user settings and persists them as an XML file with a Configuration root.
 * Save builds a new document and hands its root to the inherited Serialize, which calls
 * OnSerialize to write each value under a fixed element name. Load reads the file and passes the
 * root to Deserialize, which calls OnDeserialize with a version so that older layouts still load.
 * Setting Culture pushes the chosen language into the thread and into several UI and licensing
 * components at once. SaveConsoleLogs zips the application data folder on a worker thread and
 * reports progress through two events.
 */
using System;
using System.Globalization;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Logger;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using ConnectionInfo = GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionInfo;
using XmlHelper = GALVETIX.Health.Utility.XmlHelper;
using GALVETIX.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Shared.Common;
using System.Xml;
using GALVETIX.Watch.UI.WPF;
using System.IO;
using GALVETIX.Watch.WidgetFactory.Widgets.Dashboard;
using System.Threading.Tasks;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.Framework;

namespace GALVETIX.Watch.Console
{
internal class Config : ConfigBase
{
    private readonly ILogger m_logger;

    /// <summary>
    /// Element names written by OnSerialize and read back by the deserializers. Renaming one leaves
    /// values in existing files unread, and those settings fall back to their defaults.
    /// </summary>
    private const string NameOutputLogSeverity = "OutputLogSeverity";
    private const string NameLanguage = "Language";
    private const string NameMachineId = "MachineId";
    private const string NameBlueprints = "Blueprints";
    private const string NamePlayer = "Player";
    private const string NameVoiceInterface = "VoiceInterface";
    private const string NameSaveLogsLastTs = "SaveLogsLastTs";
    private const string NameConfigCallsCoerce = "ConfigCallsCoerce";
    private const string NameMcvItemsLimitAutosize = "McvItemsLimitAutosize";
    private const string NameMcvItemsLimitMicro = "McvItemsLimitMicro";
    private const string NameSelectedTheme = "SelectedTheme";
    private const string NameDashboards = "Dashboards";
    /// <summary>
    /// These initializers act as defaults, because DeserializeV1_0 passes the current value as the
    /// fallback. The micro limit is 24 * 4 = 96.
    /// </summary>
    public int McvItemsLimitAutosize { get; set; } = 24;
    public int McvItemsLimitMicro { get; set; } = 24 * 4;
    public ConfigCallsCoerce ConfigCallsCoerce { get; private set; } = new ConfigCallsCoerce();
    public MapConfigCollection MapsConfig { get; } = new MapConfigCollection();
    public ThemeType SelectedTheme { get; set; } = ThemeType.Dark;

    /// <summary>
    /// Filled only when a 1.1 file is read. A new instance or a 1.0 file leaves it null, and
    /// OnSerialize writes whatever it holds.
    /// </summary>
    internal List<DashboardWidgetVm> Dashboards;

    public override ConfigType Type => ConfigType.Server;

    /// <summary>
    /// Assigning Culture here runs the full setter, so CultureSelected is already true after
    /// construction. Each new instance gets a random MachineId, which a later load replaces if the
    /// file has one.
    /// </summary>
    public Config(ILogger logger)
    {
        m_logger = logger;
        Culture = Langs.GetDefaultLang();
        TreeBlueprints = new TreeBlueprintRepository();
        MachineId = Guid.NewGuid();
    }

    /// <summary>
    /// Set only by DeserializeV0 from a legacy ServerInfo block, and OnSerialize does not write it
    /// back.
    /// </summary>
    public ConnectionInfo CiWatch32 { get; set; }

    public LogSeverity OutputLogSeverity { get; private set; }

    public bool CultureSelected { get; private set; }

    private string m_playbackDevice = String.Empty;
    private string m_voiceInterface = string.Empty;

    private CultureInfo m_culture;
    public CultureInfo Culture
    {
        get => m_culture;
        set
        {
            // Only the language comes from the value; the new culture keeps the date and number
            // formats the current thread already has. For example, choosing de-DE on a thread with
            // en-US formats changes texts but not how dates and numbers look.
            var c = new CultureInfo(value.Name)
            {
                DateTimeFormat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat,
                NumberFormat = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat
            };
            // Stored before the pushes below because they read the property getter, not the local.
            m_culture = c;
            System.Threading.Thread.CurrentThread.CurrentUICulture = Culture;
            System.Threading.Thread.CurrentThread.CurrentCulture = Culture;
            GALVETIX.License.LicenseViewer.SetCulture(Culture);
            GALVETIX.License.LicenseViewer.ViewFeaturesOnly = true;
            Langs.SetCulture(Culture);
            Objects.Settings.Initialize(Culture);
            Grid.WPF.UiResources.SetCulture(Culture);
            Common.Base.CurrentCulture = Culture;
            Common.Base.CurrentCulture.NumberFormat = Culture.NumberFormat;
            // Any assignment counts as a selection, including the default one made in the
            // constructor.
            CultureSelected = true;
        }
    }

    public Guid MachineId { get; private set; }
    public TreeBlueprintRepository TreeBlueprints { get; private set; }

    public string PlaybackDevice
    {
        get { return m_playbackDevice; }
        set
        {
            if (m_playbackDevice != value)
            {
                m_playbackDevice = value;
            }

        }
    }

    public string VoiceInterface
    {
        get { return m_voiceInterface; }
        set { m_voiceInterface = value; }
    }

    /// <summary>
    /// Set by Program.SaveLogs after a successful export and written as an optional element.
    /// </summary>
    public DateTimeOffset? SaveLogsLastTs { get; set; }

    /// <summary>
    /// Raised from the save's worker thread: once for each file packed, then the clear when the
    /// save ends, whether it succeeded or failed.
    /// </summary>
    public event Action SaveLogsEvent;
    public event Action ClearSaveLogsEvent;


    public void Save()
    {
        Save(Settings.AppConfigFile);
    }

    /// <summary>
    /// Each call builds a new document, so the file is replaced in full. Any failure, whether in
    /// serializing or in writing, is only logged, and the caller is not told.
    /// </summary>
    public void Save(string appConfigFile)
    {
        try
        {
            var doc = new XmlDocument();
            var declaration = doc.CreateXmlDeclaration("1.0", "utf-8", null);
            doc.AppendChild(declaration);
            var configElement = doc.CreateElement("Configuration");
            doc.AppendChild(configElement);
            var configNode = configElement;
            Serialize(configNode);
            doc.Save(appConfigFile);
        }
        catch (Exception ex)
        {
            m_logger.WriteLog(ex);
        }
    }

    /// <summary>
    /// A missing file is first created by Save, which writes the current in-memory values to
    /// Settings.AppConfigFile. If reading or deserializing throws, Save again writes the current
    /// values (defaults plus whatever was read before the failure), and the error is logged rather
    /// than rethrown.
    /// </summary>
    public void Load(string fileName)
    {
        try
        {
            if (!File.Exists(fileName))
            {
                Save();
            }
            var doc = new XmlDocument();
            doc.Load(fileName);
            Deserialize(doc.DocumentElement);
        }
        catch (Exception ex)
        {
            Save();
            m_logger.WriteLog(LogSeverity.Error, $"Config file load error. {fileName}. {ex.Message}");
        }
    }

    /// <summary>
    /// The checks run before the task starts, so a bad path throws straight to the caller instead
    /// of faulting the returned task. A missing target folder is created first.
    /// </summary>
    public Task SaveConsoleLogs(string dst)
    {
        if (string.IsNullOrWhiteSpace(dst))
            throw new InvalidOperationException();

        var dir = Path.GetDirectoryName(dst);
        if (dir == null)
            throw new InvalidOperationException();

        if (!Directory.Exists(dir))
            Directory.CreateDirectory(dir);

        if (Path.GetFileNameWithoutExtension(dst) == null)
            throw new InvalidOperationException();

        return Task.Run(() =>
        {
            try
            {
                // Packs the whole application data folder into dst, this config file and the logs
                // included.
                Zip.ZipDirectory(Settings.AppDataDirectory, dst, true, () => SaveLogsEvent?.Invoke());
            }
            finally
            {
                // Placed in finally so listeners can reset their progress state even when zipping
                // throws; the exception then faults the returned task.
                ClearSaveLogsEvent?.Invoke();
            }
        });
    }

    /// <summary>
    /// Version stamped into saved files. OnDeserialize accepts 0.x, 1.0 and 1.1, so raising this
    /// needs a matching case there.
    /// </summary>
    public override Version GetVersion()
    {
        return new Version("1.1");
    }

    /// <summary>
    /// MapsConfig adds its own children directly to the same element, and dashboards are written as
    /// a list of objects under their own name.
    /// </summary>
    public override void OnSerialize(XmlNode node)
    {
        node.AddValue(NameOutputLogSeverity, (int)OutputLogSeverity);
        node.AddValue(NameLanguage, Culture.Name);
        node.AddValue(NameMachineId, MachineId);
        node.AddValue(NameBlueprints, TreeBlueprints);
        node.AddValue(NamePlayer, PlaybackDevice);
        node.AddValue(NameVoiceInterface, VoiceInterface);
        node.AddValue(NameSaveLogsLastTs, SaveLogsLastTs);
        node.AddValue(NameConfigCallsCoerce, ConfigCallsCoerce);
        node.AddValue(NameMcvItemsLimitAutosize, McvItemsLimitAutosize);
        node.AddValue(NameMcvItemsLimitMicro, McvItemsLimitMicro);
        node.AddValue(NameSelectedTheme, SelectedTheme);

        MapsConfig.Serialize((XmlElement)node);

        node.AddListOfObjects(NameDashboards, Dashboards);
    }

    /// <summary>
    /// Chooses the reader by the version it is given: major 0 goes to the legacy reader and major 1
    /// goes to DeserializeV1 with the minor number. Any other major throws ArgumentException, which
    /// Load catches and logs.
    /// </summary>
    public override void OnDeserialize(XmlNode node, Version version)
    {
        switch (version.Major)
        {
            case 0:
                DeserializeV0(node);
                break;
            case 1:
                DeserializeV1(node, version.Minor);
                break;
            default:
                throw new ArgumentException(string.Format(GALVETIX.Watch.Console.Properties.Resources.exc_unknownConfFile, "GetType"));
        }
    }

    /// <summary>
    /// Only the XML form is supported; both binary hooks throw.
    /// </summary>
    protected override void OnSerialize(System.IO.BinaryWriter writer)
    {
        throw new NotSupportedException();
    }

    protected override void OnDeserialize(System.IO.BinaryReader reader)
    {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Legacy layout: log severity defaults to Error, the language is applied only when its element
    /// exists, and an optional ServerInfo block becomes CiWatch32.
    /// </summary>
    private void DeserializeV0(XmlNode node)
    {
        XmlHelper.TryGetInt(node, NameOutputLogSeverity, out var val, (int)LogSeverity.Error);
        OutputLogSeverity = (LogSeverity)val;

        if (XmlHelper.ValueExists(node, NameLanguage))
        {
            CultureSelected = true;
            var st = Culture.Name;
            XmlHelper.TryGetString(node, NameLanguage, out st, st);
            Culture = CultureInfo.GetCultureInfo(st);
        }

        var nodeSettings = node.SelectSingleNode("ServerInfo");

        if (nodeSettings != null)
        {
            string hostName = XmlHelper.GetElementValue(nodeSettings, "Host");
            int port = XmlHelper.TryGetInt(nodeSettings, "Port", GALVETIX.Health.Constants.C_DEFAULT_MONITORING_PORT);
            bool autoStart = XmlHelper.TryGetBoolean(nodeSettings, "AutoStart", false);
            string login = XmlHelper.GetElementValue(nodeSettings, "Login");
            bool savePassword = XmlHelper.TryGetBoolean(nodeSettings, "SavePassword", false);
            // The stored password is decrypted only when SavePassword was true; otherwise the
            // connection gets an empty password.
            string password = savePassword
                ? DefaultCrypter.Decrypt("<crypt-key-placeholder>", XmlHelper.GetElementValue(nodeSettings, "Password"))
                : "";

            CiWatch32 = new ConnectionInfo
            {
                ConnectOnStartup = autoStart,
                Login = login,
                RememberPassword = savePassword,
                Params = new NetworkConnectionParam(hostName, port),
                Password = password,
                Name = "Imported Server"
            };
        }
    }

    /// <summary>
    /// Only minors 0 and 1 are known; any other minor throws ArgumentException, like an unknown
    /// major.
    /// </summary>
    private void DeserializeV1(XmlNode node, Int32 minor)
    {
        switch (minor)
        {
            case 0:
                DeserializeV1_0(node);
                break;
            case 1:
                DeserializeV1_1(node);
                break;
            default:
                throw new ArgumentException(string.Format(GALVETIX.Watch.Console.Properties.Resources.exc_unknownConfFile, "GetType"));
        }
    }

    private void DeserializeV1_0(System.Xml.XmlNode node)
    {
        OutputLogSeverity = (LogSeverity)node.GetSimpleValueInt(NameOutputLogSeverity, (int)LogSeverity.Error);

        // The sentinel tells a missing element apart from a real culture name, so Culture keeps
        // the constructor default when no language was saved.
        var sLang = node.GetValueStr(NameLanguage, "defaultValue");
        if (sLang != "defaultValue")
        {
            CultureSelected = true;
            Culture = CultureInfo.GetCultureInfo(sLang);
        }

        // A file without MachineId gets a new random one, which the next save then writes out.
        MachineId = node.GetSimpleValueGuid(NameMachineId, Guid.NewGuid());

        // Falls back to an empty repository when TryGetXmlObject reports failure.
        TreeBlueprints = node.TryGetXmlObject<TreeBlueprintRepository>(NameBlueprints, out var tb) ? tb : new TreeBlueprintRepository();

        PlaybackDevice = node.GetValueStr(NamePlayer);
        VoiceInterface = node.GetValueStr(NameVoiceInterface);
        SaveLogsLastTs = node.GetValueDateTimeOffset(NameSaveLogsLastTs);
        ConfigCallsCoerce = node.GetObject(NameConfigCallsCoerce, x => new ConfigCallsCoerce(x), () => new ConfigCallsCoerce());

        // The current values act as fallbacks, so a missing element keeps 24 and 96 from the
        // initializers.
        McvItemsLimitAutosize = node.GetSimpleValueInt(NameMcvItemsLimitAutosize, McvItemsLimitAutosize);
        McvItemsLimitMicro = node.GetSimpleValueInt(NameMcvItemsLimitMicro, McvItemsLimitMicro);

        SelectedTheme = node.GetValueEnum<ThemeType>(NameSelectedTheme, SelectedTheme);

        // Reads map settings from the same element that OnSerialize wrote them into.
        MapsConfig.Deserialize((XmlElement)node);
    }

    /// <summary>
    /// Version 1.1 is 1.0 plus the dashboards list, so the shared fields are read through
    /// DeserializeV1_0 first.
    /// </summary>
    private void DeserializeV1_1(XmlNode node)
    {
        DeserializeV1_0(node);
        Dashboards = node.GetValuesObjectList<DashboardWidgetVm>(NameDashboards).ToList();
    }
}

}
