/*
 * Stores, for one notification class, which of its subclasses are shown (true) or hidden (false).
 * The factories read the class tag and build the matching concrete node through CreateObject. That
 * node's constructor seeds SubClasses with a default set, and the stored flags are then laid over
 * it. The binary layout is the class as an int, the entry count, then each key as an int followed
 * by its flag as a bool. XML uses a NotifyClass element and a SubClasses list of ID/IsChecked
 * entries. Because SortedDictionary keeps keys ordered, both outputs list entries in a stable
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages.Types;
using GALVETIX.Watch.Objects.NotifyMessages;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages
{
    public abstract class NotifyClassNode : ISerializableObject, ISerializeXml
    {
        private NotifyClass m_class;

        public NotifyClass Class 
        { 
            get 
            { 
                return m_class; 
            } 
        }

        private SortedDictionary<NotifySubClass, bool> m_subClasses = new SortedDictionary<NotifySubClass, bool>();

        /// <summary>
        /// Состояния подклассов
        /// </summary>
        /// <remarks>
        /// Key - <see cref="NotifySubClass"/>.
        /// 
        /// Value - состояние.
        ///     true - уведомление этого подкласса показывается,
        ///     false - уведомление этого подкласса не показывается.
        /// </remarks>
        public SortedDictionary<NotifySubClass, bool> SubClasses 
        { 
            get
            { 
                return m_subClasses; 
            }
            set
            { 
                m_subClasses = value;
            }
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public NotifyClassNode()
        { }

        public static NotifyClassNode Create(XmlNode node)
        {
            NotifyClass @class = Xml_Helper.GetValueEnum<NotifyClass>(node, "NotifyClass", default(NotifyClass));

            // Passing a null selected class means a Voice node built on this path always gets its
            // full default set, never the queued one.
            NotifyClassNode res = CreateObject(@class, default(NotifyClass?));
            res.Deserialize(node, @class);

            return res;
        }

        public static NotifyClassNode CreateFromBinary(BinaryReader reader, NotifyClass? selectedNotifyClass = default(NotifyClass?))
        {
            // The class tag is consumed here and handed to Deserialize(reader, class), which then
            // reads only the count and the entries.
            NotifyClass @class = (NotifyClass)reader.ReadInt32();

            NotifyClassNode res = CreateObject(@class, selectedNotifyClass);
            res.Deserialize(reader, @class);

            return res;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        protected NotifyClassNode(NotifyClass @class)
        {
            m_class = @class;
        }

        /// <summary>
        /// Определить выбраны ли все подклассы
        /// </summary>
        public bool AllSubClassesIncluded
        {
            get
            {
                // On an empty map this returns true, while AnySubClassesIncluded returns false.
                return SubClasses.Values.All(x => x);
            }
        }

        /// <summary>
        /// Определить выбран ли хотобы один подкласс
        /// </summary>
        public bool AnySubClassesIncluded
        {
            get
            {
                return SubClasses.Values.Any(x => x);
            }
        }

        /// <summary>
        /// Обновление состояний подклассов
        /// </summary>
        public void UpdateSubClasses(Dictionary<NotifySubClass, bool> checkedSubClasses)
        {
            // A copy is taken because SubClasses is cleared and refilled while its old contents
            // are walked.
            Dictionary<NotifySubClass, bool> tmp = SubClasses.ToDictionary(subClass => subClass.Key, subClass => subClass.Value);            
            SubClasses.Clear();

            // The key set stays the same: keys present in the argument take its flag, other keys
            // become false, and argument keys not already here are ignored. For example, {A:true,
            // B:true, C:false} updated with {A:false, C:true, D:true} becomes {A:false, B:false,
            // C:true}.
            foreach (KeyValuePair<NotifySubClass, bool> subClass in tmp)
            {
                if (checkedSubClasses.ContainsKey(subClass.Key))
                {
                    var val = checkedSubClasses.FirstOrDefault(el => el.Key == subClass.Key);
                    SubClasses.Add(subClass.Key, val.Value);
                }
                else
                {
                    SubClasses.Add(subClass.Key, false);
                }
            }
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write((int)m_class);

            // The count comes before the pairs so Deserialize knows how many to read.
            writer.Write(SubClasses.Count);
            foreach (KeyValuePair<NotifySubClass, bool> kvp in SubClasses)
            {
                writer.Write((int)kvp.Key);
                writer.Write(kvp.Value);
            }     
        }

        public void Deserialize(BinaryReader reader)
        {
            // Reads the class tag first, matching the order in which Serialize writes it.
            Deserialize(reader, (NotifyClass)reader.ReadInt32());
        }

        public void Deserialize(BinaryReader reader, NotifyClass @class)
        {
            m_class = @class;

            int count = reader.ReadInt32();
            for (int i = 0; i < count; ++i)
            {
                NotifySubClass subClass = (NotifySubClass)reader.ReadInt32();
                bool value = reader.ReadBoolean();

                // Only subclasses seeded by the concrete constructor are updated; other entries
                // are still read and then dropped, which keeps the stream position correct.
                if (SubClasses.ContainsKey(subClass))
                {
                    SubClasses[subClass] = value;
                }
            }
        }

        public void Serialize(XmlElement rootNode)
        {
            rootNode.AddValue("NotifyClass", m_class);

            rootNode.AddListOfObjects("SubClasses", SubClasses, (XmlNode node, KeyValuePair<NotifySubClass, bool> pair) =>
            {
                node.AddValue("ID", pair.Key);
                node.AddValue("IsChecked", pair.Value);
            });
        }

        public void Deserialize(XmlNode rootNode, NotifyClass @class)
        {
            m_class = @class;

            foreach (var subClass in rootNode.GetValuesObjectList("SubClasses", delegate (XmlNode node)
            {
                NotifySubClass id = node.GetValueEnum("ID", NotifySubClass.SYS_Unknown);
                bool value = node.GetSimpleValueBool("IsChecked", false);

                return new KeyValuePair<NotifySubClass, bool>(id, value); ;
            }))
            {
                // Unlike the binary path, the indexer adds keys that were not seeded, and an entry
                // with no ID is stored as SYS_Unknown.
                SubClasses[subClass.Key] = subClass.Value;
            }
        }

        public string SerializeXml(string title)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement(title);
            doc.AppendChild(root);
            
            Serialize(root);

            return doc.SerializeXml();
        }

        public void DeserializeXml(string xml)
        {
            // Only the document's first child is read; the class tag updates m_class, but this
            // instance's concrete type and seeded keys stay as they are.
            XmlNode root = Xml_Helper.LoadXmlDocum(xml).FirstChild;

            NotifyClass @class = root.GetValueEnum<NotifyClass>("NotifyClass", default(NotifyClass));
            
            Deserialize(root, @class);
        }

        private static NotifyClassNode CreateObject(NotifyClass @class, NotifyClass? selectedNotifyClass)
        {
            switch (@class)
            {
                case NotifyClass.Location:
                    return new GpsClassNode();
                case NotifyClass.OptionBoard:
                    return new OptionBoardClassNode();
                case NotifyClass.Registration:
                    return new ArsClassNode();
                case NotifyClass.System:
                    return new SysClassNode();
                case NotifyClass.RCM:
                    return new RcmClassNode();
                case NotifyClass.Telemetry:
                    return new TlmClassNode();
                case NotifyClass.TextMessages:
                    return new TmsClassNode();
                case NotifyClass.Voice:

                    // A Voice node gets the reduced queued set only when the selected class is
                    // Voice; otherwise it gets every Voice_ subclass.
                    if (selectedNotifyClass == NotifyClass.Voice)
                    {
                        return new VoiceClassNode(true);
                    }

                    return new VoiceClassNode();

                default:
                    // Any class value without a case, including values cast from unexpected ints,
                    // throws ArgumentException.
                    throw new ArgumentException("unknown class: " + @class.ToString());
            }
        }
    }
}
