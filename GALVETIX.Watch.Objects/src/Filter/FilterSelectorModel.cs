/*
 * Keeps a list of filters and the one currently selected, and writes both to a binary stream. The
 * selection is stored by its Guid Id and resolved against the loaded list on reading, so a stream
 * whose selected Id matches zero or several filters makes Deserialize throw. Copy builds copies of
 * every filter and reselects by Id.
 */
namespace GALVETIX.Watch.Objects.Filter
{
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using GALVETIX.Shared.Common;

#endregion

public class FilterSelectorModel : ISerializableObject
{
    private readonly List<FilterModel> m_filters = new List<FilterModel>();
    public FilterModel SelectedFilter { get; private set; }

    /// <summary>
    /// A read-only wrapper over the live list, so later changes to the selector still show through
    /// it.
    /// </summary>
    public ReadOnlyCollection<FilterModel> Filters => this.m_filters.AsReadOnly();

    public FilterSelectorModel()
    {
    }

    public FilterSelectorModel(FilterModel single) : this(new[]
                                                          {
                                                              single
                                                          }, single)
    {
    }

    public FilterSelectorModel(IEnumerable<FilterModel> items, FilterModel selectedItem)
    {
        if (items == null)
        {
            throw new ArgumentNullException(nameof(items));
        }

        this.m_filters.AddRange(items);

        // An empty list accepts any selectedItem; otherwise the selection must be one of the
        // items. The list is already filled when this throws.
        if (items.Any() && !items.Contains(selectedItem))
        {
            throw new InvalidOperationException();
        }

        this.SelectedFilter = selectedItem;
        // A null selection falls back to the first filter, or stays null when there are none.
        if (this.SelectedFilter == null)
        {
            this.SelectedFilter = this.m_filters.FirstOrDefault();
        }
    }

    public FilterSelectorModel(FilterSelectorModel source)
    {
        SerializableExtensions.UpdateProperties(this, source);
    }

    public static FilterSelectorModel Copy(FilterSelectorModel source)
    {
        // Each filter is copied once into a list; the selected item is found by Id, not by
        // reference.
        var items  = source.Filters.Select(FilterModel.CopyDeepOnlyTimeParameters).ToList();
        // With no selection in the source the constructor picks the first copy, if any; throws if
        // copied filters share the selected Id.
        var select =  source.SelectedFilter == null ? null : items.Single(x => x.Id == source.SelectedFilter.Id);
        return new FilterSelectorModel(items, select);
    }

    public override string ToString()
    {
        var sb = new StringBuilder();
        sb.AppendLine("Selected Item: ");
        sb.AppendLine(this.SelectedFilter != null? this.SelectedFilter.ToString() : "NULL");
        for (int i = 0; i < this.m_filters.Count; ++i)
        {
            // Unlike ShortDump, each line also carries the filter's Dump.
            sb.AppendLine($"[{i}] Name:{this.m_filters[i].Name} Dump:{this.m_filters[i].Dump}");
        }
        return sb.ToString();
    }

    public string ShortDump()
    {
        var sb = new StringBuilder();
        sb.AppendLine("Selected Item: ");
        sb.AppendLine(this.SelectedFilter != null? this.SelectedFilter.ToString() : "NULL");
        for (int i = 0; i < this.m_filters.Count; ++i)
        {
            sb.AppendLine($"[{i}] Name:{this.m_filters[i].Name}");
        }
        return sb.ToString();
    }

    public void Serialize(BinaryWriter writer)
    {
        writer.Write(this.m_filters.Count);
        foreach (FilterModel filter in this.m_filters)
        {
            filter.Serialize(writer);
        }

        var hasId = this.SelectedFilter != null;
        writer.Write(hasId);
        if (hasId)
        {
            // Guid.ToByteArray gives 16 bytes, matching the ReadBytes(16) on the reading side.
            writer.Write(this.SelectedFilter.Id.ToByteArray());
        }
    }

    public void Deserialize(BinaryReader reader)
    {
        this.m_filters.Clear();
        var count = reader.ReadInt32();
        for (int i = 0; i < count; ++i)
        {
            this.m_filters.Add(new FilterModel(reader));
        }

        // When the flag is false, the selection is not touched and keeps whatever value it had
        // before this call.
        if (reader.ReadBoolean())
        {
            var id = new Guid(reader.ReadBytes(16));
            // Single throws when no filter, or more than one, has the stored Id.
            this.SelectedFilter = this.m_filters.Single(x => x.Id == id);
        }
    }
}
}
