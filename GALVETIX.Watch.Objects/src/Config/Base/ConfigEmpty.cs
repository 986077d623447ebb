/*
 * A configuration node that carries no data of its own. It reports type Empty and version 1.0, and
 * writes and reads nothing in either the XML or the binary form.
 */
using GALVETIX.Watch.Objects.Config.Base.Validations;
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public class ConfigEmpty : ConfigBase
    {
        public override ConfigType Type => ConfigType.Empty;

        public override Version GetVersion() => new Version(1, 0);

        public override void Accept(Func<IConfigVisitor> f)
        {
            // The base class visits first, then f is called once more to get the visitor for this
            // node, so the two steps may use different visitor instances.
            base.Accept(f);

            f().Visit(this);
        }

        public override void OnSerialize(XmlNode node)
        {

        }

        public override void OnSerialize2(XmlDocument doc, XmlNode node)
        {
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
        }
    }
}
