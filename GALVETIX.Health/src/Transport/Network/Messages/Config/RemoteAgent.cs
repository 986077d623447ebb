/*
 * Describes a remote agent by address and port, with an optional list of redundant agents of the
 * same kind that can nest further. The 1.0 parse reads the shared config item fields and then the
 * address and port. The 1.4 parse reads all of that and then the redundant list, recursing through
 * ParseV1_4 for each entry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ModelConfig = GALVETIX.Health.Model.Config;

namespace GALVETIX.Health.Transport.Network.Messages.Config;

public class RemoteAgent : BaseConfigItem
{
    public string Address;
    public int Port;
    public List<RemoteAgent> Redundant;

    protected RemoteAgent() { }
    
    public RemoteAgent(ModelConfig.RemoteAgent src) : base(src)
    {
        this.Address = src.Address;
        this.Port = src.Port;
        // A null model list stays null, and each redundant entry is converted recursively,
        // including its own redundants.
        this.Redundant = src.Redundant?.Select<ModelConfig.RemoteAgent, RemoteAgent>(x => new RemoteAgent(x)).ToList<RemoteAgent>();
    }

    public override void RenderV1_0(BinaryWriter bw)
    {
        base.RenderV1_0(bw);
        bw.Write(this.Address != null);
        if (this.Address != null)
            bw.Write(this.Address);
        bw.Write(this.Port);
    }

    public override void RenderV1_4(BinaryWriter bw)
    {
        base.RenderV1_4(bw);
        bw.Write(this.Redundant != null);
        if (this.Redundant == null)
            return;
        bw.Write(this.Redundant.Count);
        foreach (RemoteAgent remoteAgent in this.Redundant)
            remoteAgent.RenderV1_4(bw);
    }

    /// <summary>
    /// Starts from an empty agent and lets the base class read the shared fields into it before the
    /// agent's own fields are read.
    /// </summary>
    public new static RemoteAgent ParseV1_0(BinaryReader br)
    {
        RemoteAgent remoteAgent = new RemoteAgent();
        ((BaseConfigItem) remoteAgent).ParseV1_0(br);
        if (br.ReadBoolean())
            remoteAgent.Address = br.ReadString();
        remoteAgent.Port = br.ReadInt32();
        return remoteAgent;
    }

    public new static RemoteAgent ParseV1_4(BinaryReader br)
    {
        RemoteAgent remoteAgent = RemoteAgent.ParseV1_0(br);
        if (br.ReadBoolean())
        {
            int count = br.ReadInt32();
            // A negative count is rejected, and each redundant entry is parsed together with its
            // own possible nested list.
            if (count < 0)
                throw new InvalidDataException("Negative item count");
            remoteAgent.Redundant = new List<RemoteAgent>();
            for (int index = 0; index < count; ++index)
                remoteAgent.Redundant.Add(RemoteAgent.ParseV1_4(br));
        }
        return remoteAgent;
    }

    public override string ToString() => $"{base.ToString()} {this.Address}:{this.Port}, ({this.Redundant?.Count} redundants)";
}
