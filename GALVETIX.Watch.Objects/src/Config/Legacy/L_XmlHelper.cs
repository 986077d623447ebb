/*
 * Reads values from the older XML configuration layout that LoadV0 uses: attribute lookups by
 * name, and child element text converted to TimeSpan, int, bool, string or DateTimeEx. Each getter
 * falls back to the caller's default when the node or its text is missing or does not parse. The
 * return-value and out-parameter overloads behave alike, and the out form sets the default first.
 */
using System;
using System.Xml;
using GALVETIX.Time;

namespace GALVETIX.Watch.Objects.Config.Legacy
{
    internal static class L_XmlHelper
    {
        /// <summary>
        /// Matches the name ignoring case under the current culture and returns the first match, or
        /// an empty string when none matches.
        /// </summary>
        public static string GetAttributeValue(XmlNode xmlNode, string attributeName)
        {
            var result = string.Empty;
            for (var i = 0; i < xmlNode.Attributes.Count; i++)
            {
                if (!xmlNode.Attributes[i].Name.Equals(attributeName,
                    StringComparison.CurrentCultureIgnoreCase)) continue;

                result = xmlNode.Attributes[i].Value;
                break;
            }

            return result;
        }

        /// <summary>
        /// Unlike the overload above, the match here is exact and case-sensitive, so "name" does
        /// not find "Name"; the first match wins.
        /// </summary>
        public static string GetAttributeValue(XmlNode xmlNode, string attributeName, string defaultValue)
        {
            var result = defaultValue;
            for (var i = 0; i < xmlNode.Attributes.Count; i++)
            {
                if (xmlNode.Attributes[i].Name != attributeName) continue;

                result = xmlNode.Attributes[i].Value;
                break;
            }

            return result;
        }

        public static TimeSpan TryGetTimeSpan(XmlNode node, string elementNodeName, TimeSpan defaultValue)
        {
            var elemValue = GetElementValue(node, elementNodeName);
            var tspan = TimeSpan.MinValue;
            if (TimeSpan.TryParse(elemValue, out tspan))
            {
                return tspan;
            }
            return (defaultValue);
        }

        /// <summary>
        /// Selects the child by XPath relative to node and returns its trimmed inner text, or an
        /// empty string if the child is absent, which the parsing getters then treat as unparsable.
        /// </summary>
        public static string GetElementValue(XmlNode node, string elementNodeName)
        {
            var xn = node.SelectSingleNode(elementNodeName);
            return xn == null ? string.Empty : xn.InnerText.Trim();
        }

        public static int TryGetInt(XmlNode node, string elementNodeName, int defaultValue)
        {
            var result = defaultValue;
            // For example, " 162 " is trimmed to "162" and yields 162, while "abc" or a missing
            // element yields defaultValue.
            return int.TryParse(GetElementValue(node, elementNodeName), out result) ? result : (defaultValue);
        }

        public static bool TryGetBoolean(XmlNode node, string elementNodeName, bool defaultValue)
        {
            var elemValue = GetElementValue(node, elementNodeName);
            bool value;
            // bool.TryParse accepts True and False in any letter case, but not 1 or 0, which fall
            // back to the default.
            if (bool.TryParse(elemValue, out value))
                return value;
            return (defaultValue);
        }

        /// <summary>
        /// Unlike the parsing getters, an element that is present but empty yields an empty string
        /// rather than the default.
        /// </summary>
        public static string TryGetString(XmlNode node, string elementNodeName, string defaultValue)
        {
            var elem = node.SelectSingleNode(elementNodeName);
            return elem != null ? elem.InnerText.Trim() : defaultValue;
        }

        public static void TryGetDateTime(XmlNode node, string elementNodeName, out DateTimeEx value,
            DateTimeEx defaultValue)
        {
            // Falls back to defaultValue whenever DateTimeEx.TryParse reports failure, which
            // includes a missing element because the text is then empty.
            if (!DateTimeEx.TryParse(GetElementValue(node, elementNodeName), out value))
                value = defaultValue;
        }

        public static void TryGetString(XmlNode node, string elementNodeName, out string value, string defaultValue)
        {
            // The default is assigned before the lookup, so a caller may pass the same field both
            // as the target and as the default.
            value = defaultValue;
            var elem = node.SelectSingleNode(elementNodeName);
            if (elem != null)
                value = elem.InnerText.Trim();
        }

        public static void TryGetInt(XmlNode node, string elementNodeName, out int value, int defaultValue)
        {
            value = defaultValue;
            var val = 0;
            if (int.TryParse(GetElementValue(node, elementNodeName), out val))
                value = val;
        }

        public static void TryGetBoolean(XmlNode node, string elementNodeName, out bool value, bool defaultValue)
        {
            value = defaultValue;
            var val = false;
            if (bool.TryParse(GetElementValue(node, elementNodeName), out val))
                value = val;
        }
    }
}
