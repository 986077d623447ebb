/*
 * Model item holding the filter rule tree of ConfigItem nodes plus two flags, IsSetAllowed and
 * IsShowNotification. XML output stores the tree through the tree library's XmlSerializer and
 * writes the flags as named elements. Reading rebuilds the nodes with ConfigItem.Create and falls
 * back to the built-in default tree when none is produced. The binary form is just that XML text,
 * written as one length-prefixed string.
 */
using GALVETIX.Common.Helpers;

using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.Model.TreeCollection.Serialization;

using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules
{
    /// <summary>
    /// Класс предназначен для реализации модели данных, 
    /// хранящих параметры валидности данных.
    /// </summary>
    public class FilterRules : ModelItem
    {
		public FilterRules()
		{

		}

        public FilterRules(ITree<ConfigItem> data)
        {
            this.Data = data;
        }

        public FilterRules(System.IO.BinaryReader br)
        {
            this.Deserialize(br);
        }

        public ITree<ConfigItem> Data
        { get; set; }

        public bool IsSetAllowed 
        { get; set; } = true;

        public bool IsShowNotification
        { get; set; }

        /// <summary>
        /// Builds the default tree: a NULL root with a NewObject child, which has a Notify child
        /// and a checked MoveToAllowed child that holds its own Notify.
        /// </summary>
        private static ITree<ConfigItem> CreateDefault ()
        {
            ITree<ConfigItem> defaultData = NodeTree<ConfigItem>.NewTree();

            defaultData.Root.Data = new ConfigItemNull();

            var newObj = defaultData.Root.AddChild(new ConfigItemAction(ConfigItemAction.ActionType.NewObject));
            newObj.AddChild(new ConfigItemAction(ConfigItemAction.ActionType.Notify));
            var allow = newObj.AddChild(new ConfigItemAction(ConfigItemAction.ActionType.MoveToAllowed));
            allow.SetIsCheckedSilently(true);
            allow.SetIsCheckedUpAndDown(true);
            allow.AddChild(new ConfigItemAction(ConfigItemAction.ActionType.Notify));

            return defaultData;
        }

        public static FilterRules Default
        {
            get
            {
                // Each access builds a new tree, so callers never share one Default instance.
                return new FilterRules(CreateDefault());
            }
        }

        public override ModelItemType GetObjType()
        {
            return ModelItemType.RuleOptions;
        }

        public override void OnSerialize(System.Xml.XmlNode node)
        {
            new XmlSerializer<ConfigItem>(this.Data).SerializeXml((System.Xml.XmlElement)node);
            node.AddValue($"{nameof(IsSetAllowed)}", IsSetAllowed);
            node.AddValue($"{nameof(IsShowNotification)}", IsShowNotification);
        }

        public override void OnDeserialize(System.Xml.XmlNode node)
        {
            // ConfigItem.Create is passed as the factory that turns each stored node back into a
            // ConfigItem.
            var xmlRes = new XmlSerializer<ConfigItem>(ConfigItem.Create);
            xmlRes.DeserializeXml(node);
            this.Data = xmlRes.Tree?? CreateDefault();

            // The current values act as defaults, so a missing element keeps IsSetAllowed true on
            // a new instance.
            this.IsSetAllowed = node.GetSimpleValueBool(nameof(IsSetAllowed), this.IsSetAllowed);
            this.IsShowNotification = node.GetSimpleValueBool(nameof(IsShowNotification), this.IsShowNotification);
        }

        public override void Serialize(System.IO.BinaryWriter writer)
        {
            // BinaryWriter.Write(string) prefixes the text with its length, and ReadString in
            // Deserialize relies on that to read exactly this text back.
            writer.Write(this.SerializeXml("BinaryStr"));
        }

        public override void Deserialize(System.IO.BinaryReader reader)
        {
            this.DeserializeXml(reader.ReadString());
        }
    }
}
