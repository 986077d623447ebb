using System.IO;
using System.IO.Compression;

namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// Zip files of folders and single files.
  /// </summary>
  public static class Zip
  {
    /// <summary>
    /// Packs every file below the folder, with paths relative to it. An existing zip is replaced
    /// when overwrite is set; otherwise the files are added to it. fileAdded is called after each file.
    /// </summary>
    public static void ZipDirectory(string directory, string zipFile, bool overwrite, System.Action fileAdded = null)
    {
      string root = Path.GetFullPath(directory).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
      using (var stream = new FileStream(zipFile, overwrite ? FileMode.Create : FileMode.OpenOrCreate))
      using (var zip = new ZipArchive(stream, ZipArchiveMode.Update))
      {
        foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
        {
          if (string.Equals(Path.GetFullPath(file), Path.GetFullPath(zipFile), System.StringComparison.OrdinalIgnoreCase))
            continue;
          AddFile(zip, file, file.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '/'));
          fileAdded?.Invoke();
        }
      }
    }

    /// <summary>
    /// Adds the file under its own name to the zip, which is made when missing.
    /// </summary>
    public static void AppendToZip(string zipFile, string file)
    {
      using (var stream = new FileStream(zipFile, FileMode.OpenOrCreate))
      using (var zip = new ZipArchive(stream, ZipArchiveMode.Update))
      {
        AddFile(zip, file, Path.GetFileName(file));
      }
    }

    private static void AddFile(ZipArchive zip, string file, string entryName)
    {
      zip.GetEntry(entryName)?.Delete();
      ZipArchiveEntry entry = zip.CreateEntry(entryName);
      entry.LastWriteTime = File.GetLastWriteTime(file);
      // a file another writer keeps open (a log) is still read
      using (var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
      using (Stream target = entry.Open())
      {
        source.CopyTo(target);
      }
    }
  }
}
