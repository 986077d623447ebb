namespace GALVETIX.Common.Enums
{
  /// <summary>
  /// How a message box asks: OkOnly just tells.
  /// </summary>
  public enum EnumMessageDialogMode
  {
    OkOnly
  }
}
