namespace GALVETIX.Common.Interfaces
{
  /// <summary>
  /// An object that gives its own text in the current language.
  /// </summary>
  public interface ISupportLocalize
  {
    string Localize();
  }
}
