/*
 * Holds a node and a converter from node objects to IData keys, and looks entries up by the Dump
 * text of a key.
 */
using System;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public class KeyMapEn<T, TObj> : INameableDataCollection<T, TObj> where T : IData
	{
		readonly INode<TObj> m_base;
		readonly Func<TObj, T> m_conv;

		public KeyMapEn(INode<TObj> node, Func<TObj, T> conv)
		{
			m_base = node;
			m_conv = conv;
		}

		public TObj this[T key] => this[key.Dump()];

		public void Build()
		{
		}
	}
}
