namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// An object that can copy itself with all it holds.
  /// </summary>
  public interface IDeepCopy
  {
    object CreateDeepCopy();
  }
}
