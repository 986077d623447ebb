using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric
{
  /// <summary>
  /// Системная конфигурация
  /// Включает в себя ряд объектов хранимых в отдельных подконфигурациях и дополнительные параметры
  /// довавляемые/меняемые в системе
  /// </summary>
  public class ConfigSystemGeneric : ConfigBaseWithLLC, IConfigBaseWithRegions
  {
    public override ConfigType Type => ConfigType.SystemGeneric;

    /// <summary>
    /// Raising this version means adding a matching DeserializeV branch. Otherwise files written
    /// with the new version are rejected on load.
    /// </summary>
    public override Version GetVersion() => new Version(1, 2);

    /// <summary>
    /// Конфигурация репитера/иунита/...
    /// </summary>
    public StationInfoMototrboRepeater Config { get; set; }

    /// <summary>
    /// Время окончания ремонтного режима
    /// </summary>
    public DateTimeEx? MaintenanceModeEndTime { get; set; }

    /// <summary>
    /// Идентификатор в PM
    /// </summary>
    public Guid? PmId { get; set; }

    /// <summary>
    /// Идентификатор системы в PM
    /// </summary>
    public Guid? PmSystemId { get; set; }

    /// <summary>
    /// Название системы в PM
    /// </summary>
    public string PmSystemName { get; set; }

    /// <summary>
    /// Список сайтов без подконфигурации
    /// </summary>
    public List<ConfigSystemGenericSite> Sites { get; set; } = new List<ConfigSystemGenericSite>();

    /// <summary>
    /// Список пиров без подконфигурации
    /// </summary>
    public List<ConfigSystemGenericPeer> Peers { get; set; } = new List<ConfigSystemGenericPeer>();

    /// <summary>
    /// Включенно ли репитер? (взаимствованно из MototrboRepeater)
    /// </summary>
    public override bool IsEnabled
    {
      // These accessors go through Config without a null check. The Guid setter is the only member
      // that tolerates a null Config, and it then ignores the value.
      get => Config.Used;
      set => Config.Used = value;
    }

    /// <summary>
    /// Название репитера (взаимствованно из MototrboRepeater)
    /// </summary>
    public string Name => Config.Name;

    /// <summary>
    /// Используется ли репитер? (взаимствованно из MototrboRepeater)
    /// </summary>
    public bool Used => Config.Used;

    /// <summary>
    /// Идентификатор (взаимствованно из MototrboRepeater)
    /// </summary>
    public override Guid Guid
    {
      get => Config.Guid;
      set
      {
        if (Config != null)
          Config.Guid = value;
      }
    }

    /// <summary>
    /// Создание ConfigSystemGeneric с заполнением дефолтными данными
    /// </summary>
    public ConfigSystemGeneric()
    {
      Config = new StationInfoMototrboRepeater();
    }

    /// <summary>
    /// Создание ConfigSystemGeneric по заданным параметрам
    /// </summary>
    /// <param name="config">Параметры репитера/иунита/...</param>
    /// <param name="latitude">Широта</param>
    /// <param name="longitude">Долгота</param>
    /// <param name="color">Цвет (в большинстве случаев RGB и ARGB)</param>
    /// <param name="created">Время создания</param>
    public ConfigSystemGeneric(StationInfoMototrboRepeater config, DateTimeEx created, double? latitude,
      double? longitude, string color) : base(config.Guid,
      latitude, longitude, color, created)
    {
      Config = config;
    }

    public override void Accept(Func<IConfigVisitor> f)
    {
      base.Accept(f);
      f().Visit(this);
    }

    /// <summary>
    /// Фильтрация списка пиров по сайт/пиру, где возвращается только первый элемент
    /// </summary>
    /// <param name="siteId">Идентификатор сайта</param>
    /// <param name="peerId">Идентификатор пира</param>
    /// <param name="peer">Результат - пир</param>
    /// <returns>Найден ли пир</returns>
    public bool TryGetPeer(ushort siteId, uint peerId, out ConfigSystemGenericPeer peer)
    {
      // When several peers share the same site and peer pair, only the first one in list order is
      // returned.
      peer = Peers.FirstOrDefault(x => x.SiteId == siteId && x.PeerId == peerId);

      return peer != null;
    }

    /// <summary>
    /// Фильтрация списка пиров по сайт/пиру, где возвращается только первый элемент
    /// </summary>
    /// <param name="siteId">Идентификатор сайта</param>
    /// <param name="peerId">Идентификатор пира</param>
    /// <param name="peer">Результат - пир</param>
    /// <returns>Найден ли пир</returns>
    public bool TryGetPeer(uint? siteId, uint? peerId, out ConfigSystemGenericPeer peer)
    {
      // With a null siteId or peerId, the lifted comparison matches only when both sides are null.
      // A null key therefore finds nothing unless the stored ids themselves compare as null.
      peer = Peers.FirstOrDefault(x => x.SiteId == siteId && x.PeerId == peerId);

      return peer != null;
    }

    /// <summary>
    /// Фильтрация списка сайтов, где возвращается только первый элемент
    /// </summary>
    /// <param name="siteId">Идентификатор сайта</param>
    /// <param name="site">Результат - сайт</param>
    /// <returns>Найден ли сайт</returns>
    public bool TryGetSite(ushort siteId, out ConfigSystemGenericSite site)
    {
      site = Sites.FirstOrDefault(x => x.SiteId == siteId);

      return site != null;
    }

    /// <summary>
    /// Фильтрация списка сайтов, где возвращается только первый элемент
    /// </summary>
    /// <param name="siteId">Идентификатор сайта</param>
    /// <param name="site">Результат - сайт</param>
    /// <returns>Найден ли сайт</returns>
    public bool TryGetSite(uint? siteId, out ConfigSystemGenericSite site)
    {
      site = Sites.FirstOrDefault(x => x.SiteId == siteId);

      return site != null;
    }

    /// <summary>
    /// Строка подключения в виде хост:порт
    /// </summary>
    public string GetConnectionString() =>
      $"{Config.HostName}:{Config.Port}";

    /// <summary>
    /// Список дополнительных настроек зон компаратора
    /// </summary>
    /// Компаратор - Это проверка соответствия регионам (см. класс Map)
    public List<IRegion> InboundRegions { get; set; } = new List<IRegion>();

    /// <summary>
    /// Список дополнительных настроек зон компаратора (обратное срабатывания)
    /// </summary>
    /// Компаратор - Это проверка соответствия регионам (см. класс Map)
    public List<IRegion> OutboundRegions { get; set; } = new List<IRegion>();

    /// <summary>
    /// Зона разрешенности доставки на сервер потока данных от IDAS
    /// </summary>
    /// Если IDAS не имеет прав на отдачу данных о здоровье - то данного поля здесь не будет
    public bool AllowHealth { get; set; } = true;

    /// <summary>
    /// Зона разрешенности доставки на сервер потока данных от IDAS
    /// Зона разрешенности доставки на сервер потока данных о данных по нагрузке BS
    /// Если IDAS не имеет прав на отдачу данных об использовании - то данного поля здесь не будет
    /// </summary>
    public bool AllowHealthData { get; set; } = true;

    /// <summary>
    /// Зона разрешенности доставки на сервер потока данных от IDAS
    /// Зона разрешенности доставки на сервер потока данных о данных по нагрузке BS
    /// Если IDAS не имеет прав на отдачу данных о GPS данных - то данного поля здесь не будет
    /// </summary>
    public bool AllowHealthGps { get; set; } = true;

    /// <inheritdoc />
    public override void OnSerialize(XmlNode node)
    {
      base.OnSerialize(node);

      // The repeater settings are written straight into this node, not into a child element. The
      // readers rely on that when they call Deserialize on the same node.
      Config?.Serialize((XmlElement) node);

      node.AddValue("MaintenanceModeEndTime", MaintenanceModeEndTime?.ToBinary());

      node.AddListOfObjects("Sites", Sites);
      node.AddListOfObjects("Peers", Peers);
      Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("InboundRegions", InboundRegions));
      Xml_Helper.AddXmlObject(node, Xml_Helper.SerializeListOfXmlObjects("OutboundRegions", OutboundRegions));

      node.AddValue("AllowHealth", AllowHealth);
      node.AddValue("AllowHealthData", AllowHealthData);
      node.AddValue("AllowHealthGps", AllowHealthGps);

      node.AddValue("PmId", PmId);
      node.AddValue("PmSystemId", PmSystemId);
      node.AddValue("PmSystemName", PmSystemName);
    }

    /// <inheritdoc />
    public override void OnSerialize2(XmlDocument doc, XmlNode node)
    {
      base.OnSerialize2(doc, node);

      Config?.Serialize((XmlElement) node);

      doc.AddValue(node, "MaintenanceModeEndTime", MaintenanceModeEndTime?.ToBinary());

      doc.AddListOfObjects(node, "Sites", Sites.Cast<ISerializeXml2>().ToList(), "Record");
      doc.AddListOfObjects(node, "Peers", Peers.Cast<ISerializeXml2>().ToList(), "Record");
      doc.AddListOfObjects(node, "InboundRegions", InboundRegions.Cast<ISerializeXml2>().ToList(), "Record");
      doc.AddListOfObjects(node, "OutboundRegions", OutboundRegions.Cast<ISerializeXml2>().ToList(), "Record");

      doc.AddValue(node, "AllowHealth", AllowHealth);
      doc.AddValue(node, "AllowHealthData", AllowHealthData);
      doc.AddValue(node, "AllowHealthGps", AllowHealthGps);

      doc.AddValue(node, "PmId", PmId);
      doc.AddValue(node, "PmSystemId", PmSystemId);
      doc.AddValue(node, "PmSystemName", PmSystemName);
    }

    /// <summary>
    /// Only the major versions 0 and 1 are understood. Any other major version, or a minor version
    /// above 2 under major 1, throws instead of loading partially.
    /// </summary>
    public override void OnDeserialize(XmlNode node, Version version)
    {
      switch (version.Major)
      {
        case 0:
          DeserializeV0(node);
          return;
        case 1:
          DeserializeV1(node, version);
          return;
        default:
          throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
      }
    }

    private void DeserializeV1(XmlNode node, Version version)
    {
      switch (version.Minor)
      {
        case 0:
          DeserializeV1_0(node);
          return;
        case 1:
          DeserializeV1_1(node, version);
          return;
        case 2:
          DeserializeV1_2(node, version);
          return;
        default:
          throw new ArgumentException(string.Format(Resources.exc_unknownConfFile, nameof(GetType)));
      }
    }

    private void DeserializeV0(XmlNode node)
    {
      // Version 0 stored only the repeater settings at the node root. Creation time is set to now,
      // and every other field keeps its default: empty lists, all Allow flags true, and no Pm ids.
      Created = DateTimeEx.Now;
      Config = new StationInfoMototrboRepeater();
      Config.Deserialize((XmlElement) node);
    }

    private void DeserializeV1_0(XmlNode node)
    {
      // A missing or unreadable creation time falls back to the load time. Coordinates fall back
      // to 0 and color to an empty string.
      Created = DateTimeEx.DeserializeXml(node.GetValueStr(ConfigBaseWithLLC.NameCreated), DateTimeEx.Now);

      Config = new StationInfoMototrboRepeater();
      Config.Deserialize((XmlElement) node);

      Latitude = node.GetValueDouble(ConfigBaseWithLLC.NameLatitude, 0d);
      Longitude = node.GetValueDouble(ConfigBaseWithLLC.NameLongitude, 0d);
      Color = node.GetValueStr(ConfigBaseWithLLC.NameColor, "");

      MaintenanceModeEndTime = DateTimeEx.DeserializeXml(node.GetValueStr("MaintenanceModeEndTime"), default(DateTimeEx?));

      Sites = node.GetValuesObjectList<ConfigSystemGenericSite>("Sites").ToList();
      Peers = node.GetValuesObjectList<ConfigSystemGenericPeer>("Peers").ToList();
      InboundRegions = Region.CreateList(node, "InboundRegions");
      OutboundRegions = Region.CreateList(node, "OutboundRegions");

      // When the AllowHealth element is absent, the fallback is the current AllowHealthData value,
      // not AllowHealth. Because AllowHealthData is read only on the next line, this is still the
      // constructor default of true or the value set before this call.
      AllowHealth = node.GetSimpleValueBool("AllowHealth", AllowHealthData);
      AllowHealthData = node.GetSimpleValueBool("AllowHealthData", AllowHealthData);
      AllowHealthGps = node.GetSimpleValueBool("AllowHealthGps", AllowHealthGps);

      PmId = node.GetValueGuid("PmId");
      PmSystemId = node.GetValueGuid("PmSystemId");
      PmSystemName = node.GetValueStr("PmSystemName");
    }

    private void DeserializeV1_1(XmlNode node, Version version)
    {
      // From 1.1 on, the base class reads its own fields. Version 1.0 reads Created, coordinates
      // and color directly instead.
      base.OnDeserialize(node, version);

      Config = new StationInfoMototrboRepeater();
      Config.Deserialize((XmlElement) node);

      MaintenanceModeEndTime = DateTimeEx.DeserializeXml(node.GetValueStr("MaintenanceModeEndTime"), default(DateTimeEx?));

      Sites = node.GetValuesObjectList<ConfigSystemGenericSite>("Sites").ToList();
      Peers = node.GetValuesObjectList<ConfigSystemGenericPeer>("Peers").ToList();
      InboundRegions = Region.CreateList(node, "InboundRegions");
      OutboundRegions = Region.CreateList(node, "OutboundRegions");

      AllowHealth = node.GetSimpleValueBool("AllowHealth", AllowHealthData);
      AllowHealthData = node.GetSimpleValueBool("AllowHealthData", AllowHealthData);
      AllowHealthGps = node.GetSimpleValueBool("AllowHealthGps", AllowHealthGps);

      PmId = node.GetValueGuid("PmId");
      PmSystemId = node.GetValueGuid("PmSystemId");
      PmSystemName = node.GetValueStr("PmSystemName");
    }

    private void DeserializeV1_2(XmlNode node, Version version)
    {
      base.OnDeserialize(node, version);

      Config = new StationInfoMototrboRepeater();
      Config.Deserialize((XmlElement) node);

      // From 1.2 on, the end time is read as a raw long, the same value that ToBinary writes in
      // OnSerialize. Versions 1.0 and 1.1 parse it as a string through DateTimeEx.DeserializeXml
      // instead, so the two readers cannot be swapped.
      if (node.GetValueLong("MaintenanceModeEndTime") is { } maintenanceModeEndTime)
        MaintenanceModeEndTime = DateTimeEx.FromBinary(maintenanceModeEndTime);

      Sites = node.GetValuesObjectList<ConfigSystemGenericSite>("Sites").ToList();
      Peers = node.GetValuesObjectList<ConfigSystemGenericPeer>("Peers").ToList();
      InboundRegions = Region.CreateList(node, "InboundRegions");
      OutboundRegions = Region.CreateList(node, "OutboundRegions");

      AllowHealth = node.GetSimpleValueBool("AllowHealth", AllowHealthData);
      AllowHealthData = node.GetSimpleValueBool("AllowHealthData", AllowHealthData);
      AllowHealthGps = node.GetSimpleValueBool("AllowHealthGps", AllowHealthGps);

      PmId = node.GetValueGuid("PmId");
      PmSystemId = node.GetValueGuid("PmSystemId");
      PmSystemName = node.GetValueStr("PmSystemName");
    }

    protected override void OnSerialize(BinaryWriter writer)
    {
      base.OnSerialize(writer);

      // Config is written without a null check, unlike the XML writers, so binary saving requires
      // a repeater configuration.
      Config.SerializeFull(writer);
      writer.ExWrite(Sites.Cast<ISerializableObject>().ToList());
      writer.ExWrite(Peers.Cast<ISerializableObject>().ToList());
      writer.ExWrite(InboundRegions.Cast<ISerializableObject>().ToList());
      writer.ExWrite(OutboundRegions.Cast<ISerializableObject>().ToList());

      writer.Write(AllowHealth);
      writer.Write(AllowHealthData);
      writer.Write(AllowHealthGps);

      writer.ExWrite(MaintenanceModeEndTime);

      writer.ExWrite(PmId);
      writer.ExWrite(PmSystemId);
      writer.ExWrite(PmSystemName);
    }

    protected override void OnDeserialize(BinaryReader reader)
    {
      base.OnDeserialize(reader);

      Config = new StationInfoMototrboRepeater();
      Config.DeserializeFull(reader);

      // Items are built through the common factory and then filtered with OfType. Any entry that
      // does not come back as the expected type is dropped silently instead of failing the load.
      Sites = reader.ExReadList(ConfigBase.Create).OfType<ConfigSystemGenericSite>().ToList();
      Peers = reader.ExReadList(ConfigBase.Create).OfType<ConfigSystemGenericPeer>().ToList();
      InboundRegions = reader.ExReadList(Region.Create);
      OutboundRegions = reader.ExReadList(Region.Create);

      // The binary layout is positional. Fields must be read in exactly the order
      // OnSerialize(BinaryWriter) writes them: repeater, sites, peers, inbound and outbound
      // regions, the three flags, end time, then the Pm fields. Inserting or moving a field on one
      // side only shifts every read after it.
      AllowHealth = reader.ReadBoolean();
      AllowHealthData = reader.ReadBoolean();
      AllowHealthGps = reader.ReadBoolean();

      MaintenanceModeEndTime = reader.ExReadNullableDateTimeEx();

      PmId = reader.ExReadNullableGuid();
      PmSystemId = reader.ExReadNullableGuid();
      PmSystemName = reader.ExReadString();
    }

    public override bool Equals(object obj)
    {
      if (!base.Equals(obj))
        return false;

      if (obj is not ConfigSystemGeneric x)
        return false;

      // Config is dereferenced without a null check, so both sides must have a repeater
      // configuration.
      if (!Config.EqualsContent(x.Config))
        return false;

      if (MaintenanceModeEndTime != x.MaintenanceModeEndTime)
        return false;

      // The lists are compared in order, item by item. The same sites in a different order make
      // the two configurations unequal.
      if (Sites is null && x.Sites is not null || Sites is not null && x.Sites is null)
        return false;

      if (Sites is not null && x.Sites is not null)
      {
        if (Sites.Count != x.Sites.Count)
          return false;

        for (var i = 0; i < Sites.Count; i++)
          if (!Sites[i].Equals(x.Sites[i]))
            return false;
      }

      if (Peers is null && x.Peers is not null || Peers is not null && x.Peers is null)
        return false;

      if (Peers is not null && x.Peers is not null)
      {
        if (Peers.Count != x.Peers.Count)
          return false;

        for (var i = 0; i < Peers.Count; i++)
          if (!Peers[i].Equals(x.Peers[i]))
            return false;
      }

      if (InboundRegions is null && x.InboundRegions is not null || InboundRegions is not null && x.InboundRegions is null)
        return false;

      if (InboundRegions is not null && x.InboundRegions is not null)
      {
        if (InboundRegions.Count != x.InboundRegions.Count)
          return false;

        for (var i = 0; i < InboundRegions.Count; i++)
          if (!InboundRegions[i].Equals(x.InboundRegions[i]))
            return false;
      }

      if (OutboundRegions is null && x.OutboundRegions is not null || OutboundRegions is not null && x.OutboundRegions is null)
        return false;

      if (OutboundRegions is not null && x.OutboundRegions is not null)
      {
        if (OutboundRegions.Count != x.OutboundRegions.Count)
          return false;

        for (var i = 0; i < OutboundRegions.Count; i++)
          if (!OutboundRegions[i].Equals(x.OutboundRegions[i]))
            return false;
      }

      if (AllowHealth != x.AllowHealth)
        return false;

      if (AllowHealthData != x.AllowHealthData)
        return false;

      if (AllowHealthGps != x.AllowHealthGps)
        return false;

      if (PmId != x.PmId)
        return false;

      if (PmSystemId != x.PmSystemId)
        return false;

      // Names count as different only when neither side is null, empty or whitespace. So a missing
      // name equals any name, and "A" equals null but differs from "B".
      if (PmSystemName != x.PmSystemName && !string.IsNullOrWhiteSpace(PmSystemName) && !string.IsNullOrWhiteSpace(x.PmSystemName))
        return false;

      return true;
    }
  }
}
