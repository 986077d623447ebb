/*
 * Static helpers for building XML documents and for reading typed values out of them without
 * exceptions. The building half creates a declared document with a root, appends child elements in
 * the parent's namespace and adds attributes, turning null values into empty text. The reading
 * half sends element lookups through GetElementValue, which takes the first XPath match under a
 * node and trims its text, and then parses that string. The typed readers fall back to the
 * caller's default when the element is missing or its text does not parse. The attribute readers
 * look only at the node's own attributes, and the two GetAttributeValue overloads differ in
 * whether name case matters.
 */
using System;
using System.Linq;
using System.Xml;
using System.Net;

namespace GALVETIX.Health.Utility
{
    /// <summary>
    /// Xml帮助类
    /// </summary>
    public static class XmlHelper
    {
        #region Xml Define

        /// <summary>
        /// 在内存中构造xml文档，在XmlDocument中创建根节点(XmlElement)并返回
        /// </summary>
        /// <param name="document">一个XmlDocument对象，用来构造xml</param>
        public static XmlElement MarkingXmlDocument(XmlDocument document)
        {
            // Shorthand that names the root "Configuration"; like the overload below, it expects a
            // document with no root yet.
            return MarkingXmlDocument(document, "Configuration");
        }

        /// <summary>
        /// 在内存中构造xml文档，在XmlDocument中创建根节点(XmlElement)并返回
        /// </summary>
        /// <param name="document">一个XmlDocument对象，用来构造xml</param>
        public static XmlElement MarkingXmlDocument(XmlDocument document, string rootName)
        {
            // The declaration is appended before the root so it is the document's first child;
            // XmlDocument allows only one document element, so calling this on a document that
            // already has a root makes AppendChild throw.
            System.Xml.XmlNode node = document.CreateXmlDeclaration("1.0", "utf-8", null);
            // utf-8
            document.AppendChild(node);
            // create a new root elment
            XmlElement root = document.CreateElement(rootName);
            document.AppendChild(root);
            return root;
        }

        /// <summary>
        /// 对指定的xml文档对象加入一个新的节点，并返回新增加的那个节点
        /// </summary>
        /// <param name="xmlDoc">当前的xml文档</param>
        /// <param name="rootNode">要附加的父节点</param>
        /// <param name="elementName">新产生节点的名称</param>
        /// <returns>返回新增的节点</returns>
        public static XmlElement AppendElement(XmlDocument xmlDoc,
            XmlNode rootNode,
            string elementName)
        {
            // Creating the child in rootNode's namespace keeps it in its parent's namespace;
            // otherwise a child under a namespaced parent would get an empty namespace and be
            // written with xmlns="".
            XmlElement element = xmlDoc.CreateElement(elementName, rootNode.NamespaceURI);
            rootNode.AppendChild(element);
            return element;
        }

        /// <summary>
        /// 对指定的节点加入一个新的节点，并设置elementValue为新节点的值，然后返回新增加的那个节点
        /// </summary>
        /// <param name="xmlDoc">当前的xml文档</param>
        /// <param name="rootNode">要附加的父节点</param>
        /// <param name="elementName">新产生节点的名称</param>
        /// <param name="elementValue">新节点的值</param>
        /// <returns>返回新增的节点</returns>
        public static XmlElement AppendElement(
            XmlDocument xmlDoc,
            XmlElement rootNode,
            string elementName,
            object elementValue)
        {
            XmlElement element = AppendElement(xmlDoc, rootNode, elementName);
            // Null is stored as empty text, which the typed readers here treat as unparsable and
            // turn into their default; other values go through ToString(), so floating-point and
            // date values are written in the current culture's format.
            element.InnerText = (elementValue == null
                                     ? string.Empty
                                     : elementValue.ToString());
            return element;
        }

        /// <summary>
        /// 给指定的节点增加属性及其值
        /// </summary>
        /// <param name="xmlDoc">当前的xml文档</param>
        /// <param name="xmlNode">要附加的节点</param>
        /// <param name="attributeName">属性名称</param>
        /// <param name="value">属性值</param>
        public static void AppendAttribute(
            XmlDocument xmlDoc,
            XmlElement xmlNode,
            string attributeName,
            object value)
        {
            XmlAttribute attr = xmlDoc.CreateAttribute(attributeName);
            // Same null rule as AppendElement: a null value gives an attribute with empty text,
            // not a missing attribute.
            attr.Value = (value != null ? value.ToString() : string.Empty);
            xmlNode.Attributes.Append(attr);
        }

        #endregion

        #region Xml Node/Element value

