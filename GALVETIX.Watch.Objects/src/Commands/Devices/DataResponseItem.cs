/*
 * One entry of a DataResponse2 reply, holding the WatchKey it answers, an error text and a list of
 * data objects; it travels inside that reply's JSON.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using System.Collections.Generic;

namespace GALVETIX.Watch.Objects.Commands.Devices
{
    public class DataResponseItem
    {
        public WatchKey Wid { get; set; }
        public string Error { get; set; }
        public List<object> Data { get; set; } = new List<object>();

        public DataResponseItem()
        {

        }

        public DataResponseItem(WatchKey wid)
        {
            Wid = wid;
        }
    }
}
