/*
 * Carries the radio and group alias dictionaries and two intersection flags back to the requester.
 * OnDeserialize mirrors the write order exactly (radios, groups, then the two flags), so swapping
 * any pair would misread the stream without raising an error.
 */
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    public class LoadHealthAliasesResponse: ResponseBase
	{
		public Dictionary<int, string> Radios;
		public Dictionary<int, string> Groups;
		public bool HasRadioIdIntersection;
		public bool HasGroupIdIntersection;

		protected override void OnSerialize(BinaryWriter writer)
		{
			writer.ExWrite(Radios);
			writer.ExWrite(Groups);
			writer.Write(HasRadioIdIntersection);
			writer.Write(HasGroupIdIntersection);
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			Radios = reader.ExReadDictionaryString();
			Groups = reader.ExReadDictionaryString();
			HasRadioIdIntersection = reader.ReadBoolean();
			HasGroupIdIntersection = reader.ReadBoolean();
		}
	}
}
