namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// Content that may keep its window from closing.
  /// </summary>
  public interface IWindowClosing
  {
    bool AllowClose();
  }
}
