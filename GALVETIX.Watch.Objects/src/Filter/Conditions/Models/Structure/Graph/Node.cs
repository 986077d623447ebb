namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Structure.Graph
{
	/// <summary>
	/// Represents a Node in a NodeList (linked list).
	/// </summary>
	public class Node<T>
	{
		T m_data;
		/// <summary>
		/// These are neighbours in the graph; this list is the node's edge list.
		/// </summary>
		NodeList<T> m_neighbors;

		#region Constructors

		public Node()
		{}

		public Node(T data)
			: this(data, null)
		{ }

		public Node(T data, NodeList<T> neighbors)
		{
			m_data = data;
			m_neighbors = neighbors;
		}
		#endregion

		#region Properties

		/// <summary>
		/// The data for this Node.
		/// </summary>
		public T Value
		{
			get => m_data;
			set => m_data = value;
		}

		/// <summary>
		/// The pointer of this Node.
		/// </summary>
		protected NodeList<T> Neighbors
		{
			get => m_neighbors;
			set => m_neighbors = value;
		}
		#endregion
	}
}
