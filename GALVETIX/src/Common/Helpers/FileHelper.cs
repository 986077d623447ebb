using System;
using System.IO;
using System.Linq;

namespace GALVETIX.Common.Helpers
{
  public static class FileHelper
  {
    /// <summary>
    /// The characters of the folder name that no path may hold; empty when there are none.
    /// </summary>
    public static string CheckFolderIllegalSymbolsOnly(string folder)
    {
      char[] invalid = Path.GetInvalidPathChars();
      return new string((folder ?? string.Empty).Where(c => invalid.Contains(c)).Distinct().ToArray());
    }

    /// <summary>
    /// Makes sure the folder exists, creating it when it is missing. The failure is returned,
    /// not thrown; null means the folder is there.
    /// </summary>
    public static Exception CheckFolderForRealExistOrPossibleCreate(string folder)
    {
      try
      {
        if (string.IsNullOrWhiteSpace(folder))
          throw new ArgumentException("The folder name is empty.", nameof(folder));
        if (!Directory.Exists(folder))
          Directory.CreateDirectory(folder);
        return null;
      }
      catch (Exception e)
      {
        return e;
      }
    }
  }
}
