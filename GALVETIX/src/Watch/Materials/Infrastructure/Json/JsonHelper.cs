/*
 * Builds a reader over an already loaded JObject that keeps the original reader's culture, date,
 * float, depth and multiple-content settings, so values parse the same way on the second pass.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GALVETIX.Watch.Materials.Infrastructure.Json
{
	public static class JsonHelper
	{
		public static JsonReader CopyReaderForObject(JsonReader reader, JObject jObject)
		{
			JsonReader jObjectReader = jObject.CreateReader();
			jObjectReader.Culture = reader.Culture;
			jObjectReader.DateFormatString = reader.DateFormatString;
			jObjectReader.DateParseHandling = reader.DateParseHandling;
			jObjectReader.DateTimeZoneHandling = reader.DateTimeZoneHandling;
			jObjectReader.FloatParseHandling = reader.FloatParseHandling;
			jObjectReader.MaxDepth = reader.MaxDepth;
			jObjectReader.SupportMultipleContent = reader.SupportMultipleContent;
			return jObjectReader;
		}
	}
}
