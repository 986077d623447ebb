/*
 * Keeps the node a key map covers in a readonly field set by the constructor.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public class KeyMap<T> where T : IData
	{
		private readonly INode<T> m_base;

		public KeyMap(INode<T> node)
		{
			m_base = node;
		}

		public void Build()
		{
		}
	}
}
