/*
 * Downloads the tiles of one task into the cache on a single background thread. Start resets the
 * shared static counters under a lock, fixes the total and launches run. run walks the task's
 * levels and tiles, sending each tile to loadTile and raising the events after each one. Stop only
 * sets a volatile flag, which run checks before each level and each tile. The worker changes the
 * counters with Interlocked, and the window reads them through Volatile.Read.
 */
using System;
using System.IO;
using System.Threading;

using GALVETIX.Map.Common.Localization;

namespace GALVETIX.Map.Common.Tiles.Loading
{
    /// <summary>
    /// Загрузка тайлов области в кэш на отдельном потоке, one task at a time. Tiles that are fresh
    /// in the cache are counted and skipped; the counters are read by the download window.
    /// </summary>
    public static class BulkDownloadsManager
    {
        static readonly object s_syncRoot = new object();
        static Thread s_thread;
        static volatile bool s_stop;

        static int s_loadedWeb;
        static int s_loadedUpdated;
        static int s_loadedLocal;
        static int s_failed;
        static int s_enquired;

        /// <summary>
        /// Raised on the download thread after each tile.
        /// </summary>
        public static event TileDownloadEventHandler TileDownloadEvent;

        /// <summary>
        /// Raised on the download thread when a level starts and when the download ends.
        /// </summary>
        public static event EventHandler Updated;

        public static BulkDownloadsManagerStatusEnum Status { get; private set; }

        /// <summary>
        /// Масштаб, загружаемый сейчас.
        /// </summary>
        public static int Zoom { get; private set; }

        public static long TotalTilesCount { get; private set; }

        /// <summary>
        /// Тайлы, обработанные к этому моменту (loaded, found or failed).
        /// </summary>
        public static int EnquiredTilesCount => Volatile.Read(ref s_enquired);

        public static int LoadedWeb => Volatile.Read(ref s_loadedWeb);

        public static int LoadedUpdated => Volatile.Read(ref s_loadedUpdated);

        public static int LoadedLocal => Volatile.Read(ref s_loadedLocal);

        public static int Failed => Volatile.Read(ref s_failed);

        /// <summary>
        /// Starts the task on levels startZoom..endZoom; false while another download runs or for an
        /// offline source.
        /// </summary>
        public static bool Start(BulkDownloadsTask task, int startZoom, int endZoom)
        {
            lock (s_syncRoot)
            {
                // Status is checked and set inside the same lock, so two callers of Start cannot
                // both launch a thread. The offline check uses the task's own copy of the options,
                // not the map's.
                if (Status == BulkDownloadsManagerStatusEnum.Progress || task.Environment.IsOffline)
                    return false;

                // The counters are cleared before the thread starts, so readers never see the
                // previous run's numbers added to the new ones.
                s_loadedWeb = s_loadedUpdated = s_loadedLocal = s_failed = s_enquired = 0;
                Zoom = startZoom;
                // The total is computed once for all levels by summing (x2-x1+1)*(y2-y1+1) per
                // level. For example, 2x3 tiles at level 5 and 4x5 at level 6 give 6+20=26.
                TotalTilesCount = task.CalcTotalTilesCount(startZoom, endZoom);
                s_stop = false;
                Status = BulkDownloadsManagerStatusEnum.Progress;

                s_thread = new Thread(() => run(task, startZoom, endZoom));
                // As a background thread, it does not keep the process alive.
                s_thread.IsBackground = true;
                s_thread.Name = "BulkDownloadsManager";
                s_thread.Start();
                return true;
            }
        }

        /// <summary>
        /// Stops after the tile being loaded.
        /// </summary>
        public static void Stop()
        {
            // Stop does not wait for the thread. The flag is read at the next check, and the next
            // Start clears it.
            s_stop = true;
        }

        public static string GetStatusText()
        {
            switch (Status)
            {
                case BulkDownloadsManagerStatusEnum.Progress:
                    return Downloader_Loca.StatusProgress;
                case BulkDownloadsManagerStatusEnum.Stopped:
                    return Downloader_Loca.StatusStopped;
                case BulkDownloadsManagerStatusEnum.Finished:
                    return Downloader_Loca.StatusFinished;
                default:
                    return Downloader_Loca.StatusReady;
            }
        }

        static void run(BulkDownloadsTask task, int startZoom, int endZoom)
        {
            try
            {
                for (int zoom = startZoom; zoom <= endZoom && !s_stop; zoom++)
                {
                    Zoom = zoom;
                    Updated?.Invoke(null, EventArgs.Empty);
                    // GetTiles(zoom, zoom) yields a single level, so Zoom and the Updated event
                    // follow one level per pass.
                    foreach (TileParametersBase tile in task.GetTiles(zoom, zoom))
                    {
                        if (s_stop)
                            break;
                        loadTile(task, tile);
                        // Every tile is counted here, whether cached, downloaded or failed, so a
                        // full run ends with EnquiredTilesCount equal to TotalTilesCount.
                        Interlocked.Increment(ref s_enquired);
                        TileDownloadEvent?.Invoke(tile);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from an event handler, ends the whole download; the
                // finally block still sets the status.
                GALVETIX.Logger.Settings.Logger.WriteLog(ex);
            }
            finally
            {
                // Status is Stopped only when Stop set the flag; otherwise it is Finished.
                Status = s_stop ? BulkDownloadsManagerStatusEnum.Stopped : BulkDownloadsManagerStatusEnum.Finished;
                Updated?.Invoke(null, EventArgs.Empty);
            }
        }

        static void loadTile(BulkDownloadsTask task, TileParametersBase tile)
        {
            string fileName = tile.FileName;
            bool exists = File.Exists(fileName);
            // A tile is kept only if its file exists, Redownload is off and its last write time
            // has not expired under the task's options.
            if (exists && !task.Redownload && !task.Environment.IsExpired(File.GetLastWriteTime(fileName)))
            {
                Interlocked.Increment(ref s_loadedLocal);
                return;
            }

            try
            {
                byte[] bytes = TilesEngine.DownloadTile(tile);
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.WriteAllBytes(fileName, bytes);
                // exists decides whether the write counts as a refresh of a cached tile or as a
                // new tile.
                if (exists)
                    Interlocked.Increment(ref s_loadedUpdated);
                else
                    Interlocked.Increment(ref s_loadedWeb);
            }
            catch (Exception ex)
            {
                // A failed download or write is counted and logged as a warning, and the loop
                // moves on to the next tile.
                Interlocked.Increment(ref s_failed);
                GALVETIX.Logger.Settings.Logger.WriteLog(GALVETIX.Logger.LogSeverity.Warning, tile + ": " + ex.Message);
            }
        }
    }
}
