using System;
using GALVETIX.Common.Helpers;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Config.Base
{
    /// <summary>
    /// implements config with assigned unique object guid
    /// </summary>
    public abstract class ConfigBaseWithGuid : ConfigBaseWithGuidF
    {
        /// <summary>
        /// Xml name for Guid
        /// </summary>
        public const string NameGuid = "Guid";

        /// <summary>
        /// unique object id
        /// </summary>
        public override Guid Guid { get; set; }

        protected ConfigBaseWithGuid()
        {

        }

        protected ConfigBaseWithGuid(Guid guid)
        {
            // Leaves every other field at its default, so a config built this way carries only its
            // id until other properties are set.
            Guid = guid;
        }

        protected ConfigBaseWithGuid(BinaryReader reader) 
            : base(reader)
        {

        }

        /// <summary>
        /// serialize object to Xml
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            // The Guid is written under the "Guid" element; OnDeserialize reads the same name
            // back, so the two must change together.
            node.AddValue(NameGuid, Guid);
        }
        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
            Xml_Helper2.AddValue(doc, node, NameGuid, Guid);
        }

        /// <summary>
        /// deserialize from Xml
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            // A node with no Guid element comes back as Guid.Empty rather than failing.
            Guid = node.GetSimpleValueGuid(NameGuid, Guid.Empty);
        }

        /// <summary>
        /// Equals override
        /// </summary>
        public override bool Equals(object obj)
        {
            // Only type compatibility is added here; the Guid itself is not compared at this
            // level.
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigBaseWithGuid))
                return false;

            return true;
        }
    }
}
