namespace GALVETIX.Common.Enums
{
  /// <summary>
  /// Icon of a message box.
  /// </summary>
  public enum EnumMsgIcons
  {
    msg_information,
    msg_error
  }
}
