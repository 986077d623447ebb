/*
 * Answers a configuration request with the supported protocol range, the running build version,
 * the configuration name, its systems and remote agents, and product details. The model
 * constructor converts each model entry into its message type, and the render and parse methods
 * pick a layout per protocol version, rejecting 1.0 outright. Versions 1.2 and 1.3 use the 1.1
 * layout with product type, application name, instance name and redundancy flag appended. Version
 * 1.4 writes the same fields in one pass but uses the 1.4 forms of systems and remote agents.
 * Nullable fields and lists are preceded by a presence flag, and each parse mirrors its render
 * exactly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ModelConfig = GALVETIX.Health.Model.Config;
using ModelCapMax = GALVETIX.Health.Model.Config.CapMax;

namespace GALVETIX.Health.Transport.Network.Messages.Config;

public class ConfigResponse : HealthMessage
{
    /// <summary>
    /// Only major and minor are sent for these two versions, so any build or revision part is
    /// dropped on the wire.
    /// </summary>
    public Version MinSupportedVersion;
    public Version MaxSupportedVersion;
    public Version BuildVersion;
    public string Name;
    public List<System> Systems;
    public List<RemoteAgent> RemoteAgents;
    public ProductType? ProductType;
    public string AppName;
    public string InstanceName;
    public bool SupportsRedundancy;

    public override CommandEnum Command => CommandEnum.ConfigResponse;

    public ConfigResponse()
    {
    }

    public ConfigResponse(byte[] commandData) : base(commandData)
    {
    }

    public ConfigResponse(ModelConfig.Config cfg)
    {
        // GetEntryAssembly can return null when there is no managed entry point. In that case
        // BuildVersion stays null and renders as a false flag.
        Assembly entryAssembly = Assembly.GetEntryAssembly();
        this.BuildVersion = entryAssembly?.GetName().Version;
        // With no configuration only the build version is filled, and every list stays null.
        if (cfg == null)
            return;
        this.MinSupportedVersion = cfg.MinSupportedVersion;
        this.MaxSupportedVersion = cfg.MaxSupportedVersion;
        this.Name = cfg.Name;
        if (cfg.Systems != null)
        {
            this.Systems = new List<System>(cfg.Systems.Count);
            foreach (ModelConfig.System system in cfg.Systems)
            {
                // The first matching case wins, so a model type deriving from a later case must
                // appear above it. Anything unmatched keeps only the shared system fields.
                switch (system)
                {
                    case ModelConfig.SwiftAgent _:
                        this.Systems.Add(new SwiftAgent((ModelConfig.SwiftAgent) system));
                        break;
                    case ModelConfig.SystemGeneric _:
                        this.Systems.Add(new SystemGeneric((ModelConfig.SystemGeneric) system));
                        break;
                    case ModelCapMax.SystemCapMax _:
                        this.Systems.Add(new CapMax.SystemCapMax((ModelCapMax.SystemCapMax) system));
                        break;
                    default:
                        this.Systems.Add(new System(system));
                        break;
                }
            }
        }

        if (cfg.RemoteAgents != null)
        {
            this.RemoteAgents = new List<RemoteAgent>(cfg.RemoteAgents.Count);
            foreach (ModelConfig.RemoteAgent remoteAgent in cfg.RemoteAgents)
                this.RemoteAgents.Add(new RemoteAgent(remoteAgent));
        }

        // A null model product type stays null, and a value with no listed case becomes Unknown.
        this.ProductType = ConvertType(cfg.ProductType);
        this.AppName = cfg.AppName;
        this.InstanceName = cfg.InstanceName;
        this.SupportsRedundancy = cfg.SupportsRedundancy;
    }

    protected override void RenderV1_0(BinaryWriter bw) => throw new NotImplementedException("Config request not supported in v1.0");

    protected override void RenderV1_1(BinaryWriter bw)
    {
        // Min and max versions are written without presence flags, so both must be set before
        // rendering.
        bw.Write(this.MinSupportedVersion.Major);
        bw.Write(this.MinSupportedVersion.Minor);
        bw.Write(this.MaxSupportedVersion.Major);
        bw.Write(this.MaxSupportedVersion.Minor);
        bw.Write(this.BuildVersion != null);
        if (this.BuildVersion != null)
        {
            bw.Write(this.BuildVersion.Major);
            bw.Write(this.BuildVersion.Minor);
            // A Version built with only two parts returns -1 for Build and Revision; reading
            // leaves such unset parts out again.
            bw.Write(this.BuildVersion.Build);
            bw.Write(this.BuildVersion.Revision);
        }

        bw.Write(this.Name != null);
        if (this.Name != null)
            bw.Write(this.Name);
        bw.Write(this.Systems != null);
        if (this.Systems != null)
        {
            // The count is written before the items so the parser knows how many System entries to
            // read. Each entry uses the 1.0 layout, which System.ParseV1_0 dispatches by type.
            bw.Write(this.Systems.Count);
            foreach (System system in this.Systems)
                system.RenderV1_0(bw);
        }

        bw.Write(this.RemoteAgents != null);
        if (this.RemoteAgents == null)
            return;
        bw.Write(this.RemoteAgents.Count);
        foreach (RemoteAgent remoteAgent in this.RemoteAgents)
            remoteAgent.RenderV1_0(bw);
    }

    protected override void RenderV1_2(BinaryWriter bw)
    {
        // Reuses the whole 1.1 body and then appends the 1.2 fields. ParseV1_2 mirrors this by
        // calling ParseV1_1 first.
        this.RenderV1_1(bw);
        bw.Write(this.ProductType.HasValue);
        if (this.ProductType.HasValue)
            bw.Write((int) this.ProductType.Value);
        bw.Write(this.AppName != null);
        if (this.AppName != null)
            bw.Write(this.AppName);
        bw.Write(this.InstanceName != null);
        if (this.InstanceName != null)
            bw.Write(this.InstanceName);
        bw.Write(this.SupportsRedundancy);
    }

    /// <summary>
    /// Version 1.3 adds nothing to this message, so it sends the 1.2 layout unchanged.
    /// </summary>
    protected override void RenderV1_3(BinaryWriter bw) => this.RenderV1_2(bw);

    /// <summary>
    /// Writes the same field order as 1.2 in one pass, but systems and remote agents use their 1.4
    /// forms, which carry extra fields such as redundant lists. That is why this method cannot
    /// reuse RenderV1_1.
    /// </summary>
    protected override void RenderV1_4(BinaryWriter bw)
    {
        bw.Write(this.MinSupportedVersion.Major);
        bw.Write(this.MinSupportedVersion.Minor);
        bw.Write(this.MaxSupportedVersion.Major);
        bw.Write(this.MaxSupportedVersion.Minor);
        bw.Write(this.BuildVersion != null);
        if (this.BuildVersion != null)
        {
            bw.Write(this.BuildVersion.Major);
            bw.Write(this.BuildVersion.Minor);
            bw.Write(this.BuildVersion.Build);
            bw.Write(this.BuildVersion.Revision);
        }

        bw.Write(this.Name != null);
        if (this.Name != null)
            bw.Write(this.Name);
        bw.Write(this.Systems != null);
        if (this.Systems != null)
        {
            bw.Write(this.Systems.Count);
            foreach (System system in this.Systems)
                system.RenderV1_4(bw);
        }

        bw.Write(this.RemoteAgents != null);
        if (this.RemoteAgents != null)
        {
            bw.Write(this.RemoteAgents.Count);
            foreach (RemoteAgent remoteAgent in this.RemoteAgents)
                remoteAgent.RenderV1_4(bw);
        }

        bw.Write(this.ProductType.HasValue);
        if (this.ProductType.HasValue)
            bw.Write((int) this.ProductType.Value);
        bw.Write(this.AppName != null);
        if (this.AppName != null)
            bw.Write(this.AppName);
        bw.Write(this.InstanceName != null);
        if (this.InstanceName != null)
            bw.Write(this.InstanceName);
        bw.Write(this.SupportsRedundancy);
    }

    protected override void ParseV1_0(BinaryReader br) => throw new NotImplementedException("Config request not supported in v1.0");

    protected override void ParseV1_1(BinaryReader br)
    {
        // Each Version takes two int reads, major then minor, in the order RenderV1_1 wrote them.
        this.MinSupportedVersion = new Version(br.ReadInt32(), br.ReadInt32());
        this.MaxSupportedVersion = new Version(br.ReadInt32(), br.ReadInt32());
        if (br.ReadBoolean())
            this.BuildVersion = ReadBuildVersion(br);
        if (br.ReadBoolean())
            this.Name = br.ReadString();
        if (br.ReadBoolean())
        {
            int systemCount = br.ReadInt32();
            // A negative count is rejected before any entry is read, and zero yields an empty list
            // rather than null.
            if (systemCount < 0)
                throw new InvalidDataException("Negative item count");
            this.Systems = new List<System>();
            for (int index = 0; index < systemCount; ++index)
                this.Systems.Add(System.ParseV1_0(br));
        }

        // A false flag here means the remote agents list was null, and the method ends with
        // RemoteAgents left null.
        if (!br.ReadBoolean())
            return;
        int remoteAgentCount = br.ReadInt32();
        if (remoteAgentCount < 0)
            throw new InvalidDataException("Negative item count");
        this.RemoteAgents = new List<RemoteAgent>();
        for (int index = 0; index < remoteAgentCount; ++index)
            this.RemoteAgents.Add(RemoteAgent.ParseV1_0(br));
    }

    protected override void ParseV1_2(BinaryReader br)
    {
        this.ParseV1_1(br);
        if (br.ReadBoolean())
            this.ProductType = new ProductType?((ProductType) br.ReadInt32());
        if (br.ReadBoolean())
            this.AppName = br.ReadString();
        if (br.ReadBoolean())
            this.InstanceName = br.ReadString();
        this.SupportsRedundancy = br.ReadBoolean();
    }

    protected override void ParseV1_3(BinaryReader br) => this.ParseV1_2(br);

    /// <summary>
    /// Build or revision written as -1 was unset; the Version constructors reject negative parts.
    /// </summary>
    private static Version ReadBuildVersion(BinaryReader br)
    {
        // For example, 2, 5, -1, -1 gives Version 2.5; 2, 5, 3, -1 gives 2.5.3; and 2, 5, 3, 7
        // gives 2.5.3.7.
        int major = br.ReadInt32(), minor = br.ReadInt32(), build = br.ReadInt32(), revision = br.ReadInt32();
        return build < 0 ? new Version(major, minor)
            : revision < 0 ? new Version(major, minor, build)
            : new Version(major, minor, build, revision);
    }

    /// <summary>
    /// Mirrors RenderV1_4 field for field. It does not call ParseV1_1 because systems and remote
    /// agents must be read with their 1.4 parsers.
    /// </summary>
    protected override void ParseV1_4(BinaryReader br)
    {
        this.MinSupportedVersion = new Version(br.ReadInt32(), br.ReadInt32());
        this.MaxSupportedVersion = new Version(br.ReadInt32(), br.ReadInt32());
        if (br.ReadBoolean())
            this.BuildVersion = ReadBuildVersion(br);
        if (br.ReadBoolean())
            this.Name = br.ReadString();
        if (br.ReadBoolean())
        {
            int systemCount = br.ReadInt32();
            if (systemCount < 0)
                throw new InvalidDataException("Negative item count");
            this.Systems = new List<System>();
            for (int index = 0; index < systemCount; ++index)
                this.Systems.Add(System.ParseV1_4(br));
        }

        if (br.ReadBoolean())
        {
            int remoteAgentCount = br.ReadInt32();
            if (remoteAgentCount < 0)
                throw new InvalidDataException("Negative item count");
            this.RemoteAgents = new List<RemoteAgent>();
            for (int index = 0; index < remoteAgentCount; ++index)
                this.RemoteAgents.Add(RemoteAgent.ParseV1_4(br));
        }

        // The fields after the remote agents match the 1.2 additions and are read in the same
        // order.
        if (br.ReadBoolean())
            this.ProductType = new ProductType?((ProductType) br.ReadInt32());
        if (br.ReadBoolean())
            this.AppName = br.ReadString();
        if (br.ReadBoolean())
            this.InstanceName = br.ReadString();
        this.SupportsRedundancy = br.ReadBoolean();
    }

    /// <summary>
    /// Writes a readable multi-line summary after the base dump. A null list prints an empty count
    /// and no items, and each system or agent line uses its ToString.
    /// </summary>
    protected override void OnDump(StringBuilder sb, int indent = 0)
    {
        base.OnDump(sb, indent);
        string strIndent = this.GetIndent(indent);
        sb.AppendLine($"{strIndent}MinSupportedVersion: {this.MinSupportedVersion}");
        sb.AppendLine($"{strIndent}MaxSupportedVersion: {this.MaxSupportedVersion}");
        sb.AppendLine($"{strIndent}BuildVersion: {this.BuildVersion}");
        sb.AppendLine(strIndent + "Name: " + this.Name);
        sb.AppendLine($"{strIndent}Systems: {this.Systems?.Count}");
        if (this.Systems != null)
        {
            foreach (System system in this.Systems)
                sb.AppendLine($"{strIndent} {system}");
        }

        sb.AppendLine($"{strIndent}RemoteAgents: {this.RemoteAgents?.Count}");
        if (this.RemoteAgents != null)
        {
            foreach (RemoteAgent remoteAgent in this.RemoteAgents)
                sb.AppendLine($"{strIndent} {remoteAgent}");
        }

        sb.AppendLine($"{strIndent}ProductType: {this.ProductType}");
        sb.AppendLine(strIndent + "AppName: " + this.AppName);
        sb.AppendLine(strIndent + "InstanceName: " + this.InstanceName);
        sb.AppendLine($"{strIndent}SupportsRedundancy: {this.SupportsRedundancy}");
    }

    /// <summary>
    /// Maps the model enum to the message enum by name, so the numeric values of the two enums need
    /// not match. Null stays null, and any model value without a listed case becomes Unknown.
    /// </summary>
    private static ProductType? ConvertType(ModelConfig.ProductType? type)
    {
        if (!type.HasValue)
            return new ProductType?();
        switch (type.GetValueOrDefault())
        {
            case ModelConfig.ProductType.Unknown:
                return new ProductType?(Messages.Config.ProductType.Unknown);
            case ModelConfig.ProductType.Server:
                return new ProductType?(Messages.Config.ProductType.Server);
            case ModelConfig.ProductType.Agent:
                return new ProductType?(Messages.Config.ProductType.Agent);
            case ModelConfig.ProductType.Watch:
                return new ProductType?(Messages.Config.ProductType.Watch);
            default:
                return new ProductType?(Messages.Config.ProductType.Unknown);
        }
    }
}
