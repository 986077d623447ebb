/*
 * Extends the common station settings with repeater fields, privacy settings and persistence
 * rules, writing them under the same Xml node after the base fields. Deserialize passes the
 * current values as defaults, so missing elements keep them, and it reads the privacy and rule
 * sub-nodes only when they are present. Because the base binary form carries this Xml text, all of
 * these fields travel in binary too.
 */
using System.Xml;
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Status.RuleFilter;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Settings of a repeater the server joins as a peer: besides the station fields, the kind of
	/// system, the peer id the server takes and the local port it listens on.
	/// </summary>
	public class StationInfoMototrboRepeater : StationInfoCommon
	{
		public SystemTypes SystemType { get; set; } = SystemTypes.MototrboRepeater;
		public uint PeerId { get; set; }
		public int LocalPort { get; set; }

		/// <summary>
		/// Seconds without traffic after which a channel counts as blacked out.
		/// </summary>
		public int BlackoutThreshold { get; set; }
		public bool AllowSaveRCM { get; set; }
		public bool AllowSyncUndetect { get; set; }
		public uint SnmpID { get; set; }
		public string AuthKey { get; set; } = string.Empty;
		public PrivacyInfo Privacy { get; set; } = new PrivacyInfo();
		public PersistanceFilterConfig PersistanceRuleConfig { get; set; } = new PersistanceFilterConfig();

		public override void Serialize(XmlElement node)
		{
			// The base fields go first, and Deserialize calls the base in the same order.
			base.Serialize(node);
			Xml_Helper.AddValue(node, "SystemType", (int)SystemType);
			Xml_Helper.AddValue(node, "PeerId", PeerId);
			Xml_Helper.AddValue(node, "LocalPort", LocalPort);
			Xml_Helper.AddValue(node, "BlackoutThreshold", BlackoutThreshold);
			Xml_Helper.AddValue(node, "AllowSaveRCM", AllowSaveRCM);
			Xml_Helper.AddValue(node, "AllowSyncUndetect", AllowSyncUndetect);
			Xml_Helper.AddValue(node, "SnmpID", SnmpID);
			Xml_Helper.AddValue(node, "AuthKey", AuthKey);
			// Privacy and rules each get their own child node, which Deserialize finds again by
			// name.
			Privacy.Serialize(Xml_Helper.AddNode(node, "Privacy"));
			PersistanceRuleConfig.Save(Xml_Helper.AddNode(node, "PersistanceRuleConfig"));
		}

		public override void Deserialize(XmlElement node)
		{
			base.Deserialize(node);
			// SystemType is stored as its int value, so it is cast back here.
			SystemType = (SystemTypes)Xml_Helper.GetSimpleValueInt(node, "SystemType", (int)SystemType);
			PeerId = Xml_Helper.GetSimpleValueUint(node, "PeerId", PeerId);
			LocalPort = Xml_Helper.GetSimpleValueInt(node, "LocalPort", LocalPort);
			BlackoutThreshold = Xml_Helper.GetSimpleValueInt(node, "BlackoutThreshold", BlackoutThreshold);
			AllowSaveRCM = Xml_Helper.GetSimpleValueBool(node, "AllowSaveRCM", AllowSaveRCM);
			AllowSyncUndetect = Xml_Helper.GetSimpleValueBool(node, "AllowSyncUndetect", AllowSyncUndetect);
			SnmpID = Xml_Helper.GetSimpleValueUint(node, "SnmpID", SnmpID);
			AuthKey = Xml_Helper.GetValueStr(node, "AuthKey", AuthKey);
			// Without a Privacy element, the current privacy settings stay as they are.
			var privacy = Xml_Helper.FindElement(node, "Privacy");
			if (privacy != null)
				Privacy.Deserialize(privacy);
			var persistanceRules = Xml_Helper.FindElement(node, "PersistanceRuleConfig");
			if (persistanceRules != null)
				PersistanceRuleConfig.Load(persistanceRules);
		}

		public override bool EqualsContent(StationInfoCommon other)
		{
			// base.EqualsContent returns false for null first, so the type test never sees null,
			// and a station of another type fails that test.
			return base.EqualsContent(other) &&
				other is StationInfoMototrboRepeater repeater &&
				SystemType == repeater.SystemType &&
				PeerId == repeater.PeerId &&
				LocalPort == repeater.LocalPort &&
				BlackoutThreshold == repeater.BlackoutThreshold &&
				AllowSaveRCM == repeater.AllowSaveRCM &&
				AllowSyncUndetect == repeater.AllowSyncUndetect &&
				SnmpID == repeater.SnmpID &&
				AuthKey == repeater.AuthKey &&
				Privacy.EqualsContent(repeater.Privacy);
		}
	}
}
