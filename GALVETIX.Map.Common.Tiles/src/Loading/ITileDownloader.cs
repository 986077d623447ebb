/*
 * Declares four status values for a bulk download run and a callback type that receives the
 * parameters of one tile.
 */
namespace GALVETIX.Map.Common.Tiles.Loading
{
    public enum BulkDownloadsManagerStatusEnum
    {
        Ready,
        Progress,
        Stopped,
        Finished
    }

    public delegate void TileDownloadEventHandler(TileParametersBase tileParameters);
}
