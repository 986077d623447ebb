/*
 * Holds one detection rule's settings as an object that raises PropertyChanged, and converts it to
 * and from XML and a binary stream. Every property setter goes through SetField, which raises
 * PropertyChanged only when the value actually differs. XML stores Wids and SelectedStates as
 * delimited strings through the private helpers and stores only the preset Guids. The binary path
 * writes typed lists and full Preset objects instead. The two binary methods,
 * OnSerialize(BinaryWriter) and OnDeserialize(BinaryReader), must keep the same field order.
 * DetectionRuleChangedEventArgs wraps one record and reuses that record's binary form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;

using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Common;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using System.Xml;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.IM.Detection;

namespace GALVETIX.Watch.Objects.IM.Detection {
  public class DetectionRuleRecord : ConfigBase, INotifyPropertyChanged {
    /// <summary>
    /// Идентификатор правила
    /// </summary>
    private int m_id;
    /// <summary>
    /// Raises PropertyChanged under the name held in NameId, not under the caller's name that the
    /// other setters use.
    /// </summary>
    public int Id {
      get { return m_id; }
      set {
        SetField(ref m_id, value, NameId);
      }
    }

    /// <summary>
    /// Имя правила
    /// </summary>
    private string m_name;
    public string Name {
      get { return m_name; }
      set {
        SetField(ref m_name, value);
      }
    }

    /// <summary>
    /// Тип правила
    /// </summary>
    private DetectionRuleType m_rule;
    public DetectionRuleType Rule {
      get { return m_rule; }
      set {
        SetField(ref m_rule, value);
      }
    }


    /// <summary>
    /// Starts true before any constructor body or deserialization runs; the full constructor then
    /// sets it from its argument.
    /// </summary>
    private bool m_isEnabled = true;
    public bool IsEnabled {
      get { return m_isEnabled; }
      set {
        SetField(ref m_isEnabled, value);
      }
    }

    /// <summary>
    /// Тип правила по умолчанию
    /// </summary>
    private DefaultDetectionRuleType? m_defaultType;
    public DefaultDetectionRuleType? DefaultType {
      get { return m_defaultType; }
      set {
        SetField(ref m_defaultType, value);
      }
    }

    /// <summary>
    /// Признак удаления правила
    /// </summary>
    private bool m_isDeleted;
    public bool IsDeleted {
      get { return m_isDeleted; }
      set {
        SetField(ref m_isDeleted, value);
      }
    }

    /// <summary>
    /// Пороговое значение (ограничение)
    /// </summary>
    private double m_thresholdValue;
    public double ThresholdValue {
      get { return m_thresholdValue; }
      set {
        SetField(ref m_thresholdValue, value);
      }
    }

    /// <summary>
    /// Приоритет инцидентов
    /// </summary>
    private IncidentPriority m_priority;
    public IncidentPriority Priority {
      get { return m_priority; }
      set {
        SetField(ref m_priority, value);
      }
    }

    private bool m_isSelectAllTree;
    public bool IsSelectAllTree {
      get { return m_isSelectAllTree; }
      set {
        SetField(ref m_isSelectAllTree, value);
      }
    }

    /// <summary>
    /// Период возникновения события
    /// </summary>
    private TimeSpan m_periodOfEmergence;
    public TimeSpan PeriodOfEmergence {
      get { return m_periodOfEmergence; }
      set {
        SetField(ref m_periodOfEmergence, value);
      }
    }

    /// <summary>
    /// Кол-во возникновения события за период
    /// </summary>
    private int  m_maxCountEmergence;
    public int MaxCountEmergence {
      get { return m_maxCountEmergence; }
      set {
        SetField(ref m_maxCountEmergence, value);
      }
    }

    /// <summary>
    /// Nullable, and the full constructor takes no value for it, so records built there keep null
    /// until Update, XML or binary reading assigns it.
    /// </summary>
    private bool? m_groupData;
    public bool? GroupData {
      get { return m_groupData; }
      set {
        SetField(ref m_groupData, value);
      }
    }

    /// <summary>
    /// Список устройств, для которых действует правило
    /// </summary>
    private IEnumerable<WatchKey> m_wids;

    /// <summary>
    /// Set to null when built from an empty or whitespace string; assigning the same instance again
    /// raises no PropertyChanged.
    /// </summary>
    public IEnumerable<WatchKey> Wids {
      get { return m_wids; }
      set {
        SetField(ref m_wids, value);
      }
    }

    /// <summary>
    /// Recomputed from Wids on every read and raises no PropertyChanged of its own.
    /// </summary>
    public string WidsStr { 
      get { 
        return SerializeWids(); 
      }
    }

    /// <summary>
    /// Список состояний, по которым вычисляется правило
    /// </summary>
    private List<WatchEventType> m_selectedStates;
    public List<WatchEventType> SelectedStates {
      get { return m_selectedStates; }
      set {
        SetField(ref m_selectedStates, value);
      }
    }

    /// <summary>
    /// Recomputed on every read, for example states with values 3 and 7 give "3;7"; it raises no
    /// PropertyChanged itself.
    /// </summary>
    public string SelectedStatesStr {
      get {
        return SerializeSelectedStates();
      }
    }

    /// <summary>
    /// Шаблон создания инцидента по умолчанию
    /// </summary>
    private Guid? m_creationPresetId;
    public Guid? CreationPresetId {
      get { return m_creationPresetId; }
      set {
        SetField(ref m_creationPresetId, value);
      }
    }

    /// <summary>
    /// Шаблон редактирования инцидента по умолчанию
    /// </summary>
    private Guid? m_editPresetId;
    public Guid? EditPresetId {
      get { return m_editPresetId; }
      set {
        SetField(ref m_editPresetId, value);
      }
    }

    /// <summary>
    /// Шаблон закрытия инцидента по умолчанию
    /// </summary>
    private Guid? m_closePresetId;
    public Guid? ClosePresetId {
      get { return m_closePresetId; }
      set {
        SetField(ref m_closePresetId, value);
      }
    }


    /// <summary>
    /// The binary form carries this object in full, while XML carries only CreationPresetId;
    /// nothing here derives one from the other.
    /// </summary>
    private Preset m_creationPreset;
    public Preset CreationPreset {
      get { return m_creationPreset; }
      set {
        SetField(ref m_creationPreset, value);
      }
    }

    private Preset m_editPreset;
    public Preset EditPreset {
      get { return m_editPreset; }
      set {
        SetField(ref m_editPreset, value);
      }
    }

    private Preset m_closePreset;
    public Preset ClosePreset {
      get { return m_closePreset; }
      set {
        SetField(ref m_closePreset, value);
      }
    }



    public override ConfigType Type => ConfigType.DetectionRuleRecord;

    /// <summary>
    /// OnDeserialize(XmlNode, Version) receives a version but does not branch on it.
    /// </summary>
    public override Version GetVersion() {
      return new Version(1, 0);
    }

    /// <summary>
    /// The only constructor that guarantees SelectedStates is a non-null empty list; Wids stays
    /// null.
    /// </summary>
    public DetectionRuleRecord() {
      SelectedStates = new List<WatchEventType>();
    }

    /// <summary>
    /// Parses data as '|'-separated Guids and selectedStates as ';'-separated integers. GroupData
    /// has no parameter and stays null.
    /// </summary>
    public DetectionRuleRecord(int id, string name, DetectionRuleType rule, IncidentPriority priority,
      bool isEnabled, DefaultDetectionRuleType? defaultType, 
      double thresholdValue, TimeSpan periodOfEmergence, int maxCountEmergence, bool isSelectAllTree, 
      string data, string selectedStates,
      Guid? creationPreset, Guid? editPreset, Guid? closePreset, bool isDeleted = false) {
      
      Id = id;
      Name = name;
      Rule = rule;
      IsEnabled = isEnabled;
      ThresholdValue = thresholdValue;
      PeriodOfEmergence = periodOfEmergence;
      MaxCountEmergence = maxCountEmergence;
      Wids = DeserializeWids(data);
      SelectedStates = DeserializeSelectedStates(selectedStates);
      Priority = priority;
      IsSelectAllTree = isSelectAllTree;
      CreationPresetId = creationPreset;
      EditPresetId = editPreset;
      ClosePresetId = closePreset;
      DefaultType = defaultType;
      IsDeleted = isDeleted;

    }

    /// <summary>
    /// Does not chain to the parameterless constructor, so SelectedStates has no empty list set by
    /// this class.
    /// </summary>
    public DetectionRuleRecord(BinaryReader reader) : base(reader) { }

    /// <summary>
    /// Overwrites this record's settings from rule but keeps its own Id and the three preset Guid
    /// fields. Wids and SelectedStates end up as rule's own instances, so later edits to those
    /// lists show in both records.
    /// </summary>
    public void Update(DetectionRuleRecord rule) {
      Rule = rule.Rule;
      Name = rule.Name;
      IsEnabled = rule.IsEnabled;
      ThresholdValue = rule.ThresholdValue;
      PeriodOfEmergence = rule.PeriodOfEmergence;
      MaxCountEmergence = rule.MaxCountEmergence;
      IsDeleted = rule.IsDeleted;
      Wids = rule.Wids;
      SelectedStates = rule.SelectedStates;
      GroupData = rule.GroupData;
      IsSelectAllTree = rule.IsSelectAllTree;
      Priority = rule.Priority;
      CreationPreset = rule.CreationPreset;
      ClosePreset = rule.ClosePreset;
      EditPreset = rule.EditPreset;
      DefaultType = rule.DefaultType;
    }

    /// <summary>
    /// Wids, SelectedStates and the Preset objects on the new record are the same instances as
    /// here. The preset Guid fields are not set on it.
    /// </summary>
    public DetectionRuleRecord Copy() {
      return new DetectionRuleRecord {
        Id = Id,
        Name = Name,
        Rule = Rule,
        IsEnabled = IsEnabled,
        Wids = Wids,
        GroupData = GroupData,
        IsDeleted = IsDeleted,
        ThresholdValue = ThresholdValue,
        IsSelectAllTree = IsSelectAllTree,
        Priority = Priority,
        MaxCountEmergence = MaxCountEmergence,
        PeriodOfEmergence = PeriodOfEmergence,
        SelectedStates = SelectedStates,
        CreationPreset = CreationPreset,
        EditPreset = EditPreset,
        ClosePreset = ClosePreset,
        DefaultType = DefaultType,
      };
    }

    /// <summary>
    /// Writes each setting as a named value; the keys must match those read in
    /// OnDeserialize(XmlNode, Version).
    /// </summary>
    public override void OnSerialize(XmlNode node) {
      Xml_Helper.AddValue(node, NameId, Id);
      Xml_Helper.AddValue(node, "Name", Name);
      Xml_Helper.AddValue(node, "Rule", Rule.Type);
      Xml_Helper.AddValue(node, "IsEnabled", IsEnabled);
      // Stores DefaultType as its integer under the key IsDefault, with 0 for null; for example,
      // null writes 0 and the reader turns 0 back into null.
      Xml_Helper.AddValue(node, "IsDefault", (int?)DefaultType ?? 0);
      Xml_Helper.AddValue(node, "IsDeleted", IsDeleted);
      Xml_Helper.AddValue(node, "ThresholdValue", ThresholdValue);
      Xml_Helper.AddValue(node, "Priority", Priority);
      Xml_Helper.AddValue(node, "IsSelectAllTree", IsSelectAllTree);
      Xml_Helper.AddValue(node, "PeriodOfEmergence", PeriodOfEmergence);
      Xml_Helper.AddValue(node, "MaxCountEmergence", MaxCountEmergence);
      Xml_Helper.AddValue(node, "GroupData", GroupData);
      Xml_Helper.AddValue(node, "Wids", SerializeWids());
      Xml_Helper.AddValue(node, "SelectedStates", SelectedStatesStr);
      Xml_Helper.AddValue(node, "CreationPresetId", CreationPresetId);
      Xml_Helper.AddValue(node, "EditPresetId", EditPresetId);
      Xml_Helper.AddValue(node, "ClosePresetId", ClosePresetId);
    }

    /// <summary>
    /// Most reads pass the current value as the default, so a missing key leaves that property
    /// unchanged. Wids and SelectedStates are instead rebuilt from an empty string, becoming null
    /// and an empty list.
    /// </summary>
    public override void OnDeserialize(XmlNode node, Version version) {
      Id = Xml_Helper.GetSimpleValueInt(node, NameId, Id);
      Name = Xml_Helper.GetValueStr(node, "Name", Name);
      // Rule is stored as its IncidentType key and resolved through DetectionRuleType.MainList; a
      // missing key looks up IncidentType.Unset.
      Rule = DetectionRuleType.MainList[Xml_Helper.GetValueEnum(node, "Rule", IncidentType.Unset)];
      IsEnabled = Xml_Helper.GetSimpleValueBool(node, "IsEnabled", IsEnabled);

      int detectionType = Xml_Helper.GetSimpleValueInt(node, "IsDefault", 0);
      // 0 maps back to null; any other number is cast directly to DefaultDetectionRuleType.
      DefaultType = detectionType == 0 ? (DefaultDetectionRuleType?)null : (DefaultDetectionRuleType)detectionType;

      IsDeleted = Xml_Helper.GetSimpleValueBool(node, "IsDeleted", IsDeleted);
      ThresholdValue = Xml_Helper.GetSimpleValueDouble(node, "ThresholdValue", ThresholdValue);
      Priority = Xml_Helper.GetValueEnum(node, "Priority", Priority);
      IsSelectAllTree = Xml_Helper.GetSimpleValueBool(node, "IsSelectAllTree", IsSelectAllTree);
      PeriodOfEmergence = Xml_Helper.GetSimpleValueTimeSpan(node, "PeriodOfEmergence", PeriodOfEmergence);
      MaxCountEmergence = Xml_Helper.GetSimpleValueInt(node, "MaxCountEmergence", MaxCountEmergence);
      GroupData = Xml_Helper.GetValueBool(node, "GroupData", GroupData);
      Wids = DeserializeWids(Xml_Helper.GetValueStr(node, "Wids", ""));
      SelectedStates = DeserializeSelectedStates(Xml_Helper.GetValueStr(node, "SelectedStates", ""));
      CreationPresetId = Xml_Helper.GetValueGuid(node, "CreationPresetId");
      EditPresetId = Xml_Helper.GetValueGuid(node, "EditPresetId");
      ClosePresetId = Xml_Helper.GetValueGuid(node, "ClosePresetId");
    }

    /// <summary>
    /// This order is the wire format: OnDeserialize(BinaryReader) reads the same sequence, so
    /// adding or moving a field means changing both together.
    /// </summary>
    protected override void OnSerialize(BinaryWriter writer) {
      writer.Write(Id);
      writer.ExWrite(Name);
      writer.Write((int)Rule.Type);
      writer.Write(IsEnabled);
      writer.Write(ThresholdValue);
      writer.Write(MaxCountEmergence);
      writer.ExWrite(PeriodOfEmergence);
      writer.Write(IsDeleted);
      writer.ExWrite(DefaultType);
      writer.Write(IsSelectAllTree);
      writer.Write((int)Priority);
      writer.ExWrite(GroupData);
      writer.ExWrite(Wids?.Cast<ISerializableObject>().ToList());
      // Items are written only when ExWriteCount returns true, and the reader checks the matching
      // ExReadCount result before reading any.
      if (writer.ExWriteCount(SelectedStates?.Count)) {
        foreach (var item in SelectedStates)
          writer.Write((int)item);
      }

      // Each preset is preceded by a presence flag so the reader knows whether a Preset follows;
      // the preset Guid fields are not written to this stream.
      writer.Write(CreationPreset != null);
      CreationPreset?.Serialize(writer);

      writer.Write(EditPreset != null);
      EditPreset?.Serialize(writer);

      writer.Write(ClosePreset != null);
      ClosePreset?.Serialize(writer);
    }

    /// <summary>
    /// Reading out of the order used in OnSerialize(BinaryWriter) shifts every later value.
    /// </summary>
    protected override void OnDeserialize(BinaryReader reader) {
      Id = reader.ReadInt32();
      Name = reader.ExReadString();
      Rule = DetectionRuleType.MainList[(IncidentType)reader.ReadInt32()];
      IsEnabled = reader.ReadBoolean();
      ThresholdValue = reader.ReadDouble();
      MaxCountEmergence = reader.ReadInt32();
      PeriodOfEmergence = reader.ExReadTimeSpan();
      IsDeleted = reader.ReadBoolean();
      DefaultType = reader.ExReadEnum<DefaultDetectionRuleType>();
      IsSelectAllTree = reader.ReadBoolean();
      Priority = (IncidentPriority)reader.ReadInt32();
      GroupData = reader.ExReadNullableBool();
      Wids = reader.ExReadList<WatchKey>();

      int count;
      // When no count is signalled, SelectedStates keeps whatever it held before.
      if (reader.ExReadCount(out count)) {
        var list = new List<WatchEventType>(count);
        for (int i = 0; i < count; i++) {
          list.Add((WatchEventType)reader.ReadInt32());
        }
        SelectedStates = list;
      }

      // A preset whose flag is false is left as it was, not cleared.
      if (reader.ReadBoolean()) {
        CreationPreset = new Preset(reader);
      }

      if (reader.ReadBoolean()) {
        EditPreset = new Preset(reader);
      }

      if (reader.ReadBoolean()) {
        ClosePreset = new Preset(reader);
      }

    }

    /// <summary>
    /// Joins each key's Guid with '|', for example two keys give "guidA|guidB"; null Wids gives an
    /// empty string.
    /// </summary>
    private string SerializeWids() {
      if (Wids == null)
        return "";

      return string.Join("|", Wids.Select(el => el.Guid.ToString()));
    }

    /// <summary>
    /// Blank input yields null rather than an empty list. Empty entries and entries that fail
    /// Guid.TryParse are dropped, so "guidA||junk" yields one key.
    /// </summary>
    private IEnumerable<WatchKey> DeserializeWids(string str) {
      if (string.IsNullOrWhiteSpace(str)) {
        return null;
      }

      var wids = new List<WatchKey>();

      var guids = str.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

      foreach (var item in guids) {
        if (Guid.TryParse(item, out var guid)) {
          wids.Add(WatchKey.FromGuid(guid));
        }
      }

      return wids;

    }

    /// <summary>
    /// Writes each state as its integer value; null gives an empty string.
    /// </summary>
    private string SerializeSelectedStates() {
      if (SelectedStates != null)
        return String.Join(";", SelectedStates.Select(el => (int)el));
      return "";
    }

    /// <summary>
    /// Blank input gives an empty list, never null. Convert.ToInt32 throws FormatException on any
    /// non-numeric entry, so one bad entry fails the whole parse.
    /// </summary>
    private List<WatchEventType> DeserializeSelectedStates(string str) {
      if (!string.IsNullOrWhiteSpace(str))
        return ((str.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
          .Select(el => (WatchEventType)Convert.ToInt32(el))).ToList();
      return new List<WatchEventType>();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Uses EqualityComparer&lt;T&gt;.Default, so lists and other reference types count as changed
    /// only when a different instance is assigned. The result tells the caller whether the field
    /// changed.
    /// </summary>
    protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null) {
      if (EqualityComparer<T>.Default.Equals(field, value)) return false;
      field = value;
      OnPropertyChanged(propertyName);
      return true;
    }

    /// <summary>
    /// base.Equals must pass first. Then every setting is compared, along with the Wids and
    /// SelectedStates lists through EqualsList and the Preset objects through object.Equals; the
    /// preset Guid fields take no part.
    /// </summary>
    public override bool Equals(object obj) {
      if (!base.Equals(obj)) {
        return false;
      }

      var other = obj as DetectionRuleRecord;
      if (other == null)
        return false;

      if (Id != other.Id) { return false; }
      if (Name != other.Name) { return false; }
      if (Rule.Type != other.Rule.Type) { return false; }
      if (IsEnabled != other.IsEnabled) { return false; }
      if (ThresholdValue != other.ThresholdValue) { return false; }
      if (MaxCountEmergence != other.MaxCountEmergence) { return false; }
      if (PeriodOfEmergence != other.PeriodOfEmergence) { return false; }
      if (IsDeleted != other.IsDeleted) { return false; }
      if (DefaultType != other.DefaultType) { return false; }
      if (IsSelectAllTree != other.IsSelectAllTree) { return false; }
      if (Priority != other.Priority) { return false; }
      if (GroupData != other.GroupData) { return false; }

      // Wids is turned into lists so that EqualsList can compare the two sides; a null Wids stays
      // null.
      if (!EqualsList(Wids?.ToList(), other.Wids?.ToList())) { return false; }
      if (!EqualsList(SelectedStates, other.SelectedStates)) { return false; }

      if (!Equals(CreationPreset, other.CreationPreset)) {
        return false;
      }
      if (!Equals(EditPreset, other.EditPreset)) {
        return false;
      }
      if (!Equals(ClosePreset, other.ClosePreset)) {
        return false;
      }

      return true;
    }
  }

  /// <summary>
  /// Carries one record in a change notification. Its binary form is the record's own Serialize
  /// output, read back through the record's BinaryReader constructor.
  /// </summary>
  public class DetectionRuleChangedEventArgs : EventArgs, ISerializableObject {
    private DetectionRuleRecord _detectionRule;
    public DetectionRuleRecord DetectionRule {
      get { return _detectionRule; }
    }

    public DetectionRuleChangedEventArgs(DetectionRuleRecord incident) {
      _detectionRule = incident;
    }

    public DetectionRuleChangedEventArgs(BinaryReader reader) {
      Deserialize(reader);
    }

    public void Deserialize(BinaryReader reader) {
      _detectionRule = new DetectionRuleRecord(reader);
    }

    /// <summary>
    /// Throws NullReferenceException if the args were built with a null record.
    /// </summary>
    public void Serialize(BinaryWriter writer) {
      DetectionRule.Serialize(writer);
    }
  }

}
