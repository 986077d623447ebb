using System.Reflection;
using GALVETIX.Monitoring.Objects.MVVM.Enum;

namespace GALVETIX.Shared.Monitoring
{
  /// <summary>
  /// Reads the LocalizableDescription of an enum value.
  /// </summary>
  public static class LocalizableDescriptionHelper
  {
    /// <summary>
    /// The localized description of the enum value, or null when the value is no enum member or
    /// has no LocalizableDescription.
    /// </summary>
    public static string GetValue(object value)
    {
      if (value == null || !value.GetType().IsEnum)
        return null;
      FieldInfo field = value.GetType().GetField(value.ToString());
      var attribute = field?.GetCustomAttribute<LocalizableDescriptionAttribute>(false);
      return attribute?.Description;
    }
  }
}
