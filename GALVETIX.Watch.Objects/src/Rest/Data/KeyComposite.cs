/*
 * Represents a key as an ordered list of IData parts, built by chaining AndWith and compared part
 * by part. The hash is computed lazily and cached, and after that AndWith refuses any further
 * parts. Parts go one by one to a visitor through Accept, to text through Dump, and to a binary
 * stream through Serialize. They are read back through Key<KeyComposite>.CreateFromBinary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using GALVETIX.Shared.Common;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public sealed class KeyComposite : IData, IEquatable<KeyComposite>, ISerializableObject
    {
        private int? m_hash;

        public DataType Type => DataType.KeyComposite;

        [JsonIgnore]
        public bool IsEmpty => Parts.Count < 1;

        public List<IData> Parts { get; set; } = new List<IData>();

        [JsonIgnore]
        public WatchKey Wid { get; set; }

        [JsonIgnore]
        public Parts.IconType IconType { get; set; }

        public KeyComposite()
        {
		}
		
		public static KeyComposite New => new KeyComposite();

        public KeyComposite AndWith(IData key)
        {
            // Once GetHashCode has cached a hash, the key is frozen, because adding parts would
            // change a hash that a dictionary may already have filed it under.
            if (m_hash != null)
                throw new InvalidOperationException();

            // Nested composites are flattened: adding (B, C) to [A] gives parts [A, B, C].
            if (key is KeyComposite composite)
                AndWith(composite);
            else
                Parts.Add(key.GetKeyPart());
            return this;
        }

        private KeyComposite AndWith(KeyComposite key)
        {
            foreach (var part in key.Parts)
                Parts.Add(part);
            return this;
        }

        public IData GetKeyPart()
        {
            return this;
        }

        public void Accept(Func<IDataVisitor> f)
        {
            foreach (var part in Parts)
                part.Accept(f);
        }

		public void Update(IData data)
		{
		}

		[JsonIgnore]
		public KeyComposite SeKey { get => this; set { } }

        /// <summary>
        /// Builds a new key with the KeySlot parts removed and leaves this one unchanged.
        /// </summary>
        [JsonIgnore]
        public KeyComposite WithoutSlot
        {
            get
            {
                var ret = new KeyComposite();
                foreach (var key in Parts)
                {
                    if (key is KeySlot)
                        continue;
                    ret.Parts.Add(key);
                }

                return ret;
            }
        }

        public bool Equals(KeyComposite other)
        {
            if (ReferenceEquals(null, other))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            // Order matters: parts are compared pairwise with their own Equals.
            return Parts.SequenceEqual(other.Parts);
        }

        public bool Equals(IData obj) => Equals(obj as KeyComposite);

        public override bool Equals(object obj)
        {
            if (obj is IData data)
                return Equals(data);
            return false;
        }

        public override int GetHashCode()
        {
            if (!m_hash.HasValue)
                m_hash = GetHash(Parts);
            return m_hash.Value;
        }

        /// <summary>
        /// XOR ignores order, so [A, B] and [B, A] share a hash but compare unequal; a part that
        /// appears twice cancels itself out, so [A, A] hashes to 0.
        /// </summary>
        private static int GetHash(List<IData> parts)
        {
            int hash = 0;
            foreach (var part in parts)
                hash ^= part.GetHashCode() * 397;

            return hash;
        }


        /// <summary>
        /// Joins the part dumps with a backslash, so parts dumped as a, b and c give a\b\c.
        /// </summary>
        public string Dump()
        {
            var sb = new StringBuilder();
            for (int i = 0; i < Parts.Count; i++)
            {
                sb.Append(Parts[i].Dump());
                if (i != Parts.Count - 1)
                    sb.Append(@"\");
            }

            return sb.ToString();
        }

        public override string ToString()
        {
            return Dump();
        }

        /// <summary>
        /// Writes the type as an int, then the part count, then each part; a part that can't
        /// serialize itself throws NotSupportedException after earlier parts are already written.
        /// </summary>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write((int)Type);
            writer.Write(Parts.Count);
            foreach (var part in Parts)
            {
                if (part is ISerializableObject obj)
                    obj.Serialize(writer);
                else
                    throw new NotSupportedException($"Serialization of {GetType()} not supported");
            }
        }

        /// <summary>
        /// Reads no type marker, so the reader must already be past the int that Serialize writes
        /// first; the parts read are appended to any already present.
        /// </summary>
        public void Deserialize(BinaryReader reader)
        {
            var count = reader.ReadInt32();
            for (var i = 0; i < count; i++)
                Parts.Add(Key<KeyComposite>.CreateFromBinary(reader));
        }
    }
}