        /// <summary>
        /// 获取指定的节点名的节点的值，如无，则返回空字符串
        /// </summary>
        /// <param name="node">一个xml节点</param>
        /// <param name="elementNodeName">xml节点的名称</param>
        public static string GetElementValue(XmlNode node, string elementNodeName)
        {
            // elementNodeName is an XPath expression evaluated relative to node, so a plain name
            // matches a direct child and only the first match is used; a missing element gives the
            // same empty string as an empty one.
            XmlNode nd = node.SelectSingleNode(elementNodeName);
            return (nd != null ? nd.InnerText.Trim() : string.Empty);
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的值。
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetString(XmlNode node, string elementNodeName, out string value, string defaultValue)
        {
            // Unlike the typed readers, an element that exists but is blank yields "" here instead
            // of defaultValue; only a missing element leaves the default.
            value = defaultValue;
            XmlNode nd = node.SelectSingleNode(elementNodeName);
            if (nd != null)
            {
                value = nd.InnerText.Trim();
            }
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的值（return string）
        /// </summary>
        public static string TryGetString(XmlNode node, string elementNodeName, string defaultValue)
        {
            // Same rule as the out overload: a present but blank element returns "", not
            // defaultValue.
            XmlNode nd = node.SelectSingleNode(elementNodeName);
            if (nd != null)
            {
                return nd.InnerText.Trim();
            }
            return defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的int值。
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetInt(XmlNode node, string elementNodeName, out Int32 value, Int32 defaultValue)
        {
            value = defaultValue;
            int tmp;
            string str = GetElementValue(node, elementNodeName);
            // With no culture argument, Int32.TryParse uses the current culture and integer style:
            // "42" and " -7 " parse, while "1,000", "12.0" and "2147483648" fail and leave
            // defaultValue.
            if (Int32.TryParse(str, out tmp))
                value = tmp;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的int值。（return int）
        /// </summary>
        public static int TryGetInt(XmlNode node, string elementNodeName, int defaultValue)
        {
            int tmp = defaultValue;
            string str = GetElementValue(node, elementNodeName);
            // A failed TryParse sets tmp to 0, which is why the fallback returns defaultValue
            // explicitly instead of tmp.
            if (Int32.TryParse(str, out tmp))
                return tmp;
            return defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的float值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetFloat(XmlNode node, string elementNodeName, out Single value, Single defaultValue)
        {
            value = defaultValue;
            Single tmp;
            string str = GetElementValue(node, elementNodeName);
            // Floats use the invariant culture, so "1.5" reads as 1.5 on every machine and "1e3"
            // as 1000, while "1,5" fails and keeps the default.
            if (Single.TryParse(str,
                System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out tmp))
                value = tmp;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的float值（return float）
        /// </summary>
        public static Single TryGetFloat(XmlNode node, string elementNodeName, Single defaultValue)
        {
            Single value = defaultValue;
            Single tmp;
            string str = GetElementValue(node, elementNodeName);
            // Same parsing as the out overload; value starts at defaultValue and changes only on a
            // successful parse.
            if (Single.TryParse(str,
                System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out tmp))
                value = tmp;
            return value;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的float?值。节点内容为空时返回null
        /// </summary>
        public static Single? GetNullableFloat(XmlNode node, string elementNodeName)
        {
            Single value;
            string str = GetElementValue(node, elementNodeName);
            // null covers a missing element, an empty one and text that is not a valid float
            // alike, so callers cannot tell these cases apart.
            bool res = Single.TryParse(str,
                System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture.NumberFormat,
                out value);
            if (res)
                return value;
            else
                return null;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的short值。
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetShort(XmlNode node, string elementNodeName, out Int16 value, Int16 defaultValue)
        {
            value = defaultValue;
            Int16 tmp;
            string str = GetElementValue(node, elementNodeName);
            // Text outside -32768..32767, such as "40000", fails to parse and keeps defaultValue
            // instead of wrapping.
            if (Int16.TryParse(str, out tmp))
                value = tmp;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的short值。（return short）
        /// </summary>
        public static Int16 TryGetShort(XmlNode node, string elementNodeName, Int16 defaultValue)
        {
            Int16 value;
            // Delegates to the out overload so both share one parsing rule.
            TryGetShort(node, elementNodeName, out value, defaultValue);
            return value;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的ushort值。
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetUshort(XmlNode node, string elementNodeName, out UInt16 value, UInt16 defaultValue)
        {
            value = defaultValue;
            UInt16 tmp;
            string str = GetElementValue(node, elementNodeName);
            // Negative text such as "-1" and anything above 65535 fail and keep defaultValue.
            if (UInt16.TryParse(str, out tmp))
                value = tmp;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的bool值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetBoolean(XmlNode node, string elementNodeName, out bool value, bool defaultValue)
        {
            value = defaultValue;
            Boolean temp;
            string str = GetElementValue(node, elementNodeName);
            // Boolean.TryParse accepts only "true" or "false" in any letter case, so "1", "yes" or
            // an empty element keep defaultValue.
            if (Boolean.TryParse(str, out temp))
            {
                value = temp;
            }
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的bool值（return bool）
        /// </summary>
        public static bool TryGetBoolean(XmlNode node, string elementNodeName, bool defaultValue)
        {
            string str = GetElementValue(node, elementNodeName);
            bool value = false;
            // A failed parse leaves value as false, which is why defaultValue is returned
            // explicitly on that path.
            if (Boolean.TryParse(str, out value))
            {
                return value;
            }
            return defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的byte值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetByte(XmlNode node, string elementNodeName, out byte value, byte defaultValue)
        {
            string str = GetElementValue(node, elementNodeName);
            // TryParse sets value to 0 on failure, so the default is assigned afterwards; only
            // 0..255 parses, and "256" or "-1" fall back.
            if (!Byte.TryParse(str, out value))
                value = defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的byte值（return byte）
        /// </summary>
        public static byte TryGetByte(XmlNode node, string elementNodeName, byte defaultValue)
        {
            string str = GetElementValue(node, elementNodeName);
            byte value;
            if (!Byte.TryParse(str, out value))
                value = defaultValue;
            return value;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的DateTime值
        /// </summary>
        public static void TryGetDateTime(XmlNode node, string elementNodeName, out DateTime value, DateTime defaultValue)
        {
            string str = GetElementValue(node, elementNodeName);
            // Parsed with the current culture, so the same text can give a different date, or
            // fail, on a machine whose culture uses another day and month order.
            if (!DateTime.TryParse(str, out value))
                value = defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的 TimeSpan 值
        /// </summary>
        public static void TryGetTimeSpan(XmlNode node, string elementNodeName, out TimeSpan value, TimeSpan defaultValue)
        {
            string str = GetElementValue(node, elementNodeName);
            // TimeSpan text follows its own rules: "01:30" reads as one hour thirty minutes and a
            // bare "90" as ninety days.
            if (!TimeSpan.TryParse(str, out value))
                value = defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的TimeSpan值（return TimeSpan）
        /// </summary>
        public static TimeSpan TryGetTimeSpan(XmlNode node, string elementNodeName, TimeSpan defaultValue)
        {
            string str = GetElementValue(node, elementNodeName);
            TimeSpan value = TimeSpan.MinValue;
            // The MinValue start is never returned: TryParse overwrites value, and failure returns
            // defaultValue.
            if (TimeSpan.TryParse(str, out value))
                return value;
            return defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的IP地址值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="elementNodeName"></param>
        /// <param name="value"></param>
        /// <param name="defaultValue"></param>
        public static void TryGetIPAddress(XmlNode node, string elementNodeName, out IPAddress value, IPAddress defaultValue)
        {
            value = defaultValue;
            IPAddress tmp;
            string str = GetElementValue(node, elementNodeName);
            // IPAddress.TryParse takes IPv4 and IPv6 literals only and does no DNS lookup, so a
            // host name here keeps defaultValue.
            if (IPAddress.TryParse(str, out tmp))
                value = tmp;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的Guid值
        /// </summary>
        public static Guid TryGetGuid(XmlNode node, string elementNodeName, Guid defaultValue)
        {
            string s = GetElementValue(node, elementNodeName);
            // Blank text short-circuits to defaultValue before any parse attempt, with the same
            // result a failed parse would give.
            if (String.IsNullOrWhiteSpace(s))
                return defaultValue;
            Guid g;
            if (Guid.TryParse(s, out g))
                return g;
            return defaultValue;
        }

        /// <summary>
        /// node里以elementNodeName命名的元素的Version值
        /// </summary>
        public static Version TryGetVersion(XmlNode node, string elementNodeName, Version defaultValue)
        {
            string s = GetElementValue(node, elementNodeName);
            if (String.IsNullOrWhiteSpace(s))
                return defaultValue;
            Version v;
            if (Version.TryParse(s, out v))
                return v;
            return defaultValue;
        }

        #endregion

        #region Xml Node Attribute

        /// <summary>
        /// 返回指定节点从当前节点全局搜索的属性结果，如果没找到则返回 空字符串
        /// </summary>
        /// <param name="xmlNode">一个xml节点</param>
        /// <param name="attributeName">属性的名称</param>
        public static string GetAttributeValue(XmlNode xmlNode, string attributeName)
        {
            string res = string.Empty;
            // Only this node's own attributes are checked, with names compared case-insensitively
            // under the current culture, so "id" matches an attribute named "ID" and the first
            // match wins; Attributes is null for nodes that are not elements, so xmlNode must be
            // an element.
            for (int i = 0; i < xmlNode.Attributes.Count; i++)
            {
                if (xmlNode.Attributes[i].Name.Equals(attributeName, StringComparison.CurrentCultureIgnoreCase))
                {
                    res = xmlNode.Attributes[i].Value;
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// 返回指定节点从当前节点全局搜索的属性结果，如果没找到则返回 传入的默认值
        /// </summary>
        /// <param name="xmlNode">一个xml节点</param>
        /// <param name="attributeName">属性的名称</param>
        public static string GetAttributeValue(XmlNode xmlNode, string attributeName, string defaultValue)
        {
            string res = defaultValue;
            for (int i = 0; i < xmlNode.Attributes.Count; i++)
            {
                // Unlike the two-argument overload, this comparison is exact and case-sensitive,
                // so "id" does not match "ID"; an attribute that is present but empty returns ""
                // rather than defaultValue.
                if (xmlNode.Attributes[i].Name == attributeName)
                {
                    res = xmlNode.Attributes[i].Value;
                    break;
                }
            }

            return res;
        }

        public static bool TryGetAttributeBoolean(XmlElement xmlNode, string attributeName, bool defaultValue)
        {
            // Uses the case-sensitive overload, as do the int, uint and Guid readers below; blank
            // or non-boolean text returns defaultValue.
            string str = GetAttributeValue(xmlNode, attributeName, string.Empty);
            bool value;
            if (!String.IsNullOrWhiteSpace(str) && bool.TryParse(str, out value))
                return value;
            return defaultValue;
        }

        public static int TryGetAttributeInt(XmlElement xmlNode, string attributeName, int defaultValue)
        {
            string str = GetAttributeValue(xmlNode, attributeName, string.Empty);
            int value;
            // Current-culture integer parsing as in TryGetInt; text beyond the int range returns
            // defaultValue.
            if (!String.IsNullOrWhiteSpace(str) && int.TryParse(str, out value))
                return value;
            return defaultValue;
        }
        public static uint TryGetAttributeUInt(XmlElement xmlNode, string attributeName, uint defaultValue)
        {
            string str = GetAttributeValue(xmlNode, attributeName, string.Empty);
            uint value;
            // Negative text fails for uint and returns defaultValue.
            if (!String.IsNullOrWhiteSpace(str) && uint.TryParse(str, out value))
                return value;
            return defaultValue;
        }

        public static Guid TryGetAttributeGuid(XmlElement xmlNode, string attributeName, Guid defaultValue)
        {
            string str = GetAttributeValue(xmlNode, attributeName, string.Empty);
            Guid value;
            if (!String.IsNullOrWhiteSpace(str) && Guid.TryParse(str, out value))
                return value;
            return defaultValue;
        }

        public static Version TryGetAttributeVersion(XmlNode node, string attributeName, Version defaultValue)
        {
            // Unlike the other attribute readers this goes through the case-insensitive overload,
            // so the attribute name may differ in case; an absent attribute gives "", which the
            // IsNullOrEmpty check turns into defaultValue.
            var data = GetAttributeValue(node, attributeName);
            Version ver;
            if (!string.IsNullOrEmpty(data) && Version.TryParse(data, out ver))
                return ver;

            return defaultValue;
        }

        #endregion

        #region Xml Check Node/Element/Attribute Exist

        /// <summary>
        /// 当前节点全局搜索的指定元素是否存在
        /// </summary>
        /// <param name="node">当前节点</param>
        /// <param name="elementNodeName">指定的元素名称</param>
        /// <returns></returns>
        public static bool ValueExists(XmlNode node, string elementNodeName)
        {
            // Any XPath match counts, so an element that exists but is empty still reports true.
            return (node.SelectSingleNode(elementNodeName) != null);
        }

        /// <summary>
        /// 当前节点的属性是否存在
        /// </summary>
        /// <param name="node">当前节点</param>
        /// <param name="attributeName">指定的属性名称</param>
        /// <returns></returns>
        public static bool AttributeExists(XmlNode node, string attributeName)
        {
            // Same own-attributes-only, case-insensitive match as the two-argument
            // GetAttributeValue, so it can report true for a name that the case-sensitive readers
            // will not find.
            for (int i = 0; i < node.Attributes.Count; i++)
            {
                if (node.Attributes[i].Name.Equals(attributeName, StringComparison.CurrentCultureIgnoreCase))
                    return true;
            }

            return false;
        }

        #endregion
    }
}
