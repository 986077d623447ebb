using System;
using System.IO;

namespace GALVETIX.Map.Common.Tiles
{
    /// <summary>
    /// Изображение одного тайла: where it came from, whether it is loading, the last error. The
    /// platform part keeps the picture itself (updateImage, readFromFile).
    /// </summary>
    public abstract class TileImageBase
    {
        protected readonly MapLocker m_locker = new MapLocker();

        protected TileImageBase(TileParametersBase parameters)
        {
            Parameters = parameters;
            LastWriteTime = DateTime.MinValue;
        }

        public TileParametersBase Parameters { get; private set; }

        public string FullFileName
        {
            get { return Parameters.FileName; }
        }

        /// <summary>
        /// Время записи файла в кэше; DateTime.MinValue before the file was read.
        /// </summary>
        public DateTime LastWriteTime { get; set; }

        public bool IsLoading { get; set; }

        internal TileImageDownloadStatusEnum DownloadStatus { get; set; }

        internal TileImageSourceEnum Source { get; set; }

        public Exception LastException { get; private set; }

        public bool HasException
        {
            get { return LastException != null; }
        }

        public void SetException(Exception exception)
        {
            LastException = exception;
        }

        public void ResetException()
        {
            LastException = null;
        }

        /// <summary>
        /// Reads the cached file into the image; the engine calls it for a tile found on disk.
        /// </summary>
        internal void ReadFromFile()
        {
            readFromFile();
        }

        /// <summary>
        /// Takes the downloaded bytes; the platform part may hand the work to another thread.
        /// </summary>
        internal void CreateImage(byte[] bytes)
        {
            createImage(bytes);
        }

        protected virtual void createImage(byte[] bytes)
        {
            createImage((object)bytes);
        }

        /// <summary>
        /// Writes the downloaded bytes into the cache file, hands them to the image and reports
        /// the tile as updated.
        /// </summary>
        protected void createImage(object data)
        {
            var bytes = data as byte[];
            try
            {
                if (bytes != null && bytes.Length > 0)
                {
                    string fileName = FullFileName;
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    File.WriteAllBytes(fileName, bytes);
                    LastWriteTime = DateTime.Now;
                }
            }
            catch (Exception ex)
            {
                SetException(ex);
            }
            updateImage(bytes);
            TilesEngine.OnTileUpdated(this);
        }

        protected abstract void updateImage(byte[] bytes);

        protected abstract void readFromFile();
    }
}
