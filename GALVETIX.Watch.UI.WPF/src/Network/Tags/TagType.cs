/*
 * Defines 64-bit flags that classify tree elements by kind, including WithSlots, WithPeers and
 * WithSystems variants. Most members are single distinct bits, so they combine with bitwise OR,
 * but some later members add small numbers to a bit and so overlap others.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
	/// <summary>
	/// The long base type is needed because values from SystemLcpWithSlots (2^31) upward do not fit
	/// in int. The largest value is 2^39 + 3.
	/// </summary>
	[Flags]
	public enum TagType : long
	{
		/// <summary>
		/// Because Default is 0, it is contained in every value, so HasFlag(Default) is true for
		/// any tag.
		/// </summary>
		Default = 0,
		MonitoringNetwork = 1,
		ControllerTrunking = 2,
		ControllerXRC = 4,
		Mnis = 8,
		DataGatewayMax = 16,
		Enterprise = 32,
		LinkEstablishSite = 64,
		Peer = 128,
		RfSiteMax = 256,
		SiteAny = 512,
		RoipAny = 1024,
		RoipFS1000 = 2048,
		RoipSwiftAgent = 4096,
		ServerWatch = 8192,

		SystemAny = 16384,
		SystemCapacityMax = 32768,
		SystemCapacityPlus = 65536,
		SystemConnectPlus = 131072,
		SystemErdm = 262144,
		SystemGaldezo = 524288,
		SystemLcp = 1048576,
		User = 2097152,
		VrcGateway = 4194304,

		Folder = 8388608,
		PeerSite0 = 16777216,
		/// <summary>
		/// 16777217 is PeerSite0 + 1. It holds PeerSite0's bit and also the MonitoringNetwork bit,
		/// so a bit test for either one matches it.
		/// </summary>
		PeerSite1toN = 16777217,
		RepeaterSlot = 33554432,

		PeerWithSlots = 67108864,
		SystemGaldezoWithSlots = 134217728,
		SiteWithSlots = 268435456,
		SystemCapacityPlusWithSlots = 536870912,
		SystemErdmWithSlots = 1073741824,
		SystemLcpWithSlots = 2147483648,
		SystemConnectPlusWithSlots = 4294967296,
		SystemCapacityMaxWithSlots = 8589934592,
		ControllerXRCWithSlots = 17179869184,
		RfSiteMaxWithSlots = 34359738368,
	
		ServerWatchWithSlots = 68719476736,
		ServerWatchWithPeers = 137438953472,
		ServerWatchWithSystems = 274877906944,

		/// <summary>
		/// This is 274877906944 + 1, which sets both the ServerWatchWithSystems bit and the
		/// MonitoringNetwork bit.
		/// </summary>
		ServerWatchWithOnlyCapMaxSystems = ServerWatchWithSystems + 1,
		/// <summary>
		/// Shifting 2^38 left by one gives 2^39 = 549755813888, the next unused bit.
		/// </summary>
		ServerWatchWithSystemsOrPeers = ServerWatchWithSystems << 1,

		/// <summary>
		/// WatchPM, EnterprisePM and EnterprisePMLinkedWithCapMax are 2^39 + 1, + 2 and + 3. The +
		/// 1 adds the MonitoringNetwork bit and the + 2 adds the ControllerTrunking bit, so
		/// EnterprisePMLinkedWithCapMax contains both WatchPM and EnterprisePM.
		/// </summary>
		WatchPM = ServerWatchWithSystemsOrPeers + 1,
		EnterprisePM = WatchPM + 1,
		EnterprisePMLinkedWithCapMax = EnterprisePM + 1,
	}
}
