/*
 * A filter condition on subscriber ids, with its mode chosen by Type. The modes are allow-all,
 * numeric ranges, a LIKE-style mask, explicit ids (which are also checked against Ranges), and tag
 * ids that a radio must all carry. Passed tests a batch of ids and succeeds as soon as any one of
 * them matches the current mode. The same fields are written to XML and to a binary stream, each
 * in the order its reader expects. Equals compares only the fields the current Type uses. Like
 * turns a mask into an anchored regular expression.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers
{
	public class SubscribersParams : ModelItem
	{
		#region Properties

		private SubscriberType m_type;

		public SubscriberType Type
		{
			get => m_type;
			set => m_type = value;
		}

		/// <summary>
		/// Every instance starts with this one range, and the Range and Single checks still see it
		/// unless a constructor or deserializer replaces it.
		/// </summary>
		private List<Range> m_ranges = new List<Range>
		{
			new Range(1u, 16777215u)
		};

		public System.Collections.Generic.List<Range> Ranges
		{
			get => m_ranges;
			set => m_ranges = value;
		}

		/// <summary>
		/// Under Like, the mask "%" matches every id string.
		/// </summary>
		private string m_mask = "%";
		public string Mask
		{
			get => m_mask;
			set => m_mask = value;
		}

		private List<int> m_singles = new List<int>();

		public System.Collections.Generic.List<int> Singles
		{
			get => m_singles;
			set => m_singles = value;
		}

		private List<int> m_selectedTagIds = new List<int>();

		public System.Collections.Generic.List<int> SelectedTagIds
		{
			get => m_selectedTagIds;
			set => m_selectedTagIds = value;
		}

		public ApplicationType AppType { get; set; }

		#endregion

		#region Constructors
		public SubscribersParams(uint rangeMin, uint rangeMax, ApplicationType appType)
		{
			Type = SubscriberType.Range;
			AppType = appType;
			Ranges.Clear();
			// Leaves exactly the given range in place of the default one.
			Ranges = new List<Range>
			{
				new Range(rangeMin, rangeMax)
			};
		}

		/// <summary>
		/// The default range is kept but is ignored in Mask mode.
		/// </summary>
		public SubscribersParams(string mask, ApplicationType appType)
		{
			Type = SubscriberType.Mask;
			Mask = mask;
			AppType = appType;
		}

		public SubscribersParams(IEnumerable<int> specific, ApplicationType appType)
		{
			Type = SubscriberType.Single;
			Singles = new List<int>(specific);
			// Single also passes ids in Ranges, so the default full range must not stay.
			Ranges.Clear();
			AppType = appType;
		}
		/// <summary>
		/// Lists and mask keep their defaults but are ignored while Type is AllowAll.
		/// </summary>
		public SubscribersParams(ApplicationType appType)
		{
			Type = SubscriberType.AllowAll;
			AppType = appType;
		}

		public SubscribersParams()
			:this(ApplicationType.Unset)
		{}

		public SubscribersParams(SubscribersParams source)
		{
			this.UpdateProperties(source);
		}

		public SubscribersParams (BinaryReader reader)
		{
			Deserialize(reader);
		}

		public SubscribersParams (XmlElement node)
		{
			Deserialize(node);
		}

		#endregion


		public override ModelItemType GetObjType ()
		{
			return ModelItemType.Subscribers;
		}

		public override string ToString ()
		{
			StringBuilder sb = new StringBuilder ();
			sb.AppendLine ($"Type: {Type.ToString()}");
			// AllowAll, and any type without a case here, prints only the Type line.
			switch (Type) {
				case SubscriberType.Default:
					sb.AppendLine ("Default");
					break;
				case SubscriberType.Mask:
					sb.AppendLine ($"Mask: {Mask}");
					break;
				case SubscriberType.Range:
					foreach (var r in Ranges)
						sb.AppendLine ($"Range {r.From}-{r.To}");
					break;
				case SubscriberType.Single:
					sb.Append ("Single: ");
					foreach (var x in Singles)
						if (Singles.Last () == x)
							sb.Append (x);
						else
							sb.Append (x + ", ");
					// Single mode also prints Ranges, because Passed checks them for this mode
					// too.
					foreach (var r in Ranges)
						sb.AppendLine ($"Range {r.From}-{r.To}");
					break;
				case SubscriberType.Tags:
					sb.Append ("Tags: ");
					foreach (var x in SelectedTagIds)
						if (SelectedTagIds.Last () == x)
							sb.Append (x);
						else
							sb.Append (x + ", ");
					break;
				default:
					break;
			}
			return sb.ToString ();
		}

		public override void Serialize (BinaryWriter writer)
		{
			base.Serialize (writer);
			// Layout: the base data, the type as an int, then the range count and From/To pairs,
			// the single count and ids, the tag count and ids, the mask, and AppType as an int.
			// Deserialize reads the fields in exactly this order.
			writer.Write ((int)m_type);
			writer.Write (Ranges.Count);
			foreach (var r in Ranges) {
				writer.Write (r.From);
				writer.Write (r.To);
			}
			writer.Write (m_singles.Count);
			foreach (var x in m_singles)
				writer.Write (x);

			writer.Write (m_selectedTagIds.Count);
			foreach (var x in m_selectedTagIds)
				writer.Write (x);

			// Mask must not be null here, because BinaryWriter.Write(string) rejects null.
			writer.Write (m_mask);
			writer.Write((int)AppType);
		}

		public override void Deserialize (BinaryReader reader)
		{
			base.Deserialize (reader);
			m_type = (SubscriberType)reader.ReadInt32 ();
			// The lists are cleared in place before reading, so no earlier entries survive a
			// reload.
			m_ranges.Clear ();
			{
				var count = reader.ReadInt32 ();
				for (var i = 0; i < count; ++i)
					m_ranges.Add (new Range (reader.ReadUInt32 (), reader.ReadUInt32 ()));
			}
			m_singles.Clear ();
			{
				var count = reader.ReadInt32 ();
				for (var i = 0; i < count; ++i)
					m_singles.Add (reader.ReadInt32 ());
			}
			m_selectedTagIds.Clear();
			{
				var count = reader.ReadInt32 ();
				for (var i = 0; i < count; ++i)
					m_selectedTagIds.Add (reader.ReadInt32 ());
			}

			m_mask = reader.ReadString ();
			AppType = (ApplicationType)reader.ReadInt32 ();
		}

		public override void OnSerialize (XmlNode node)
		{
			Xml_Helper.AddValue(node, "Type", m_type);

			// Each range is written as its own Range element through Range.Save, and each is read
			// back through the Range(XmlElement) constructor.
			Xml_Helper.AddListOfObjects(
				xmlNode:node,
				name:"Range",
				items:m_ranges,
				valueSerializer:(xmlNode, range) => range.Save((XmlElement)xmlNode));

			Xml_Helper.AddListOfObjects(
				xmlNode:node,
				name:"Singles",
				items:m_singles);

			Xml_Helper.AddListOfObjects(
				xmlNode:node,
				name:"SelectedTagIds",
				items:m_selectedTagIds);

			Xml_Helper.AddValue(node,"Mask",m_mask);
			Xml_Helper.AddValue(node, "AppType", (int)AppType);
		}
		public override void OnDeserialize (XmlNode node)
		{
			m_type = Xml_Helper.GetValueEnum<SubscriberType>(node, "Type", m_type);
			// Unlike the binary reader, the XML reader replaces the lists with new instances.
			m_ranges = new List<Range>(Xml_Helper.GetValuesObjectList(
				node: node,
				name:"Range",
				elementParser: xmlNode => new Range((XmlElement)xmlNode)
			));

			m_singles = new List<int>(Xml_Helper.GetValuesIntList(node, "Singles"));

			m_selectedTagIds = new List<int>(Xml_Helper.GetValuesIntList(node, "SelectedTagIds"));
			m_mask = Xml_Helper.GetValueStr(node, "Mask", m_mask);
			AppType = Xml_Helper.GetValueEnum(node, "AppType", ApplicationType.Unset);
		}

		/// <summary>
		/// Every listed id is tried, and the first match returns true. With no ids, only AllowAll,
		/// or Tags with an empty selection, passes. Any Type without a case here, Default included,
		/// throws.
		/// </summary>
		public bool Passed(List<RadioAlias> radios, params uint[] subscriberIds)
		{
			switch (Type) {
				case SubscriberType.AllowAll:
					return true;
				case SubscriberType.Range:
					// Range bounds are inclusive. For ids {5, 20} and a range 10–30, the id 20
					// passes.
					foreach (var subscriberId in subscriberIds)
					foreach (var r in Ranges)
						if (subscriberId >= r.From && subscriberId <= r.To)
							return true;
					break;
				case SubscriberType.Mask:
					// Each id is matched as decimal text. The id 1234 passes with the mask "12%"
					// or "12_4".
					foreach (var subscriberId in subscriberIds)
						if (subscriberId.ToString ().Like (Mask))
							return true;
					break;
				case SubscriberType.Single:
					// Explicit ids are tried before Ranges, so in Single mode an id inside any
					// range passes too.
					foreach (var subscriberId in subscriberIds)
						if (Singles.Contains ((int)subscriberId))
							return true;
					foreach (var subscriberId in subscriberIds)
					foreach (var r in Ranges)
						if (subscriberId >= r.From && subscriberId <= r.To)
							return true;
					break;
				case SubscriberType.Tags:
					if (SelectedTagIds == null || !SelectedTagIds.Any())
						return true;
					// Every id is checked until one matches.
					foreach (var subscriberId in subscriberIds)
					{
						// An id with no matching radio, or a radio whose Tags is null, is skipped.
						var radioTags = radios?.FirstOrDefault(el => el.Id == subscriberId)?.Tags;
						if (radioTags == null)
							continue;

						// The radio must carry every selected tag. With a selection of {1, 2}, a
						// radio tagged {1, 2, 3} passes and one tagged {1} does not.
						if (SelectedTagIds.All(selectedTagId => radioTags.Contains(selectedTagId)))
							return true;
					}

					break;
				default:
					throw new InvalidOperationException("Type");
			}
			return false;
		}

		public override bool Equals (object o)
		{
			var p = o as SubscribersParams;
			if (p == null)
				return false;

			if (p.Type != Type)
				return false;
			switch (Type) {
				case SubscriberType.AllowAll:
					return true;
				case SubscriberType.Default:
					return true;
				case SubscriberType.Mask:
					return Mask == p.Mask;
				case SubscriberType.Range: {
						// Lists are compared position by position, so the same ranges or ids in a
						// different order are unequal. Single mode compares only Singles, and
						// AppType is never compared.
						var res = Ranges.Count == p.Ranges.Count;
						for (var i = 0; i < Ranges.Count; ++i)
							res = res && (Ranges [i].From == p.Ranges [i].From && Ranges [i].To == p.Ranges [i].To);
						return res;
					}
				case SubscriberType.Single: {
						var res = Singles.Count == p.Singles.Count;
						for (var i = 0; i < Singles.Count; ++i)
							res = res && (Singles [i] == p.Singles [i]);
						return res;
					}
				case SubscriberType.Tags: {
						var res = SelectedTagIds.Count == p.SelectedTagIds.Count;
						for (var i = 0; i < SelectedTagIds.Count; ++i)
							res = res && (SelectedTagIds [i] == p.SelectedTagIds [i]);
						return res;
					}
				default:
					return false;
			}
		}

		/// <summary>
		/// Only the mode changes. Ranges, Singles, SelectedTagIds and Mask keep their values.
		/// </summary>
		public override void ResetValues ()
		{
			Type = SubscriberType.AllowAll;
		}
	}

	public static class MyStringExtensions
	{
		public static bool Like(this string toSearch, string toFind)
		{

			// Regex metacharacters in the mask are escaped first. Then _ becomes any one character
			// and % becomes any run of characters. The pattern is anchored with \A and \z so the
			// whole string must match, and Singleline lets the dot match newlines too.
			return new Regex(@"\A" + new Regex(@"\.|\$|\{|\(|\||\)|\*|\+|\?|\\").Replace(toFind, ch => @"\" + ch).Replace('_', '.').Replace("%", ".*")+ @"\z", RegexOptions.Singleline).IsMatch(toSearch);
		}
	}
}
