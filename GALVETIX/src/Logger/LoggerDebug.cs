using System.Diagnostics;

namespace GALVETIX.Logger
{
  /// <summary>
  /// Writes to the debugger output.
  /// </summary>
  public class LoggerDebug : LoggerBase
  {
    protected override void Write(string line)
    {
      Debug.WriteLine(line);
    }
  }
}
