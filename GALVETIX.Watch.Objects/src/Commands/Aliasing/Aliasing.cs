/*
 * Defines request and response messages for loading and updating radio aliases, radio tags and
 * group aliases, plus an event that carries changed tags. Load requests and update responses carry
 * no payload of their own. Every list is written as a count through ExWriteCount, which receives
 * null for a null list and whose result decides whether entries follow. Each reader checks
 * ExReadCount the same way, so a list is only assigned when that call returns true; otherwise it
 * keeps its prior value, which is null on a new instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Common;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Aliasing
{
	/// <summary>
	/// The request body is empty, and only the Command value identifies it.
	/// </summary>
	public class LoadRadioAliasesRequest : RequestBase
	{
		public override CommandEnum Command
		{
			get
			{
				return CommandEnum.LoadRadioAliasesRequest;
			}
		}

		public override void Serialize(BinaryWriter writer)
		{
		}

		public override void Deserialize(BinaryReader reader)
		{
		}
	}

	public class LoadRadioAliasesResponse : ResponseBase
	{
		public List<RadioAlias> Aliases;

		protected override void OnSerialize(BinaryWriter writer)
		{
			// Entries are written only when ExWriteCount returns true. This mirrors the
			// ExReadCount check in OnDeserialize, so both sides agree on whether entries follow.
			if (writer.ExWriteCount(Aliases?.Count))
			{
				foreach (RadioAlias alias in Aliases)
				{
					alias.Serialize(writer);
				}
			}
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int count))
			{
				Aliases = new List<RadioAlias>(count);
				for (int i = 0; i < count; i++)
				{
					Aliases.Add(new RadioAlias(reader));
				}
			}
		}
	}

	public class LoadRadioTagsRequest : RequestBase
	{
		public override CommandEnum Command
		{
			get
			{
				return CommandEnum.LoadRadioTagsRequest;
			}
		}

		public override void Serialize(BinaryWriter writer)
		{
		}

		public override void Deserialize(BinaryReader reader)
		{
		}
	}

	public class LoadRadioTagsResponse : ResponseBase
	{
		public List<RadioTag> Tags;

		protected override void OnSerialize(BinaryWriter writer)
		{
			if (writer.ExWriteCount(Tags?.Count))
			{
				foreach (RadioTag tag in Tags)
				{
					tag.Serialize(writer);
				}
			}
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int count))
			{
				Tags = new List<RadioTag>(count);
				for (int i = 0; i < count; i++)
				{
					Tags.Add(new RadioTag(reader));
				}
			}
		}
	}

	/// <summary>
	/// An Alias that also carries a set of tag ids. The reader constructor passes the stream
	/// straight to Alias, and this class adds its Tags through the OnSerialize and OnDeserialize
	/// overrides.
	/// </summary>
	public class RadioAlias : Alias
	{
		/// <summary>
		/// Because this is a set, duplicate ids collapse: tags 3, 3 and 5 are stored as 3 and 5,
		/// and serialization writes a count of 2. The set is null when no tags were given.
		/// </summary>
		public HashSet<int> Tags;

		public RadioAlias(BinaryReader reader) : base(reader)
		{
		}

		public RadioAlias(RadioAlias src) : base(src)
		{
			if (src.Tags != null)
			{
				// The set is copied, so later edits to either alias's Tags leave the other's
				// unchanged, and a null set stays null.
				Tags = new HashSet<int>(src.Tags);
			}
		}

		public RadioAlias(int id, string name, IEnumerable<int> tags) : base(id, name)
		{
			if (tags != null)
			{
				Tags = new HashSet<int>(tags);
			}
		}

		protected override void OnSerialize(BinaryWriter writer)
		{
			if (writer.ExWriteCount(Tags?.Count))
			{
				// HashSet enumeration order is not guaranteed, so tag ids may be written in a
				// different order than they were added.
				foreach (int tagId in Tags)
				{
					writer.Write(tagId);
				}
			}
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int count))
			{
				Tags = new HashSet<int>(count);
				for (int i = 0; i < count; i++)
				{
					Tags.Add(reader.ReadInt32());
				}
			}
		}
	}

	/// <summary>
	/// Holds a tag id and name. The name uses the ExWrite and ExReadString helpers rather than
	/// BinaryWriter.Write(string).
	/// </summary>
	public class RadioTag : ISerializableObject
	{
		public int Id;

		public string Name;

		public RadioTag(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public RadioTag(RadioTag src)
		{
			Id = src.Id;
			Name = src.Name;
		}

		public RadioTag(int id, string name)
		{
			Id = id;
			Name = name;
		}

		public void Serialize(BinaryWriter writer)
		{
			writer.Write(Id);
			writer.ExWrite(Name);
		}

		public void Deserialize(BinaryReader reader)
		{
			Id = reader.ReadInt32();
			Name = reader.ExReadString();
		}
	}

	public class RadioTagsChangedEventArgs : EventArgs, ISerializableObject
	{
		public List<RadioTag> Tags;

		public RadioTagsChangedEventArgs()
		{
		}

		/// <summary>
		/// Stores the caller's list itself, so later changes to that list show up in these event
		/// arguments.
		/// </summary>
		public RadioTagsChangedEventArgs(List<RadioTag> tags)
		{
			Tags = tags;
		}

		public RadioTagsChangedEventArgs(BinaryReader reader)
		{
			Deserialize(reader);
		}

		public void Deserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int count))
			{
				Tags = new List<RadioTag>(count);
				for (int i = 0; i < count; i++)
				{
					Tags.Add(new RadioTag(reader));
				}
			}
		}

		public void Serialize(BinaryWriter writer)
		{
			if (writer.ExWriteCount(Tags?.Count))
			{
				foreach (RadioTag tag in Tags)
				{
					tag.Serialize(writer);
				}
			}
		}
	}

	/// <summary>
	/// Carries two sections in a fixed order: AddOrUpdate entries, then Remove ids, each with its
	/// own count. Deserialize reads the second count right after the last entry of the first, so
	/// the order of the sections must match on both sides.
	/// </summary>
	public class UpdateGroupAliasesRequest : RequestBase
	{
		public List<GroupAlias> AddOrUpdate;

		public List<int> Remove;

		public override CommandEnum Command
		{
			get
			{
				return CommandEnum.UpdateGroupAliasesRequest;
			}
		}

		public UpdateGroupAliasesRequest()
		{
		}

		public UpdateGroupAliasesRequest(List<GroupAlias> addOrUpdate, List<int> remove)
		{
			AddOrUpdate = addOrUpdate;
			Remove = remove;
		}

		public override void Serialize(BinaryWriter writer)
		{
			if (writer.ExWriteCount(AddOrUpdate?.Count))
			{
				foreach (GroupAlias entry in AddOrUpdate)
				{
					entry.Serialize(writer);
				}
			}
			if (writer.ExWriteCount(Remove?.Count))
			{
				foreach (int id in Remove)
				{
					writer.Write(id);
				}
			}
		}

		public override void Deserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int entriesCount))
			{
				AddOrUpdate = new List<GroupAlias>(entriesCount);
				for (int i = 0; i < entriesCount; i++)
				{
					AddOrUpdate.Add(new GroupAlias(reader));
				}
			}
			if (reader.ExReadCount(out int removeCount))
			{
				Remove = new List<int>(removeCount);
				for (int i = 0; i < removeCount; i++)
				{
					Remove.Add(reader.ReadInt32());
				}
			}
		}
	}

	/// <summary>
	/// Acknowledges a group alias update, and it writes and reads nothing itself.
	/// </summary>
	public class UpdateGroupAliasesResponse : ResponseBase
	{
		protected override void OnSerialize(BinaryWriter writer)
		{
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
		}
	}

	/// <summary>
	/// Uses the same two-section layout as UpdateGroupAliasesRequest, with RadioAlias entries
	/// followed by the Remove ids.
	/// </summary>
	public class UpdateRadioAliasesRequest : RequestBase
	{
		public List<RadioAlias> AddOrUpdate;

		public List<int> Remove;

		public override CommandEnum Command
		{
			get
			{
				return CommandEnum.UpdateRadioAliasesRequest;
			}
		}

		public UpdateRadioAliasesRequest()
		{
		}

		public UpdateRadioAliasesRequest(List<RadioAlias> addOrUpdate, List<int> remove)
		{
			AddOrUpdate = addOrUpdate;
			Remove = remove;
		}

		public override void Serialize(BinaryWriter writer)
		{
			if (writer.ExWriteCount(AddOrUpdate?.Count))
			{
				foreach (RadioAlias entry in AddOrUpdate)
				{
					entry.Serialize(writer);
				}
			}
			if (writer.ExWriteCount(Remove?.Count))
			{
				foreach (int id in Remove)
				{
					writer.Write(id);
				}
			}
		}

		public override void Deserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int entriesCount))
			{
				AddOrUpdate = new List<RadioAlias>(entriesCount);
				for (int i = 0; i < entriesCount; i++)
				{
					AddOrUpdate.Add(new RadioAlias(reader));
				}
			}
			if (reader.ExReadCount(out int removeCount))
			{
				Remove = new List<int>(removeCount);
				for (int i = 0; i < removeCount; i++)
				{
					Remove.Add(reader.ReadInt32());
				}
			}
		}
	}

	/// <summary>
	/// Acknowledges a radio alias update with no payload of its own.
	/// </summary>
	public class UpdateRadioAliasesResponse : ResponseBase
	{
		protected override void OnSerialize(BinaryWriter writer)
		{
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
		}
	}

	/// <summary>
	/// Uses the same two-section layout, with RadioTag entries followed by the ids of tags to
	/// remove.
	/// </summary>
	public class UpdateTagsRequest : RequestBase
	{
		public List<RadioTag> AddOrUpdate;

		public List<int> Remove;

		public override CommandEnum Command
		{
			get
			{
				return CommandEnum.UpdateTagsRequest;
			}
		}

		public UpdateTagsRequest()
		{
		}

		public UpdateTagsRequest(List<RadioTag> addOrUpdate, List<int> remove)
		{
			AddOrUpdate = addOrUpdate;
			Remove = remove;
		}

		public override void Serialize(BinaryWriter writer)
		{
			if (writer.ExWriteCount(AddOrUpdate?.Count))
			{
				foreach (RadioTag entry in AddOrUpdate)
				{
					entry.Serialize(writer);
				}
			}
			if (writer.ExWriteCount(Remove?.Count))
			{
				foreach (int id in Remove)
				{
					writer.Write(id);
				}
			}
		}

		public override void Deserialize(BinaryReader reader)
		{
			if (reader.ExReadCount(out int entriesCount))
			{
				AddOrUpdate = new List<RadioTag>(entriesCount);
				for (int i = 0; i < entriesCount; i++)
				{
					AddOrUpdate.Add(new RadioTag(reader));
				}
			}
			if (reader.ExReadCount(out int removeCount))
			{
				Remove = new List<int>(removeCount);
				for (int i = 0; i < removeCount; i++)
				{
					Remove.Add(reader.ReadInt32());
				}
			}
		}
	}

	/// <summary>
	/// Acknowledges a tag update with no payload of its own.
	/// </summary>
	public class UpdateTagsResponse : ResponseBase
	{
		protected override void OnSerialize(BinaryWriter writer)
		{
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
		}
	}
}
