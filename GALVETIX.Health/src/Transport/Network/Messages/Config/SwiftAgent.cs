/*
 * Describes a Swift-type system reached by host name and port, with an optional radio id and
 * redundant agents added in version 1.4. Parsing receives the system header already read. Version
 * 1.4 reads the 1.0 fields first, then the radio id, then the redundant list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModelConfig = GALVETIX.Health.Model.Config;

namespace GALVETIX.Health.Transport.Network.Messages.Config;

public class SwiftAgent : System
{
    public string HostName;
    public int Port;
    public int? RadioId;
    public List<SwiftAgent> Redundant;

    /// <summary>
    /// Used by the parsers. RadioId and Redundant are left null for 1.0 input.
    /// </summary>
    public SwiftAgent(System sys, SystemType type, string hostName, int port, int? radioId, List<SwiftAgent> red)
      : base(sys, type)
    {
        this.HostName = hostName;
        this.Port = port;
        this.Redundant = red;
        this.RadioId = radioId;
    }

    public SwiftAgent(ModelConfig.SwiftAgent src) : base(src)
    {
        this.HostName = src.HostName;
        this.Port = src.Port;
        if (src.Redundant != null)
            this.Redundant = src.Redundant.Select<ModelConfig.SwiftAgent, SwiftAgent>(x => new SwiftAgent(x)).ToList<SwiftAgent>();
        this.RadioId = src.RadioId;
    }

    public override void RenderV1_0(BinaryWriter bw)
    {
        base.RenderV1_0(bw);
        bw.Write(this.HostName != null);
        if (this.HostName != null)
            bw.Write(this.HostName);
        bw.Write(this.Port);
    }

    public override void RenderV1_4(BinaryWriter bw)
    {
        // Writes the system header, host and port first. On reading, System.ParseV1_4 consumes the
        // header and ParseV1_4 then reads host and port through ParseV1_0.
        this.RenderV1_0(bw);
        bw.Write(this.RadioId.HasValue);
        if (this.RadioId.HasValue)
            bw.Write(this.RadioId.Value);
        bw.Write(this.Redundant != null);
        if (this.Redundant == null)
            return;
        bw.Write(this.Redundant.Count);
        // Each redundant entry is written in full, system header included, so that
        // System.ParseV1_4 can read it back.
        foreach (SwiftAgent swiftAgent in this.Redundant)
            swiftAgent.RenderV1_4(bw);
    }

    public static SwiftAgent ParseV1_0(System sys, SystemType type, BinaryReader br) => new SwiftAgent(sys, type, br.ReadBoolean() ? br.ReadString() : null, br.ReadInt32(), new int?(), null);

    public static SwiftAgent ParseV1_4(System sys, SystemType type, BinaryReader br)
    {
        SwiftAgent swiftAgent = SwiftAgent.ParseV1_0(sys, type, br);
        if (br.ReadBoolean())
            swiftAgent.RadioId = new int?(br.ReadInt32());
        if (br.ReadBoolean())
        {
            int count = br.ReadInt32();
            if (count < 0)
                throw new InvalidDataException("Negative item count");
            swiftAgent.Redundant = new List<SwiftAgent>();
            for (int index = 0; index < count; ++index)
                swiftAgent.Redundant.Add(System.ParseV1_4(br) as SwiftAgent);
        }
        return swiftAgent;
    }

    public override string ToString() => $"{base.ToString()} {this.HostName}:{this.Port}";
}
