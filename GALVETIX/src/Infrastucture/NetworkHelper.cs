/*
 * Finds the host's IP address, free UDP or TCP ports in a range, and network interface ids through
 * IpHelper. Each port search compares a range of candidates against the system's active listeners,
 * and each interface lookup reads IpHelper's list anew on every call.
 */
using GALVETIX.Shared.Network;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace GALVETIX.Infrastucture
{
  public static class NetworkHelper
  {
    public static IPAddress GetIp()
    {
      var foundIPV4Address = default(IPAddress);
      var foundIPV6Address = default(IPAddress);

      // Every resolved address is scanned, so the last IPv4 and the last IPv6 address seen win.
      // IPv4 is preferred, and if neither is found an InvalidOperationException is thrown.
      foreach (var address in Dns.GetHostAddresses(Dns.GetHostName()))
      {
        var ip = default(IPAddress);
        if (!IPAddress.TryParse(address.ToString(), out ip))
          continue;

        switch (ip.AddressFamily)
        {
          case AddressFamily.InterNetwork:
            foundIPV4Address = ip;
            break;
          case AddressFamily.InterNetworkV6:
            foundIPV6Address = ip;
            break;
        }
      }

      if (foundIPV4Address != null)
        return foundIPV4Address;

      if(foundIPV6Address != null)
        return foundIPV6Address;

      throw new System.InvalidOperationException();
    }

    public static int GetAvailableUdpPort(int startingAtPort = 5000, int maxNumberOfPortsToCheck = 500)
    {
      // The defaults give ports 5000 to 5499. If 5000 and 5001 have UDP listeners, the join yields
      // those two, Except removes them, and 5002 is returned.
      var ports = Enumerable.Range(startingAtPort, maxNumberOfPortsToCheck).ToList();

      var usedPorts = from p in ports
                      join used in IPGlobalProperties.GetIPGlobalProperties().GetActiveUdpListeners()
                      on p equals used.Port
                      select p;
      var unusedPort = ports.Except(usedPorts).FirstOrDefault();

      // FirstOrDefault yields 0 when every port in the range is taken, which leads to the
      // exception.
      if (unusedPort > 0)
      {
        return unusedPort;
      }
      else
        throw new System.Exception($"No free UDP ports in range {startingAtPort} - {startingAtPort + maxNumberOfPortsToCheck}");
    }

    public static int GetAvailableTcpPort(int startingAtPort = 5000, int maxNumberOfPortsToCheck = 500)
    {
      // Same search as the UDP version, run against active TCP listeners.
      var ports = Enumerable.Range(startingAtPort, maxNumberOfPortsToCheck).ToList();

      var usedPorts = from p in ports
                      join used in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners()
                      on p equals used.Port
                      select p;
      var unusedPort = ports.Except(usedPorts).FirstOrDefault();

      if (unusedPort > 0)
      {
        return unusedPort;
      }
      else
        throw new System.Exception($"No free TCP ports in range {startingAtPort} - {startingAtPort + maxNumberOfPortsToCheck}");
    }

    public static bool IsUdpPortAvailable(int port)
    {
      var properties = IPGlobalProperties.GetIPGlobalProperties();

      var connections = properties.GetActiveUdpListeners();
      // Only listening UDP sockets count, and they match on port alone, whatever local address
      // they are bound to.
      var inUse = connections.FirstOrDefault(x => x.Port == port);

      return inUse == null;
    }

    public static string GetFirstEntworkInterfaceId()
    {
      var interfaces = IpHelper.GetNetworkInterfaces(false);
      // First throws when IpHelper returns no interfaces.
      var first = interfaces.First();
      return first.Id;
    }

    public static string GetNetworkInterfaceIdByAddress(IPAddress addess)
    {
      var interfaces = IpHelper.GetNetworkInterfaces(false);
      // Matching uses IPAddress.Equals; with no match, an empty string is returned instead of an
      // exception.
      var item = interfaces.FirstOrDefault(x => x.Address.Equals(addess));
      if (item != null)
      {
        return item.Id;
      }
      return string.Empty;
    }
  }
}
