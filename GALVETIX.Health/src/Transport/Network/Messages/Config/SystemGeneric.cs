/*
 * Holds host name, port, peer id, authentication key and GPS flag for a system. It is built from
 * the model object, or read after System's dispatch has consumed the header. Strings are written
 * behind presence flags and the other fields are written unconditionally, in the order ParseV1_0
 * reads them.
 */
using System.IO;
using ModelConfig = GALVETIX.Health.Model.Config;

namespace GALVETIX.Health.Transport.Network.Messages.Config;

/// <summary>
/// Shared entry for the GALDEZO, CP, LCP and ERDM system types, which all use one field layout. That
/// layout is the same in every message version.
/// </summary>
public class SystemGeneric : System
{
    public string HostName;
    public int Port;
    public uint PeerId;
    public string AuthKey;
    public bool CanReceiveGps;

    /// <summary>
    /// Called by ParseV1_0 with the temporary header System, so its guid, name and used flag are
    /// carried over.
    /// </summary>
    public SystemGeneric(
      System sys,
      SystemType type,
      string hostName,
      int port,
      uint peerId,
      string authKey,
      bool canReceiveGps)
      : base(sys, type)
    {
        this.HostName = hostName;
        this.Port = port;
        this.PeerId = peerId;
        this.AuthKey = authKey;
        this.CanReceiveGps = canReceiveGps;
    }

    public SystemGeneric(ModelConfig.SystemGeneric sysGeneric) : base(sysGeneric)
    {
        this.HostName = sysGeneric.HostName;
        this.Port = sysGeneric.Port;
        this.PeerId = sysGeneric.PeerId;
        this.AuthKey = sysGeneric.AuthKey;
        this.CanReceiveGps = sysGeneric.CanReceiveGps;
    }

    /// <summary>
    /// There is no RenderV1_4 override, so System.RenderV1_4 reaches this method through virtual
    /// dispatch.
    /// </summary>
    public override void RenderV1_0(BinaryWriter bw)
    {
        base.RenderV1_0(bw);
        bw.Write(this.HostName != null);
        if (this.HostName != null)
            bw.Write(this.HostName);
        bw.Write(this.Port);
        bw.Write(this.PeerId);
        bw.Write(this.AuthKey != null);
        if (this.AuthKey != null)
            bw.Write(this.AuthKey);
        bw.Write(this.CanReceiveGps);
    }

    public static SystemGeneric ParseV1_0(System sys, SystemType type, BinaryReader br)
    {
        // Each value is read into a local first, in the order it was written: host name, port,
        // peer id as unsigned, key, then GPS flag.
        string hostName = null;
        if (br.ReadBoolean())
            hostName = br.ReadString();
        int port = br.ReadInt32();
        uint peerId = br.ReadUInt32();
        string authKey = null;
        if (br.ReadBoolean())
            authKey = br.ReadString();
        bool canReceiveGps = br.ReadBoolean();
        return new SystemGeneric(sys, type, hostName, port, peerId, authKey, canReceiveGps);
    }

    public override string ToString() => $"{base.ToString()} {this.HostName}:{this.Port}";
}
