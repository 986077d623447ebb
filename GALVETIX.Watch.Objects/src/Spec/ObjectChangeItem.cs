/*
 * One changed object: its key, its data, and flags for whether it was added, removed or changed.
 */
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.Objects.Spec
{
    public class ObjectChangeItem
    {
        public WatchKey Wid { get; }
        public IData Data { get; }
        public bool IsAdded { get; set; } = false;
        public bool IsRemoved { get; set; } = false;
        /// <summary>
        /// A new item counts as changed unless a caller clears the flag. Nothing here keeps the
        /// three flags exclusive.
        /// </summary>
        public bool IsChanged { get; set; } = true;

        public ObjectChangeItem(WatchKey wid, IData data)
        {
            Wid = wid;
            Data = data;
        }
    }
}
