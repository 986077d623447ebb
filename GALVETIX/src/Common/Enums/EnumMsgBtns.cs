namespace GALVETIX.Common.Enums
{
  /// <summary>
  /// Buttons of a message box.
  /// </summary>
  public enum EnumMsgBtns
  {
    OK
  }
}
