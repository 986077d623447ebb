/*
 * Identifies a monitored system, site or peer by system type, host, port and optional site and
 * peer ids. Each factory method chooses which ids are set. Equality and the hash code cover all
 * five fields, so keys can serve as dictionary or set keys.
 */
using GALVETIX.Shared.Status;
using System;
using System.Net;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public class DomainObjectKey : IEquatable<DomainObjectKey>
	{
		private SystemTypes m_systemType;
		private string m_host;
		private int m_port;
		/// <summary>
		/// A null site id marks a system-level key. A site key has a site id but no peer id.
		/// </summary>
		private int? m_siteId;
		private int? m_peerId;

		private DomainObjectKey(SystemTypes systemType, string host, int port,int? siteId, int? peerId)
		{
			m_systemType = systemType;
			m_host = host;
			m_port = port;
			m_siteId = siteId;
			m_peerId = peerId;
		}

		public static DomainObjectKey KeySystem (SystemTypes systemType, string host, int port)
			=> new DomainObjectKey(systemType, host, port, null, null);

		public static DomainObjectKey KeyMototrboPeer(SystemTypes systemType, string host, int port, int siteId, int peerId)
		   => new DomainObjectKey(systemType, host, port, siteId, peerId);

		public static DomainObjectKey KeyMototrboSite(SystemTypes systemType, string host, int port, int siteId)
		=> new DomainObjectKey(systemType, host, port, siteId, null);

        public static DomainObjectKey KeyCapMaxSystem(int port)
            => new DomainObjectKey(SystemTypes.CapacityMax, IPAddress.Loopback.ToString(), port, null, null);

        public static DomainObjectKey KeyCapMaxTc(string host, int port, int siteId)
            => new DomainObjectKey(SystemTypes.CapacityMax, host, port, siteId, null);

        public static DomainObjectKey KeyCapMaxSite(int port, int siteId)
            => new DomainObjectKey(SystemTypes.CapacityMax, IPAddress.Loopback.ToString(), port, siteId, null);

        public static DomainObjectKey KeyCapMaxPeer(int port, int siteId, int peerId)
            => new DomainObjectKey(SystemTypes.CapacityMax, IPAddress.Loopback.ToString(), port, siteId, peerId);

        public bool Equals(DomainObjectKey other)
		{
			if (other == null)
				return false;
			if (ReferenceEquals(this, other))
				return true;
			// Hosts are compared as ordinal, case-sensitive strings, so "Host" and "host" give
			// different keys.
			if (m_systemType == other.m_systemType
				&& m_host == other.m_host
				&& m_port == other.m_port
				&& m_siteId == other.m_siteId
				&& m_peerId == other.m_peerId)
				return true;
			return false;
		}
		public override bool Equals(object obj)
		{
			if (obj == null)
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// The runtime types must match exactly, so an instance of a derived type never equals
			// a plain DomainObjectKey.
			if (obj.GetType() != GetType())
				return false;

			return Equals((DomainObjectKey)obj);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// Each field is folded in with the multiplier 397, and unchecked lets the product
				// wrap on overflow. Null site or peer ids hash to 0, so equal keys always give
				// equal hashes.
				int hashCode = (int)m_systemType;
				hashCode = (hashCode * 397) ^ (m_host != null ? m_host.GetHashCode() : 0);
				hashCode = (hashCode * 397) ^ m_port;
				hashCode = (hashCode * 397) ^ m_siteId.GetHashCode();
				hashCode = (hashCode * 397) ^ m_peerId.GetHashCode();
				return hashCode;
			}
		}
	}
}
