/*
 * Counts the tiles of one cache folder: each subfolder whose name parses as an integer is a zoom
 * level, and every file beneath it, at any depth, adds to the file count and the byte total.
 * Analyze stops any running count, then walks the folder either on the calling thread or on a new
 * background thread. The results are published together under m_syncRoot, and Done follows on
 * whichever thread did the walk. ToString reads the same results under the lock to build the
 * report text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

using GALVETIX.Map.Common.Localization;

namespace GALVETIX.Map.Common.Tiles.Loading
{
    /// <summary>
    /// Подсчет тайлов в папке кэша: files, bytes and zoom levels ({zoom}/{x}/{y}.png). Analyze runs
    /// on a thread of its own when asked to; Done is raised on that thread at the end.
    /// </summary>
    public class TilesCacheAnalyzer : IDisposable
    {
        /// <summary>
        /// Guards m_thread and the published results, so ToString and a finishing worker never see
        /// a half-written set.
        /// </summary>
        private readonly object m_syncRoot = new object();
        private Thread m_thread;
        /// <summary>
        /// Volatile because the thread that cancels writes it and the worker thread polls it
        /// between files.
        /// </summary>
        private volatile bool m_cancel;

        public event EventHandler Done;

        private string m_directory;
        private long m_totalBytes;

        public int TilesCount { get; private set; }

        /// <summary>
        /// Масштабы, для которых в кэше есть тайлы, ascending.
        /// </summary>
        public List<int> Zooms { get; private set; } = new List<int>();

        public string TextCalculating => Downloader_Loca.AnalyzerCalculating;

        public string TextTitle => Downloader_Loca.AnalyzerTitle;

        /// <summary>
        /// Counts the folder; a running count is cancelled first.
        /// </summary>
        public void Analyze(string directoryName, bool asynch)
        {
            // Stops and waits for any earlier background count before starting, so two walks never
            // publish over each other.
            cancel();
            // Reset after cancel; a flag left true would make the new walk return at its first
            // file.
            m_cancel = false;
            if (!asynch)
            {
                // Synchronous run: results are published and Done is raised before Analyze
                // returns, and m_thread stays null.
                analyze(directoryName);
                return;
            }

            lock (m_syncRoot)
            {
                m_thread = new Thread(() => analyze(directoryName));
                // Background thread, so a count still running does not keep the process alive on
                // exit.
                m_thread.IsBackground = true;
                m_thread.Name = "TilesCacheAnalyzer";
                m_thread.Start();
            }
        }

        void analyze(string directoryName)
        {
            int count = 0;
            long bytes = 0;
            var zooms = new List<int>();
            try
            {
                if (Directory.Exists(directoryName))
                {
                    foreach (string zoomDirectory in Directory.GetDirectories(directoryName))
                    {
                        int zoom;
                        // Subfolders not named as an integer, such as "tmp" beside "3" and "4",
                        // are skipped.
                        if (!int.TryParse(Path.GetFileName(zoomDirectory), NumberStyles.Integer, CultureInfo.InvariantCulture, out zoom))
                            continue;
                        int zoomCount = 0;
                        foreach (string file in Directory.EnumerateFiles(zoomDirectory, "*.*", SearchOption.AllDirectories))
                        {
                            // A cancelled walk returns here, leaving the earlier results in place
                            // and raising no Done.
                            if (m_cancel)
                                return;
                            zoomCount++;
                            bytes += new FileInfo(file).Length;
                        }
                        // A level folder with no files adds zero to the count and is left out of
                        // Zooms.
                        if (zoomCount > 0)
                            zooms.Add(zoom);
                        count += zoomCount;
                    }
                }
                zooms.Sort();
            }
            catch (Exception ex)
            {
                // On a failure the exception is logged, and whatever was counted up to that point
                // is still published and Done raised.
                OnException(this, ex);
            }

            // Results are swapped in together under the lock; Zooms gets a new list rather than
            // changes to the list callers may hold.
            lock (m_syncRoot)
            {
                m_directory = directoryName;
                TilesCount = count;
                m_totalBytes = bytes;
                Zooms = zooms;
            }
            Done?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Имена карт в кэше: the subfolders of the cache root.
        /// </summary>
        public static List<string> GetMapNames(string cacheDirectory)
        {
            var result = new List<string>();
            // A null, blank or missing root gives an empty list rather than an exception.
            if (string.IsNullOrWhiteSpace(cacheDirectory) || !Directory.Exists(cacheDirectory))
                return result;
            foreach (string directory in Directory.GetDirectories(cacheDirectory))
                result.Add(Path.GetFileName(directory));
            result.Sort(StringComparer.CurrentCultureIgnoreCase);
            return result;
        }

        public void OnException(object sender, Exception exception)
        {
            GALVETIX.Logger.Settings.Logger.WriteLog(exception);
        }

        public override string ToString()
        {
            lock (m_syncRoot)
            {
                if (m_directory == null || !Directory.Exists(m_directory))
                    return Downloader_Loca.AnalyzerNoDirectory;
                // Size is shown in whole kilobytes by integer division, so 1,536,000 bytes shows
                // as 1,500; the tile count and size use N0 digit grouping.
                return string.Format(CultureInfo.CurrentCulture, Downloader_Loca.AnalyzerReport, System.Environment.NewLine,
                                     m_directory, TilesCount.ToString("N0"), (m_totalBytes / 1024).ToString("N0"), string.Join(", ", Zooms));
            }
        }

        void cancel()
        {
            Thread thread;
            lock (m_syncRoot)
            {
                thread = m_thread;
                m_thread = null;
            }
            // There is nothing to stop when no background count was started or another call
            // already took it.
            if (thread == null)
                return;
            m_cancel = true;
            // Joined outside the lock: the worker takes m_syncRoot to publish, so waiting while
            // holding it could block both threads.
            thread.Join();
        }

        public void Dispose()
        {
            // Disposing stops a running count and waits for its thread to end.
            cancel();
        }
    }
}
