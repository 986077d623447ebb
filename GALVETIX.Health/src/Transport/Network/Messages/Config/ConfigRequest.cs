/*
 * Requests the peer's configuration. The message has no payload in any supported version, so every
 * render and parse body from 1.1 to 1.4 is empty and only the command code identifies it. Version
 * 1.0 throws NotImplementedException in both directions.
 */
using System;
using System.IO;

namespace GALVETIX.Health.Transport.Network.Messages.Config;

public class ConfigRequest : HealthMessage
{
    public override CommandEnum Command => CommandEnum.ConfigRequest;

    public ConfigRequest()
    {
    }

    public ConfigRequest(byte[] commandData) : base(commandData)
    {
    }

    protected override void RenderV1_0(BinaryWriter stream) => throw new NotImplementedException("Config request not supported in v1.0");

    protected override void RenderV1_1(BinaryWriter bw)
    {
    }

    protected override void RenderV1_2(BinaryWriter bw)
    {
    }

    protected override void RenderV1_3(BinaryWriter bw)
    {
    }

    protected override void RenderV1_4(BinaryWriter bw)
    {
    }

    protected override void ParseV1_0(BinaryReader stream) => throw new NotImplementedException("Config request not supported in v1.0");

    protected override void ParseV1_1(BinaryReader br)
    {
    }

    protected override void ParseV1_2(BinaryReader br)
    {
    }

    protected override void ParseV1_3(BinaryReader br)
    {
    }

    protected override void ParseV1_4(BinaryReader br)
    {
    }
}
