namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// A message box that has been shown.
  /// </summary>
  public interface IMessageBoxState
  {
  }
}
