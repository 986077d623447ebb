/*
 * Defines an object in the monitoring tree. It wraps an IData record and exposes its state, icon
 * and view states, and it belongs to one MonitoringNetwork. It raises property-change
 * notifications, serializes to XML and must be disposed. It can be reached through a node in the
 * object tree or in the data tree, and it accepts visitors.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using GALVETIX.Common.Interfaces;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Objects
{
	public interface IMonitoringObject : INotifyPropertyChanged, ITreeElement, ISerializeXml, IDisposable
	{
		StateInfo State { get; }
		
		string NameForSorting { get; }

		IData Data { get; }

		IconType IconType { get; }
		
		ObservableCollection<ViewState> ViewStates { get; }
		ViewState ViewState { get; }

		MonitoringNetwork Network { get; }

		bool IsDisposed { get; }

		bool CanExecuteCommands();

		void OnDataChanging(IData newData);

		bool CanSetLocation();
		/// <summary>
		/// Latitude and longitude are nullable, so a caller may pass no coordinates. CanSetLocation
		/// is the matching check.
		/// </summary>
		System.Threading.Tasks.Task SetLocation(double? latitude, double? longitude, System.Threading.CancellationToken ct);

		void OnDisconnect();

		/// <summary>
		/// Takes a factory instead of a visitor, so the implementation decides when a visitor is
		/// created.
		/// </summary>
		void Accept(Func<IMonObjectVisitor> factory);

		/// <summary>
		/// The two node types match the object tree and the data tree that ITreeManager keeps.
		/// </summary>
		INode<IMonitoringObject> GetNode();
		INode<IData> GetDataNode();

		bool IsLoaded { get; }

		void RaiseLoaded();

		void RaiseLoadedSend();
	}

	/// <summary>
	/// Last step of the staged builder in the ServerWatch Parts interfaces: ILoggerHolder.With
	/// returns it, and Build produces the object.
	/// </summary>
	public interface IMonitoringObjectBuilder
	{
		IMonitoringObject Build();
	}
}
