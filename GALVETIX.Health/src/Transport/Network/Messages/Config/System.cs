/*
 * Base message entry for a configured system: the shared config item fields plus a type code
 * written as an int. The parse methods read those shared fields and the type into a temporary
 * System, then pass it to the parser for the matching subclass. That parser copies the header into
 * the object it builds and reads the rest. Version 1.4 parsing differs only for the CapMax and
 * Swift types.
 */
using System;
using System.IO;
using ModelConfig = GALVETIX.Health.Model.Config;

namespace GALVETIX.Health.Transport.Network.Messages.Config;

public class System : BaseConfigItem
{
    public SystemType Type;

    protected System()
    {
    }

    /// <summary>
    /// Copies guid, name and used flag from an already parsed header; the parsers use this to carry
    /// the header into the subclass object.
    /// </summary>
    protected System(System sys, SystemType type) : base(sys.Guid, sys.Name, sys.Used) => this.Type = type;

    protected System(SystemType type, Guid guid, string name, bool used)
      : base(guid, name, used)
    {
        this.Type = type;
    }

    protected System(Guid guid, string name, bool used)
    {
        this.Guid = guid;
        this.Name = name;
        this.Used = used;
    }

    public System(ModelConfig.System system) : this(System.ConvertType(system.Type), system.Guid, system.Name, system.Used)
    {
    }

    /// <summary>
    /// Maps by name, so the numeric values of the two enums need not line up. Any unlisted model
    /// value becomes Unknown.
    /// </summary>
    private static SystemType ConvertType(ModelConfig.SystemType type)
    {
        switch (type)
        {
            case ModelConfig.SystemType.GALDEZO:
                return SystemType.GALDEZO;
            case ModelConfig.SystemType.CP:
                return SystemType.CP;
            case ModelConfig.SystemType.LCP:
                return SystemType.LCP;
            case ModelConfig.SystemType.ERDM:
                return SystemType.ERDM;
            case ModelConfig.SystemType.CapMax:
                return SystemType.CapMax;
            case ModelConfig.SystemType.Swift:
                return SystemType.Swift;
            default:
                return SystemType.Unknown;
        }
    }

    public override void RenderV1_0(BinaryWriter bw)
    {
        base.RenderV1_0(bw);
        bw.Write((int) this.Type);
    }

    /// <summary>
    /// RenderV1_0 is virtual, so a subclass without its own 1.4 render, such as SystemGeneric,
    /// writes its 1.0 body here.
    /// </summary>
    public override void RenderV1_4(BinaryWriter bw) => this.RenderV1_0(bw);

    public new static System ParseV1_0(BinaryReader br)
    {
        System system = new System();
        ((BaseConfigItem) system).ParseV1_0(br);
        SystemType type = (SystemType) br.ReadInt32();
        switch (type)
        {
            case SystemType.GALDEZO:
            case SystemType.CP:
            case SystemType.LCP:
            case SystemType.ERDM:
                return SystemGeneric.ParseV1_0(system, type, br);
            case SystemType.CapMax:
                return CapMax.SystemCapMax.ParseV1_0(system, type, br);
            case SystemType.Swift:
                return SwiftAgent.ParseV1_0(system, type, br);
            default:
                // An unknown type code still yields an entry with the header, but no further
                // fields are read.
                return new System(system, type);
        }
    }

    public new static System ParseV1_4(BinaryReader br)
    {
        System system = new System();
        ((BaseConfigItem) system).ParseV1_0(br);
        SystemType type = (SystemType) br.ReadInt32();
        switch (type)
        {
            case SystemType.GALDEZO:
            case SystemType.CP:
            case SystemType.LCP:
            case SystemType.ERDM:
                return SystemGeneric.ParseV1_0(system, type, br);
            case SystemType.CapMax:
                return CapMax.SystemCapMax.ParseV1_4(system, type, br);
            case SystemType.Swift:
                return SwiftAgent.ParseV1_4(system, type, br);
            default:
                return new System(system, type);
        }
    }

    public override string ToString() => $"{base.ToString()} {this.Type}";
}
