/*
 * Base for configs identified by a Guid whose storage the subclass provides. In binary form its
 * only own field is that Guid, and equality adds a Guid comparison to the base checks.
 */
using System;
using System.IO;
using GALVETIX.Watch.Objects.Commands;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public abstract class ConfigBaseWithGuidF : ConfigBase
    {
        public abstract Guid Guid { get; set; }

        public ConfigBaseWithGuidF() { }
        protected ConfigBaseWithGuidF(BinaryReader reader) : base(reader) { }



        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.ExWrite(Guid);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            // Reads the Guid from the same position OnSerialize wrote it, right after the shared
            // header.
            Guid = reader.ExReadGuid();
        }

        public override bool Equals(object obj)
        {
            if (!base.Equals(obj)) return false;
            
            if (obj is not ConfigBaseWithGuidF configBaseWithGuidF) return false;
            if (Guid != configBaseWithGuidF.Guid) return false;
            
            return true;
        }
    }
}
