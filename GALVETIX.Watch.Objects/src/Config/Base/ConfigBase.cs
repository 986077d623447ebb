/*
 * Defines the common base for configuration objects, plus a visitor that remembers which concrete
 * configs it has seen. Each config carries an Id, a deleted flag and an enabled flag. It is
 * written either as XML (Version, Id, Type, IsDel, IsEnbl, then the subclass fields) or as binary
 * (type code, Id, flags, then the subclass fields). The static Create factories turn a type code
 * back into a new instance before reading into it, and Copy and UpdateProperties reuse the binary
 * round trip. IsValid runs a fixed list of validation visitors over this object and its sibling
 * configs, stopping at the first error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using ApplicationTypes = GALVETIX.Watch.Objects.EngineMirroredObjects.ApplicationTypes;

namespace GALVETIX.Watch.Objects.Config.Base
{
    /// <summary>
    /// Subclasses supply Type, GetVersion and the four On* hooks. The base writes the shared header
    /// and then hands the same node or stream to those hooks, so each hook must read its fields in
    /// the order it wrote them.
    /// </summary>
    public abstract class ConfigBase : ISerializableXml, ISerializeXml, ISerializableObject, ISerializeXml2
    {
        #region FieldsProps

        /// <summary>
        /// Element names of the shared XML header: Serialize and Deserialize must use the same
        /// names, and XML already written keeps the names it was written with.
        /// </summary>
        protected const string NameVersion = "Version";

        protected const string NameId = "Id";

        protected const string NameType = "Type";

        protected const string NameMarkedAsDeleted = "IsDel";

        protected const string NameIsEnabled = "IsEnbl";

        [Newtonsoft.Json.JsonIgnore]
        public WatchKey Id;

        /// <summary>
        /// Defaults to true, and Deserialize also falls back to true when IsEnbl is absent. Virtual
        /// so a subclass can back it with its own field.
        /// </summary>
        public virtual bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Written into the XML header and passed to OnDeserialize, so a subclass can choose a
        /// reading path by version; the binary form carries no version.
        /// </summary>
        public abstract Version GetVersion();

        /// <summary>
        /// Written as an int in both forms. The Create overloads use it to pick the class to
        /// instantiate, so each value must map to a class that reports that same value.
        /// </summary>
        public abstract ConfigType Type { get; }

        public abstract void OnSerialize(XmlNode node);

        public abstract void OnDeserialize(XmlNode node, Version version);

        protected abstract void OnSerialize(BinaryWriter writer);

        protected abstract void OnDeserialize(BinaryReader reader);

        /// <summary>
        /// Both properties build a fresh document rooted at an element named Xml on every read;
        /// Xml2 goes through the Serialize2 path.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore] public string Xml => SerializeXml("Xml");

        [Newtonsoft.Json.JsonIgnore] public string Xml2 => SerializeXml2("Xml");

        public bool MarkedAsDeleted { get; set; }

        /// <summary>
        /// False for both WatchKey.Null and WatchKey.Root, so GenerateIdIfNeeded treats a root key
        /// like a missing one.
        /// </summary>
        public bool HasWatchKey => (Id != WatchKey.Null && Id != WatchKey.Root);

        /// <summary>
        /// True for exactly four types: SystemGeneric, MobileRoot, MobileGroup and HealthSystem.
        /// </summary>
        public bool IsSystem
        {
            get
            {
                var t = Type;

                return t == ConfigType.SystemGeneric || 
                    t == ConfigType.MobileRoot || t == ConfigType.MobileGroup ||
                    t == ConfigType.HealthSystem;
            }
        }
        #endregion FieldsProps

        #region Ctor

        /// <summary>
        /// Maps a type code to a new empty instance. Any value not listed, including one read from
        /// bad input, throws InvalidOperationException. SystemTree is built with a null server.
        /// </summary>
        public static ConfigBase Create(ConfigType type)
        {
            switch (type)
            {
                case ConfigType.Root: return new ConfigRootObject();
                case ConfigType.Empty: return new ConfigEmpty();

                case ConfigType.SystemGeneric: return new ConfigSystemGeneric();
                case ConfigType.SystemGenericSite: return new ConfigSystemGenericSite();
                case ConfigType.SystemGenericPeer: return new ConfigSystemGenericPeer();
                case ConfigType.SwiftAgent: return new ConfigSwiftAgent();

                case ConfigType.CapMax: return new ConfigCapMax();
                case ConfigType.CapMaxElement: return new ConfigCapMaxElement();
                case ConfigType.CapMaxTc: return new ConfigCapMaxTc();
                case ConfigType.CapMaxVrc: return new ConfigCapMaxVrc();
                case ConfigType.CapMaxDgw: return new ConfigCapMaxDgw();
                case ConfigType.CapMaxPeer: return new ConfigCapMaxPeer();

                case ConfigType.HealthSystem: return new ConfigHealthSystem();

                case ConfigType.Server: return new ConfigServer();
                case ConfigType.ServerGhost: return new ConfigServerGhost();

                case ConfigType.Slot: return new ConfigSlot();

                case ConfigType.PresenceNotifier: return new Config.PresenceNotifier.ConfigPresenceNotifier();

                case ConfigType.DbProperties: return new ConfigDbProperties();

                case ConfigType.Health: return new ConfigHealth();

                case ConfigType.MobileConfig: return new MobileConfig();
                case ConfigType.DbMaintenance: return new ConfigDatabaseMaintenance();
                case ConfigType.SnmpModel: return new ConfigSnmpModel();
                case ConfigType.StationIo: return new ConfigStationIO();
                case ConfigType.CallsCoerce: return new ConfigCallsCoerce();

                case ConfigType.DataTypeItem: return new ConfigDataTypeItem();
                case ConfigType.ConfigDataTypes: return new ConfigDataTypes();
                case ConfigType.Email: return new ConfigEmail();
                case ConfigType.EmailIncoming: return new ConfigEmailIncoming();
                case ConfigType.LogicPinInfo: return new LogicPinInfo();

                case ConfigType.EmailGroup: return new NotificationNew.EmailGroup();
                case ConfigType.ImPreset: return new NotificationNew.Preset();

                case ConfigType.SlaRecord: return new IM.SlaRecord();
                case ConfigType.DetectionRuleRecord: return new IM.Detection.DetectionRuleRecord();
                case ConfigType.GroupAlias: return new ConfigGroupAlias();
                case ConfigType.RadioAlias: return new ConfigRadioAlias();

                case ConfigType.SystemTree: return new ConfigSystemTree((ConfigServer)null);

                default: throw new InvalidOperationException();
            }
        }

        /*never use on obects with WatchKeys ("containers")*/
        public static ConfigBase Create(string xml)
        {
            // Only the first child of the parsed document is treated as the config element.
            var node = Xml_Helper.LoadXmlDocum(xml).FirstChild;

            // A missing Type element yields 0, which then goes through the same switch as any
            // other code.
            var type = (ConfigType?)Xml_Helper.GetValueInt(node, NameType, 0);

            var config = Create(type.GetValueOrDefault());

            config.Deserialize((XmlElement)node);

            return config;
        }

        /*never use on obects with WatchKeys ("containers")*/
        public static ConfigBase Create(BinaryReader reader)
        {
            // Reads the type code that Serialize(BinaryWriter) writes first; Deserialize then
            // reads the rest, starting at the Id.
            var type = (ConfigType)reader.ReadInt32();

            var config = Create(type);

            config.Deserialize(reader);

            return config;
        }


        /// <summary>
        /// Clones by writing src to memory and reading it back through Create, so the result is a
        /// new instance with the same Id and fields. The cast throws if Type maps to a class other
        /// than T.
        /// </summary>
        public static T Copy<T>(T src) where T : ConfigBase
        {
            using (var mem = new MemoryStream())
            {
                src.Serialize(new BinaryWriter(mem));

                // Rewinds so that Create starts reading at the type code.
                mem.Position = 0;

                return (T)Create(new BinaryReader(mem));
            }
        }

        /// <summary>
        /// Consumes the leading int32, which sits where Serialize puts the type code, then reads
        /// the remaining fields. The abstract hooks run inside this constructor, so a subclass
        /// constructor body runs after its fields have already been read.
        /// </summary>
        public ConfigBase(BinaryReader reader)
        {
            var v = reader.ReadInt32();

            Deserialize(reader);
        }

        public ConfigBase()
        {
        }

        #endregion Ctor

        // objects in the same container in general have
        // each other in "otherEnabled"
        public bool IsValid(IList<ConfigBase> otherEnabled, out ValidationResult result)
        {
            // Starts empty, so a pass with no errors returns true with an empty result.
            result = new ValidationResult();

            // Validators run in this order, and the first error found ends the check, so an
            // earlier rule's message hides any later ones.
            var validations = new ValidationConfigVisitor[]
            {
                new ValidationName(),
                new ValidationConnectionParams(),
                new ValidationLocalPort(),

                new ValidationCapMaxIp(),
                new ValidationCapMaxPeerId(),
                new ValidationCapMaxHostNameUnique(),

                new ValidationCapMaxSiteIdDuplicated(),

                new ValidationSystemGenericPeerDuplication(),
                new ValidationSystemGenericPeerRange(),

                new ValidationSystemGenericPrivacyEmpty(),
                new ValidationSystemGenericSiteDuplication(),
            };


            foreach (var v in validations)
            {
                // Binds each validator to this config first; an error raised at this point fails
                // before any sibling is visited.
                v.SetSelf(this);

                if (v.Result.HasError)
                {
                    result = v.Result;

                    return false;
                }

                // Here != is reference comparison, since no operator is overloaded. Only this
                // exact instance is skipped, and an equal copy in the list is still visited.
                var list = otherEnabled.Where(el => el != this).ToList();

                foreach (var el in list)
                {
                    // The sibling's Accept decides whether the validator sees it. The base Accept
                    // does nothing, so types that don't override it never raise an error here.
                    el.Accept(() => v);

                    if (v.Result.HasError)
                    {
                        result = v.Result;

                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing here, so a config type that doesn't override it is ignored by every
        /// visitor, including the validators in IsValid.
        /// </summary>
        public virtual void Accept(Func<IConfigVisitor> f)
        {

        }

        /// <summary>
        /// Replaces a Null or Root key with a new one and leaves any other key alone, so calling it
        /// twice keeps the first generated Id.
        /// </summary>
        public void GenerateIdIfNeeded()
        {
            if (!HasWatchKey)
            {
                Id = WatchKey.New();
            }
        }

        /// <summary>
        /// Writes the shared header before the subclass fields. Type goes out as its int value and
        /// is read back only by Create(string), not by Deserialize.
        /// </summary>
        public void Serialize(XmlElement node)
        {
            Xml_Helper.AddValue(node, NameVersion, GetVersion());
            Xml_Helper.AddValue(node, NameId, Id);
            Xml_Helper.AddValue(node, NameType, (int)Type);

            Xml_Helper.AddValue(node, NameMarkedAsDeleted, MarkedAsDeleted);

            Xml_Helper.AddValue(node, NameIsEnabled, IsEnabled);

            OnSerialize(node);
        }

        /// <summary>
        /// Writes the same header as Serialize but through Xml_Helper2. Subclasses can override
        /// OnSerialize2, which by default falls back to OnSerialize.
        /// </summary>
        public void Serialize2(XmlDocument doc, XmlElement node)
        {
            Xml_Helper2.AddValue(doc, node, NameVersion, GetVersion());
            Xml_Helper2.AddValue(doc, node, NameId, Id);
            Xml_Helper2.AddValue(doc, node, NameType, (int)Type);

            Xml_Helper2.AddValue(doc, node, NameMarkedAsDeleted, MarkedAsDeleted);

            Xml_Helper2.AddValue(doc, node, NameIsEnabled, IsEnabled);

            OnSerialize2(doc, node);
        }

        public void Deserialize(XmlElement node)
        {
            // Missing fields fall back as follows: Version to 0.0, Id to WatchKey.Null, IsDel to
            // false and IsEnbl to true. The version is handed to the subclass so it can read older
            // layouts.
            var version = Xml_Helper.GetValueVersion(node, NameVersion, new Version(0, 0));

            Id = Xml_Helper.GetXmlObjectOrDefault(node, NameId, () => WatchKey.Null);
            MarkedAsDeleted = Xml_Helper.GetSimpleValueBool(node, NameMarkedAsDeleted, false);

            IsEnabled = Xml_Helper.GetSimpleValueBool(node, NameIsEnabled, true);

            OnDeserialize(node, version);
        }

        public virtual void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            OnSerialize(node);
        }

        /// <summary>
        /// Builds a one-element document named title, fills it through Serialize and returns it as
        /// text; DeserializeXml reads such text back into an existing instance.
        /// </summary>
        public string SerializeXml(string title)
        {
            var doc = new XmlDocument();
            var node = doc.CreateElement(title);
            doc.AppendChild(node);

            Serialize(node);

            return Xml_Helper.SerializeXml(doc);
        }

        public string SerializeXml2(string title)
        {
            var doc = new XmlDocument();
            var node = doc.CreateElement(title);
            doc.AppendChild(node);

            Serialize2(doc, node);

            return Xml_Helper2.SerializeXml(doc);
        }

        public void SerializeXml2(XmlDocument doc, XmlElement node)
        {
            Serialize(node);
        }

        public void DeserializeXml(string source)
        {
            // Expects the config element to be the document's first child, the shape that
            // SerializeXml produces.
            var node = Xml_Helper.LoadXmlDocum(source).FirstChild;

            Deserialize((XmlElement)node);
        }

        /// <summary>
        /// Layout is an int32 type code, the Id, IsDel, IsEnbl, then the subclass fields. Unlike
        /// the XML form it carries no version, so reader and writer must agree on each subclass's
        /// field order.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write((int)Type);

            Id.Serialize(writer);
            writer.Write(MarkedAsDeleted);

            writer.Write(IsEnabled);

            OnSerialize(writer);
        }

        /// <summary>
        /// Starts at the Id, so the caller must already have consumed the type code, as
        /// Create(BinaryReader), the reader constructor and UpdateProperties do.
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            Id = WatchKey.FromBinary(reader);
            MarkedAsDeleted = reader.ReadBoolean();

            IsEnabled = reader.ReadBoolean();

            OnDeserialize(reader);
        }

        /// <summary>
        /// Copies the values of src, an object of the same type, into this instance through the
        /// binary form, so references to this instance stay valid. The Id stays this object's own.
        /// </summary>
        public void UpdateProperties(ConfigBase src)
        {
            // Saved because Deserialize below replaces Id with src's.
            var id = Id;

            using (var mem = new MemoryStream())
            {
                src.Serialize(new BinaryWriter(mem));

                mem.Position = 0;

                var reader = new BinaryReader(mem);

                // The type code that Serialize writes first is not part of Deserialize.
                reader.ReadInt32();

                Deserialize(reader);
            }

            Id = id;
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise the lists must match element by
        /// element, in order, using object.Equals, so [1,2] and [2,1] differ.
        /// </summary>
        public static bool EqualsList<T>(IList<T> first, IList<T> second)
        {
            if (first?.Count != second?.Count) return false;

            // The counts matched above, so if first is null then second is null too.
            if (first == null) return true;

            for (int i = 0; i < first.Count; i++)
            {
                if (!Equals(first[i], second[i])) return false;
            }

            return true;
        }

        /// <summary>
        /// Order does not matter: counts must match, and every key of first must exist in second
        /// with an equal value. With equal counts this also means the key sets are the same.
        /// </summary>
        protected bool EqualsDictionary<Tk, Tv>(IDictionary<Tk, Tv> first, IDictionary<Tk, Tv> second)
        {
            if (first?.Count != second?.Count) return false;

            if (first == null) return true;

            foreach (var kvp in first.ToList())
            {
                if (!second.TryGetValue(kvp.Key, out Tv second_val)) return false;

                if (!Equals(kvp.Value, second_val)) return false;
            }

            return true;
        }

        /// <summary>
        /// Compares only the shared header fields; subclasses chain through base.Equals and add
        /// their own.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is not ConfigBase config) return false;
            
            if (Type != config.Type) return false;

            if (Id != config.Id) return false;

            if (IsEnabled != config.IsEnabled) return false;
            if (MarkedAsDeleted != config.MarkedAsDeleted) return false;
            

            return true;
        }
    }

    /// <summary>
    /// Remembers the last config seen of each listed type. Every Visit calls VisitConfig first and
    /// then stores its argument, so an override of VisitConfig runs before the field is updated.
    /// </summary>
    public class ConfigVisitor : IConfigVisitor
    {
        public ConfigEmpty ConfigEmpty;

        public ConfigServer ConfigServer;
        public ConfigServerGhost ConfigServerGhost;

        public ConfigSystemGeneric ConfigSystemGeneric;
        public ConfigSystemGenericSite ConfigSystemGenericSite;
        public ConfigSystemGenericPeer ConfigSystemGenericPeer;

        public ConfigSlot ConfigSlot;

        public ConfigSwiftAgent ConfigSwiftAgent;

        public ConfigCapMax ConfigCapMax;
        public ConfigCapMaxElement ConfigCapMaxElement;

        public ConfigCapMaxTc ConfigCapMaxTc;
        public ConfigCapMaxVrc ConfigCapMaxVrc;
        public ConfigCapMaxDgw ConfigCapMaxDgw;
        public ConfigCapMaxPeer ConfigCapMaxPeer;

        public ConfigSystemTree ConfigSystemTree;

        public ConfigHealthSystem ConfigHealthSystem;
        
        public virtual void Visit(ConfigEmpty c)
        {
            VisitConfig(c);

            ConfigEmpty = c;
        }

        public virtual void Visit(ConfigServer c)
        {
            VisitConfig(c);

            ConfigServer = c;
        }
        public virtual void Visit(ConfigServerGhost c)
        {
            VisitConfig(c);

            ConfigServerGhost = c;
        }

        public virtual void Visit(ConfigSystemGeneric c)
        {
            VisitConfig(c);

            ConfigSystemGeneric = c;
        }

        public virtual void Visit(ConfigSystemGenericSite c)
        {
            VisitConfig(c);

            ConfigSystemGenericSite = c;
        }

        public virtual void Visit(ConfigSystemGenericPeer c)
        {
            VisitConfig(c);

            ConfigSystemGenericPeer = c;
        }

        public virtual void Visit(ConfigSlot c)
        {
            VisitConfig(c);

            ConfigSlot = c;
        }

        public virtual void Visit(ConfigSwiftAgent c)
        {
            VisitConfig(c);

            ConfigSwiftAgent = c;
        }

        public virtual void Visit(ConfigCapMax c)
        {
            VisitConfig(c);

            ConfigCapMax = c;
        }

        public virtual void Visit(ConfigCapMaxElement c)
        {
            VisitConfig(c);

            ConfigCapMaxElement = c;

            // RF site routers also go through VisitCapMaxRfSite, after ConfigCapMaxElement has
            // been set.
            if (c.SystemType == ApplicationTypes.MAX_RFSiteRouter) VisitCapMaxRfSite(c);
        }

        public virtual void Visit(ConfigCapMaxTc c)
        {
            VisitConfig(c);

            ConfigCapMaxTc = c;
        }

        public virtual void Visit(ConfigCapMaxVrc c)
        {
            VisitConfig(c);

            ConfigCapMaxVrc = c;
        }

        public virtual void Visit(ConfigCapMaxDgw c)
        {
            VisitConfig(c);

            ConfigCapMaxDgw = c;
        }

        public virtual void VisitCapMaxRfSite(ConfigCapMaxElement c)
        {

        }

        public virtual void Visit(ConfigCapMaxPeer c)
        {
            VisitConfig(c);

            ConfigCapMaxPeer = c;
        }

        /// <summary>
        /// Unlike the other overloads this one is not virtual, so a derived visitor cannot replace
        /// it.
        /// </summary>
        public void Visit(ConfigSystemTree c)
        {
            VisitConfig(c);

            ConfigSystemTree = c;
        }

        public virtual void Visit(ConfigHealthSystem c)
        {
            VisitConfig(c);

            ConfigHealthSystem = c;
        }

        /// <summary>
        /// Hook called for every visited config before its type-specific field is set; does nothing
        /// here.
        /// </summary>
        public virtual void VisitConfig(ConfigBase c)
        {

        }
    }
}
