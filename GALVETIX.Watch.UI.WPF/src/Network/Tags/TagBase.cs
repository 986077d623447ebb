/*
 * Defines the abstract tag that stands for one kind of tree element, and the factory that maps
 * each TagType value to its concrete tag class. A tag's identity is its Type. Subclasses supply it
 * through GetTagType, the Type getter caches it, and equality and hashing use only that value;
 * TagRefComparer compares by reference instead. Serialization writes just the Type, as a long,
 * under an element named by the caller. Create(string) reads that value back and builds a fresh
 * instance through the private Create(TagType) switch, which Copy also uses. Create(TagBase) turns
 * a tag into an ActionSetDescriptor listing the actions offered for its type.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.Model.Collections;
using GALVETIX.Watch.UI.WPF.Network.Actions;
using GALVETIX.Watch.UI.WPF.Network.Controls.ActionSelector;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using GALVETIX.Tree.WPF.ViewModel;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>
    /// Базовый класс элемента дерева
    /// </summary>
    [XmlInclude(typeof(TagBase))]
    public abstract class TagBase : IEquatable<TagBase>, ITreeElement, ISerializeXml
    {
        /// <summary>
        /// Имя
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Cached tag type. The Type getter fills it from GetTagType while it still equals
        /// TagType.Default, and the setter lets DeserializeXml overwrite it.
        /// </summary>
        private TagType m_type =0;

        /// <summary>
        /// Тип
        /// </summary>
        abstract protected TagType GetTagType();
        public TagType Type
        {
            get {
                // Lazy lookup: for a TagUser the first read calls GetTagType and stores User, and
                // later reads return the cached value. For TagDefault the stored value stays
                // Default, so GetTagType runs on every read.
                if (m_type == TagType.Default)
                    m_type = GetTagType();
                return m_type;
            }
            // A value set here replaces what GetTagType would give, and setting TagType.Default
            // makes the next read ask the subclass again.
            set => m_type = value;
        }

        /// <summary>
        /// Проверка вхождения строки поиска
        /// </summary>
        /// <param name="searh"></param>
        /// <returns></returns>
        public virtual bool SearchTest(string searh)
        {
            // The base accepts every search string, including null or empty, so a tag passes the
            // filter unless a subclass overrides this.
            return true;
        }

        /// <summary>
        /// Создание объекта на основе данных сериализации
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public static TagBase Create(string xml) => Create((TagType)Xml_Helper.GetValueLong(Xml_Helper.LoadXmlDocum(xml).FirstChild,"Type",0));

        /// <summary>
        /// Проверка нахождения элемента в логической ветви
        /// </summary>
        /// <param name="other"></param>
        /// <param name="comparer"></param>
        /// <returns></returns>
        public bool IsLogicChildOf(TagBase other, IEqualityComparer<TagBase> comparer)
        {
            // The answer comes from the shared view tree held by LogicTree.Default, so it depends
            // on that global state rather than on any tree this tag was placed in.
            return LogicTree.LogicTree.Default.DefaultTreeForView.IsAchildOfB(this, other, comparer);
        }

        /// <summary>
        /// Builds a new instance from Type only, so Actions and any subclass state are not carried
        /// over. A Type with no case in the factory switch, such as SiteWithSlots, throws
        /// ArgumentException.
        /// </summary>
        public TagBase Copy() => Create(Type);

        /// <summary>
        /// отображение
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Сравнение элементов
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(TagBase other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;
            // Equality is by Type alone, so two separate TagPeer instances are equal; use
            // TagRefComparer when identity matters.
            return Type == other.Type;
        }
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The object overload also requires the same runtime class before it compares Type.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((TagBase)obj);
        }

        public override int GetHashCode()
        {
            // Hash matches Equals: equal Types give equal hashes, e.g. every ServerWatch tag
            // hashes to (int)TagType.ServerWatch.
            return (int)Type;
        }

        /// <summary>
        /// Сериализация
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public virtual string SerializeXml(string title)
        {
            XmlDocument xml_doc = new XmlDocument();
            // The root element takes the caller's title, and only Type is stored, as a long child
            // value named Type that DeserializeXml and Create(string) read back.
            var el = xml_doc.CreateElement(title);
            xml_doc.AppendChild(el);
            Xml_Helper.AddValue(el, "Type", (long)Type);
            return Xml_Helper.SerializeXml(xml_doc);
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        /// <param name="xml"></param>
        public virtual void DeserializeXml(string xml)
        {
            var node = Xml_Helper.LoadXmlDocum(xml).FirstChild;
            // Reads the first node's Type value, using 0 when it is absent, and overwrites the
            // cached Type.
            Type = (TagType)Xml_Helper.GetValueLong(node,"Type",0);
        }

        /// <summary>
        /// Maps each TagType to its concrete class and returns a new instance on each call. Values
        /// with no case reach default and throw, and Copy and Create(string) pass that exception
        /// on.
        /// </summary>
        private static TagBase Create(TagType type)
        {
            switch (type)
            {
                case TagType.ControllerTrunking:
                    return new TagControllerTrunking();
                case TagType.ControllerXRC:
                    return new TagControllerXRC();
                case TagType.ControllerXRCWithSlots:
                    return new TagControllerXRCWithSlots();
                case TagType.DataGatewayMax:
                    return new TagDataGatewayMax();
                case TagType.Default:
                    return new TagDefault();
                case TagType.Enterprise:
                    return new TagEnterprise();
                case TagType.MonitoringNetwork:
                    return new TagMonitoringNetwork();
                case TagType.Peer:
                    return new TagPeer();
                case TagType.LinkEstablishSite:
                    return new TagLinkEstablishSite();
                case TagType.PeerSite0:
                    return new TagPeerFromSite0();
                case TagType.RfSiteMax:
                    return new TagRfSiteMax();
                case TagType.RoipAny:
                    return new TagRoipAny();
                case TagType.RoipFS1000:
                    return new TagRoipFS1000();
                case TagType.RoipSwiftAgent:
                    return new TagRoipSwiftAgent();
                case TagType.ServerWatch:
                    return new TagServerWatch();
                case TagType.SiteAny:
                    return new TagSiteAny();
                case TagType.SystemAny:
                    return new TagSystemAny();
                case TagType.SystemCapacityMax:
                    return new TagSystemCapacityMax();
                case TagType.SystemCapacityPlus:
                    return new TagSystemCapacityPlus();
                case TagType.SystemConnectPlus:
                    return new TagSystemConnectPlus();
                case TagType.SystemErdm:
                    return new TagSystemErdm();
                case TagType.SystemGaldezo:
                    return new TagSystemGaldezo();
                case TagType.SystemGaldezoWithSlots:
                    return new TagSystemGaldezoWithSlots();
                case TagType.SystemLcp:
                    return new TagSystemLcp();
                case TagType.User:
                    return new TagUser();
                case TagType.VrcGateway:
                    return new TagVrcGateway();
                case TagType.RepeaterSlot:
                    return new TagRepeaterSlot();
                case TagType.Folder:
                    return new TagFolder();
                default:
                    throw new ArgumentException("type: " + type);
            }
        }

        /// <summary>
        /// Builds the actions offered for a tag: Peer gets FindOnMap, ServerWatch gets Connect,
        /// Disconnect, Delete and Hide, the listed types get none, and any other type throws
        /// ArgumentException. The descriptor's name and id come from tag.Name and (int)tag.Type.
        /// </summary>
        public static ActionSetDescriptor Create(TagBase tag)
        {
            if (tag is null)
                throw new ArgumentNullException(nameof(tag));
            // Empty descriptor returned by every case that offers no actions; the Peer and
            // ServerWatch cases build their own instead.
            var result = new ActionSetDescriptor(tag.Name,(int)tag.Type,  Array.Empty<ActionDescriptor>());
            switch (tag.Type)
            {
                case TagType.Peer:
                    return new ActionSetDescriptor(tag.Name, (int)tag.Type,
                    new[]
                    {
                        new ActionDescriptor((int) ActionType.FindOnMap, Resources.FindOnMap)
                    });
                case TagType.ServerWatch:
                    return new ActionSetDescriptor(tag.Name, (int)tag.Type, 
                    new[]
                    {
                        new ActionDescriptor((int) ActionType.Connect, Resources.Cmd_Connect),
                        new ActionDescriptor((int) ActionType.Disconnect, Resources.Cmd_Disconnect),
                        new ActionDescriptor((int) ActionType.Delete, Resources.txtDelete),
                        new ActionDescriptor((int) ActionType.Hide, Resources.txtHide)
                    });
                    
                // Types with no actions. A type missing from this list, such as
                // ControllerXRCWithSlots, falls through to default and throws, even though the
                // factory can build it.
                case TagType.ControllerTrunking:
                case TagType.ControllerXRC:
                case TagType.DataGatewayMax:
                case TagType.Default:
                case TagType.Enterprise:
                case TagType.LinkEstablishSite:
                case TagType.RfSiteMax:
                case TagType.RoipFS1000:
                case TagType.RoipSwiftAgent:
                case TagType.SiteAny:
                case TagType.MonitoringNetwork:
                case TagType.SystemAny:
                case TagType.SystemCapacityMax:
                case TagType.SystemCapacityPlus:
                case TagType.SystemConnectPlus:
                case TagType.SystemErdm:
                case TagType.SystemGaldezo:
                case TagType.SystemLcp:
                case TagType.RoipAny:
                case TagType.User:
                case TagType.VrcGateway:
                case TagType.Folder:
                case TagType.RepeaterSlot:
                case TagType.PeerSite0:
                case TagType.SystemGaldezoWithSlots:
                    
                        
                        return result;
                default:
                    throw new ArgumentException("Unknown tag type: " + tag.Type);
            }
        }

        private static readonly IEqualityComparer<TagBase> _comparer = new TagBaseEqualityComparer();

        public static IEqualityComparer<TagBase> TagRefComparer => _comparer;

        /// <summary>
        /// сравнение объектов по ссылке
        /// </summary>
        private class TagBaseEqualityComparer : IEqualityComparer<TagBase>
        {
            /// <summary>
            /// Identity comparison: two TagPeer instances are distinct here, though Equals calls
            /// them equal.
            /// </summary>
            public bool Equals(TagBase x, TagBase y) => ReferenceEquals(x, y);

            /// <summary>
            /// Hashing by Type keeps a reference in one bucket, since one object has one Type.
            /// Distinct tags of the same type share a bucket and are then told apart by reference.
            /// </summary>
            public int GetHashCode(TagBase obj) => (int)obj.Type;                
        }

        /// <summary>
        /// Per-instance list that SerializeXml, DeserializeXml and Copy do not touch.
        /// </summary>
        public ObservableList<ActionInfo> Actions { get; } = new ObservableList<ActionInfo>();
    }
}
