using System;

namespace GALVETIX.Shared.Status
{
	/// <summary>
	/// Services a peer announces in its registration (RCMP); a peer may offer several.
	/// </summary>
	[Flags]
	public enum PeerServices
	{
		None = 0,
		RcmpServiceDigitalRepeater = 0x01,
		RcmpServiceSoftwareRepeater = 0x02,
		RcmpServiceBaseDataGateway = 0x04,
		RcmpServiceZoneController = 0x08
	}
}
