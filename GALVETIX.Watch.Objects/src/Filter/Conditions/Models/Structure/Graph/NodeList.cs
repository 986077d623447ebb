using System.Collections.ObjectModel;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Structure.Graph
{
	/// <summary>
	/// Represents the top of a simgly-linked list of generic Node.
	/// </summary>
	public class NodeList<T> : Collection<Node<T>>
	{
		public NodeList() : base()
		{}
		public NodeList(int initialSize)
		{
			// Add the specified number of items
			for (int i = 0; i < initialSize; i++)
				Items.Add(null);
		}

		/// <summary>
		/// Find the node based on a specified Value.
		/// </summary>
		public Node<T> FindByValue(T value)
		{
			foreach (var node in Items)
			{
				// Skips empty slots; a node whose Value is null matches only a null value.
				if (node != null && object.Equals(node.Value, value))
					return node;
			}
			return null;
		}
	}
}
