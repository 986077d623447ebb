/*
 * The Region subclass that Region.Create returns for RegionType.Union. It holds only the base
 * fields, and each of its version, validity, XML and binary hooks throws NotSupportedException.
 * Serializing, deserializing or validating one therefore throws.
 */
using System;
using System.IO;
using System.Xml;

namespace GALVETIX.Watch.Objects.Commands.MonitoringMap
{
    public class UnionRegion : Region, IUnionRegion
    {
        public override Version GetVersion()
        {
            throw new NotSupportedException();
        }

        public override bool IsValid()
        {
            throw new NotSupportedException();
        }

        public override void OnSerialize(XmlNode node)
        {
            throw new NotSupportedException();
        }

        public override void OnDeserialize(XmlNode node, Version version)
        {
            throw new NotSupportedException();
        }

        protected override void OnSerialize(BinaryWriter writer)
        {
            throw new NotSupportedException();
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            throw new NotSupportedException();
        }

        public override RegionType RegionType { get; set; } = RegionType.Union;
    }
}
