/*
 * Holds a host name and port that name a connection target, plus an optional cancellation token,
 * and resolves them to an IPEndPoint when asked. The static Comparer treats two of these objects
 * as equal when their host and port match, so they can serve as dictionary or set keys.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using GALVETIX.Health.Utility;

namespace GALVETIX.Shared.Network
{
	public class NetworkConnectionParam
	{
		private string m_hostName;
		private int m_port;
		public CancellationToken Cancellation { get; set; } = CancellationToken.None;

	    public NetworkConnectionParam(String hostName, int port)
		{
			m_hostName = hostName;
			m_port = port;
		}

		public string HostName
		{
			get { return m_hostName; }
		}

		public int Port
		{
			get { return m_port; }
		}

		/// <summary>
		/// Resolves the host again on every call through IpHelper.ResolveAddress; the result is not
		/// stored.
		/// </summary>
		public IPEndPoint GetEndPoint(bool allowV6 = false)
		{
			return new IPEndPoint(Health.Utility.IpHelper.ResolveAddress(m_hostName, allowV6), m_port);
		}

		public static IEqualityComparer<NetworkConnectionParam> Comparer { get; } = new HostNamePortEqualityComparer();

	    private sealed class HostNamePortEqualityComparer : IEqualityComparer<NetworkConnectionParam>
		{
			public bool Equals(NetworkConnectionParam x, NetworkConnectionParam y)
			{
				if (ReferenceEquals(x, y)) return true;
				if (ReferenceEquals(x, null)) return false;
				if (ReferenceEquals(y, null)) return false;
				if (x.GetType() != y.GetType()) return false;
				// Host names are compared ordinally and case-sensitively. An object of a derived
				// type never equals a base-type object with the same values.
				return string.Equals(x.m_hostName, y.m_hostName) && x.m_port == y.m_port;
			}

			public int GetHashCode(NetworkConnectionParam obj)
			{
				unchecked
				{
					// A null host contributes 0, so the hash is just the port, e.g. 8080. The
					// unchecked block lets the multiply wrap around instead of throwing.
					return ((obj.m_hostName != null ? obj.m_hostName.GetHashCode() : 0) * 397) ^ obj.m_port;
				}
			}
		}
	}
}
