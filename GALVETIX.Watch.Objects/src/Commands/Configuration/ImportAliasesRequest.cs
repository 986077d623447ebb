/*
 * Carries an alias import request: two int-keyed string dictionaries for radios and groups, plus
 * one overwrite flag for each dictionary. Serialize and Deserialize must keep the same field
 * order, dictionaries first and flags last, because the stream has no field tags.
 */
using System.Collections.Generic;
using System.IO;
using GALVETIX.Shared.Network;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
	public class ImportAliasesRequest : RequestBase
	{
		public Dictionary<int, string> Radios;
		public Dictionary<int, string> Groups;
		public bool OverwriteRadios;
		public bool OverwriteGroups;
		
		public override CommandEnum Command { get { return CommandEnum.ImportAliases; } }

		public override void Serialize(BinaryWriter writer)
		{
			writer.ExWrite(Radios);
			writer.ExWrite(Groups);
			writer.Write(OverwriteRadios);
			writer.Write(OverwriteGroups);
		}

		public override void Deserialize(BinaryReader reader)
		{
			Radios = reader.ExReadDictionaryString();
			Groups = reader.ExReadDictionaryString();
			OverwriteRadios = reader.ReadBoolean();
			OverwriteGroups = reader.ReadBoolean();
		}
	}
}
