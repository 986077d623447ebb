// Stand-in for the web map tile servers (GALVETIX.Map.Wpf/GALVETIX.Map.Common.Tiles tile sources): serves generated PNG tiles /{z}/{x}/{y}.png on 127.0.0.1.
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;

namespace TileServer
{
    /// <summary>
    /// Usage: TileServer PORT. Answers GET /{z}/{x}/{y}.png with a 256x256 tile whose colour follows
    /// the tile number and whose edge is drawn dark; a tile outside 0..2^z-1 or any other path is 404.
    /// Each request is written to the console. Stops on Enter at a console; with redirected input it
    /// serves until it is killed.
    /// </summary>
    static class Program
    {
        const int C_TILE_SIZE = 256;

        static int Main(string[] args)
        {
            int port;
            if (args.Length < 1 || !int.TryParse(args[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
            {
                Console.Error.WriteLine("Usage: TileServer PORT");
                return 2;
            }

            var listener = new HttpListener();
            // Bound to the loopback address only, so only clients on the same machine can fetch
            // tiles, unlike a public web tile server.
            listener.Prefixes.Add(string.Format(CultureInfo.InvariantCulture, "http://127.0.0.1:{0}/", port));
            listener.Start();
            Console.WriteLine("TileServer listening on http://127.0.0.1:{0}/{{z}}/{{x}}/{{y}}.png", port);

            var thread = new Thread(() => serve(listener)) { IsBackground = true };
            thread.Start();

            if (Console.IsInputRedirected)
                Thread.Sleep(Timeout.Infinite);
            Console.ReadLine();
            listener.Stop();
            return 0;
        }

        static void serve(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => answer(context));
            }
        }

        static void answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                int zoom, x, y;
                byte[] body;
                if (tryParseTile(context.Request.Url.AbsolutePath, out zoom, out x, out y))
                {
                    // The tile is drawn, not fetched. Every valid tile number gets a flat colour
                    // worked out from x, y and zoom inside a dark 2-pixel edge, where a real tile
                    // server returns map imagery for that square.
                    body = createTile(zoom, x, y);
                    response.StatusCode = 200;
                    response.ContentType = "image/png";
                }
                else
                {
                    body = Encoding.ASCII.GetBytes("not found");
                    response.StatusCode = 404;
                    response.ContentType = "text/plain";
                }
                Console.WriteLine("{0} {1} {2}", context.Request.HttpMethod, context.Request.Url.AbsolutePath, response.StatusCode);
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
            }
            finally
            {
                response.Close();
            }
        }

        static bool tryParseTile(string path, out int zoom, out int x, out int y)
        {
            zoom = x = y = -1;
            string[] parts = path.Trim('/').Split('/');
            if (parts.Length != 3 || !parts[2].EndsWith(".png", StringComparison.OrdinalIgnoreCase))
                return false;
            if (!int.TryParse(parts[0], NumberStyles.None, CultureInfo.InvariantCulture, out zoom) ||
                !int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out x) ||
                !int.TryParse(parts[2].Substring(0, parts[2].Length - 4), NumberStyles.None, CultureInfo.InvariantCulture, out y))
                return false;
            // Zoom levels above 30 get a 404 here; the cap also keeps the shift 1L << zoom within
            // a long, so x and y are checked against 2^zoom, for example below 4 at zoom 2.
            if (zoom > 30)
                return false;
            long max = 1L << zoom;
            return x < max && y < max;
        }

        /// <summary>
        /// RGB PNG of one tile: a colour from the tile number, a 2-pixel dark edge.
        /// </summary>
        static byte[] createTile(int zoom, int x, int y)
        {
            byte red = (byte)(64 + (x * 37 + zoom * 11) % 160);
            byte green = (byte)(64 + (y * 53 + zoom * 7) % 160);
            byte blue = (byte)(96 + zoom * 23 % 128);

            int stride = 1 + C_TILE_SIZE * 3;
            var raw = new byte[stride * C_TILE_SIZE];
            for (int row = 0; row < C_TILE_SIZE; row++)
            {
                int offset = row * stride;
                raw[offset] = 0; // filter: none
                for (int col = 0; col < C_TILE_SIZE; col++)
                {
                    bool edge = row < 2 || col < 2 || row >= C_TILE_SIZE - 2 || col >= C_TILE_SIZE - 2;
                    int p = offset + 1 + col * 3;
                    raw[p] = edge ? (byte)32 : red;
                    raw[p + 1] = edge ? (byte)32 : green;
                    raw[p + 2] = edge ? (byte)32 : blue;
                }
            }

            using (var png = new MemoryStream())
            {
                png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);

                var header = new byte[13];
                writeInt(header, 0, C_TILE_SIZE);
                writeInt(header, 4, C_TILE_SIZE);
                header[8] = 8;  // bit depth
                header[9] = 2;  // colour type: RGB
                writeChunk(png, "IHDR", header);
                writeChunk(png, "IDAT", zlib(raw));
                writeChunk(png, "IEND", new byte[0]);
                return png.ToArray();
            }
        }

        static byte[] zlib(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                ms.WriteByte(0x78);
                ms.WriteByte(0x9C);
                using (var deflate = new DeflateStream(ms, CompressionMode.Compress, true))
                {
                    deflate.Write(data, 0, data.Length);
                }
                var adler = new byte[4];
                writeInt(adler, 0, (int)adler32(data));
                ms.Write(adler, 0, 4);
                return ms.ToArray();
            }
        }

        static void writeChunk(Stream stream, string type, byte[] data)
        {
            var length = new byte[4];
            writeInt(length, 0, data.Length);
            stream.Write(length, 0, 4);
            byte[] typeBytes = Encoding.ASCII.GetBytes(type);
            stream.Write(typeBytes, 0, 4);
            stream.Write(data, 0, data.Length);
            var crc = new byte[4];
            writeInt(crc, 0, (int)crc32(typeBytes, data));
            stream.Write(crc, 0, 4);
        }

        static void writeInt(byte[] buffer, int offset, int value)
        {
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)value;
        }

        static uint adler32(byte[] data)
        {
            uint a = 1, b = 0;
            foreach (byte d in data)
            {
                a = (a + d) % 65521;
                b = (b + a) % 65521;
            }
            return (b << 16) | a;
        }

        static uint crc32(byte[] type, byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte[] part in new[] { type, data })
            {
                foreach (byte d in part)
                {
                    crc ^= d;
                    for (int k = 0; k < 8; k++)
                        crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
                }
            }
            return ~crc;
        }
    }
}
