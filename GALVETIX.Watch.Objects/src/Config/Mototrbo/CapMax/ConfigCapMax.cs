  /*
   * Holds the settings of one CapMax controller object and converts them to and from XML, a binary
   * stream and value comparisons. It writes XML through two helper styles with the same field set,
   * and it writes a binary form whose field order is fixed and must match the reader. Reading XML
   * goes through OnDeserialize, which picks a reader by the version's major number and then by its
   * minor number. The 0.x reader uses attributes. The 1.x readers use named child values and pass
   * the current property values as fallbacks, so the defaults set by the property initializers
   * survive when a value is absent. TryGetPeer and Equals work only on the loaded properties.
   */
  using GALVETIX.Common.Helpers;
  using GALVETIX.Shared.Common;
  using GALVETIX.Shared.Status;
  using GALVETIX.Time;
  using GALVETIX.Watch.Objects.Commands;
  using GALVETIX.Watch.Objects.Config.Base;
  using GALVETIX.Watch.Objects.Config.Legacy;
  using GALVETIX.Watch.Objects.Properties;
  using System;
  using System.Collections.Generic;
  using System.IO;
  using System.Linq;
  using System.Xml;

  namespace GALVETIX.Watch.Objects.Config.Mototrbo.CapMax {
    /// <summary>
    /// Конфиг контроллера MOTOTRBO CapMax.
    /// </summary>
    public class ConfigCapMax : ConfigBaseWithLLC {
      #region Constuctors.
      /// <summary>
      /// Параметрический конструктор.
      /// </summary>
      public ConfigCapMax(XmlElement node) {
        // Property initializers have already run before this call, so the XML readers see the
        // defaults as their fallbacks: a new Guid, Used true, KeepAliveInterval 30000,
        // PingRoundtrip 100 and EnhancedGpsBufferTimeout of 3 seconds.
        Deserialize(node);
      }
      /// <summary>
      /// Параметрический конструктор.
      /// </summary>
      /// <param name="name">Имя конфигурации.</param>
      /// <param name="created">Дата создания конфигурации.</param>
      public ConfigCapMax(string name, DateTimeEx created) {
        // Only the name and creation date are set here; Guid still comes from its initializer, so
        // each instance built this way gets its own new Guid.
        Name = name;
        Created = created;
      }
      /// <summary>
      /// Конструктор.
      /// </summary>
      public ConfigCapMax() {
      }
      #endregion

      #region Public     constants.
      /// <summary>
      /// Атрибут "Name".
      /// </summary>
      private const string NameName = "Name";
      /// <summary>
      /// Атрибут "GUID".
      /// </summary>
      private const string GuidName = "Guid";
      /// <summary>
      /// Атрибут "Used".
      /// </summary>
      private const string UsedName = "Used";
      /// <summary>
      /// Атрибут "MonitoringLevel".
      /// </summary>
      private const string MonitoringLevelName = "MonitoringLevel";
      /// <summary>
      /// Атрибут "Port".
      /// </summary>
      private const string PortName = "Port";
      /// <summary>
      /// Атрибут "LogData".
      /// </summary>
      private const string LogDataName = "LogData";
      /// <summary>
      /// Атрибут "LogSize".
      /// </summary>
      private const string LogSizeName = "LogSize";
      /// <summary>
      /// Атрибут "LogFileName".
      /// </summary>
      private const string LogFileNameName = "LogFileName";
      /// <summary>
      /// Атрибут "Emulation".
      /// </summary>
      private const string EmulationName = "Emulation";
      /// <summary>
      /// Атрибут "KeepAlive".
      /// </summary>
      private const string KeepAliveName = "PingKeepAlive";
      /// <summary>
      /// Атрибут "KeepAliveInterval".
      /// </summary>
      private const string KeepAliveIntervalName = "PingKeepAliveInterval";
      /// <summary>
      /// Атрибут "KeepAliveRedundancy".
      /// </summary>
      private const string KeepAliveRedundancyName = "KeepAliveRedundancy";
      /// <summary>
      /// Атрибут "PingRoundtrip".
      /// </summary>
      private const string PingRoundtripName = "PingRoundtrip";
      /// <summary>
      /// Атрибут "EnhancedGpsBufferTimeout".
      /// </summary>
      private const string EnhancedGpsBufferTimeoutName = "EnhancedGpsBufferTimeout";
      #endregion

      #region Public     properties.
      /// <summary>
      /// Тип конфигурации.
      /// </summary>
      public override ConfigType Type {
        // The type is constant for this class and does not depend on any stored value.
        get { return ConfigType.CapMax; }
      }
      /// <summary>
      /// Версия конфигурации.
      /// Version 1.1 добавлены параметры LLController и RightsId.
      /// Version 1.2 добавлены параметры MaintenanceModeEndTime, EnhancedGpsBufferTimeout.
      /// </summary>
      /// <returns>Всегда 1.2.</returns>
      public override Version GetVersion() {
        // Writers stamp 1.2, and OnDeserialize accepts major 0 and major 1 with minors 0 to 2, so
        // raising this number needs a matching branch in DeserializeV1 or reading will throw.
        return new Version(1, 2);
      }
      /// <summary>
      /// GUID.
      /// </summary>
      public override Guid Guid {get; set; } = Guid.NewGuid();
      /// <summary>
      /// Конфиг выбран/не выбран в отображении объектов.
      /// </summary>
      public bool Used {get; set; } = true;
      /// <summary>
      /// Конфиг выбран/не выбран в отображении объектов.
      /// </summary>
      public override bool IsEnabled
      {
        // IsEnabled has no storage of its own, so it and Used always agree, and only Used is
        // written to XML and binary.
        get { return Used; }
        set { Used = value; }
      }
      /// <summary>
      /// Уровнь мониторинга для данного конфига.
      /// </summary>
      public MonitoringLevel          MonitoringLevel {get; set; }
      /// <summary>
      /// Порт.
      /// </summary>
      public int Port;
      /// <summary>
      /// Логирование сырых данных.
      /// </summary>
      public bool                     LogData       {get; internal set; }
      /// <summary>
      /// Размер лога в мегабайтах
      /// </summary>
      public int                      LogSizeInMb       {get; internal set; }
      /// <summary>
      /// Путь к лог файлу.
      /// </summary>
      public string                   LogFileName       {get; internal set; }
      /// <summary>
      /// Режим эмуляции.
      /// </summary>
      public bool                     Emulation     {get; internal set; }
      /// <summary>
      /// Проверять доступность контроллера через полезный эхо-запрос.
      /// </summary>
      public bool                     KeepAlive;
      /// <summary>
      /// Интервал в миллисекундах между проверками доступности контроллера через полезный эхо-запрос (при KeepAlive).
      /// </summary>
      public int                      KeepAliveInterval  = 30000;
      /// <summary>
      /// Режим KeepAlive при работе с несколькими контроллерами.
      /// </summary>
      public bool                     KeepAliveRedundancy;
      /// <summary>
      /// Интервал в миллисекундах до следующей проверки после получения ALIVE_RESPONSE от контроллера.
      /// </summary>
      public int                      PingRoundtrip {get; set; } = 100;
      /// <summary>
      /// Таймаут передачи данных в клиентскую подсистему.
      /// </summary>
      public TimeSpan               EnhancedGpsBufferTimeout {get; set; } = TimeSpan.FromSeconds(3);
      /// <summary>
      /// Имя конфигурации.
      /// </summary>
      public string                   Name = string.Empty;
      /// <summary>
      /// Null means no end time is set. XML stores it as the long from ToBinary, and the 1.2 reader
      /// turns it back with FromBinary, while the 1.0 and 1.1 readers parse it as a string.
      /// </summary>
      public DateTimeEx?              MaintenanceModeEndTime {get; set; }
      /// <summary>
      /// ID соответствующего ПЦ.
      /// </summary>
      public Guid?                    PmId {get; set; }
	  /// <summary>
      /// ID системы, соответствующей ПЦ.
      /// </summary>
      public Guid?                    PmSystemId {get; set; }
      /// <summary>
      /// Имя системы, соответствующей ПЦ.
      /// </summary>
      public string                   PmSystemName {get; set; }
      /// <summary>
      /// Список элементов контроллера (устройств, подключенных к CAP-MAX).
      /// </summary>
      [Obsolete]
      public List<ConfigCapMaxElement>   Elements {get; set; } = new List<ConfigCapMaxElement>();
      /// <summary>
      /// Список Peers контроллера.
      /// </summary>
      [Obsolete]
      public List<ConfigCapMaxPeer>   Peers {get; set; } = new List<ConfigCapMaxPeer>();
      #endregion

      #region Public     methods.
      /// <summary>
      /// Применение посетителя.
      /// </summary>
      /// <param name="f">Посетитель.</param>
      public override void Accept(Func<IConfigVisitor> f) {
        // The base part is visited before this type's Visit overload, so a visitor sees the shared
        // configuration first.
        base.Accept(f);
        // f is invoked again here rather than reusing an instance, so each call to the factory
        // supplies the visitor for this step.
        f().Visit(this);
      }

      /// <summary>
      /// Попытка выбрать Peer
      /// </summary>
      /// <param name="siteId">SITE_ID</param>
      /// <param name="peerId">PEER_ID</param>
      /// <param name="peer">Peer</param>
      /// <returns>true - найден / false - не найден</returns>
      public bool TryGetPeer(int siteId, int peerId, out ConfigCapMaxPeer peer) {
        // The match needs both ids. With two peers that both have SiteId 1 and PeerId 5, only the
        // earlier one in the list is ever returned. When there is no match, peer is null and the
        // result is false.
        peer = Peers.FirstOrDefault(x => (x.SiteId == siteId && x.PeerId == peerId));
        return peer != null;
      }
      #endregion

      #region Protected  methods.
      /// <summary>
      /// Writes the base part first and then each field as a named value. KeepAlive and
      /// KeepAliveInterval use the names PingKeepAlive and PingKeepAliveInterval, which the readers
      /// must use too. The two lists are written as nested objects.
      /// </summary>
      public override void OnSerialize(XmlNode node) {
        base.OnSerialize(node);
        Xml_Helper.AddValue(node, NameName, Name);
        Xml_Helper.AddValue(node, GuidName, Guid);
        Xml_Helper.AddValue(node, UsedName, Used);
        Xml_Helper.AddValue(node, MonitoringLevelName, MonitoringLevel);
        Xml_Helper.AddValue(node, PortName, Port);
        Xml_Helper.AddValue(node, LogDataName, LogData);
        Xml_Helper.AddValue(node, LogSizeName, LogSizeInMb);
        Xml_Helper.AddValue(node, LogFileNameName, LogFileName);
        Xml_Helper.AddValue(node, EmulationName, Emulation);
        Xml_Helper.AddValue(node, KeepAliveName, KeepAlive);
        Xml_Helper.AddValue(node, KeepAliveIntervalName, KeepAliveInterval);        
        Xml_Helper.AddValue(node, KeepAliveRedundancyName, KeepAliveRedundancy);
        Xml_Helper.AddValue(node, PingRoundtripName, PingRoundtrip);
        Xml_Helper.AddValue(node, EnhancedGpsBufferTimeoutName, EnhancedGpsBufferTimeout);
        Xml_Helper.AddValue(node, nameof(PmId), PmId);
        Xml_Helper.AddValue(node, nameof(PmSystemId), PmSystemId);
        Xml_Helper.AddValue(node, nameof(PmSystemName), PmSystemName);
        Xml_Helper.AddListOfObjects(node, nameof(Elements), Elements);
        Xml_Helper.AddListOfObjects(node, nameof(Peers), Peers);
        // The end time is stored as a nullable long, so an unset end time passes null to the
        // helper instead of a date string. Only DeserializeV1_2 reads this long form back.
        Xml_Helper.AddValue(node, nameof(MaintenanceModeEndTime), MaintenanceModeEndTime?.ToBinary());
      }
      /// <summary>
      /// Mirrors OnSerialize(XmlNode) field for field and in the same order, but uses the owning
      /// document to create nodes. Each list item is written under a "Record" element, and the
      /// items are cast to ISerializeXml2 for that.
      /// </summary>
      public override void OnSerialize2(XmlDocument doc, XmlNode node) {
        base.OnSerialize2(doc, node);
        Xml_Helper2.AddValue(doc, node, NameName, Name);
        Xml_Helper2.AddValue(doc, node, GuidName, Guid);
        Xml_Helper2.AddValue(doc, node, UsedName, Used);
        Xml_Helper2.AddValue(doc, node, MonitoringLevelName, MonitoringLevel);
        Xml_Helper2.AddValue(doc, node, PortName, Port);
        Xml_Helper2.AddValue(doc, node, LogDataName, LogData);
        Xml_Helper2.AddValue(doc, node, LogSizeName, LogSizeInMb);
        Xml_Helper2.AddValue(doc, node, LogFileNameName, LogFileName);
        Xml_Helper2.AddValue(doc, node, EmulationName, Emulation);
        Xml_Helper2.AddValue(doc, node, KeepAliveName, KeepAlive);
        Xml_Helper2.AddValue(doc, node, KeepAliveIntervalName, KeepAliveInterval);        
        Xml_Helper2.AddValue(doc, node, KeepAliveRedundancyName, KeepAliveRedundancy);
        Xml_Helper2.AddValue(doc, node, PingRoundtripName, PingRoundtrip);
        Xml_Helper2.AddValue(doc, node, EnhancedGpsBufferTimeoutName, EnhancedGpsBufferTimeout);
        Xml_Helper2.AddValue(doc, node, nameof(PmId), PmId);
        Xml_Helper2.AddValue(doc, node, nameof(PmSystemId), PmSystemId);
        Xml_Helper2.AddValue(doc, node, nameof(PmSystemName), PmSystemName);
        Xml_Helper2.AddListOfObjects(doc, node, nameof(Elements), Elements.Cast<ISerializeXml2>().ToList(), "Record");
        Xml_Helper2.AddListOfObjects(doc, node, nameof(Peers), Peers.Cast<ISerializeXml2>().ToList(), "Record");
        Xml_Helper2.AddValue(doc, node, nameof(MaintenanceModeEndTime), MaintenanceModeEndTime?.ToBinary());
      }
      /// <summary>
      /// Dispatch uses the major number only here. For example, 1.2 goes to DeserializeV1, which
      /// then looks at the minor number, while 2.0 or any unknown major throws ArgumentException.
      /// </summary>
      public override void OnDeserialize(XmlNode node, Version version) {
        switch(version.Major) {
          case 0: DeserializeV0(node); break;
          case 1: DeserializeV1(node, version); break;
          default:
            throw new ArgumentException(String.Format(Resources.exc_unknownConfFile, "GetType"));
        }
      }
      /// <summary>
      /// The 0.x format keeps every value as an attribute of the node. Guid and Used change only
      /// when their attribute is non-empty. Malformed text makes Guid, Boolean.Parse or Int32.Parse
      /// throw. This reader does not read EnhancedGpsBufferTimeout, the Pm ids, the lists or the
      /// maintenance end time, so those keep their defaults.
      /// </summary>
      private void DeserializeV0(XmlNode node) {
        Name                     = L_XmlHelper.GetAttributeValue(node, NameName);
        var guid                 = L_XmlHelper.GetAttributeValue(node, GuidName);
        if(!String.IsNullOrEmpty(guid))
          Guid                   = new Guid(guid);
        var used                 = L_XmlHelper.GetAttributeValue(node, UsedName);
        if(!String.IsNullOrEmpty(used))
          Used                   = Boolean.Parse(used);
        // The parsed integer is cast straight to the enum, and the cast does not check that it is
        // a defined member. If the text does not parse, MonitoringLevel keeps its current value.
        int monitoringIndex     = 0;
        if(Int32.TryParse(L_XmlHelper.GetAttributeValue(node, MonitoringLevelName), out monitoringIndex))
          MonitoringLevel       = ((MonitoringLevel)monitoringIndex);
        // The current value is passed as a string fallback, so a missing attribute round-trips
        // through text. For example, Port 0 gives the fallback "0", which Int32.Parse turns back
        // into 0.
        Port                     = Int32.Parse(L_XmlHelper.GetAttributeValue(node, PortName, Port.ToString()));
        // Convert.ToBoolean accepts "True" or "False" in any letter case, matching the text that
        // bool.ToString produces for the fallback.
        LogData                  = Convert.ToBoolean(L_XmlHelper.GetAttributeValue(node, LogDataName, LogData.ToString()));
        LogSizeInMb              = Int32.Parse(L_XmlHelper.GetAttributeValue(node, LogSizeName, LogSizeInMb.ToString()));
        LogFileName              = L_XmlHelper.GetAttributeValue(node, LogFileNameName, LogFileName);
        Emulation                = Convert.ToBoolean(L_XmlHelper.GetAttributeValue(node, EmulationName, Emulation.ToString()));
        KeepAlive                = Convert.ToBoolean(L_XmlHelper.GetAttributeValue(node, KeepAliveName, KeepAlive.ToString()));
        KeepAliveInterval        = Convert.ToInt32(L_XmlHelper.GetAttributeValue(node, KeepAliveIntervalName, KeepAliveInterval.ToString()));        
        KeepAliveRedundancy      = Convert.ToBoolean(L_XmlHelper.GetAttributeValue(node, KeepAliveRedundancyName, KeepAliveRedundancy.ToString()));
        PingRoundtrip            = Convert.ToInt32(L_XmlHelper.GetAttributeValue(node, PingRoundtripName, PingRoundtrip.ToString()));
        // The 0.x node supplies no creation date, so the load time is used instead.
        Created                  = DateTimeEx.Now;
      }
      /// <summary>
      /// Minor numbers outside 0 to 2 throw the same exception as an unknown major number.
      /// </summary>
      private void DeserializeV1(XmlNode node, Version version) {
        switch(version.Minor) {
          case 0: DeserializeV1_0(node); break;
          case 1: DeserializeV1_1(node, version); break;
          case 2: DeserializeV1_2(node, version); break;
          default:
            throw new ArgumentException(String.Format(Resources.exc_unknownConfFile, "GetType"));
        }
      }
      /// <summary>
      /// Unlike 1.1 and 1.2, this reader does not call base.OnDeserialize. It reads Created,
      /// Latitude, Longitude and Color itself, using the base class name constants.
      /// </summary>
      private void DeserializeV1_0(XmlNode node) {
        Name                     = Xml_Helper.GetValueStr(node, NameName, Name);
        Guid                     = Xml_Helper.GetSimpleValueGuid(node, GuidName, Guid);
        Used                     = Xml_Helper.GetSimpleValueBool(node, UsedName, Used);
        MonitoringLevel          = Xml_Helper.GetValueEnum<MonitoringLevel>(node, MonitoringLevelName, MonitoringLevel);
        Port                     = Xml_Helper.GetSimpleValueInt(node, PortName, Port);
        LogData                  = Xml_Helper.GetSimpleValueBool(node, LogDataName, LogData);
        LogSizeInMb              = Xml_Helper.GetSimpleValueInt(node, LogSizeName, LogSizeInMb);
        LogFileName              = Xml_Helper.GetValueStr(node, LogFileNameName, LogFileName);
        Emulation                = Xml_Helper.GetSimpleValueBool(node, EmulationName, Emulation);
        KeepAlive                = Xml_Helper.GetSimpleValueBool(node, KeepAliveName, KeepAlive);
        KeepAliveInterval        = Xml_Helper.GetSimpleValueInt(node, KeepAliveIntervalName, KeepAliveInterval);        
        KeepAliveRedundancy      = Xml_Helper.GetSimpleValueBool(node, KeepAliveRedundancyName, KeepAliveRedundancy);
        PingRoundtrip            = Xml_Helper.GetSimpleValueInt(node, PingRoundtripName, PingRoundtrip);
        EnhancedGpsBufferTimeout = Xml_Helper.GetSimpleValueTimeSpan(node, EnhancedGpsBufferTimeoutName, EnhancedGpsBufferTimeout);
        // These three are read without a fallback argument, so their result comes only from the
        // helper and not from the current property value.
        PmId                     = Xml_Helper.GetValueGuid(node, nameof(PmId));
        PmSystemId               = Xml_Helper.GetValueGuid(node, nameof(PmSystemId));
        PmSystemName             = Xml_Helper.GetValueStr(node, nameof(PmSystemName));
        // Each list is replaced by a new list built from the node, so items loaded earlier are
        // dropped and not merged.
        Elements                 = Xml_Helper.GetValuesObjectList<ConfigCapMaxElement>(node, nameof(Elements)).ToList();
        Peers                    = Xml_Helper.GetValuesObjectList<ConfigCapMaxPeer>(node, nameof(Peers)).ToList();
        // When the stored text is missing or cannot be read, the creation date falls back to the
        // current time.
        Created                  = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, NameCreated), DateTimeEx.Now);
        // Missing coordinates become 0.0 rather than keeping the current values.
        Latitude                 = Xml_Helper.GetValueDouble(node, NameLatitude, 0.0);
        Longitude                = Xml_Helper.GetValueDouble(node, NameLongitude, 0.0);
        Color                    = Xml_Helper.GetValueStr(node, NameColor, Color);
        // In 1.0 the end time is parsed from text, with null as the fallback.
        MaintenanceModeEndTime   = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, nameof(MaintenanceModeEndTime)), null);
      }
      /// <summary>
      /// The base class reads its own fields first, such as the creation data that 1.0 read by
      /// hand, and then the same field set as 1.0 is read. The end time is still parsed as text.
      /// </summary>
      private void DeserializeV1_1(XmlNode node, Version version) {
        base.OnDeserialize(node, version);
        Name                     = Xml_Helper.GetValueStr(node, NameName, Name);
        Guid                     = Xml_Helper.GetSimpleValueGuid(node, GuidName, Guid);
        Used                     = Xml_Helper.GetSimpleValueBool(node, UsedName, Used);
        MonitoringLevel          = Xml_Helper.GetValueEnum<MonitoringLevel>(node, MonitoringLevelName, MonitoringLevel);
        Port                     = Xml_Helper.GetSimpleValueInt(node, PortName, Port);
        LogData                  = Xml_Helper.GetSimpleValueBool(node, LogDataName, LogData);
        LogSizeInMb              = Xml_Helper.GetSimpleValueInt(node, LogSizeName, LogSizeInMb);
        LogFileName              = Xml_Helper.GetValueStr(node, LogFileNameName, LogFileName);
        Emulation                = Xml_Helper.GetSimpleValueBool(node, EmulationName, Emulation);
        KeepAlive                = Xml_Helper.GetSimpleValueBool(node, KeepAliveName, KeepAlive);
        KeepAliveInterval        = Xml_Helper.GetSimpleValueInt(node, KeepAliveIntervalName, KeepAliveInterval);        
        KeepAliveRedundancy      = Xml_Helper.GetSimpleValueBool(node, KeepAliveRedundancyName, KeepAliveRedundancy);
        PingRoundtrip            = Xml_Helper.GetSimpleValueInt(node, PingRoundtripName, PingRoundtrip);
        EnhancedGpsBufferTimeout = Xml_Helper.GetSimpleValueTimeSpan(node, EnhancedGpsBufferTimeoutName, EnhancedGpsBufferTimeout);
        PmId                     = Xml_Helper.GetValueGuid(node, nameof(PmId));
        PmSystemId               = Xml_Helper.GetValueGuid(node, nameof(PmSystemId));
        PmSystemName             = Xml_Helper.GetValueStr(node, nameof(PmSystemName));
        Elements                 = Xml_Helper.GetValuesObjectList<ConfigCapMaxElement>(node, nameof(Elements)).ToList();
        Peers                    = Xml_Helper.GetValuesObjectList<ConfigCapMaxPeer>(node, nameof(Peers)).ToList();
        MaintenanceModeEndTime   = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, nameof(MaintenanceModeEndTime)), null);
      }
      /// <summary>
      /// Same as 1.1 except for the maintenance end time, which is read as the long written by
      /// ToBinary in both XML writers.
      /// </summary>
      private void DeserializeV1_2(XmlNode node, Version version) {
        base.OnDeserialize(node, version);
        Name                     = Xml_Helper.GetValueStr(node, NameName, Name);
        Guid                     = Xml_Helper.GetSimpleValueGuid(node, GuidName, Guid);
        Used                     = Xml_Helper.GetSimpleValueBool(node, UsedName, Used);
        MonitoringLevel          = Xml_Helper.GetValueEnum<MonitoringLevel>(node, MonitoringLevelName, MonitoringLevel);
        Port                     = Xml_Helper.GetSimpleValueInt(node, PortName, Port);
        LogData                  = Xml_Helper.GetSimpleValueBool(node, LogDataName, LogData);
        LogSizeInMb              = Xml_Helper.GetSimpleValueInt(node, LogSizeName, LogSizeInMb);
        LogFileName              = Xml_Helper.GetValueStr(node, LogFileNameName, LogFileName);
        Emulation                = Xml_Helper.GetSimpleValueBool(node, EmulationName, Emulation);
        KeepAlive                = Xml_Helper.GetSimpleValueBool(node, KeepAliveName, KeepAlive);
        KeepAliveInterval        = Xml_Helper.GetSimpleValueInt(node, KeepAliveIntervalName, KeepAliveInterval);        
        KeepAliveRedundancy      = Xml_Helper.GetSimpleValueBool(node, KeepAliveRedundancyName, KeepAliveRedundancy);
        PingRoundtrip            = Xml_Helper.GetSimpleValueInt(node, PingRoundtripName, PingRoundtrip);
        EnhancedGpsBufferTimeout = Xml_Helper.GetSimpleValueTimeSpan(node, EnhancedGpsBufferTimeoutName, EnhancedGpsBufferTimeout);
        PmId                     = Xml_Helper.GetValueGuid(node, nameof(PmId));
        PmSystemId               = Xml_Helper.GetValueGuid(node, nameof(PmSystemId));
        PmSystemName             = Xml_Helper.GetValueStr(node, nameof(PmSystemName));
        Elements                 = Xml_Helper.GetValuesObjectList<ConfigCapMaxElement>(node, nameof(Elements)).ToList();
        Peers                    = Xml_Helper.GetValuesObjectList<ConfigCapMaxPeer>(node, nameof(Peers)).ToList();
        // Only a non-null result replaces the property. When no value comes back,
        // MaintenanceModeEndTime keeps whatever it held before, which for a new instance is null.
        long? endTime = Xml_Helper.GetValueLong(node, nameof(MaintenanceModeEndTime));
        if (endTime != null)
          MaintenanceModeEndTime   = DateTimeEx.FromBinary(endTime.Value);
      }
      /// <summary>
      /// The binary layout carries no names or version marks, so the reader below must read exactly
      /// the same types in exactly the same order. Any added field must go in at the same position
      /// in both methods. Guid is not among the fields written here, and the end time comes before
      /// the lists, unlike in the XML writers.
      /// </summary>
      protected override void OnSerialize(BinaryWriter writer) {
        base.OnSerialize(writer);
        writer.ExWrite(Name);
        writer.Write(Used);
        // The enum travels as a 32-bit integer and is cast back on read.
        writer.Write((int)MonitoringLevel);
        writer.Write(Port);
        writer.Write(LogData);
        writer.Write(LogSizeInMb);
        writer.ExWrite(LogFileName);
        writer.Write(Emulation);
        writer.Write(KeepAlive);
        writer.Write(KeepAliveInterval);
        writer.Write(KeepAliveRedundancy);
        writer.Write(PingRoundtrip);
        writer.ExWrite(EnhancedGpsBufferTimeout);
        writer.ExWrite(MaintenanceModeEndTime);
        // The lists are cast to ISerializableObject for the list writer. The reader rebuilds the
        // items through ConfigBase.Create.
        writer.ExWrite(Elements.Cast<ISerializableObject>().ToList());
        writer.ExWrite(Peers.Cast<ISerializableObject>().ToList());
        writer.ExWrite(PmId);
        writer.ExWrite(PmSystemId);
        writer.ExWrite(PmSystemName);
      }
      /// <summary>
      /// Reads the fields in the order OnSerialize(BinaryWriter) writes them; if the two orders
      /// differ, later values are misread.
      /// </summary>
      protected override void OnDeserialize(BinaryReader reader) {
        base.OnDeserialize(reader);
        Name                     = reader.ExReadString();
        Used                     = reader.ReadBoolean();
        MonitoringLevel          = (GALVETIX.Shared.Status.MonitoringLevel)reader.ReadInt32();
        Port                     = reader.ReadInt32();
        LogData                  = reader.ReadBoolean();
        LogSizeInMb              = reader.ReadInt32();
        LogFileName              = reader.ExReadString();
        Emulation                = reader.ReadBoolean();
        KeepAlive                = reader.ReadBoolean();
        KeepAliveInterval        = reader.ReadInt32();
        KeepAliveRedundancy      = reader.ReadBoolean();
        PingRoundtrip            = reader.ReadInt32();
        EnhancedGpsBufferTimeout = reader.ExReadTimeSpan();
        MaintenanceModeEndTime   = reader.ExReadNullableDateTimeEx();
        // OfType keeps only items of the expected type, so anything Create builds that is not a
        // ConfigCapMaxElement is dropped from the list without an error.
        Elements                 = reader.ExReadList(ConfigBase.Create).OfType<ConfigCapMaxElement>().ToList();
        Peers                    = reader.ExReadList(ConfigBase.Create).OfType<ConfigCapMaxPeer>().ToList();
        PmId                     = reader.ExReadNullableGuid();
        PmSystemId               = reader.ExReadNullableGuid();
        PmSystemName             = reader.ExReadString();
      }
      #endregion

      #region Object     override methods.
      /// <summary>
      /// Compares this instance to another object for equality.
      /// </summary>
      /// <param name="obj">The object to compare to this instance.</param>
      /// <returns><c>true</c> if the object is equal to this instance; otherwise, <c>false</c>.</returns>
      public override bool Equals(object obj) {
        // The base comparison runs first, so any difference it finds decides the result before the
        // CapMax fields are checked. The fields are then checked one by one, and the first
        // difference returns false.
        var equal = base.Equals(obj);
        if(!equal)
          return false;
        // This becomes null when obj is not a ConfigCapMax, and that case returns false.
        ConfigCapMax propsToCompare = obj as ConfigCapMax;
        if(propsToCompare == null)
					return false;
        if(Name != propsToCompare.Name)
					return false;
				if(Guid != propsToCompare.Guid)
					return false;
        if(Used != propsToCompare.Used)
          return false;
        if(MonitoringLevel != propsToCompare.MonitoringLevel)
          return false;
        if(Port != propsToCompare.Port)
          return false;
        if(LogData != propsToCompare.LogData)
          return false;
        if(LogSizeInMb != propsToCompare.LogSizeInMb)
          return false;
        // Blank-tolerant comparison: the names differ only if both sides are non-blank. For
        // example, "a.log" and "" count as equal, and so do "a.log" and null, while "a.log" and
        // "b.log" are unequal.
        if(LogFileName != propsToCompare.LogFileName && string.IsNullOrWhiteSpace(LogFileName) == false && string.IsNullOrWhiteSpace(propsToCompare.LogFileName) == false)            
          return false;
        if(Emulation != propsToCompare.Emulation)
          return false;
        if(KeepAlive != propsToCompare.KeepAlive)
          return false;
        if(KeepAliveInterval != propsToCompare.KeepAliveInterval)
          return false;
        if(KeepAliveRedundancy != propsToCompare.KeepAliveRedundancy)
          return false;
        if(PingRoundtrip != propsToCompare.PingRoundtrip)
          return false;
        if(EnhancedGpsBufferTimeout != propsToCompare.EnhancedGpsBufferTimeout)
          return false;
        if(PmId != propsToCompare.PmId)
          return false;
        if(PmSystemId != propsToCompare.PmSystemId)
          return false;
        // Uses the same blank-tolerant rule as LogFileName, so an empty system name on either side
        // never makes two configs unequal.
        if(PmSystemName != propsToCompare.PmSystemName && string.IsNullOrWhiteSpace(PmSystemName) == false && string.IsNullOrWhiteSpace(propsToCompare.PmSystemName) == false)
          return false;
        // A null list on exactly one side makes the configs unequal; two null lists count as equal
        // and skip the item check.
        if(Elements == null && propsToCompare.Elements != null || Elements != null && propsToCompare.Elements == null)
          return false;
        if(Elements != null && propsToCompare.Elements != null) {
          if(Elements.Count != propsToCompare.Elements.Count)
            return false;
          // Items are compared by position, so two lists with the same items in a different order
          // are unequal. For example, [A, B] and [B, A] fail at n = 0.
          for(int n=0; n<Elements.Count; n++) {
            if(Elements[n].Equals(propsToCompare.Elements[n]) == false)
              return false;
          }
        }
        // Peers follow the same null, count and position rules as Elements.
        if(Peers == null && propsToCompare.Peers != null || Peers != null && propsToCompare.Peers == null)
          return false;
        if(Peers != null && propsToCompare.Peers != null) {
          if(Peers.Count != propsToCompare.Peers.Count)
            return false;
          for(int n=0; n<Peers.Count; n++) {
            if(Peers[n].Equals(propsToCompare.Peers[n]) == false)
              return false;
          }
        }
        // An unset end time on both sides counts as equal; a set time against an unset one does
        // not.
        if(MaintenanceModeEndTime != propsToCompare.MaintenanceModeEndTime)
          return false;
        return true;
      }
      #endregion
    }
  }
