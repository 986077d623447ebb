/*
 * Holds a named tree of TagBase values together with a flat set of its tags for quick membership
 * tests. Every constructor and the Tree setter build that set from the tree's AllChildren values,
 * so it reflects the tree at that moment. XML persistence goes through ConfigBase's hooks.
 * OnSerialize writes Name and the tree via XmlSerializer<TagBase>, and OnDeserialize rebuilds the
 * tree with TagBase.Create as the node factory. Name and IsReadOnly raise PropertyChanged when
 * they change, and the binary hooks throw NotImplementedException.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Tree.Model.TreeCollection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.Model.TreeCollection.Serialization;
using GALVETIX.Watch.Objects.Config.Base;

using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    /// <summary>Описывает иерархию элементов видимых в дереве.</summary>
    public class TreeBlueprint : ConfigBase, INotifyPropertyChanged 
    {
        private string m_name;
        private ITree<TagBase> m_tree;
        private bool m_isReadOnly;

        /// <summary>
        /// Snapshot of the tree's tags, rebuilt when Tree is replaced; it is not refreshed when
        /// the tree changes.
        /// </summary>
        private HashSet<TagBase> m_tags;
        /// <summary>
        /// Assigned once per instance and never written by OnSerialize, so a blueprint loaded from
        /// XML gets a new Id.
        /// </summary>
        private Guid m_id = Guid.NewGuid(); 

        public override ConfigType Type { get; }

        public Guid Id => m_id;

        /// <summary>Конструктор инициализирующий.</summary>
        /// <param name="name"> Имя дерева. </param>
        /// <param name="tree"> Иерархия дерева. </param>
        public TreeBlueprint(string name, ITree<TagBase> tree)
        {
            // Blank names are rejected, e.g. "  " throws; neither the Name setter nor
            // OnDeserialize applies this check.
            if (string.IsNullOrWhiteSpace(name))
                throw new ArgumentException("name");
            if (tree == null)
                throw new ArgumentNullException("tree");
            m_name = name;
            m_tree = tree;
            m_tags = tree.AllChildren.Values.ToHashSet();  
        }

        public static TreeBlueprint CreateEmpty(string name)
        {
            return new TreeBlueprint(name, NodeTree<TagBase>.NewTree());
        }

        /// <summary>Конструктор десериализации.</summary>
        public TreeBlueprint(string xml)
        {   
            // The tag set is built after deserialization, because OnDeserialize assigns m_tree
            // directly and leaves m_tags unset.
            DeserializeXml(xml);
            m_tags = m_tree.AllChildren.Values.ToHashSet();
        }

        public TreeBlueprint(XmlElement node)
        {
            Deserialize(node);
            m_tags = m_tree.AllChildren.Values.ToHashSet();
        }

        public bool ContainsTag(TagBase tag)
        {
            // Membership uses TagBase equality, which compares Type only, so a fresh TagUser is
            // found if the tree holds any User tag.
            return m_tags.Contains(tag);
        }

        public bool ContainsTags(IEnumerable<TagBase> tags)
        {
            // True when at least one tag is present. An empty sequence gives false, and the loop
            // visits every tag without stopping early.
            var result = false;
            foreach (var tag in tags)
            {
                result |= ContainsTag(tag);
            }
            return result; 
        }

        #region Data

        /// <summary>Имя дерева. </summary>
        public string Name
        {
            get => m_name;
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>Иерархия дерева. </summary>
        public ITree<TagBase> Tree
        {
            get => m_tree;
            // Assigning a new tree rebuilds m_tags and raises no PropertyChanged.
            set
            {
                m_tree = value;
                // A null tree leaves m_tree null and the tag set empty, so ContainsTag then
                // returns false for every tag.
                m_tags = value?.AllChildren.Values.ToHashSet() ?? new HashSet<TagBase>();
            }
        }

        /// <summary>
        /// Flag indicating configuration visible mode by user.
        /// If true then only  users with specific privileges can change configuration .
        /// </summary>
        public bool IsReadOnly
        {
            get => m_isReadOnly;
            set
            {
                
                if (m_isReadOnly != value)
                {
                    m_isReadOnly = value;
                    OnPropertyChanged();
                }
            }
            
        }

        

        #endregion Data
#pragma warning disable CS0067
        public event EventHandler Changed;
#pragma warning restore
        /// <summary>
        /// Raises Changed with EventArgs.Empty. Nothing in this class calls it, so callers decide
        /// when an edit counts as a change.
        /// </summary>
        public void FireChangedEvent()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }


        #region Serialization

        public override Version GetVersion()
        {
            return new Version(1, 0);
        }

        public override void OnSerialize(XmlNode node)
        {
            // Only Name and the tree are written, so IsReadOnly comes back false after loading.
            Xml_Helper.AddValue(node, "Name", Name);
            Xml_Helper.AddXmlObject(node, new XmlSerializer<TagBase>(m_tree).SerializeXml("Tree"));
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            // A missing Name loads as an empty string, and setting it through the property may
            // raise PropertyChanged.
            Name = Xml_Helper.GetValueStr(node, "Name", "");
            var Serializer = new XmlSerializer<TagBase>(TagBase.Create);           
            
            Serializer.DeserializeXml(Xml_Helper.GetXmlObject(node, "Tree"));
            // Assigns the field, not the Tree property, so m_tags is not rebuilt here; the XML
            // constructors rebuild it afterwards.
            m_tree = Serializer.Tree;
        }

        protected override void OnSerialize(System.IO.BinaryWriter writer)
        {
            throw new NotImplementedException();
        }

        protected override void OnDeserialize(System.IO.BinaryReader reader)
        {
            throw new NotImplementedException();
        }
        #endregion Serialization
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
   
}
