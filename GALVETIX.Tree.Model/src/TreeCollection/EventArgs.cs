/*
 * Defines the event argument types for tree notifications: a data item, an action to run against
 * the whole tree, a selection change addressed by a path of data values, an expansion change, an
 * insert with its operation kind and node, and a bare node. Each type stores only what its
 * constructor receives. It exposes those values through getters and has no setters, so they are
 * fixed once the args exist.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;

namespace GALVETIX.Tree.Model.TreeCollection
{
	// -----------------------------------------------------------------------
	#region Node Changed Data Collection Operation

	public class NodeTreeDataEventArgs<T> : EventArgs
	{
		private T _Data;
		public T    Data     { get { return _Data;    } }
		public NodeTreeDataEventArgs(T data)
		{
			_Data = data;
		}
	}

	public class NodeTreeExecuteEventArgs<T> : EventArgs
	{
		/// <summary>
		/// The args only carry this delegate, which takes the tree it acts on; nothing here invokes
		/// it.
		/// </summary>
		public Action<ITree<T>> Action              { get; }
		/// <summary>
		/// This flag travels with the action to tell the handler whether to run it on a worker
		/// thread; nothing here checks or enforces it.
		/// </summary>
		public bool             OnWorkerThread      { get; }

		public NodeTreeExecuteEventArgs(Action<ITree<T>> action, bool onWorkerThread)
		{
			Action         = action;
			OnWorkerThread = onWorkerThread;
		}
	}

	#endregion
	// ---------------------------------------------------------------------
	#region Node Changed Is SelectD Operation
	public class NodeTreeSelectEventArgs<T> : EventArgs
	{
		/// <summary>
		/// These data values locate the node. The list is stored by reference as passed, so later
		/// changes the caller makes to it show through these args.
		/// </summary>
		public List<T> Path { get; }

		public bool IsSelected { get; }

		/// <summary>
		/// This comparer travels with the path so a handler can match path values against node
		/// data; it is stored as given, including null.
		/// </summary>
		public IEqualityComparer<T> Comparer { get; }

		public NodeTreeSelectEventArgs(List<T> path, bool isSelected, IEqualityComparer<T> comparer)
		{
			Path       = path;
			IsSelected = isSelected;
			Comparer   = comparer;
		}
	}
	#endregion
	// ------------------------------------------------------------------------
	#region Node Tree Expand

	public class NodeTreeExpandEventArgs<T> : EventArgs
		{
		public T Data { get; }

		public bool IsExpaneded { get; }

		public NodeTreeExpandEventArgs(T data, bool isExpaneded)
		{
			Data         = data;
			IsExpaneded = isExpaneded;
		}

		}
	#endregion
	// ------------------------------------------------------------------------
	#region Node Tree Insert Operation
	
	public class NodeTreeInsertEventArgs<T> : EventArgs
	{
		private NodeTreeInsertOperation _Operation;
		private INode<T>                _Node;

		public NodeTreeInsertOperation Operation { get { return _Operation; } }
		public INode<T>                Node      { get { return _Node;      } }

		/// <summary>
		/// Pairs the kind of insert with the node it concerns; neither argument is checked.
		/// </summary>
		public NodeTreeInsertEventArgs(NodeTreeInsertOperation operation, INode<T> node)
		{
			_Operation = operation; _Node = node;
		}
	}
	#endregion
	// ------------------------------------------------------------------------
	#region Node Changed Data Operation

	public class NodeTreeNodeEventArgs<T> : EventArgs
	{
		private INode<T>        _Node;
		public  INode<T>        Node        { get { return _Node;        } }
		public NodeTreeNodeEventArgs(INode<T> node)
		{
			_Node      = node;
		}
	}


	#endregion
	// ------------------------------------------------------------------------
}
