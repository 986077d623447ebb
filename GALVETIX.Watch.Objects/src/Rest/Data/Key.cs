using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	/// <summary>
	/// Base of the key parts: one id of type T under the part's DataType. Two parts are equal when
	/// their types and ids are. Serialize writes the type tag before the id, so a part is read back
	/// through CreateFromBinary, which reads the tag and then the id.
	/// </summary>
	public abstract class Key<T> : IData, ISerializableObject
	{
		public T Id { get; set; }

		protected Key()
		{
		}

		protected Key(T id)
		{
			Id = id;
		}

		public abstract DataType Type { get; }

		public abstract void Accept(Func<IDataVisitor> f);

		[JsonIgnore]
		public WatchKey Wid { get; set; }

		[JsonIgnore]
		public IconType IconType { get; set; }

		public IData GetKeyPart()
		{
			return this;
		}

		/// <summary>
		/// Key parts carry no mutable data, so updates do nothing.
		/// </summary>
		public void Update(IData data)
		{
		}

		public virtual string Dump()
		{
			return $"{Type}:{Id}";
		}

		public override string ToString()
		{
			return Dump();
		}

		public bool Equals(IData obj)
		{
			if (ReferenceEquals(this, obj))
				return true;

			return obj is Key<T> other && other.Type == Type && EqualityComparer<T>.Default.Equals(Id, other.Id);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IData);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				return ((int)Type * 397) ^ EqualityComparer<T>.Default.GetHashCode(Id);
			}
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write((int)Type);
			OnSerialize(writer);
		}

		/// <summary>
		/// Writes the id only; the type tag is already written.
		/// </summary>
		public abstract void OnSerialize(BinaryWriter writer);

		/// <summary>
		/// Reads the id only; the type tag is read by CreateFromBinary.
		/// </summary>
		public abstract void Deserialize(BinaryReader reader);

		/// <summary>
		/// Reads a part written by Serialize: the type tag, then the part's own fields.
		/// </summary>
		public static IData CreateFromBinary(BinaryReader reader)
		{
			var type = (DataType)reader.ReadInt32();
			ISerializableObject key;
			switch (type)
			{
				case DataType.KeyComposite:
					key = new KeyComposite();
					break;
				case DataType.KeyEmpty:
					key = new KeyEmpty();
					break;
				case DataType.KeySystem:
					key = new KeySystem();
					break;
				case DataType.KeyUser:
					key = new KeyUser();
					break;
				case DataType.KeyFolder:
					key = new KeyFolder();
					break;
				case DataType.KeyPeer:
					key = new KeyPeer();
					break;
				case DataType.KeyRoot:
					key = new KeyRoot();
					break;
				case DataType.KeyServer:
					key = new KeyServer();
					break;
				case DataType.KeySite:
					key = new KeySite();
					break;
				case DataType.KeyCapMaxElement:
					key = new KeyCapMaxElement();
					break;
				case DataType.KeySlot:
					key = new KeySlot();
					break;
				case DataType.KeyRoipGatewaySwift:
					key = new KeyRoipGatewaySwift();
					break;
				case DataType.KeyGuid:
					key = new KeyGuid();
					break;
				default:
					throw new NotSupportedException($"Deserialization of key {type} not supported");
			}

			key.Deserialize(reader);
			return (IData)key;
		}
	}
}
