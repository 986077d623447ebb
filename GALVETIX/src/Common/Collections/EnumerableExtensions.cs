using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Common.Collections
{
  public static class EnumerableExtensions
  {
    /// <summary>
    /// True when any item matches, as List.Exists does, for every sequence.
    /// </summary>
    public static bool Exists<T>(this IEnumerable<T> source, Func<T, bool> predicate)
    {
      return source.Any(predicate);
    }

    /// <summary>
    /// All items that match, in order, as List.FindAll gives them, for every sequence.
    /// </summary>
    public static List<T> FindAll<T>(this IEnumerable<T> source, Func<T, bool> match)
    {
      return source.Where(match).ToList();
    }
  }
}
