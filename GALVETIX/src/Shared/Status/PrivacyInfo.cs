/*
 * Holds a system's privacy kind, base key id and enhanced key list, writes them under an Xml node,
 * reads them back by the same element names, and compares two instances field by field.
 * Deserialize passes the current values as defaults for the two top-level fields, while the key
 * list is replaced by the list read from the node.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Element;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Privacy settings of a system: the kind of privacy, the key id basic privacy is based on,
	/// and the enhanced privacy keys.
	/// </summary>
	public class PrivacyInfo
	{
		public PrivacyTypes PrivacyType { get; set; } = PrivacyTypes.NoPrivacy;
		public byte PrivacyBasedKeyId { get; set; }
		public List<PrivacyKeyInfo> PrivacyKeys { get; set; } = new List<PrivacyKeyInfo>();

		public void Serialize(XmlNode node)
		{
			Xml_Helper.AddValue(node, "PrivacyType", (int)PrivacyType);
			Xml_Helper.AddValue(node, "PrivacyBasedKeyId", PrivacyBasedKeyId);
			// Each key becomes one child item under PrivacyKeys, holding the four fields that
			// Deserialize reads back by the same names.
			Xml_Helper.AddListOfObjects(node, "PrivacyKeys", PrivacyKeys, (item, key) =>
			{
				// The algorithm is written as its int value, so reading casts it back to the enum.
				Xml_Helper.AddValue(item, "AlgId", (int)key.AlgId);
				Xml_Helper.AddValue(item, "KeyId", key.KeyId);
				Xml_Helper.AddValue(item, "Name", key.Name);
				Xml_Helper.AddValue(item, "Value", key.Value);
			});
		}

		public void Deserialize(XmlNode node)
		{
			PrivacyType = (PrivacyTypes)Xml_Helper.GetSimpleValueInt(node, "PrivacyType", (int)PrivacyType);
			PrivacyBasedKeyId = Xml_Helper.GetValueByte(node, "PrivacyBasedKeyId", PrivacyBasedKeyId).Value;
			PrivacyKeys = Xml_Helper.GetValuesObjectList(node, "PrivacyKeys", (XmlNode item) => new PrivacyKeyInfo
			{
				AlgId = (PrivacyEnhancedAlgorithms)Xml_Helper.GetSimpleValueInt(item, "AlgId", 0),
				KeyId = Xml_Helper.GetValueByte(item, "KeyId", 0).Value,
				Name = Xml_Helper.GetValueStr(item, "Name", string.Empty),
				Value = Xml_Helper.GetValueStr(item, "Value", string.Empty)
			}).ToList();
		}

		public bool EqualsContent(PrivacyInfo other)
		{
			// Keys are compared by position, so the same keys in another order count as different.
			// The Count check is needed because Zip stops at the shorter list: one key against the
			// same key plus a second would otherwise match.
			return other != null && PrivacyType == other.PrivacyType && PrivacyBasedKeyId == other.PrivacyBasedKeyId &&
				PrivacyKeys.Count == other.PrivacyKeys.Count &&
				PrivacyKeys.Zip(other.PrivacyKeys, (a, b) => a.AlgId == b.AlgId && a.KeyId == b.KeyId && a.Name == b.Name && a.Value == b.Value).All(x => x);
		}
	}
}
