using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace GALVETIX.Shared.Network
{
	/// <summary>
	/// IP address helpers: the wildcard address of a family and the addresses of the local network
	/// interfaces.
	/// </summary>
	public abstract class IpHelper
	{
		/// <summary>
		/// One unicast address of a network interface.
		/// </summary>
		public class InterfaceAddress
		{
			public InterfaceAddress(string id, IPAddress address)
			{
				Id = id;
				Address = address;
			}

			public string Id { get; }
			public IPAddress Address { get; }
		}

		/// <summary>
		/// The wildcard (bind to all) address of the family: IPv6Any for InterNetworkV6, else Any.
		/// </summary>
		public static IPAddress Any(AddressFamily family)
		{
			return family == AddressFamily.InterNetworkV6 ? IPAddress.IPv6Any : IPAddress.Any;
		}

		/// <summary>
		/// True for the IPv4 or IPv6 wildcard address.
		/// </summary>
		public static bool IsAny(IPAddress address)
		{
			return IPAddress.Any.Equals(address) || IPAddress.IPv6Any.Equals(address);
		}

		/// <summary>
		/// Unicast addresses of the interfaces that are up, loopback left out, in the order the
		/// system lists them. IPv6 addresses only when allowV6 is set.
		/// </summary>
		public static List<InterfaceAddress> GetNetworkInterfaces(bool allowV6)
		{
			var result = new List<InterfaceAddress>();
			foreach (var networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (networkInterface.OperationalStatus != OperationalStatus.Up ||
					networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					continue;

				foreach (var unicast in networkInterface.GetIPProperties().UnicastAddresses)
				{
					var address = unicast.Address;
					if (address.AddressFamily == AddressFamily.InterNetwork ||
						(allowV6 && address.AddressFamily == AddressFamily.InterNetworkV6))
					{
						result.Add(new InterfaceAddress(networkInterface.Id, address));
					}
				}
			}
			return result;
		}
	}
}
