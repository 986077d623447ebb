/*
 * Defines byte-backed enums for a tile image's download state and the place its image came from.
 */
namespace GALVETIX.Map.Common.Tiles
{
    public enum TileImageDownloadStatusEnum : byte
    {
        Pending = 0,
        Terminated = 1,
        Busy = 2,
        Done = 3,
    }

    public enum TileImageSourceEnum : byte
    {
        None = 0,
        Web = 1,
        DiskCache = 2,
        Offline = 3,
        MemoryCache = 4,
        Updating = 5,
        WebUpdated = 6,
    }
}
