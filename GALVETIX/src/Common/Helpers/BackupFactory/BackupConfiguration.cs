namespace GALVETIX.Common.Helpers.BackupFactory
{
  /// <summary>
  /// Which file to back up, where the copies go and how many are kept.
  /// </summary>
  public class BackupConfiguration
  {
    public string FileName { get; set; }

    public string BackupDirectory { get; set; }

    public int MaxBackups { get; set; } = 10;
  }
}
