/*
 * Groups three filter configs, one each for private, group and all-call records, and saves each
 * under its own child element, which Load finds again by the same name.
 */
using System.Xml;
using GALVETIX.Common.Helpers;

namespace GALVETIX.Shared.Status.RuleFilter
{
	/// <summary>
	/// Rules deciding which private, group and all-call records the server keeps.
	/// </summary>
	public class PersistanceFilterConfig
	{
		public FilterConfig PrivateConfig { get; set; } = new FilterConfig();
		public FilterConfig GroupConfig { get; set; } = new FilterConfig();
		public FilterConfig VoiceAllCallConfig { get; set; } = new FilterConfig();

		public void Save(XmlElement node)
		{
			PrivateConfig.Save(Xml_Helper.AddNode(node, "PrivateConfig"));
			GroupConfig.Save(Xml_Helper.AddNode(node, "GroupConfig"));
			VoiceAllCallConfig.Save(Xml_Helper.AddNode(node, "VoiceAllCallConfig"));
		}

		public void Load(XmlElement node)
		{
			Load(node, "PrivateConfig", PrivateConfig);
			Load(node, "GroupConfig", GroupConfig);
			Load(node, "VoiceAllCallConfig", VoiceAllCallConfig);
		}

		/// <summary>
		/// When the child element is missing, the config keeps its current lines instead of being
		/// reset.
		/// </summary>
		private static void Load(XmlElement node, string name, FilterConfig config)
		{
			XmlElement element = Xml_Helper.FindElement(node, name);
			if (element != null)
				config.Load(element);
		}
	}
}
