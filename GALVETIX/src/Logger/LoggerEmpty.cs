namespace GALVETIX.Logger
{
  /// <summary>
  /// A logger that drops every message.
  /// </summary>
  public class LoggerEmpty : LoggerBase
  {
    protected override void Write(string line)
    {
    }
  }
}
