using System;
using System.IO;
using System.Runtime.InteropServices;

namespace GALVETIX.Audio
{
    /// <summary>
    /// Загрузка нативных библиотек кодеков.
    /// </summary>
    public static class AudioHelper
    {
        const int RTLD_NOW = 2;
        const int RTLD_GLOBAL = 0x100;

        [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode)]
        static extern IntPtr LoadLibrary(string fileName);

        [DllImport("libdl.so.2", EntryPoint = "dlopen")]
        static extern IntPtr dlopen(string fileName, int flags);

        /// <summary>
        /// Loads the library from beside the application's copy of this assembly (not a shadow
        /// copy), so that a later DllImport of the same name finds it loaded: on Windows from the
        /// x86 or x64 folder, elsewhere lib{name}.so. Where there is no such file the runtime's own
        /// search is left to find the library.
        /// </summary>
        public static void LoadProcessorRelativeLibrary(string fileName)
        {
            string directory = Path.GetDirectoryName(new Uri(typeof(AudioHelper).Assembly.CodeBase).LocalPath);

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                string path = Path.Combine(directory, Environment.Is64BitProcess ? "x64" : "x86", fileName);
                if (!File.Exists(path))
                    return;
                if (LoadLibrary(path) == IntPtr.Zero)
                    throw new DllNotFoundException(string.Format("{0}: error {1}", path, Marshal.GetLastWin32Error()));
                return;
            }

            string soPath = Path.Combine(directory, "lib" + Path.GetFileNameWithoutExtension(fileName) + ".so");
            if (!File.Exists(soPath))
                return;
            if (dlopen(soPath, RTLD_NOW | RTLD_GLOBAL) == IntPtr.Zero)
                throw new DllNotFoundException(soPath);
        }
    }
}
