using System;
using System.Xml;
using GALVETIX.Health.Utility;
namespace GALVETIX.Health;

/// <summary>
/// Configuration of network.
/// </summary>
public class NetworkConfig
{
    private int m_udpSendBufferSize;
    private int m_udpReceiveBufferSize = 65536;
    private int m_tcpReceiveBufferSize = 8192;
    private int m_tcpSendBufferSize = 8192;
    private TimeSpan m_tcpConnectTimeout = TimeSpan.FromSeconds(5);
    private bool m_pingAck = true;

    /// <summary>
    /// Gets or sets the size of the UDP receive buffer.
    /// </summary>
    /// <value>
    /// The size of the UDP receive buffer.
    /// </value>
    public int UdpReceiveBufferSize
    {
        get { return m_udpReceiveBufferSize; }
        set { m_udpReceiveBufferSize = value; }
    }

    /// <summary>
    /// Gets or sets the size of the UDP send buffer.
    /// </summary>
    /// <value>
    /// The size of the UDP send buffer.
    /// </value>
    public int UdpSendBufferSize
    {
        get { return m_udpSendBufferSize; }
        set { m_udpSendBufferSize = value; }
    }

    /// <summary>
    /// Gets or sets the size of the TCP receive buffer.
    /// </summary>
    /// <value>
    /// The size of the TCP receive buffer.
    /// </value>
    public int TcpReceiveBufferSize
    {
        get { return m_tcpReceiveBufferSize; }
        set { m_tcpReceiveBufferSize = value; }
    }

    /// <summary>
    /// Gets or sets the size of the TCP send buffer.
    /// </summary>
    /// <value>
    /// The size of the TCP send buffer.
    /// </value>
    public int TcpSendBufferSize
    {
        get { return m_tcpSendBufferSize; }
        set { m_tcpSendBufferSize = value; }
    }

    /// <summary>
    /// Gets or sets the TCP connect timeout.
    /// </summary>
    /// <value>
    /// The TCP connect timeout.
    /// </value>
    public TimeSpan TcpConnectTimeout
    {
        get { return m_tcpConnectTimeout; }
        set { m_tcpConnectTimeout = value; }
    }

    /// <summary>
    /// Gets the TCP read timeout.
    /// </summary>
    /// <value>
    /// The TCP read timeout.
    /// </value>
    public TimeSpan TcpReadTimeout
    {
        // Derived, not stored, so it always follows TcpConnectTimeout and is never saved or
        // loaded. For example, the default 5 s connect timeout gives a 15 s read timeout.
        get { return TimeSpan.FromMilliseconds(m_tcpConnectTimeout.TotalMilliseconds * 3); }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [enable ping acknowledge].
    /// </summary>
    /// <value>
    /// <c>true</c> if [enable ping acknowledge]; otherwise, <c>false</c>.
    /// </value>
    public bool PingAck
    {
        get { return m_pingAck; }
        set { m_pingAck = value; }
    }

    /// <summary>
    /// Save to xml node.
    /// </summary>
    /// <param name="node">The node.</param>
    public void Save(XmlElement node)
    {
        // PingAck is stored as the "KeepAliveAck" attribute, not as a child element. Load must use
        // the same name and form.
        XmlHelper.AppendAttribute(node.OwnerDocument, node, "KeepAliveAck", m_pingAck);
        XmlHelper.AppendElement(node.OwnerDocument, node, "UDPReceiveBufferSize", m_udpReceiveBufferSize);
        XmlHelper.AppendElement(node.OwnerDocument, node, "UDPSendBufferSize", m_udpSendBufferSize);
        XmlHelper.AppendElement(node.OwnerDocument, node, "TCPReceiveBufferSize", m_tcpReceiveBufferSize);
        XmlHelper.AppendElement(node.OwnerDocument, node, "TCPSendBufferSize", m_tcpSendBufferSize);
        // The timeout is written as whole seconds, and the cast drops any fraction. For example,
        // 2.5 s is saved as 2, so it loads back as 2 s.
        XmlHelper.AppendElement(node.OwnerDocument, node, "TCPConnectTimeout", (int)m_tcpConnectTimeout.TotalSeconds);
    }

    /// <summary>
    /// Load from xml node.
    /// </summary>
    /// <param name="node">The node.</param>
    public void Load(XmlElement node)
    {
        XmlNode xmlNode = node;
        m_pingAck = XmlHelper.TryGetAttributeBoolean(node, "KeepAliveAck", m_pingAck);
        // Each read passes the field's current value as the default, so it depends on the defaults
        // or on whatever was set or loaded before.
        m_udpReceiveBufferSize = XmlHelper.TryGetInt(xmlNode, "UDPReceiveBufferSize", m_udpReceiveBufferSize);
        m_udpSendBufferSize = XmlHelper.TryGetInt(xmlNode, "UDPSendBufferSize", m_udpSendBufferSize);
        m_tcpReceiveBufferSize = XmlHelper.TryGetInt(xmlNode, "TCPReceiveBufferSize", m_tcpReceiveBufferSize);
        m_tcpSendBufferSize = XmlHelper.TryGetInt(xmlNode, "TCPSendBufferSize", m_tcpSendBufferSize);
        // Reads whole seconds to match Save. The current timeout, truncated to seconds, is passed
        // as the default.
        m_tcpConnectTimeout = TimeSpan.FromSeconds(XmlHelper.TryGetInt(xmlNode, "TCPConnectTimeout", (int)m_tcpConnectTimeout.TotalSeconds));
    }
}
