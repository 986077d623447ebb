/*
 * Network lookups for the local host: GetIp picks an address from the host's DNS entries, the port
 * methods test ports against the listeners the OS reports as active, and the interface methods
 * pick an interface id from IpHelper.GetNetworkInterfaces(false).
 */
using GALVETIX.Shared.Network;
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public static class NetworkHelper
    {
        public static IPAddress GetIp()
        {
            IPAddress ipv4Address = null;
            IPAddress ipv6Address = null;
            var addresses = Dns.GetHostAddresses(Dns.GetHostName());

            foreach (IPAddress address in addresses)
            {
                IPAddress ipAddress;
                if (IPAddress.TryParse(address.ToString(), out ipAddress))
                    switch (ipAddress.AddressFamily)
                    {
                        case AddressFamily.InterNetwork:
                            ipv4Address = ipAddress;
                            break;
                        case AddressFamily.InterNetworkV6:
                            ipv6Address = ipAddress;
                            break;
                    }
            }

            if (ipv4Address != null)
                return ipv4Address;
            if (ipv6Address != null)
                return ipv6Address;

            // Reached when the host name resolves to no IPv4 or IPv6 address.
            throw new InvalidOperationException();
        }

        public static int GetAvailableUdpPort(int startingAtPort = 5000, int maxNumberOfPortsToCheck = 500)
        {
            // Checks startingAtPort through startingAtPort + maxNumberOfPortsToCheck - 1, by
            // default 5000 to 5499.
            var rangeToCheck = Enumerable.Range(startingAtPort, maxNumberOfPortsToCheck).ToList();
            var udpEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners();
            var usedPorts =
                from p in rangeToCheck
                join used in udpEndPoints on p equals used.Port
                select p;
            // FirstOrDefault yields 0 when every checked port has a listener, which the test below
            // turns into an exception.
            var freePort = rangeToCheck.Except(usedPorts).FirstOrDefault();
            if (freePort > 0)
                return freePort;
            throw new Exception(string.Format("No free UDP ports in range {0} - {1}", startingAtPort, startingAtPort + maxNumberOfPortsToCheck));
        }

        public static int GetAvailableTcpPort(int startingAtPort = 5000, int maxNumberOfPortsToCheck = 500)
        {
            var rangeToCheck = Enumerable.Range(startingAtPort, maxNumberOfPortsToCheck).ToList();
            // Despite its name, udpEndPoints holds the active TCP listeners here.
            var udpEndPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners();
            var usedPorts =
                from p in rangeToCheck
                join used in udpEndPoints on p equals used.Port
                select p;
            var freePort = rangeToCheck.Except(usedPorts).FirstOrDefault();
            if (freePort > 0)
                return freePort;
            throw new Exception(string.Format("No free TCP ports in range {0} - {1}", startingAtPort, startingAtPort + maxNumberOfPortsToCheck));
        }

        public static bool IsUdpPortAvailable(int port)
        {
            var endPoints = IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners();
            var usedPort = endPoints.FirstOrDefault(x => x.Port == port);

            // Only UDP listeners are checked, so a port used by TCP still counts as available.
            return usedPort == null;
        }

        public static string GetFirstEntworkInterfaceId()
        {
            // First throws InvalidOperationException when no interface is returned.
            return IpHelper.GetNetworkInterfaces(false).First().Id;
        }

        public static string GetNetworkInterfaceIdByAddress(IPAddress addess)
        {
            var resp = IpHelper.GetNetworkInterfaces(false).FirstOrDefault(x => x.Address.Equals(addess));
            if (resp != null)
                return resp.Id;

            // When no interface has an equal address the result is an empty string, not null.
            return string.Empty;
        }
    }
}
