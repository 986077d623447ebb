/*
 * Represents one node of a JSON-serializable tree, holding a value, its ordered children and a
 * link to its parent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public partial class DtoNode<T>
	{
		/// <summary>
		/// Kept out of JSON so parent and child don't refer to each other in a loop; after
		/// deserializing, call FormParents to restore it.
		/// </summary>
		[JsonIgnore]
		public DtoNode<T> Parent { get; set; }

		public T Data { get; set; }

		public bool ShouldSerializeItems()
		{
			// serialize the Items property only if there are any Items
			return Items.Any();
		}

		public List<DtoNode<T>> Items { get; set; } = new List<DtoNode<T>>();

		public DtoNode(T data)
		{
			Data = data;
		}

		public DtoNode<T> AddChild(T data)
		{
			var node = new DtoNode<T>(data);
			Items.Add(node);
			node.Parent = this;
			return node;
		}

		public DtoNode<T> InsertChild(T data, int index)
		{
			var node = new DtoNode<T>(data);
			Items.Insert(index, node);
			node.Parent = this;
			return node;
		}

		/// <summary>
		/// Refuses a node that is already attached, so each node has one parent.
		/// </summary>
		public void AddNode(DtoNode<T> node)
		{
			if (node.Parent != null)
				throw new System.InvalidOperationException();

			Items.Add(node);
			node.Parent = this;
		}
	}
}
