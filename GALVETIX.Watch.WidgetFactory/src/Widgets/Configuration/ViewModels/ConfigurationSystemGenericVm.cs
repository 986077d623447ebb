/*
 * Exposes the settings held in Config.Config as bindable properties; each setter writes through to
 * the config and raises a change notification. Manages a list of privacy keys that is mirrored
 * into the config's key list and edited through a dialog, delete, and CSV import and export.
 * Offers two voice all-call persistence switches and group and private persistence-rule child view
 * models. The constructor builds the option lists and child view models and links them to the
 * config. OnConfigChangedEvent turns config change names back into property notifications, while
 * Show and Hide attach and detach the widget's health runtime event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Logic.Utils;
using GALVETIX.Shared.Status;
using GALVETIX.Shared.Element;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.License;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
  public sealed class ConfigurationSystemGenericVm : ConfigurationItemBaseVm<ConfigSystemGeneric>
  {
    #region Fields

    /// <summary>
    /// Host of the key edit form that is currently open; OpenEditForm sets it, and ModelOnApply
    /// uses it to find and close the form's window, then clears it.
    /// </summary>
    private ContentControl m_control;
    /// <summary>
    /// Snapshot copied from the widget's health runtime results in WidgetOnHealthRuntimeChanged;
    /// null when the widget has none.
    /// </summary>
    private Dictionary<ConfigHealthSystem, HealthClientTestResult> m_healthTestResults;
    private List<ConfigHealthSystem> m_pms;
    private KeyInfoVM m_selectedPrivacyKey;
    private PersistenceRulesVm m_groupConfigVm;
    private PersistenceRulesVm m_privateConfigVm;
    private ICommand m_addCmd;
    private ICommand m_editKeyCmd;
    private ICommand m_deleteKeyCmd;
    private ICommand m_loadFromFileCmd;
    private ICommand m_saveToFileCmd;
    /// <summary>
    /// Filled by InitMonitoringLevels according to SystemType; the MonitoringLevel setter only
    /// stores values found here.
    /// </summary>
    private List<MonitoringLevel> m_monitoringLevels = new List<MonitoringLevel>();
    private List<PrivacyTypes> m_privacyTypeList = new List<PrivacyTypes>();
    private ObservableCollection<RuleCriterion> m_ruleCriterions = new ObservableCollection<RuleCriterion>();

    #endregion

    #region Properties

    /// <summary>
    /// The setter trims the value and passes the trimmed result to both the config and the base
    /// setter.
    /// </summary>
    public override string Name
    {
      get => this.Config.Config.Name;
      set => base.Name = this.Config.Config.Name = value.Trim();
    }

    public SystemTypes SystemType => this.Config.Config.SystemType;

    /// <summary>
    /// Like the other scalar settings below, the setter returns early when the value equals the
    /// stored one, so only a real change writes Config.Config and raises PropertyChanged.
    /// </summary>
    public uint PeerId
    {
      get => this.Config.Config.PeerId;
      set
      {
        if (value == this.Config.Config.PeerId)
          return;

        this.Config.Config.PeerId = value;
        this.OnPropertyChanged(nameof (PeerId));
      }
    }

    public string AuthKey
    {
      get => this.Config.Config.AuthKey;
      set
      {
        // Trimming happens before the comparison, so setting "key " over a stored "key" counts as
        // no change; null stays null.
        value = value?.Trim();
        if (!(value != this.Config.Config.AuthKey))
          return;

        this.Config.Config.AuthKey = value;
        this.OnPropertyChanged(nameof (AuthKey));
      }
    }

    public int LocalPort
    {
      get => this.Config.Config.LocalPort;
      set
      {
        if (value == this.Config.Config.LocalPort)
          return;

        this.Config.Config.LocalPort = value;
        this.OnPropertyChanged(nameof (LocalPort));
      }
    }

    public string HostName
    {
      get => this.Config.Config.HostName;
      set
      {
        value = value?.Trim();
        if (!(value != this.Config.Config.HostName))
          return;

        this.Config.Config.HostName = value;
        this.OnPropertyChanged(nameof (HostName));
      }
    }

    public int Port
    {
      get => this.Config.Config.Port;
      set
      {
        if (value == this.Config.Config.Port)
          return;

        this.Config.Config.Port = value;
        this.OnPropertyChanged(nameof (Port));
      }
    }

    /// <summary>
    /// The stored SnmpID is a uint exposed as an int: in an unchecked context, setting -1 stores
    /// 4294967295, which reads back as -1.
    /// </summary>
    public int SnmpId
    {
      get => (int) this.Config.Config.SnmpID;
      set
      {
        if (value == this.Config.Config.SnmpID)
          return;

        this.Config.Config.SnmpID = (uint) value;
        this.OnPropertyChanged(nameof (SnmpId));
      }
    }

    public MonitoringLevel MonitoringLevel
    {
      get => this.Config.Config.MonitoringLevel;
      set
      {
        if (value == this.Config.Config.MonitoringLevel)
          return;

        // A level not offered for this SystemType is dropped without touching the config, but
        // PropertyChanged is still raised, so a bound selector re-reads the stored level.
        if (this.MonitoringLevels.Contains(value))
          this.Config.Config.MonitoringLevel = value;
        this.OnPropertyChanged(nameof (MonitoringLevel));
      }
    }

    public PrivacyTypes PrivacyType
    {
      get => this.Config.Config.Privacy.PrivacyType;
      set
      {
        if (value == this.Config.Config.Privacy.PrivacyType)
          return;

        this.Config.Config.Privacy.PrivacyType = value;
        this.OnPropertyChanged(nameof (PrivacyType));
      }
    }

    /// <summary>
    /// The key id is stored as a byte; in an unchecked context, setting 300 saves 44 (300 - 256),
    /// and 44 is what reads back.
    /// </summary>
    public int PrivacyBasedKeyId
    {
      get => (int) this.Config.Config.Privacy.PrivacyBasedKeyId;
      set
      {
        if (value == this.Config.Config.Privacy.PrivacyBasedKeyId)
          return;

        this.Config.Config.Privacy.PrivacyBasedKeyId = (byte) value;
        this.OnPropertyChanged(nameof (PrivacyBasedKeyId));
      }
    }

    /// <summary>
    /// Computed from SystemType, so it has no setter; OnConfigChangedEvent raises its notification
    /// whenever SystemType or Config changes.
    /// </summary>
    public bool ContainsBridge => this.SystemType == SystemTypes.PritatroBridge;

    public int TimeBlackout
    {
      get => this.Config.Config.BlackoutThreshold;
      set
      {
        if (value == this.Config.Config.BlackoutThreshold)
          return;

        this.Config.Config.BlackoutThreshold = value;
        this.OnPropertyChanged(nameof (TimeBlackout));
      }
    }

    public bool SaveRcm
    {
      get => this.Config.Config.AllowSaveRCM;
      set
      {
        if (this.Config.Config.AllowSaveRCM == value)
          return;

        this.Config.Config.AllowSaveRCM = value;
        this.OnPropertyChanged(nameof (SaveRcm));
      }
    }

    public bool ShowSyncUndetect
    {
      get => this.Config.Config.AllowSyncUndetect;
      set
      {
        if (value == this.Config.Config.AllowSyncUndetect)
          return;

        this.Config.Config.AllowSyncUndetect = value;
        this.OnPropertyChanged(nameof (ShowSyncUndetect));
      }
    }

    public List<MonitoringLevel> MonitoringLevels
    {
      get => this.m_monitoringLevels;
      set => this.SetField(ref this.m_monitoringLevels, value, nameof (MonitoringLevels));
    }

    public Dictionary<ConfigHealthSystem, HealthClientTestResult> HealthTestResults
    {
      get => this.m_healthTestResults;
      set => this.SetField(ref this.m_healthTestResults, value, nameof (HealthTestResults));
    }

    public List<ConfigHealthSystem> Pms
    {
      get => this.m_pms;
      set => this.SetField(ref this.m_pms, value, nameof (Pms));
    }

    public KeyInfoVM SelectedPrivacyKey
    {
      get => this.m_selectedPrivacyKey;
      set => this.SetField(ref this.m_selectedPrivacyKey, value, nameof (SelectedPrivacyKey));
    }

    public List<PrivacyTypes> PrivacyTypeList
    {
      get => this.m_privacyTypeList;
      set => this.SetField(ref this.m_privacyTypeList, value, nameof (PrivacyTypeList));
    }

    public PersistenceRulesVm GroupConfigVm
    {
      get => this.m_groupConfigVm;
      set => this.SetField(ref this.m_groupConfigVm, value, nameof (GroupConfigVm));
    }

    public PersistenceRulesVm PrivateConfigVm
    {
      get => this.m_privateConfigVm;
      set => this.SetField(ref this.m_privateConfigVm, value, nameof (PrivateConfigVm));
    }

    /// <summary>
    /// Reflects the Source criterion of the single default part of the voice all-call filter. The
    /// getter yields false when that filter or its parts are null or empty, because a null count
    /// compared with 0 is false. Otherwise Single requires exactly one default part holding exactly
    /// one Source criterion, and throws if that does not hold.
    /// </summary>
    public bool AllowInSystem
    {
      get
      {
        FilterConfig voiceAllCallConfig = this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig;
        int? nullable;
        if (voiceAllCallConfig == null)
        {
          nullable = new int?();
        }
        else
        {
          IEnumerable<FilterConfigPart> parts = voiceAllCallConfig.Parts;
          nullable = parts != null ? new int?(parts.Count<FilterConfigPart>()) : new int?();
        }
        return nullable > 0 && this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig.Parts.Single<FilterConfigPart>(x => x.IsDefault).Criteria.Single<FilterCriterion>(x => x.Criterion == FilterCriteria.Source).IsEnabled;
      }
      set
      {
        FilterConfig voiceAllCallConfig = this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig;
        if (voiceAllCallConfig?.Parts == null || !voiceAllCallConfig.Parts.Any<FilterConfigPart>())
          return;

        FilterCriterion filterCriterion = voiceAllCallConfig.Parts.Single<FilterConfigPart>(x => x.IsDefault).Criteria.Single<FilterCriterion>(x => x.Criterion == FilterCriteria.Source);
        if (filterCriterion.IsEnabled == value)
          return;

        filterCriterion.IsEnabled = value;

        // Turning this off also turns off AllowStoreToDb, which keeps the rule that storing to the
        // database implies being allowed in the system. That nested set returns early on its own
        // equality check, so the two setters do not loop.
        if (!value)
          this.AllowStoreToDb = false;

        // The Used flag on the filter is set here only when a switch is turned off, and is never
        // cleared.
        if (!value)
          voiceAllCallConfig.Used = true;
        this.OnPropertyChanged(nameof (AllowInSystem));
        // Rebuilds RuleCriterions from the changed filter so the listed criteria show the new
        // state.
        this.RefreshRuleCriterion(voiceAllCallConfig);
      }
    }

    /// <summary>
    /// Same shape as AllowInSystem but for the StoreToDatabase criterion of the default part, with
    /// the same false result on null or empty parts and the same Single requirements.
    /// </summary>
    public bool AllowStoreToDb
    {
      get
      {
        FilterConfig voiceAllCallConfig = this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig;
        int? nullable;
        if (voiceAllCallConfig == null)
        {
          nullable = new int?();
        }
        else
        {
          IEnumerable<FilterConfigPart> parts = voiceAllCallConfig.Parts;
          if (parts == null)
          {
            nullable = new int?();
          }
          else
          {
            int valueOrDefault = parts.Count<FilterConfigPart>();
            nullable = new int?(valueOrDefault);
          }
        }
        return nullable > 0 && this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig.Parts.Single<FilterConfigPart>(x => x.IsDefault).Criteria.Single<FilterCriterion>(x => x.Criterion == FilterCriteria.StoreToDatabase).IsEnabled;
      }
      set
      {
        FilterConfig voiceAllCallConfig = this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig;
        if (voiceAllCallConfig?.Parts == null || !voiceAllCallConfig.Parts.Any<FilterConfigPart>())
          return;

        FilterCriterion filterCriterion = voiceAllCallConfig.Parts.Single<FilterConfigPart>(x => x.IsDefault).Criteria.Single<FilterCriterion>(x => x.Criterion == FilterCriteria.StoreToDatabase);
        if (filterCriterion.IsEnabled == value)
          return;

        filterCriterion.IsEnabled = value;

        // Enabling storage forces AllowInSystem on. Trace from both off: StoreToDatabase is
        // enabled, then the AllowInSystem setter enables Source, raises its notification and
        // refreshes the criteria, and only after that does this setter raise AllowStoreToDb and
        // refresh again.
        if (value)
          this.AllowInSystem = true;

        if (!value)
          voiceAllCallConfig.Used = true;
        this.OnPropertyChanged(nameof (AllowStoreToDb));
        this.RefreshRuleCriterion(voiceAllCallConfig);
      }
    }

    /// <summary>
    /// Criteria shown for the voice all-call filter; RefreshRuleCriterion replaces them item by
    /// item rather than assigning a new collection.
    /// </summary>
    public ObservableCollection<GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter.RuleCriterion> RuleCriterions
    {
      get => this.m_ruleCriterions;
      set => this.SetField<ObservableCollection<GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.RuleFilter.RuleCriterion>>(ref this.m_ruleCriterions, value, nameof (RuleCriterions));
    }

    /// <summary>
    /// Seeded in the constructor from the config's keys; after that, the CollectionChanged handler
    /// mirrors each add and remove into Config.Config.Privacy.PrivacyKeys.
    /// </summary>
    public ObservableCollection<KeyInfoVM> PrivacyKeys { get; } = new ObservableCollection<KeyInfoVM>();

    #endregion

    #region Commands

    /// <summary>
    /// Each command is created on first access and cached in its field, so bindings always get the
    /// same instance. The add, edit, delete, load and save commands are all enabled only while
    /// PrivacyType is Privacy.
    /// </summary>
    public ICommand AddCmd
    {
      get
      {
        ICommand addCmd = this.m_addCmd;
        if (addCmd == null)
        {
          ICommand icommand;
          this.m_addCmd = icommand = CommandHelper.Instance.NewCmd(new Action<object>(this.OnAddCmd), new Predicate<object>(this.CanAddCmd));

          addCmd = icommand;
        }

        return addCmd;
      }
    }

    private void OnAddCmd(object arg)
    {
      // A fresh KeyInfoVM goes to the edit form; it reaches PrivacyKeys only if the form applies
      // it through ModelOnApply.
      this.OpenEditForm(new KeyInfoVM());
    }

    private bool CanAddCmd(object arg)
    {
      return this.PrivacyType == PrivacyTypes.Privacy;
    }

    public ICommand EditKeyCmd
    {
      get
      {
        ICommand editKeyCmd = this.m_editKeyCmd;
        if (editKeyCmd == null)
        {
          ICommand icommand;
          this.m_editKeyCmd = icommand = CommandHelper.Instance.NewCmd(new Action<object>(this.OnEditKeyCmd), new Predicate<object>(this.CanEditKeyCmd));

          editKeyCmd = icommand;
        }

        return editKeyCmd;
      }
    }

    private void OnEditKeyCmd(object arg)
    {
      // The form edits a new KeyInfoVM built from the selection; ModelOnApply copies the result
      // onto SelectedPrivacyKey with Update.
      this.OpenEditForm(new KeyInfoVM(this.SelectedPrivacyKey));
    }

    private bool CanEditKeyCmd(object arg)
    {
      return this.PrivacyType == PrivacyTypes.Privacy && this.SelectedPrivacyKey != null;
    }

    public ICommand DeleteKeyCmd
    {
      get
      {
        ICommand deleteKeyCmd = this.m_deleteKeyCmd;
        if (deleteKeyCmd == null)
        {
          ICommand icommand;
          this.m_deleteKeyCmd = icommand = CommandHelper.Instance.NewCmd(new Action<object>(this.OnDeleteKey), new Predicate<object>(this.CanDeleteKey));

          deleteKeyCmd = icommand;
        }

        return deleteKeyCmd;
      }
    }

    private void OnDeleteKey(object arg)
    {
      // Removing from the collection fires the CollectionChanged handler, which also removes every
      // matching DTO from the config.
      this.PrivacyKeys.Remove(this.SelectedPrivacyKey);
    }

    private bool CanDeleteKey(object arg)
    {
      return this.PrivacyType == PrivacyTypes.Privacy && this.SelectedPrivacyKey != null;
    }

    public ICommand LoadFromFileCmd
    {
      get
      {
        ICommand loadFromFileCmd = this.m_loadFromFileCmd;
        if (loadFromFileCmd == null)
        {
          ICommand icommand;
          this.m_loadFromFileCmd = icommand = CommandHelper.Instance.NewCmd(new Action<object>(this.OnLoadFromFileCmd), new Predicate<object>(this.CanLoadFromFileCmd));

          loadFromFileCmd = icommand;
        }

        return loadFromFileCmd;
      }
    }

    /// <summary>
    /// Reads keys from a CSV file and merges them into PrivacyKeys by KeyId.
    /// </summary>
    private void OnLoadFromFileCmd(object arg)
    {
      try
      {
        OpenFileDialog openFileDialog = new OpenFileDialog()
        {
          FileName = "Keys.csv"
        };
        bool? nullable = openFileDialog.ShowDialog();
        if (nullable != true)
          return;

        var keys = new List<PrivacyKeyInfo>();
        using (CsvFileReader csvFileReader = new CsvFileReader(openFileDialog.FileName, EmptyLineBehavior.Keep))
        {
          List<string> list = new List<string>();
          while (csvFileReader.ReadRow(list))
          {
            try
            {
              // Each row needs at least four fields, in the order algorithm id, key id, name,
              // value. Shorter rows, including empty lines kept by the reader, are skipped, and
              // extra fields are ignored.
              if (list.Count < 4)
                continue;

              // byte.Parse throws for text that is not a number or for values above 255, and the
              // catch below drops only that row. For example, fields 2, 7, a name and a value give
              // AlgId 2 and KeyId 7, while a key id of 300 makes the row vanish.
              keys.Add(new PrivacyKeyInfo()
              {
                AlgId = (PrivacyEnhancedAlgorithms) byte.Parse(list[0]),
                KeyId = byte.Parse(list[1]),
                Name = list[2],
                Value = list[3]
              });
            }
            catch (Exception)
            {
            }
          }
        }

        if(keys.Count > 0)
        {
          // A KeyId already in PrivacyKeys is updated in place; a new one is added, and the
          // CollectionChanged handler copies it into the config. If the file repeats a KeyId, the
          // first row adds the key and later rows update it.
          foreach(var keyNew in keys)
          {
            var keyOld = this.PrivacyKeys.FirstOrDefault(item => item.KeyId == keyNew.KeyId);

            if (keyOld == null)
              this.PrivacyKeys.Add(new KeyInfoVM(keyNew));
            else
              keyOld.Update(keyNew);
          }
        }
        else
          MessageBox.Show(Resources.Cfg_KeysNotFound);
      }
      catch (Exception ex)
      {
        // Errors outside the per-row catch, such as failing to open or read the file, end the
        // command and show the exception message.
        MessageBox.Show(ex.Message);
      }
    }

    private bool CanLoadFromFileCmd(object arg)
    {
      return this.PrivacyType == PrivacyTypes.Privacy;
    }

    public ICommand SaveToFileCmd
    {
      get
      {
        ICommand saveToFileCmd = this.m_saveToFileCmd;
        if (saveToFileCmd == null)
        {
          ICommand icommand;
          this.m_saveToFileCmd = icommand = CommandHelper.Instance.NewCmd(new Action<object>(this.OnSaveToFileCmd), new Predicate<object>(this.CanSaveToFileCmd));

          saveToFileCmd = icommand;
        }

        return saveToFileCmd;
      }
    }

    /// <summary>
    /// Writes each key as one CSV row in the same column order the import reads, so an exported
    /// file can be loaded back; the algorithm is written as its byte value.
    /// </summary>
    private void OnSaveToFileCmd(object arg)
    {
      try
      {
        var saveFileDialog = new System.Windows.Forms.SaveFileDialog
        {
          FileName = "Keys.csv"
        };
        if (saveFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
          return;

        using (var writer = new CsvFileWriter(saveFileDialog.FileName))
        {
          var fields = new List<string>();
          foreach (var keyVm in this.PrivacyKeys)
          {
            // A single field list is reused and cleared for every row.
            fields.Clear();
            fields.Add(((byte) keyVm.AlgId).ToString());
            fields.Add(keyVm.KeyId.ToString());
            fields.Add(keyVm.Name);
            fields.Add(keyVm.Value);
            writer.WriteRow(fields);
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

    private bool CanSaveToFileCmd(object arg)
    {
      return this.PrivacyType == PrivacyTypes.Privacy;
    }

    #endregion

    #region Ctors

    public ConfigurationSystemGenericVm(ConfigNode node, ConfigurationWidget widget)
      : base(node, widget)
    {
      // Without the AES licence feature, each stored key has its algorithm reset to None on the
      // config object itself, before it is wrapped.
      var isAESAllowed = Envr.TestFeature(widget?.CurrentConnectedServer?.License?.Instance, LicenseFeaturesV2.AllowAESEncryption);
      // Keys are wrapped in KeyId order, and the first one becomes the selection, which is null
      // when there are no keys.
      foreach (var item in this.Config.Config.Privacy.PrivacyKeys.OrderBy(el => el.KeyId)) {
        if (!isAESAllowed)
          item.AlgId = PrivacyEnhancedAlgorithms.None;
        this.PrivacyKeys.Add(new KeyInfoVM(item));
      }
      this.SelectedPrivacyKey = this.PrivacyKeys.FirstOrDefault();
      // Subscribed only after seeding, so the initial adds are not copied back into the config a
      // second time.
      this.PrivacyKeys.CollectionChanged += (sender, args) =>
      {
        if (args.NewItems != null)
        {
          foreach (KeyInfoVM newItem in args.NewItems)
            this.Config.Config.Privacy.PrivacyKeys.Add(newItem.GetPrivacyKeyInfo());
        }

        if (args.OldItems == null)
          return;

        // RemoveAll drops every config entry that IsEqualsToDto matches, not just the first.
        foreach (KeyInfoVM old in args.OldItems)
          this.Config.Config.Privacy.PrivacyKeys.RemoveAll(x => old.IsEqualsToDto(x));
      };

      this.InitMonitoringLevels();
      this.InitPrivacyTypes();
      // The group and private child view models get the same system type and enabled state; their
      // PropertyChanged events are re-raised here under the same property name.
      this.GroupConfigVm = new PersistenceRulesVm(this.Config.Config.PersistanceRuleConfig.GroupConfig, false, this.SystemType, this.IsEnabled, Window.GetWindow(this.Widget));
      this.GroupConfigVm.PropertyChanged += (sender, args) => this.OnPropertyChanged(args.PropertyName);
      this.PrivateConfigVm = new PersistenceRulesVm(this.Config.Config.PersistanceRuleConfig.PrivateConfig, true, this.SystemType, this.IsEnabled, Window.GetWindow(this.Widget));
      this.PrivateConfigVm.PropertyChanged += (sender, args) => this.OnPropertyChanged(args.PropertyName);
      var config = this.Config.Config.PersistanceRuleConfig.VoiceAllCallConfig;
      // Coerces the voice all-call filter to the basic persistence rules for group calls before
      // its criteria are listed.
      PersistanceRuleChecker.Coerce(this.SystemType, config, CallPartyType.Group, FilterRules.BasicPersistanceData);
      this.RefreshRuleCriterion(config);
    }

    #endregion

    #region Methods

    public override void Show()
    {
      base.Show();
      // Pulls the current health results once, since the event only reports later changes.
      this.WidgetOnHealthRuntimeChanged(null, null);

      if (this.Widget != null)
      {
        // Removing before adding keeps a single subscription even if Show runs twice without Hide.
        this.Widget.HealthRuntimeChanged -= this.WidgetOnHealthRuntimeChanged;
        this.Widget.HealthRuntimeChanged += this.WidgetOnHealthRuntimeChanged;
      }

      this.Pms = this.Widget?.Pms;
    }

    public override void Hide()
    {
      base.Hide();

      if (this.Widget != null)
        this.Widget.HealthRuntimeChanged -= this.WidgetOnHealthRuntimeChanged;
    }

    /// <summary>
    /// Turns config property names into this view model's property names; "Config" stands for a
    /// change to the whole object and refreshes every property. Some names differ, such as SnmpID
    /// becoming SnmpId and BlackoutThreshold becoming TimeBlackout.
    /// </summary>
    public override void OnConfigChangedEvent(object sender, string propertyName)
    {
      base.OnConfigChangedEvent(sender, propertyName);
      if ("Config" == propertyName || nameof (Name) == propertyName)
        this.OnPropertyChanged(nameof (Name));

      if ("SystemType" == propertyName || "Config" == propertyName)
      {
        this.OnPropertyChanged(nameof (SystemType));
        this.OnPropertyChanged(nameof (ContainsBridge));
      }

      if (nameof (PeerId) == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (PeerId));

      if (nameof (AuthKey) == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (AuthKey));

      if (nameof (LocalPort) == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (LocalPort));

      if (nameof (HostName) == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (HostName));

      if (nameof (Port) == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (Port));

      if ("SnmpID" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (SnmpId));

      if (nameof (MonitoringLevel) == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (MonitoringLevel));

      if (nameof (PrivacyType) == propertyName || "Privacy" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (PrivacyType));

      if (nameof (PrivacyBasedKeyId) == propertyName || "Privacy" == propertyName || "Config" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (PrivacyBasedKeyId));

      if (nameof (PrivacyBasedKeyId) == propertyName || "Privacy" == propertyName || "Config" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (PrivacyBasedKeyId));

      if ("BlackoutThreshold" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (TimeBlackout));

      if ("AllowSaveRCM" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (SaveRcm));

      if ("AllowSyncUndetect" == propertyName || "Config" == propertyName)
        this.OnPropertyChanged(nameof (ShowSyncUndetect));

      // Only changes to the filter or the objects that contain it can alter the two voice all-call
      // switches, so any other name stops here.
      if (!("Parts" == propertyName) && !("VoiceAllCallConfig" == propertyName) && !("PersistanceRuleConfig" == propertyName) && !("Config" == propertyName))
        return;

      this.OnPropertyChanged(nameof (AllowInSystem));
      this.OnPropertyChanged(nameof (AllowStoreToDb));
    }

    /// <summary>
    /// Forwards the enabled state to both child view models, which the constructor creates.
    /// </summary>
    protected override void SetIsEnabled()
    {
      this.GroupConfigVm.IsEnabled = this.IsEnabled;
      this.PrivateConfigVm.IsEnabled = this.IsEnabled;
    }

    /// <summary>
    /// The event arguments are ignored; the whole set is copied again from the widget.
    /// </summary>
    private void WidgetOnHealthRuntimeChanged(object sender, HealthClientTestResult e)
    {
      if (this.Widget?.HealthRuntimeResults != null)
      {
        // Nothing is copied when both the widget's results and the current snapshot are empty. If
        // the snapshot is null and the widget has none, null?.Count == 0 is false, so an empty
        // dictionary is still created.
        if (this.Widget.HealthRuntimeResults.Count == 0 && this.HealthTestResults?.Count == 0)
          return;
        // A new dictionary is built so the bound snapshot does not share the widget's instance.
        this.HealthTestResults = new Dictionary<ConfigHealthSystem, HealthClientTestResult>(this.Widget.HealthRuntimeResults);
      }
      else
        this.HealthTestResults = null;
    }

    /// <summary>
    /// Shows the key form in a window owned by the widget's window, titled for adding or for
    /// editing according to model.IsNew.
    /// </summary>
    private void OpenEditForm(KeyInfoVM model)
    {
      model.Apply += this.ModelOnApply;
      ContentControl control = new ContentControl()
      {
        Content = model
      };
      // While the form is loaded, the owner of its window is disabled; it is re-enabled on unload,
      // so the form behaves as modal.
      control.Loaded += (RoutedEventHandler) ((sender, args) =>
      {
        Window owner = Window.GetWindow(control)?.Owner;
        if (owner == null)
          return;
        owner.IsEnabled = false;
      });
      control.Unloaded += (RoutedEventHandler) ((sender, args) =>
      {
        Window owner = Window.GetWindow(control)?.Owner;
        if (owner == null)
          return;
        owner.IsEnabled = true;
      });
      this.m_control = control;
      Windows.ShowWindow(control, Windows.WindowType.ADDKEYINFO, control, Window.GetWindow(this.Widget), null, null, model.IsNew ? new Cfg_AddPrivacyKey().ProvideBinding() : new Cfg_EditPrivacyKey().ProvideBinding());
    }

    private void ModelOnApply(object sender, EventArgs e)
    {
      KeyInfoVM keyInfoVm = sender as KeyInfoVM;
      if (keyInfoVm == null)
        return;

      // The edit branch relies on SelectedPrivacyKey still being the key the form was opened for,
      // because Update is applied to the current selection.
      if (keyInfoVm.IsNew)
        this.PrivacyKeys.Add(keyInfoVm);
      else
        this.SelectedPrivacyKey.Update(keyInfoVm);

      // Detaches this handler from the model, then closes the form's window and forgets its host.
      keyInfoVm.Apply -= this.ModelOnApply;
      Window.GetWindow(this.m_control)?.Close();
      this.m_control = (ContentControl) null;
    }

    private void InitMonitoringLevels()
    {
      // Clearing first makes a repeated call rebuild the list rather than append to it; the field
      // is changed in place, so no MonitoringLevels notification is raised.
      this.m_monitoringLevels.Clear();
      this.m_monitoringLevels.Add(MonitoringLevel.Off);
      this.m_monitoringLevels.Add(MonitoringLevel.Basic);
      // Off and Basic are always offered. Full is added only for these four system types, and
      // Super only for ConnectPlus and PritatroPlus.
      if (this.SystemType == SystemTypes.ConnectPlus || this.SystemType == SystemTypes.Capacity || (this.SystemType == SystemTypes.PritatroPlus || this.SystemType == SystemTypes.PritatroBridge))
      {
        this.m_monitoringLevels.Add(MonitoringLevel.Full);
      }
      if (this.SystemType == SystemTypes.ConnectPlus || this.SystemType == SystemTypes.PritatroPlus)
      {
        this.m_monitoringLevels.Add(MonitoringLevel.Super);
      }
    }

    private void InitPrivacyTypes()
    {
      // The same three privacy types are offered for every system type.
      this.PrivacyTypeList.Clear();
      this.PrivacyTypeList.Add(PrivacyTypes.NoPrivacy);
      this.PrivacyTypeList.Add(PrivacyTypes.Caviar);
      this.PrivacyTypeList.Add(PrivacyTypes.Privacy);
    }

    private void RefreshRuleCriterion(FilterConfig config)
    {
      // A null or empty filter leaves the current criteria untouched rather than clearing them.
      if (config?.Parts == null || !config.Parts.Any<FilterConfigPart>())
        return;

      this.RuleCriterions.Clear();
      // The criteria come from PersistanseRulesVm.UpdateRuleCriterions for group calls on this
      // SystemType.
      foreach (var ruleCriterion in PersistanseRulesVm.UpdateRuleCriterions(config, CallPartyType.Group, this.SystemType))
        this.RuleCriterions.Add(ruleCriterion);
    }
    #endregion
  }
}
