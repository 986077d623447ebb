using System;
using System.IO;
using System.Linq;

namespace GALVETIX.Common.Helpers.BackupFactory
{
  /// <summary>
  /// Copies a file to name.yyyyMMdd_HHmmss.ext in the backup folder and drops the oldest copies
  /// beyond MaxBackups. A missing file is not backed up.
  /// </summary>
  public static class Backupper
  {
    public static void Backup(BackupConfiguration configuration)
    {
      if (configuration == null || !File.Exists(configuration.FileName))
        return;
      Directory.CreateDirectory(configuration.BackupDirectory);

      string name = Path.GetFileNameWithoutExtension(configuration.FileName);
      string ext = Path.GetExtension(configuration.FileName);
      File.Copy(configuration.FileName,
        Path.Combine(configuration.BackupDirectory, string.Format("{0}.{1:yyyyMMdd_HHmmss}{2}", name, DateTime.Now, ext)), true);

      foreach (string old in Directory.GetFiles(configuration.BackupDirectory, name + ".*" + ext)
        .OrderByDescending(x => x, StringComparer.Ordinal).Skip(Math.Max(1, configuration.MaxBackups)))
      {
        File.Delete(old);
      }
    }
  }
}
