/*
 * Keeps two matching trees, one of raw IData records and one of the IMonitoringObject wrappers
 * built from them. It answers lookups across both, by data or by WatchKey. Configure receives the
 * root object, its key and a factory that turns a data record and a data list into an object. Add,
 * Remove and Update change the trees, and the Changed event reports network changes.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public interface ITreeManager : IDisposable
	{
		ITree<IData> TreeData { get; }

		ITree<IMonitoringObject> TreeObject { get; }

		void Configure(IMonitoringObject objRoot, WatchKey key, Func<IData, IList<IData>, IMonitoringObject> factory);

		void Add(IData dataObj);

		void Remove(IData dataObj);

		void Update(IData entryPoint, DtoNode<IData> dto);

		Task Wait();

		event EventHandler<NetworkChangedEventArgs> Changed;

		IList<IMonitoringObject> GetParents(IData source);

		IList<IMonitoringObject> GetDirectChildren(IData source);

		IList<IMonitoringObject> GetAllChildren(IData source);

		IMonitoringObject GetObject(IData data);

		/// <summary>
		/// The two TryGetByKey overloads differ only in the type of their out parameter, so the
		/// variable the caller passes picks the overload.
		/// </summary>
		bool TryGetByKey(WatchKey key, out IData data);

		bool TryGetByKey(WatchKey key, out IMonitoringObject obj);
	}
}
