/*
 * Returns how many radio and group entries an alias import added or updated, as two Int32 values
 * written radios first; OnDeserialize reads them back in that same order.
 */
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Configuration
{
    public class ImportAliasesResponse: ResponseBase
	{
		public int AddedOrUpdatedRadiosCount;
		public int AddedOrUpdatedGroupsCount;

		protected override void OnSerialize(BinaryWriter writer)
		{
			writer.Write(AddedOrUpdatedRadiosCount);
			writer.Write(AddedOrUpdatedGroupsCount);
		}

		protected override void OnDeserialize(BinaryReader reader)
		{
			AddedOrUpdatedRadiosCount = reader.ReadInt32();
			AddedOrUpdatedGroupsCount = reader.ReadInt32();
		}
	}
}
