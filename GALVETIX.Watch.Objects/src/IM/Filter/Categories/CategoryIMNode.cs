/*
 * Holds one incident category together with on/off flags for its subcategories, and converts that
 * state to and from a binary stream and XML. Each concrete subclass fixes the category and seeds
 * its allowed subcategories in its constructor, with every flag switched on. The static Create
 * overloads first read the category and let CreateObject pick the matching subclass. They then
 * pass the rest of the input to Deserialize, which only overwrites flags for subcategories the
 * subclass already seeded. Keys read from input that the subclass does not know are dropped, and
 * seeded keys missing from the input keep their seeded value.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;


namespace GALVETIX.Watch.Objects.IM.Filter.Categories
{
	public abstract class CategoryIMNode : ISerializableObject, ISerializeXml
	{
		public IncidentCategory Category { get { return this.m_category; } }
		private IncidentCategory m_category;

		/// <summary>
		/// Sorted by subcategory value, so Serialize writes pairs in key order; the key set is
		/// fixed by the subclass constructor, and the deserializers never add to it.
		/// </summary>
		public SortedDictionary<IncidentSubCategory, bool> SubCategories { get; set; } = new SortedDictionary<IncidentSubCategory, bool>();

		public static CategoryIMNode Create(XmlNode node)
		{
			var category = Common.Helpers.Xml_Helper.GetValueEnum(node, "CategoryIM", IncidentCategory.Unknown);

			var newNode = CreateObject(category);
			newNode.Deserialize(node, category);

			return newNode;
		}

		/// <summary>
		/// Конструктор для наследных классов
		/// </summary>
		protected CategoryIMNode(IncidentCategory @class)
		{
			this.m_category = @class;
		}

		/// <summary>
		/// A node built here has no subcategories and the enum's default category, so every
		/// Deserialize overload leaves its flag set empty.
		/// </summary>
		public CategoryIMNode()
		{ }

		/// <summary>
		/// On an empty set All gives true and Any gives false.
		/// </summary>
		public bool AllSubCategoriesIncluded => SubCategories.Values.All(x => x == true);
		public bool AnySubCategoriesIncluded => SubCategories.Values.Any(x => x == true);

		public void Serialize(BinaryWriter writer)
		{
			// Binary layout: category as int, pair count as int, then each subcategory as int
			// followed by its flag as bool.
			writer.Write((int)m_category);

			writer.Write(SubCategories.Count);
			foreach (var pair in this.SubCategories)
			{
				writer.Write((int)pair.Key);
				writer.Write(pair.Value);
			}
		}

		/// <summary>
		/// Expects the reader to sit just past the category int. Every pair is read, even when its
		/// key is ignored, so the stream stays aligned for whatever follows.
		/// </summary>
		public void Deserialize(BinaryReader reader, IncidentCategory @class)
		{
			this.m_category = @class;

			var count = reader.ReadInt32();
			for(var i = 0; i < count; ++i)
			{
				var subcategory = (IncidentSubCategory)reader.ReadInt32();
				var isChecked = reader.ReadBoolean();

				if (this.SubCategories.ContainsKey(subcategory))
				{
					this.SubCategories[subcategory] = isChecked;
				}
			}
		}

		/// <summary>
		/// Reads the layout Serialize writes, category included.
		/// </summary>
		public void Deserialize(BinaryReader reader)
		{
			Deserialize(reader, (IncidentCategory)reader.ReadInt32());
		}

		public static CategoryIMNode Create(BinaryReader reader)
		{
			var category = (IncidentCategory)reader.ReadInt32();
			var newNode = CreateObject(category);
			newNode.Deserialize(reader, category);

			return newNode;
		}

		public string SerializeXml(string title)
		{
			var doc = new XmlDocument();
			var node = doc.CreateElement(title);
			doc.AppendChild(node);
			Serialize(node);

			return Common.Helpers.Xml_Helper.SerializeXml(doc);
		}

		public void DeserializeXml(string xml)
		{
			var doc = Common.Helpers.Xml_Helper.LoadXmlDocum(xml);
			// Treats the first child of the parsed document as the element SerializeXml created.
			var rootNode = doc.FirstChild;

			var category = Common.Helpers.Xml_Helper.GetValueEnum(rootNode, "CategoryIM", IncidentCategory.Unknown);
			Deserialize(rootNode, category);
		}

		public void Serialize(XmlNode node)
		{
			Common.Helpers.Xml_Helper.AddValue(node, "CategoryIM", m_category);

			Common.Helpers.Xml_Helper.AddListOfObjects(node, "SubCategories", SubCategories, (xmlNode, pair) =>
			{
				Common.Helpers.Xml_Helper.AddValue(xmlNode, "ID", pair.Key);
				Common.Helpers.Xml_Helper.AddValue(xmlNode, "IsChecked", pair.Value);
			});
		}

		public void Deserialize(XmlNode rootNode, IncidentCategory @class)
		{
			this.m_category = @class;

			var subCategories = Common.Helpers.Xml_Helper.GetValuesObjectList(rootNode, "SubCategories", (node) =>
			{
				var subID = Common.Helpers.Xml_Helper.GetValueEnum(node, "ID", IncidentSubCategory.Unknown);
				var isChecked = Common.Helpers.Xml_Helper.GetSimpleValueBool(node, "IsChecked", false);
				return new KeyValuePair<IncidentSubCategory, bool>(subID, isChecked);
			});

			foreach (var pair in subCategories)
			{
				if(this.SubCategories.ContainsKey(pair.Key))
				{
					this.SubCategories[pair.Key] = pair.Value;
				}
			}
		}

		/// <summary>
		/// Only Application, RadioSystems and Security map to a subclass; Unknown or any other
		/// value throws ArgumentException, so Create fails on input without one of these
		/// categories.
		/// </summary>
		private static CategoryIMNode CreateObject(IncidentCategory @class)
		{
			switch (@class)
			{
				case IncidentCategory.Application:
					return new Types.ApplicationCategoryNode();
				case IncidentCategory.RadioSystems:
					return new Types.RadioSystemsCategoryNode();
				case IncidentCategory.Security:
					return new Types.SecurityCategoryNode();
				default:
					throw new ArgumentException("unknown class: " + @class.ToString());
			}
		}
	}
}
