/*
 * Holds a controller's station settings: name, local port and interface, public address, the RTSP
 * audio port settings for mobile monitors, and a volume record. These are layered on
 * StationInfoCommon, whose fields are written and read before this class's own. SerializeXml and
 * DeserializeXml wrap Serialize and Deserialize around a document with one root element.
 * Deserialize keeps the current value whenever an element is absent, so property defaults such as
 * port 5070 survive partial input. MergeRuntime copies runtime volume state from another
 * controller config.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Status;
using System;
using System.Xml;

namespace GALVETIX.Watch.Objects.Config
{
    public class ControllerConfig : StationInfoCommon, ISerializeXml
    {
        public string SystemName { get; set; } = string.Empty;
        public int LocalPort { get; set; } = 5070;
        public string LocalInterface { get; set; } = string.Empty;
        public string PublicAddress { get; set; } = string.Empty;

        /// <summary>
        /// Стартовый порт, на котором подключаются по RTSP мобильные мониторы
        /// </summary>
        public int AudioStartPort { get; set; }

        /// <summary>
        /// Максимальное количество клиентов воспроизведения, подключаемое по одному RTSP-соединению на мобильные мониторы
        /// </summary>
        public int AudioClientsPerPort { get; set; } = 100;

        /// <summary>
        /// The setter is private; only Deserialize replaces this object, while MergeRuntime updates
        /// it in place.
        /// </summary>
        public VolumeInfo Volume { get; private set; } = new VolumeInfo();


        public ControllerConfig() { }

        /// <summary>
        /// Сериализатор в xml-строку
        /// </summary>
        /// <param name="title">имя элемента</param>
        /// <returns>xml</returns>
        public string SerializeXml(String title)
        {
            // A new document is built with an element named by title as its root, and the fields
            // are written under that element.
            var xmldoc = new XmlDocument();
            var node = xmldoc.CreateElement(title);
            xmldoc.AppendChild(node);

            Serialize(node);

            return Xml_Helper.SerializeXml(xmldoc);
        }

        /// <summary>
        /// Десериализация из xml-строки
        /// </summary>
        /// <param name="xml">Исходная xml-строка</param>
        public void DeserializeXml(String xml)
        {
            var doc = Xml_Helper.LoadXmlDocum(xml);

            // The document's first child is taken as the root. If that first child is not an
            // element, the cast below throws.
            var node = doc.FirstChild;

            Deserialize((XmlElement)node);
        }

        public override void Serialize(XmlElement node)
        {
            base.Serialize(node);

            Xml_Helper.AddValue(node, "SystemName", SystemName);
            Xml_Helper.AddValue(node, "LocalPort", LocalPort);
            Xml_Helper.AddValue(node, "LocalInterface", LocalInterface);
            Xml_Helper.AddValue(node, "PublicAddress", PublicAddress);
            Xml_Helper.AddValue(node, "AudioStartPort", AudioStartPort);
            Xml_Helper.AddValue(node, "AudioClientsPerPort", AudioClientsPerPort);
            // Volume is written into its own child node named "Volume", which Deserialize reads
            // back through GetObject.
            Volume.Serialize(Xml_Helper.AddNode(node, "Volume"));
        }

        public override void Deserialize(XmlElement node)
        {
            base.Deserialize(node);

            // Each current value is passed as the default, so a missing element leaves that
            // property unchanged.
            SystemName = Xml_Helper.GetValueStr(node, "SystemName", SystemName);
            LocalPort = Xml_Helper.GetSimpleValueInt(node, "LocalPort", LocalPort);
            LocalInterface = Xml_Helper.GetValueStr(node, "LocalInterface", LocalInterface);
            PublicAddress = Xml_Helper.GetValueStr(node, "PublicAddress", PublicAddress);
            
            this.AudioStartPort = Xml_Helper.GetSimpleValueInt(node, "AudioStartPort", this.AudioStartPort);
            this.AudioClientsPerPort = Xml_Helper.GetSimpleValueInt(node, "AudioClientsPerPort", this.AudioClientsPerPort);

            // A new VolumeInfo is built from the "Volume" element and replaces the current
            // instance instead of being merged into it.
            Volume = Xml_Helper.GetObject(node, "Volume", element =>
            {
                var volume = new VolumeInfo();
                volume.Deserialize(element);
                return volume;
            });
        }

        protected override void MergeRuntime(StationInfoCommon source)
        {
            base.MergeRuntime(source);
            // Volume state is merged only when the source is also a ControllerConfig. For any
            // other StationInfoCommon, only the base fields are merged.
            if (source is ControllerConfig controllerInfo)
                this.Volume.Update(controllerInfo.Volume);
        }
    }
}
