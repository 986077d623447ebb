/*
 * Carries an optional health-system configuration: Serialize writes a Boolean presence flag and
 * then the config itself, and Deserialize reads that flag and rebuilds the config through
 * ConfigBase.Create.
 */
using System.IO;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    /// <summary>
    /// Sends an optional health configuration from which aliases are loaded.
    /// </summary>
    public class LoadHealthAliasesRequest : RequestBase
	{
		public override CommandEnum Command => CommandEnum.LoadHealthAliases;

		public ConfigHealthSystem Config { get; set; }

		public override void Serialize(BinaryWriter writer)
		{
			writer.Write(Config != null);
			Config?.Serialize(writer);
		}

		public override void Deserialize(BinaryReader reader)
		{
			// If Create returns another config kind, the cast yields null.
			if (reader.ReadBoolean())
				Config = ConfigBase.Create(reader) as ConfigHealthSystem;
		}
	}
}
