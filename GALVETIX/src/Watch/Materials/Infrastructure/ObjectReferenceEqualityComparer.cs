using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GALVETIX.Watch.Materials.Infrastructure
{
  /// <summary>
  /// Compares objects by reference only, whatever their own Equals says.
  /// </summary>
  public sealed class ObjectReferenceEqualityComparer : IEqualityComparer<object>
  {
    public static ObjectReferenceEqualityComparer Default { get; } = new ObjectReferenceEqualityComparer();

    public new bool Equals(object x, object y)
    {
      return ReferenceEquals(x, y);
    }

    public int GetHashCode(object obj)
    {
      return RuntimeHelpers.GetHashCode(obj);
    }
  }
}
