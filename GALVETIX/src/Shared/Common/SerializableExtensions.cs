using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// Copies and compares objects: UpdateProperties copies the public read-write properties of
  /// one object onto another; CreateCopy and RawEquals go through the object's binary form.
  /// </summary>
  public static class SerializableExtensions
  {
    /// <summary>
    /// Sets every public read-write property of target to the value it has on source, over the
    /// runtime type when both are of one type. Fields and read-only properties are left as they
    /// are. A value that is an ISerializableObject is set as a copy of its own (CreateCopy); other
    /// reference values, such as strings and lists, are shared, not copied.
    /// </summary>
    public static void UpdateProperties<T>(this T target, T source)
    {
      Type type = target.GetType() == source.GetType() ? target.GetType() : typeof(T);
      foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
      {
        if (!property.CanRead || property.GetSetMethod() == null || property.GetIndexParameters().Length > 0)
          continue;
        var value = property.GetValue(source);
        var serializable = value as ISerializableObject;
        property.SetValue(target, serializable != null ? serializable.CreateCopy() : value);
      }
    }

    /// <summary>
    /// A new object of the source's own runtime type, made by its parameterless constructor, that
    /// reads back what the source writes.
    /// </summary>
    public static T CreateCopy<T>(this T source) where T : ISerializableObject
    {
      var copy = (T)Activator.CreateInstance(source.GetType(), true);
      using (var stream = new MemoryStream(ToBytes(source)))
        copy.Deserialize(new BinaryReader(stream));
      return copy;
    }

    /// <summary>
    /// True when both objects write the same bytes.
    /// </summary>
    public static bool RawEquals<T>(this T obj, T other) where T : ISerializableObject
    {
      if (ReferenceEquals(obj, other))
        return true;
      if (obj == null || other == null)
        return false;
      return ToBytes(obj).SequenceEqual(ToBytes(other));
    }

    private static byte[] ToBytes(ISerializableObject obj)
    {
      using (var stream = new MemoryStream())
      {
        var writer = new BinaryWriter(stream);
        obj.Serialize(writer);
        writer.Flush();
        return stream.ToArray();
      }
    }
  }
}
