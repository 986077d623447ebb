using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Загрузка тайлов: a memory cache of tile images, reads of the disk cache and downloads from the
    /// source on pool threads. TileUpdated is raised, on the loading thread, when a tile got its
    /// picture.
    /// </summary>
    public static class TilesEngine
    {
        public delegate void TileUpdatedHandler(TileImageBase tile);

        /// <summary>
        /// Raised on the loading thread when a tile's image was read or downloaded.
        /// </summary>
        public static event TileUpdatedHandler TileUpdated;

        /// <summary>
        /// Сколько изображений держать в памяти; past this the cache starts anew.
        /// </summary>
        const int C_MEMORY_CACHE_SIZE = 1024;

        static readonly object s_syncRoot = new object();
        static readonly Dictionary<string, TileImageBase> s_memoryCache = new Dictionary<string, TileImageBase>();
        static int s_loadingCount;

        /// <summary>
        /// Тайлы, которые сейчас читаются или загружаются.
        /// </summary>
        internal static int LoadingCount
        {
            get { return Volatile.Read(ref s_loadingCount); }
        }

        /// <summary>
        /// Returns the tile from memory, or a new one whose picture is read from the disk cache or
        /// downloaded. A cached file older than the options allow is shown and downloaded again;
        /// redownload forces the download.
        /// </summary>
        public static TileImageBase GetTile(TileParametersBase parameters, bool readFileAsynch, bool redownload)
        {
            string key = parameters.FileName;
            TileImageBase tile;
            lock (s_syncRoot)
            {
                if (s_memoryCache.TryGetValue(key, out tile) && !redownload)
                    return tile;

                if (tile == null)
                {
                    if (s_memoryCache.Count >= C_MEMORY_CACHE_SIZE)
                        s_memoryCache.Clear();
                    tile = parameters.CreateTile();
                    s_memoryCache[key] = tile;
                }
                if (tile.IsLoading)
                    return tile;
                tile.IsLoading = true;
                tile.DownloadStatus = TileImageDownloadStatusEnum.Pending;
            }

            Interlocked.Increment(ref s_loadingCount);
            if (readFileAsynch)
                ThreadPool.QueueUserWorkItem(state => load(tile, redownload));
            else
                load(tile, redownload);
            return tile;
        }

        static void load(TileImageBase tile, bool redownload)
        {
            try
            {
                MapEnvironment environment = tile.Parameters.Environment;
                bool exists = File.Exists(tile.FullFileName);
                if (exists)
                {
                    tile.ReadFromFile();
                    tile.Source = environment.IsOffline ? TileImageSourceEnum.Offline : TileImageSourceEnum.DiskCache;
                    OnTileUpdated(tile);
                }

                if (environment.IsOffline || (exists && !redownload && !environment.IsExpired(File.GetLastWriteTime(tile.FullFileName))))
                {
                    tile.IsLoading = false;
                    tile.DownloadStatus = TileImageDownloadStatusEnum.Done;
                    return;
                }

                tile.DownloadStatus = TileImageDownloadStatusEnum.Busy;
                byte[] bytes = DownloadTile(tile.Parameters);
                tile.Source = exists ? TileImageSourceEnum.WebUpdated : TileImageSourceEnum.Web;
                tile.DownloadStatus = TileImageDownloadStatusEnum.Done;
                tile.CreateImage(bytes);
            }
            catch (Exception ex)
            {
                tile.SetException(ex);
                tile.IsLoading = false;
                tile.DownloadStatus = TileImageDownloadStatusEnum.Terminated;
                OnTileUpdated(tile);
            }
            finally
            {
                Interlocked.Decrement(ref s_loadingCount);
            }
        }

        /// <summary>
        /// Загружает тайл у источника; throws on a network error or an empty answer.
        /// </summary>
        internal static byte[] DownloadTile(TileParametersBase parameters)
        {
            string uri = parameters.Uri;
            if (string.IsNullOrWhiteSpace(uri))
                throw new InvalidOperationException("The tile source has no address: " + parameters);

            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.UserAgent = "GALVETIX.Map";
            request.Timeout = 30000;
            request.ReadWriteTimeout = 30000;
            using (var response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                if (ms.Length == 0)
                    throw new WebException("Empty tile " + uri);
                return ms.ToArray();
            }
        }

        internal static void OnTileUpdated(TileImageBase tile)
        {
            TileUpdated?.Invoke(tile);
        }
    }
}
