using System;
using System.Reflection;

namespace GALVETIX.Monitoring.Objects.MVVM.Enum
{
  /// <summary>
  /// A description read, each time it is asked for, from the static string property of that
  /// name on the resource class, so it follows the current language. Without such a property
  /// the name itself is the description.
  /// </summary>
  [AttributeUsage(AttributeTargets.All)]
  public class LocalizableDescriptionAttribute : Attribute
  {
    private readonly string m_resourceName;
    private readonly Type m_resourceType;

    public LocalizableDescriptionAttribute(string resourceName, Type resourceType)
    {
      m_resourceName = resourceName;
      m_resourceType = resourceType;
    }

    public string Description
    {
      get
      {
        PropertyInfo property = m_resourceType?.GetProperty(m_resourceName,
          BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
        if (property == null || property.PropertyType != typeof(string))
          return m_resourceName;
        return (string)property.GetValue(null, null);
      }
    }
  }
}
