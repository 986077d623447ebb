using System;

namespace GALVETIX.Common.Annotations
{
  /// <summary>
  /// Marks a value that is never null.
  /// </summary>
  [AttributeUsage(AttributeTargets.Method | AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.ReturnValue)]
  public sealed class NotNullAttribute : Attribute
  {
  }
}
