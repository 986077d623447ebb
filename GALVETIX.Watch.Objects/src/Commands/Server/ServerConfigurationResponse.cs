/*
 * Response with an IsGet flag, whose negation is IsSet, and two optional ConfigSystemTree values,
 * Cfg and CfgActual, each behind its own presence flag.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class ServerConfigurationResponse : ResponseBase
    {
        public bool IsSet { get { return !IsGet; } }
        public bool IsGet { get; set; } = true;
        public ConfigSystemTree Cfg { get; set; }
        public ConfigSystemTree CfgActual { get; set; }

        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(IsGet);

            writer.Write(Cfg != null);
            Cfg?.Serialize(writer);

            writer.Write(CfgActual != null);
            CfgActual?.Serialize(writer);
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            IsGet = reader.ReadBoolean();

            // Each tree is rebuilt with the ConfigSystemTree reader constructor, and a false flag
            // leaves that property unchanged, which is null on a new instance.
            if (reader.ReadBoolean())
            {
                Cfg = new ConfigSystemTree(reader);
            }

            if (reader.ReadBoolean())
            {
                CfgActual = new ConfigSystemTree(reader);
            }
        }
    }
}
