using System;
using System.Collections.Generic;
using System.IO;

namespace GALVETIX.Shared.Common
{
  /// <summary>
  /// Writes and reads a list of ISerializableObject: the count as Int32, then each item.
  /// Deserialize adds the items it reads to the wrapped list. A null list is written as empty.
  /// </summary>
  public class SerializableCollection<T> : ISerializableObject where T : ISerializableObject
  {
    private readonly ICollection<T> m_items;

    public SerializableCollection(ICollection<T> items)
    {
      m_items = items;
    }

    public void Serialize(BinaryWriter writer)
    {
      if (m_items == null)
      {
        writer.Write(0);
        return;
      }
      writer.Write(m_items.Count);
      foreach (T item in m_items)
        item.Serialize(writer);
    }

    public void Deserialize(BinaryReader reader)
    {
      int count = reader.ReadInt32();
      if (count < 0)
        throw new InvalidDataException("Negative item count: " + count);
      for (int i = 0; i < count; i++)
      {
        T item = (T)Activator.CreateInstance(typeof(T), true);
        item.Deserialize(reader);
        m_items.Add(item);
      }
    }
  }
}
