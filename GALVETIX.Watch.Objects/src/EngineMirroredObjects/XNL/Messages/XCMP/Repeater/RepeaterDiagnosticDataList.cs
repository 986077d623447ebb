/*
 * An ordered, observable collection of diagnostic readings whose binary form is an Int32 count
 * followed by each reading. The indexer looks up a reading's value by type. Sync reshapes the list
 * in place to match another list by type, so reading objects that survive keep their identity and
 * their change notifications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;
using GALVETIX.Shared.Common;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.EngineMirroredObjects.XNL.Messages.XCMP.Repeater
{
  /* this class represents a list of Repeater diagnostic items.
     when using XCMP_RepeaterDiagnosticStatus, the repeater radio
	can send back diagnostics info.*/
  public class RepeaterDiagnosticDataList : ISerializableObject
  {
    public IEnumerable<RepeaterDiagnosticData> Items
    {
      get { return m_items; }
    }
    /// <summary>
    /// Callers see only an IEnumerable, so every change goes through Sync, Clear, the constructors
    /// or Deserialize.
    /// </summary>
    private readonly ObservableCollection<RepeaterDiagnosticData> m_items =
        new ObservableCollection<RepeaterDiagnosticData>();

    [JsonConstructor]
    public RepeaterDiagnosticDataList()
    {
    }

    public RepeaterDiagnosticDataList(BinaryReader reader)
    {
      Deserialize(reader);
    }

    public RepeaterDiagnosticDataList(params RepeaterDiagnosticData[] items)
    {
      foreach (RepeaterDiagnosticData item in items)
      {
        m_items.Add(item);
      }
    }

    public static RepeaterDiagnosticDataList Empty
    {
      // A new instance is returned on each access, so one caller's changes never reach another.
      get { return new RepeaterDiagnosticDataList(); }
    }

    public double? this[RepeaterDiagnosticTypes type]
    {
      get
      {
        RepeaterDiagnosticData diagnosticData = m_items.FirstOrDefault(x => x.DiagnosticType == type);
        // Returns null both when no reading has this type and when the matching reading has no
        // value.
        return diagnosticData?.DiagnosticValue;
      }
    }

    public void Sync(RepeaterDiagnosticDataList other)
    {
      IEqualityComparer<RepeaterDiagnosticData> equaltyComparer = RepeaterDiagnosticData.DiagnosticTypeComparer;

      // ToList materializes the removals before m_items is modified. For example, syncing {A:1,
      // B:2} with {B:5, C:7} removes A, sets B to 5 and adds C, giving {B:5, C:7}.
      IList<RepeaterDiagnosticData> removeItems = m_items.Except(other.Items, equaltyComparer).ToList();
      foreach (RepeaterDiagnosticData item in removeItems)
      {
        m_items.Remove(item);
      }

      foreach (RepeaterDiagnosticData item in m_items)
      {
        foreach (RepeaterDiagnosticData otherItem in other.Items)
        {
          if (equaltyComparer.Equals(item, otherItem))
          {
            // The setter raises PropertyChanged only when the value really changes.
            item.DiagnosticValue = otherItem.DiagnosticValue;
          }
        }
      }

      // The added items are the other list's own objects, so both lists share those instances
      // afterwards.
      IEnumerable<RepeaterDiagnosticData> addItems = other.Items.Except(m_items, equaltyComparer);
      foreach (RepeaterDiagnosticData item in addItems)
      {
        m_items.Add(item);
      }
    }

    public void Clear()
    {
      m_items.Clear();
    }

    #region ISerializableObject Members

    public void Serialize(BinaryWriter writer)
    {
      writer.Write(m_items.Count);
      foreach (RepeaterDiagnosticData item in m_items)
      {
        item.Serialize(writer);
      }
    }

    public void Deserialize(BinaryReader reader)
    {
      // Items are appended to whatever the list already holds; nothing is cleared first.
      int count = reader.ReadInt32();
      for (int i = 0; i < count; ++i)
      {
        m_items.Add(new RepeaterDiagnosticData(reader));
      }
    }

    #endregion
  }
}
