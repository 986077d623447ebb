/*
 * Request command with an IsGet flag, an IsDiscard flag and an optional ConfigSystemTree. IsSet is
 * computed as the negation of IsGet, so only IsGet goes on the wire, followed by IsDiscard, a
 * presence flag and the tree.
 */
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Server
{
    public class ServerConfigurationRequest : RequestBase
    {
        public override CommandEnum Command => CommandEnum.ServerConfigurationRequest;

        public bool IsGet { get; set; } = true;
        public bool IsSet { get { return !IsGet; } }
        public bool IsDiscard { get; set; }

        public ConfigSystemTree Cfg { get; set; }

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(IsGet);
            writer.Write(IsDiscard);
            writer.Write(Cfg != null);
            Cfg?.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            IsGet = reader.ReadBoolean();
            IsDiscard = reader.ReadBoolean();
            if (reader.ReadBoolean())
            {
                // The as cast leaves Cfg null when ConfigBase.Create returns something other than
                // a ConfigSystemTree.
                Cfg = ConfigBase.Create(reader) as ConfigSystemTree;
            }
        }
    }
}
