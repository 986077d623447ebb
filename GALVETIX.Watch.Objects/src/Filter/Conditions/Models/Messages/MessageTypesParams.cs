/*
 * Keeps the message classes a filter condition lets through, with a checked or unchecked state for
 * each subclass, keyed by class and held in insertion order. The constructors and ResetValues fill
 * the set from one of the static presets, chosen by the selected class, while Set narrows it to
 * one class with one subclass. Passed answers whether a given class and subclass pass, and
 * AllowAll and IsAllUncheked summarise the checked state. The binary form stores the selected
 * class and every node, but an XML load only reapplies saved subclass state to classes already
 * held, so saved classes that are not held are dropped.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml;

using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Materials.Infrastructure.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages.Types;
using GALVETIX.Watch.Objects.NotifyMessages;
using static GALVETIX.Common.Helpers.Xml_Helper;
#endregion

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages
{
    public class MessageTypesParams : ModelItem
    {
        /// <summary>
        /// Null means no specific class was chosen; the value picks the preset in ResetValues and
        /// is handed to each node read from binary.
        /// </summary>
        private NotifyClass? m_selectedNotifyClass;

        /// <summary>
        /// Keyed by NotifyClass with NotifyClassNode values; OrderedDictionary keeps insertion
        /// order, which sets the order of Classes, serialization and Equals, and Add throws on a
        /// repeated class.
        /// </summary>
        private OrderedDictionary m_classes = new OrderedDictionary();

        public MessageTypesParams (NotifyClass? notifyClass, bool allClasses = false)
        {
            // With allClasses the selection is stored as null, yet the preset below is still
            // picked from notifyClass; for example, (RCM, true) holds only the RCM node but later
            // resets to BasicClasses.
            m_selectedNotifyClass = allClasses ? (NotifyClass?)null : notifyClass;

            NotifyClassNode[] classes;
            // TextMessages gets only the Sms node; null and any other class get the full
            // BasicClasses list.
            if(notifyClass == NotifyClass.RCM)
                classes = RcmClasses;
            else if(notifyClass == NotifyClass.Voice)
                classes = VoiceClasses;
            else if(notifyClass == NotifyClass.TextMessages)
                classes = new[] { Sms };
            else
                classes = BasicClasses;

            m_classes.Clear();
            foreach (NotifyClassNode item in classes)
                m_classes.Add(item.Class, item);
        }

        public MessageTypesParams() : this(null, true)
        { }

        public MessageTypesParams (BinaryReader reader)
        {
            Deserialize(reader);
        }

        public MessageTypesParams (MessageTypesParams source)
        {
            this.UpdateProperties(source);
        }

        public MessageTypesParams(XmlElement rootNode)
        {
            Deserialize(rootNode);
        }

        /// <summary>
        /// Each read builds new node instances, so callers can change the returned nodes without
        /// affecting other holders.
        /// </summary>
        public static NotifyClassNode[] BasicClasses => new List<NotifyClassNode>
        {
            new VoiceClassNode(),
            new GpsClassNode(),
            new ArsClassNode(),
            new TlmClassNode(),
            new TmsClassNode(),
            new SysClassNode(),
            new RcmClassNode(),
            new OptionBoardClassNode()
        }.ToArray();

        public static NotifyClassNode[] RcmClasses => new NotifyClassNode[]
        {
            new RcmClassNode()
        };

        public static NotifyClassNode[] VoiceClasses => new NotifyClassNode[]
        {
            new VoiceClassNode(true)
        };

        /// <summary>
        /// A text-message node whose subclasses are replaced by exactly two entries:
        /// acknowledgement failures unchecked and text messages checked.
        /// </summary>
        public static NotifyClassNode Sms
        {
            get
            {
                var node = new TmsClassNode();
                node.SubClasses.Clear();
                node.SubClasses.Add(NotifySubClass.TMS_AcknowledgementFailure, false);
                node.SubClasses.Add(NotifySubClass.TMS_TextMessage, true);
                return node;
            }
        }

        /// <summary>
        /// Values come out in insertion order; OfType skips any entry that is not a
        /// NotifyClassNode.
        /// </summary>
        public IEnumerable<NotifyClassNode> Classes => m_classes.Values.OfType<NotifyClassNode>();

        public override ModelItemType GetObjType()
        {
            return ModelItemType.Messages;
        }

        #region Binary Data

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // Layout after the base data is a presence flag, the selected class as an int when
            // present, the node count, then each node in order; Deserialize reads the same
            // sequence.
            writer.Write(m_selectedNotifyClass.HasValue);
            if (m_selectedNotifyClass.HasValue)
                writer.Write((int)m_selectedNotifyClass.Value);

            writer.Write(m_classes.Count);
            foreach (var item in Classes)
                item.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            // When the flag is false the current selection is left as it is rather than cleared.
            if (reader.ReadBoolean())
                m_selectedNotifyClass = (NotifyClass)reader.ReadInt32();

            m_classes.Clear();
            int counter = reader.ReadInt32();
            for (int i = 0; i < counter; i++)
            {
                // The selection is passed to the node factory, and a class repeated in the stream
                // makes Add throw.
                var notifyNode = NotifyClassNode.CreateFromBinary(reader, m_selectedNotifyClass);
                m_classes.Add(notifyNode.Class, notifyNode);
            }
        }

        #endregion

        #region XML Data

        public override void OnSerialize(XmlNode rootNode)
        {
            rootNode.AddListOfObjects("NotifyClasses", Classes);
        }

        public override void OnDeserialize(XmlNode rootNode)
        {
            // Maps each saved class to a copy of its subclass states; a class saved twice makes
            // ToDictionary throw.
            var tempMsgLoadLib = rootNode.GetValuesObjectList("NotifyClasses", NotifyClassNode.Create).ToDictionary(
                item => item.Class,
                item => item.SubClasses.ToDictionary(itemSubClass => itemSubClass.Key, itemSubClass => itemSubClass.Value));

            // Take a copy of the classes currently held and apply the saved subclass state from tempMsgLoadLib to each of them.
            var tempUserAddedTypesToLibrary = m_classes.Cast<DictionaryEntry>().Select(@class => @class.Value as NotifyClassNode).ToList();

            // Only classes already held are kept, in their current order; saved classes not held
            // here are ignored.
            m_classes.Clear();
            foreach (var item in tempUserAddedTypesToLibrary)
            {
                // For a class with no saved entry, FirstOrDefault yields a default pair whose
                // Value is null, so the node gets an empty dictionary instead.
                item.UpdateSubClasses(
                    tempMsgLoadLib
                        .FirstOrDefault(el => el.Key == item.Class)
                        .Value
                    ?? new Dictionary<NotifySubClass, bool>());

                m_classes.Add(item.Class, item);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// True only when every subclass of every class is checked; with no classes or no
        /// subclasses it is true, and so is IsAllUncheked.
        /// </summary>
        public bool AllowAll
        {
            get
            {
                foreach (var item in Classes)
                {
                    foreach (var subitem in item.SubClasses)
                        if (!subitem.Value)
                            return false;
                }

                return true;
            }
        }

        public bool IsAllUncheked
        {
            get
            {
                foreach (var item in Classes)
                {
                    foreach (var subitem in item.SubClasses)
                        if (subitem.Value)
                            return false;
                }

                return true;
            }
        }

        #endregion

        /// <summary>
        /// Replaces the whole set with one new node whose only subclass is the given one, checked;
        /// a class outside the switch leaves the set empty, and the selected class is not changed.
        /// </summary>
        public void Set(NotifyClass @class, NotifySubClass subclass)
        {

            m_classes.Clear();
            NotifyClassNode item = null;
            switch (@class)
            {
                case NotifyClass.Location:
                    item = new GpsClassNode();
                    break;
                case NotifyClass.OptionBoard:
                    item = new OptionBoardClassNode();
                    break;
                case NotifyClass.Registration:
                    item = new ArsClassNode();
                    break;
                case NotifyClass.System:
                    item = new SysClassNode();
                    break;
                case NotifyClass.Telemetry:
                    item = new TlmClassNode();
                    break;
                case NotifyClass.TextMessages:
                    item = new TmsClassNode();
                    break;
                case NotifyClass.RCM:
                    item = new RcmClassNode();
                    break;
                case NotifyClass.Voice:
                    item = new VoiceClassNode();
                    break;
            }

            if (item != null)
            {
                item.SubClasses.Clear();
                item.SubClasses.Add(subclass, true);
                m_classes.Add(item.Class, item);
            }

        }
        /// <summary>
        /// After Set(Location, s), Passed(Voice, s) is false because Voice is not held. A held node
        /// that includes all subclasses passes any subclass; otherwise the subclass must be present
        /// and checked.
        /// </summary>
        public bool Passed(NotifyClass @class, NotifySubClass subclass)
        {
            if (!m_classes.Contains(@class)) return false;
            var node = (NotifyClassNode)m_classes[@class];
            if (node.AllSubClassesIncluded) return true;
            return node.SubClasses.ContainsKey(subclass) && node.SubClasses[subclass];
        }

        #region Override Methods

        public override bool Equals(object o)
        {
            MessageTypesParams item = o as MessageTypesParams;

            if (item == null)
            {
                return false;
            }

            if (m_classes == null && item.m_classes == null)
            {
                return true;
            }

            // Nodes are compared pairwise in order with RawEquals, so the same nodes in another
            // order are unequal; the selected class is not compared.
            return Classes.SequenceEqual(item.Classes, CompareHelper.Create<NotifyClassNode> (x => x.GetHashCode(),
                                                                                                        (a, b) => a.RawEquals(b)));
        }

        public override void ResetValues()
        {
            NotifyClassNode[] classes;
            // Only RCM and Voice get narrowed presets; TextMessages, null and every other class
            // reset to BasicClasses.
            switch (m_selectedNotifyClass)
            {
                case NotifyClass.RCM:
                    classes = RcmClasses;
                    break;
                case NotifyClass.Voice:
                    classes = VoiceClasses;
                    break;
                default:
                    classes = BasicClasses;
                    break;
            }

            m_classes.Clear();
            foreach (var item in classes)
                m_classes.Add(item.Class, item);
        }

        #endregion
    }
}
