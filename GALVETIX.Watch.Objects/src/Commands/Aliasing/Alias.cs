/*
 * Base for aliases sent as binary: Serialize and Deserialize handle the shared Id and Name, always
 * in that order, and then call the subclass hook so that the subclass's own fields follow on the
 * wire.
 */
using GALVETIX.Shared.Common;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Aliasing
{
    public abstract class Alias : ISerializableObject
    {
        public int Id;
        public string Name;

        /// <summary>
        /// This runs the abstract OnDeserialize before any subclass constructor body, so the hook
        /// must not depend on state set there.
        /// </summary>
        public Alias(BinaryReader reader)
        {
            Deserialize(reader);
        }

        public Alias(Alias src)
        {
            Id = src.Id;
            Name = src.Name;
        }

        public Alias(int id, string name)
        {
            Id = id;
            Name = name;
        }

        public void Serialize(BinaryWriter writer)
        {
            writer.Write(Id);
            writer.ExWrite(Name);
            OnSerialize(writer);
        }

        protected abstract void OnSerialize(BinaryWriter writer);

        public void Deserialize(BinaryReader reader)
        {
            Id = reader.ReadInt32();
            Name = reader.ExReadString();
            OnDeserialize(reader);
        }

        protected abstract void OnDeserialize(BinaryReader reader);
    }
}
