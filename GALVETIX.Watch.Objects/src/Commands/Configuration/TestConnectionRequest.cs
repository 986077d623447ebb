/*
 * Wraps one configuration for the TestConnection command, writing a Boolean presence flag first so
 * the reader knows whether a config follows.
 */
using System.IO;
using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    /// <summary>
    /// Sends any configuration kind; ConfigBase.Create picks the concrete type when reading.
    /// </summary>
    public class TestConnectionRequest : RequestBase
    {
        public ConfigBase Config { get; set; }

        public override CommandEnum Command => CommandEnum.TestConnection;

        public override void Serialize(BinaryWriter writer)
        {
            writer.Write(Config != null);
            Config?.Serialize(writer);
        }

        public override void Deserialize(BinaryReader reader)
        {
            // On false nothing more is read and Config keeps its prior value.
            if (reader.ReadBoolean())
                Config = ConfigBase.Create(reader);
        }
    }
}
