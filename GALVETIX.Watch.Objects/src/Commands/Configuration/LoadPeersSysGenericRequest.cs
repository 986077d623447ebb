/*
 * Sends an optional generic system configuration, preceded by a presence flag so the reader knows
 * whether configuration bytes follow.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    public class LoadPeersSysGenericRequest : RequestBase
    {
        public ConfigSystemGeneric Cfg;

        public override CommandEnum Command => CommandEnum.LoadPeersSysGeneric;

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Cfg != null);
            Cfg?.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            if (reader.ReadBoolean())
            {
                // ConfigBase.Create consumes the config bytes; the as cast leaves Cfg null if the
                // created config is some other type.
                Cfg = ConfigBase.Create(reader) as ConfigSystemGeneric;
            }
        }
    }
}
