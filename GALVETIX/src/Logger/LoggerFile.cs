using System.IO;
using System.Text;

namespace GALVETIX.Logger
{
  /// <summary>
  /// Appends each message as one line to a file; the folder is made when missing. A write that
  /// fails is dropped, so logging never breaks the caller.
  /// </summary>
  public class LoggerFile : LoggerBase
  {
    private readonly string m_fileName;
    private readonly object m_sync = new object();

    public LoggerFile(string fileName)
    {
      m_fileName = fileName;
    }

    protected override void Write(string line)
    {
      lock (m_sync)
      {
        try
        {
          string dir = Path.GetDirectoryName(Path.GetFullPath(m_fileName));
          if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
            Directory.CreateDirectory(dir);
          File.AppendAllText(m_fileName, line + System.Environment.NewLine, Encoding.UTF8);
        }
        catch (IOException)
        {
        }
        catch (System.UnauthorizedAccessException)
        {
        }
      }
    }
  }
}
