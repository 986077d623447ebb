namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// A localized item standing for an enum value.
  /// </summary>
  public interface IEnumLocalized
  {
    /// <summary>
    /// The enum value as a number.
    /// </summary>
    int ToInt();
  }
}
