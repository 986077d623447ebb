/*
 * Computes defaults for new configuration entries from the entries already present: next IPv4
 * addresses, ports, peer and site ids, and display names. Id helpers take the highest existing id
 * plus one and, past a fixed cap, fall back to the smallest unused id. Address helpers take a
 * starting address and step it with IncrementIPAddress until it no longer matches an existing
 * hostname. Every method is static and keeps no state, so each result depends only on its
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Properties;
using System.Text.RegularExpressions;

namespace GALVETIX.Watch.Objects.Config
{
    public static class NextHelper
    {

        public static System.Net.IPAddress IncrementIPAddress(System.Net.IPAddress address, int octetNumber = 0)
        {
            byte[] addrBytes = address.GetAddressBytes();

            byte[] result = new byte[4];
            Array.Copy(addrBytes, result, 4);

            Array.Copy(BitConverter.GetBytes((
                BitConverter.ToUInt32(result.Reverse().ToArray(), 0) + (1 << octetNumber * 8))), result, 4);
            byte[] resultBytes = result.Reverse().ToArray();
            if (resultBytes[3] == 0)
            {
                resultBytes[3] = 0x01;
            }
            return new System.Net.IPAddress(resultBytes);
        }

        public static System.Net.IPAddress GetMaxRFSiteMask(System.Net.IPAddress addr)
        {
            byte[] addrBytes = addr.GetAddressBytes();

            byte[] result = new byte[4];
            Array.Copy(addrBytes, result, 4);
            result[3] = 0;
            return new System.Net.IPAddress(result);
        }

        /// <summary>
        /// On a little-endian host, Address holds the first octet in its lowest byte, so a shift by
        /// 24 adds to the last octet. Peer 1 adds 24, peer 2 adds 27 and peer 3 adds 30.
        /// </summary>
        public static System.Net.IPAddress NextMaxPeerAddr(System.Net.IPAddress baseIp, uint nextPeerId)
        {
            IPAddress newIp = new IPAddress(baseIp.Address);
            newIp.Address = newIp.Address + ((24 + ((nextPeerId - 1) * 3)) << 24);
            return newIp;
        }

        public static void ip2Ulong(IPAddress a, out ulong a1, out ulong a2)
        {
            byte[] bytes = a.GetAddressBytes().Reverse().ToArray();
            if (bytes.Length == 4)
            {
                a1 = 0;
                a2 = BitConverter.ToUInt32(bytes, 0);
                return;
            }
            a1 = BitConverter.ToUInt64(bytes, 0);
            a2 = BitConverter.ToUInt64(bytes, 4);
            return;

        }

        
        /// <summary>
        /// The high half decides first and the low half only on a tie. Equal addresses give false.
        /// </summary>
        public static bool IsAGreaterThanB(IPAddress a, IPAddress b)
        {
            ulong a1, a2, b1, b2;

            ip2Ulong(a, out a1, out a2);
            ip2Ulong(b, out b1, out b2);
            if (a1 > b1) return true;
            if (a1 == b1 && a2 > b2)
                return true;
            return false;

        }

        public static IPAddress NextIp(IEnumerable<string> hostnames)
        {
            return NextIp(hostnames.ToList());
        }

        public static string NextIpStr(IEnumerable<string> hostnames)
        {
            return NextIp(hostnames.ToList()).ToString();
        }

        public static IPAddress NextIp(List<string> hostnames)
        {

            IPAddress max = new IPAddress(0);
            IPAddress current = max;
            foreach (string s in hostnames)
            {
                IPAddress next;
                if ((IPAddress.TryParse(s, out next)) && IsAGreaterThanB(next, current))
                    current = next;
            }
            if (!current.Equals(max))
                return IncrementIPAddress(current);
            return System.Net.IPAddress.Parse("192.168.0.100");
        }

        public static IPAddress NextIpV0(List<string> hostnames)
        {
            IPAddress res = System.Net.IPAddress.Parse("192.168.0.100");
            int i;
            for (i = 0; i < 100; i++)
            {

                if (hostnames.FirstOrDefault(x => res.ToString().Equals(x)) == null)
                {
                    break;
                }
                else
                    res = IncrementIPAddress(res);
            }
            if (i == 100)
                res = System.Net.IPAddress.Parse("192.168.0.100");

            return res;
        }

        public static string NextDefaultSystemName(string defaultResourceName, IEnumerable<string> stationNames)
        {
            int i = 0;
            foreach (string s in stationNames)
            {
                // The lookbehind takes the text after a '#' up to its last digit. "Station #3"
                // yields 3, while "#3a4" matches "3a4", fails to parse and is ignored. With no
                // numbered names the result uses 1.
                Match match = Regex.Match(s, @"(?<=#).*\d+");
                if (match.Success && Int32.TryParse(match.Value, out var match2))
                    if (match2 > i)
                        i = match2;
            }
            return string.Format(defaultResourceName, i + 1);
        }

        public static UInt32 NextPeerId(IEnumerable<ConfigSystemGenericPeer> items)
        {
            UInt32 retVal = 1;
            if (items.Count() > 0)
            {
                retVal = items.Max(x => x.PeerId);
                retVal++;
            }
            // Past the cap, scans upward from 1 for the smallest id no item uses. If every id is
            // taken, the cap itself is returned.
            if (retVal > 16777215)
            {
                //find free small
                for (UInt32 i = 1; i <= 16777215; i++)
                {
                    if (!items.Any(x => x.PeerId == i))
                    {
                        retVal = i;
                        break;
                    }
                }

            }
            if (retVal > 16777215)
                retVal = 16777215;
            return retVal;
        }

        /// <summary>
        /// Uses the same highest-plus-one rule with a cap of 20, so sites {1, 2, 5} give 6.
        /// </summary>
        public static byte NextSiteId(IEnumerable<ConfigSystemGenericSite> items)
        {
            byte retVal = 1;
            foreach (var item in items)
            {
                if (item.SiteId >= retVal)
                    retVal = (byte)(item.SiteId + 1);
            }
            if (retVal > 20)
            {
                //find free small
                for (int i = 1; i <= 20; i++)
                {
                    if (!items.Any(x => x.SiteId == i))
                    {
                        retVal = (byte)i;
                        break;
                    }
                }
            }
            if (retVal > 20)
                retVal = 20;
            return retVal;
        }

        public static UInt32 NextCapMaxPeerId(List<ConfigCapMaxPeer> items)
        {
            // PeerId is nullable, so an empty list or all-null ids give 0 here and a result of 1.
            // The free-id search uses a cap of 21.
            uint max = items.Max(x => x.PeerId) ?? 0;
            UInt32 retVal = max + 1;
            if (retVal > 21)
            {
                //find free small
                for (UInt32 i = 1; i <= 21; i++)
                {
                    if (!items.Any(x => x.PeerId == (long?)i))
                    {
                        retVal = i;
                        break;
                    }
                }

            }
            if (retVal > 21)
                retVal = 21;
            return retVal;
        }

        public static IPAddress NextDefaultRepeaterIP(IEnumerable<ConfigSystemGeneric> items)
        {
            return NextIp(items.Where(x => x.Config.Used).Select(x => x.Config.HostName).ToList());
        }

        /// <summary>
        /// Returns the lowest port from 50100 up that no used config has as LocalPort; unused
        /// configs never block a port. If none below 65535 is free, 50100 is returned.
        /// </summary>
        public static int NextDefaultRepeaterPort(IEnumerable<ConfigSystemGeneric> items)
        {
            const int defaultPort = 50100;
            int port = defaultPort;
            List<ConfigSystemGeneric> tmpItems = items.ToList();

            for (; port < 65535; port++)
            {
                if (tmpItems.FirstOrDefault(x => x.Config.Used && x.Config.LocalPort == port) == null)
                    break;
            }
            return port == 65535 ? defaultPort : port;
        }

        public static string GetPeerDefaultName(int peerId, int? siteId = null)
        {
            // A null siteId compares false, so only a positive site id adds the prefix: site 2
            // with peer 7 formats as "2.7".
            if (siteId > 0)
            {
                return string.Format(Resources.Info_Peer, $"{siteId.Value}.{peerId}");

            }
            return string.Format(Resources.Info_Peer, $"{peerId}");
        }

        public static string GetSiteDefaultName(int siteId)
        {
            return Resources.Site + string.Format(" {0}", siteId);
        }



        /// <summary>
        /// Runs the same search over used CapMax entries but starts at 51112. When no port is free
        /// it returns 50100, not 51112.
        /// </summary>
        public static int NextDefaultCapMaxPort(IEnumerable<ConfigCapMax> items)
        {
            const int firstPossiblePort = 51112;
            int port = firstPossiblePort;
            List<ConfigCapMax> tmpItems = items.ToList();


            for (; port < 65535; port++)
            {
                if (tmpItems.FirstOrDefault(x => x.Used && x.Port == port) == null)
                    break;
            }
            return port == 65535 ? 50100 : port;
        }

        public static string GenerateMAXElementName(ConfigCapMaxElement element)
        {
            // RF site names use a colon separator and the other known types a space. Any other
            // type falls back to its enum name.
            switch (element.SystemType)
            {
                case ApplicationTypes.MAX_DataGW:
                    return Resources.Cfg_DataGW + " " + element.SiteId;
                case ApplicationTypes.MAX_RFSiteRouter:
                    return Resources.Cfg_RFSite + ": " + element.SiteId;
                case ApplicationTypes.MAX_SystemTrunkController:
                    return Resources.Cfg_TrunkingController + " " + element.SiteId;
                case ApplicationTypes.MAX_VoiceGW:
                    return Resources.Cfg_VoiceGW + " " + element.SiteId;
                default:
                    return element.SystemType.ToString();
            }
        }

        /// <summary>
        /// Ignores existing configuration and always returns the same fixed address.
        /// </summary>
        public static IPAddress NextMaxVRCorDGWAddr()
        {
            string firstPossibleHostName = "172.20.36.4";
            return System.Net.IPAddress.Parse(firstPossibleHostName);
        }

        public static IPAddress NextMaxTc(IEnumerable<ConfigCapMaxElement> capMaxElements)
        {
            List<ConfigCapMaxElement> items = capMaxElements.ToList();
            IPAddress retVal = System.Net.IPAddress.Parse("172.21.0.1");
            if (!items.Any())
            {
                return retVal;
            }
            // Only the last element's hostname is the starting point, not the highest one. If it
            // does not parse, the default address is returned.
            string hostname = items.LastOrDefault()?.HostName;
            if (hostname == null)
                return retVal;
            if (!IPAddress.TryParse(hostname, out IPAddress parsed))
                return retVal;
            retVal = parsed;

            //need calc
            for (int i = 0; i < 256; i++)
            {
                retVal = IncrementIPAddress(retVal);
                if (items.All(x => x.HostName != retVal?.ToString()))
                    break;

            }

            return retVal;

        }

        public static IPAddress NextMaxVrc(IEnumerable<ConfigCapMaxVrc> elements)
        {
            List<ConfigCapMaxVrc> items = elements.ToList();
            IPAddress retVal = System.Net.IPAddress.Parse("172.21.0.4");
            if (!items.Any())
            {
                return retVal;
            }
            string hostname = items.LastOrDefault()?.HostName;
            if (hostname == null)
                return retVal;
            if (!IPAddress.TryParse(hostname, out IPAddress parsed))
                return retVal;
            retVal = parsed;

            //need calc
            for (int i = 0; i < 256; i++)
            {
                retVal = IncrementIPAddress(retVal, 1);
                if (items.All(x => x.HostName != retVal?.ToString()))
                    break;

            }

            return retVal;
        }

        public static IPAddress NextMaxDgw(IEnumerable<ConfigCapMaxDgw> elements)
        {
            List<ConfigCapMaxDgw> items = elements.ToList();
            IPAddress retVal = System.Net.IPAddress.Parse("172.21.1.24");
            if (!items.Any())
            {
                return retVal;
            }
            string hostname = items.LastOrDefault()?.HostName;
            if (hostname == null)
                return retVal;
            if (!IPAddress.TryParse(hostname, out IPAddress parsed))
                return retVal;
            retVal = parsed;

            //need calc
            for (int i = 0; i < 256; i++)
            {
                retVal = IncrementIPAddress(retVal);
                if (items.All(x => x.HostName != retVal?.ToString()))
                    break;

            }

            return retVal;
        }

        public static IPAddress NextMaxRFSiteAddr(IEnumerable<ConfigCapMaxElement> anyElements)
        {
           IEnumerable<ConfigCapMaxElement> rfSites =  anyElements.Where(x => x.SystemType == ApplicationTypes.MAX_RFSiteRouter);
            if (rfSites.Count() < 1) return System.Net.IPAddress.Parse("172.16.1.20");
            UInt32 siteMaxId = rfSites.Max(x=>x.SiteId);
            ConfigCapMaxElement maxElement = anyElements.FirstOrDefault(x => x.SystemType == ApplicationTypes.MAX_RFSiteRouter && x.SiteId == siteMaxId);

            if (maxElement == null || !IPAddress.TryParse(maxElement.HostName, out IPAddress ip))
            {
                return System.Net.IPAddress.Parse("172.16.1.20");
            }
            for (int i = 0; i < 255; i++)
            {
                ip = IncrementIPAddress(ip);
            }
            return ip;
        }

        /// <summary>
        /// Takes the highest SiteId plus one over all non-repeater elements. The byte cast keeps
        /// only the low eight bits.
        /// </summary>
        public static byte NextMaxSiteOrApp (IEnumerable<ConfigCapMaxElement> anyElements)
        {
            byte retVal = 1;
            foreach (ConfigCapMaxElement element in anyElements.Where(x=>x.SystemType != ApplicationTypes.Repeater))
            {
                if (element.SiteId >= retVal)
                    retVal = (byte)(element.SiteId + 1);
            }
            return retVal;
        }

        /// <summary>
        /// start is used only when no element has the given type. Otherwise the result is that
        /// type's highest SiteId plus one, even if that is below start.
        /// </summary>
        public static UInt32 NextMaxSiteVRCorDGW(IEnumerable<ConfigCapMaxElement> anyElements, ApplicationTypes type, UInt32 start)
        {
            UInt32 retVal = start;
            var items = anyElements.Where(x => x.SystemType == type).ToList();
            if (!items.Any())
                return retVal;
            return items.Max(x=>x.SiteId) +1;
        }

        /// <summary>
        /// Takes the highest RF site router id plus one, capped at 1023. Past the cap, the free-id
        /// search checks SiteId across every element in the list, not only RF site routers.
        /// </summary>
        public static UInt32 NextMaxRFSiteId(List<ConfigCapMaxElement> anyElements)
        {
            UInt32 retVal = 1;
            foreach (var item in anyElements.Where(x=>x.SystemType == ApplicationTypes.MAX_RFSiteRouter))
            {
                if (item.SiteId >= retVal)
                    retVal = item.SiteId + 1;
            }
            if (retVal > 1023)
            {
                //find free small
                for (UInt32 i = 1; i < 1024; i++)
                {
                    if (anyElements.All(x => x.SiteId != i))
                    {
                        retVal = i;
                        break;
                    }
                }
            }
            if (retVal > 1023)
                retVal = 1023;
            return retVal;
        }
    }
}
