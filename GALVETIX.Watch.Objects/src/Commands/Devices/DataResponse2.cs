/*
 * Returns the data response items as one JSON string. JsonSerializer turns the whole Response list
 * into text, BinaryWriter writes it with a length prefix, and OnDeserialize parses it back into a
 * new list.
 */
using GALVETIX.Watch.Objects.Rest.Helper;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Watch.Objects.Commands.Devices
{
    public class DataResponse2 : ResponseBase
    {
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(JsonSerializer.Write(Response));
        }

        protected override void OnDeserialize(BinaryReader reader)
        {
            Response = JsonSerializer.Read<List<DataResponseItem>>(reader.ReadString());
        }

        public List<DataResponseItem> Response { get; set; } = new List<DataResponseItem>();
    }
}
