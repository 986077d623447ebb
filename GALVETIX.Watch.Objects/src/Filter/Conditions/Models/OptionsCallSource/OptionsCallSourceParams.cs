/*
 * Holds one filter option, whether only calls received from a radio are shown, and carries that
 * flag through copying, reset, equality and both the XML and binary forms.
 */
#region Using Directives

using System.IO;
using System.Xml;

using GALVETIX.Common.Helpers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;

#endregion

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.OptionsCallSource
{
    public sealed class OptionsCallSourceParams : ModelItem
    {
        public OptionsCallSourceParams()
        {
        }

        /// <summary>
        /// Copies the single flag; a null source throws.
        /// </summary>
        public OptionsCallSourceParams (OptionsCallSourceParams source)
        {
            ShowOnlyCallsReceivedFromRadio = source.ShowOnlyCallsReceivedFromRadio;
        }

        public bool ShowOnlyCallsReceivedFromRadio { get; set; }

        public OptionsCallSourceParams(XmlElement xml)
        {
            Deserialize(xml);
        }

        public OptionsCallSourceParams(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public override void ResetValues()
        {
            // Reset returns the flag to false, the same value a new instance starts with.
            ShowOnlyCallsReceivedFromRadio = false;
        }

        public override ModelItemType GetObjType()
        {
            return ModelItemType.OptionsCallSource;
        }

        /// <summary>
        /// Only the flag is compared; null or any other type gives false.
        /// </summary>
        public override bool Equals(object o)
        {
            OptionsCallSourceParams item = o as OptionsCallSourceParams;

            if (item == null)
            {
                return false;
            }

            return ShowOnlyCallsReceivedFromRadio == item.ShowOnlyCallsReceivedFromRadio;
        }

        #region XML

        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, "ShowOnlyCallsReceivedFromRadio", ShowOnlyCallsReceivedFromRadio);
        }

        public override void OnDeserialize(XmlNode node)
        {
            // When the element is missing, the current value is kept as the default.
            ShowOnlyCallsReceivedFromRadio = Xml_Helper.GetSimpleValueBool(node, "ShowOnlyCallsReceivedFromRadio", ShowOnlyCallsReceivedFromRadio);
        }

        #endregion

        #region BINARY

        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);

            // The flag is written after the base data, and Deserialize reads it back from the same
            // position.
            writer.Write(ShowOnlyCallsReceivedFromRadio);
        }

        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            ShowOnlyCallsReceivedFromRadio = reader.ReadBoolean();
        }

        #endregion
    }
}
