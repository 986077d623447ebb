/*
 * Defines communication with one watch server. A caller connects with connection parameters and
 * credentials, then loads the object hierarchy and data. It can read and write PN and RSSI range
 * sets and load or update radio tags, radio aliases and group aliases. Every Load, Set and Update
 * method takes a CancellationToken, and ExecuteAsync sends any typed request and returns its typed
 * response. State changes and range changes arrive as events, and IServerWatchFactory creates
 * instances by name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Objects.Auth;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Aliasing;
using GALVETIX.Watch.Objects.Commands.Devices;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.Objects.Rest;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Network.Services.UserManagement;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch
{
	public interface IServerWatchComm
	{
		/// <summary>
		/// clientDevice defaults to null, so callers may connect without describing their device.
		/// </summary>
		Task Connect(NetworkConnectionParam cp, string login, string password, Device clientDevice = null);

		Task Disconnect();

		StateInfo State { get; }

		Client Client { get; }

		ServerInfo Info { get; }

		IAccountService AccountService { get; }
		IUsersService UsersService { get; }
		IDeviceService DeviceService { get; }

		Task<DtoNode<IData>> LoadHierarchy(System.Threading.CancellationToken ct);
		Task<List<DataResponseItem>> LoadData2(List<KeySubscription2> keys, System.Threading.CancellationToken ct);

		Task<RangeSet> LoadPnRanges(System.Threading.CancellationToken ct);
		Task<RangeSet> LoadRssiRanges(System.Threading.CancellationToken ct);

		Task SetPnRanges(RangeSet pn, System.Threading.CancellationToken ct);
		Task SetRssiRanges(RangeSet rssi, System.Threading.CancellationToken ct);

		Task<List<RadioTag>> LoadRadioTags(System.Threading.CancellationToken ct);
		Task<List<RadioAlias>> LoadRadioAliases(System.Threading.CancellationToken ct);
		Task<List<GroupAlias>> LoadGroupAliases(System.Threading.CancellationToken ct);

		/// <summary>
		/// Each Update method takes the items to write and a list of integers for the items to
		/// remove, all in one call.
		/// </summary>
		Task UpdateRadioTags(List<RadioTag> update, List<int> remove, System.Threading.CancellationToken ct);
		Task UpdateRadioAliases(List<RadioAlias> update, List<int> remove, System.Threading.CancellationToken ct);
		Task UpdateGroupAliases(List<GroupAlias> update, List<int> remove, System.Threading.CancellationToken ct);

		/// <summary>
		/// The new() constraint on V lets an implementation create an empty response of the
		/// requested type.
		/// </summary>
		Task<V> ExecuteAsync<R, V>(R request) where R : RequestBase where V : ResponseBase, new();

		event System.EventHandler<EventArgs<StateInfo>> StateChanged;

		/// <summary>
		/// These range events pair with SetPnRanges and SetRssiRanges and with the matching Load
		/// methods.
		/// </summary>
		event System.EventHandler<EventArgs<RangeSet>> PnRangesChanged;
		event System.EventHandler<EventArgs<RangeSet>> RssiRangesChanged;
	}

	/// <summary>
	/// Makes a communication object from a name. ICommHolder takes this factory as one step of the
	/// staged builder.
	/// </summary>
	public interface IServerWatchFactory
	{
		IServerWatchComm Create(string name);
	}
}
