/*
 * Base for objects that store themselves as XML under a version stamp. Serialize writes a Version
 * value into the given element and then hands that element to the subclass's OnSerialize.
 * Deserialize reads the value back, using 0.0 when it is missing, and passes it to OnDeserialize
 * so the subclass can read older layouts. SerializeXml and DeserializeXml wrap this pair for whole
 * strings. One builds a fresh document with a single root element named by the caller; the other
 * loads text and treats the document's first child as that root.
 */
using System;
using System.Xml;

namespace GALVETIX.Health.Utility.Serialization
{
    /// <summary>
    /// 一个基础的xml序列化类
    /// </summary>
    public abstract class BaseConfigItem : ISerializeXml
    {
        private const string NameVersion = "Version";

        #region 子类必须实现的虚方法
        /// <summary>
        /// 获取类当前版本
        /// </summary>
        /// <returns></returns>
        public abstract Version GetVersion();

        /// <summary>
        /// 序列化的方法(这是子类必须的实现方法)
        /// </summary>
        /// <param name="node"></param>
        public abstract void OnSerialize(XmlNode node);

        /// <summary>
        /// 反序列化的方法(这是子类必须的实现方法)
        /// </summary>
        /// <param name="node"></param>
        /// <param name="version"></param>
        public abstract void OnDeserialize(XmlNode node, Version version);

        #endregion

        #region 序列化、反序列化对象的方法
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="node"></param>
        public void Serialize(XmlElement node)
        {
            HealthXml_Helper.AddValue(node, BaseConfigItem.NameVersion, GetVersion());
            OnSerialize(node);
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        public void Deserialize(XmlElement node)
        {
            // 0.0 is the version reported for XML written without a Version entry, so
            // OnDeserialize can tell such input apart from any stamped layout.
            System.Version version = HealthXml_Helper.GetValueVersion(node, BaseConfigItem.NameVersion, new System.Version(0, 0));
            OnDeserialize(node, version);
        }

        #endregion

        #region 序列化对象到xml
        /// <summary>
        /// 序列化对象到一个字符串
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public string SerializeXml(string title)
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            // The caller's title becomes the root element's name, so it must be a valid XML name
            // or CreateElement throws.
            System.Xml.XmlElement element = doc.CreateElement(title);
            doc.AppendChild(element);
            Serialize(element);
            return HealthXml_Helper.SerializeXml(doc);
        }

        /// <summary>
        /// 将xml的string反序列化为对象
        /// </summary>
        /// <param name="source"></param>
        public void DeserializeXml(string source)
        {
            XmlDocument xml = HealthXml_Helper.LoadXmlDocum(source);
            XmlNode node = xml.FirstChild;
            // The cast needs the loaded document's first child to be the root element; a leading
            // declaration or comment in that position makes it fail.
            Deserialize((XmlElement)node);
        }
        #endregion


    }
}
