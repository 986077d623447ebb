/*
 * Turns a host string into one IPAddress, and offers one socket setting for UDP. ResolveAddress
 * returns a literal address as parsed. Otherwise it looks the name up through DNS and takes the
 * first IPv4 result, falling back to the first IPv6 result only when allowV6 is set. Every
 * failure, including a lookup with no usable address, leaves as a plain Exception whose message
 * starts with the host name. ConfigureUdpSocket applies the SIO_UDP_CONNRESET control code to a
 * socket and ignores any error from doing so.
 */
using System;
using System.Net;
using System.Net.Sockets;
using GALVETIX.Health.Utility;

namespace GALVETIX.Health.Utility
{
    /// <summary>
    /// Ip地址处理帮助类
    /// </summary>
    public abstract class IpHelper
    {
        const string C_PREFIX_V6 = "v6:";

        /// <summary>
        /// Used to disable the UDP "Meaningless Error" in <see href="https://github.com/dotnet/runtime/issues/5199">Github</see>.
        /// </summary>
        private const int SIO_UDP_CONNRESET = -1744830452;

        /// <summary>
        /// 设置UDP不允许对方Port到访时，在本地UDP抛出DisConnect异常
        /// </summary>
        /// <param name="socket"></param>
        public static void ConfigureUdpSocket(Socket socket)
        {
            // Any exception from IOControl is swallowed, so this call never throws and the socket
            // keeps its current behaviour when the control code cannot be applied.
            try
            {
                byte[] inValue = new byte[1]; // == false;
                byte[] outValue = new byte[1];
                socket.IOControl(SIO_UDP_CONNRESET, inValue, outValue);
            }
            catch { }
        }

        /// <summary>
        /// 将网络传输地址转为Ip地址（可以解析主机名）
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="allowV6"></param>
        /// <returns></returns>
        public static IPAddress ResolveAddress(string hostName, bool allowV6 = false)
        {
            try
            {
                IPAddress ip = IPAddress.None;
                //是否Ip地址
                if (!IPAddress.TryParse(hostName, out ip))
                {
                    //域名
                    IPHostEntry lIpHostEntry = System.Net.Dns.GetHostEntryAsync(hostName).Sync();
                    // IPv4 wins whatever the order of AddressList: the list is scanned for
                    // InterNetwork first, and only a second pass looks for InterNetworkV6.
                    foreach (IPAddress lIpAddr in lIpHostEntry.AddressList)
                    {
                        if (lIpAddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            return lIpAddr;
                    }
                    // IpV6
                    if (allowV6)
                    {
                        foreach (IPAddress lIpAddr in lIpHostEntry.AddressList)


                            if (allowV6 && lIpAddr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                                return lIpAddr;
                    }

                    // Reached when the lookup gave no address of an accepted family; the handler
                    // below catches it like any other failure.
                    throw new SocketException(11001);

                }
                return ip;
            }
            catch (Exception ex)
            {
                // Only the message survives: for hostName "db01" callers see "db01: " followed by
                // the inner message, and the inner exception is not attached.
                throw new Exception(string.Format("{0}: {1}", hostName, ex.Message));
            }
        }

    }
}
