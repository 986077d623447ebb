/*
 * Holds an incident category filter: a list of category nodes, each mapping subcategories to a
 * checked flag. Passed tells whether a category and subcategory pair is checked, Set narrows the
 * filter to one pair, and ResetValues restores the three basic categories. The list is written and
 * read in binary as a count followed by each node, and in XML under the CategoriesIm element, with
 * CategoryIMNode.Create choosing the node type when reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.IM.Filter.Categories.Types;

namespace GALVETIX.Watch.Objects.IM.Filter.Categories
{
  /// <summary>
  /// Параметры категорий
  /// </summary>
  public class CategoryIMParams : ModelItem
  {
    #region Private fields

    private readonly List<CategoryIMNode> m_categories = new List<CategoryIMNode>();

    #endregion

    #region Public properties

    public List<CategoryIMNode> Categories => m_categories;

    /// <summary>
    /// Основные категории
    /// </summary>
    public static CategoryIMNode[] BasicCatigories => new CategoryIMNode[]
    {
      new SecurityCategoryNode(),
      new ApplicationCategoryNode(),
      new RadioSystemsCategoryNode(),
    };

    #endregion

    #region Constructors

    /// <summary>
    /// Adds the given nodes in order; with none the filter starts empty rather than with the basic
    /// categories.
    /// </summary>
    public CategoryIMParams(params CategoryIMNode[] nodes)
    {
      m_categories.Clear();
      foreach (var node in nodes)
        m_categories.Add(node);
    }

    public CategoryIMParams() : this(new CategoryIMNode[0]) { }

    public CategoryIMParams(System.IO.BinaryReader reader)
    {
      Deserialize(reader);
    }

    public CategoryIMParams(CategoryIMParams source)
    {
      this.UpdateProperties(source);
    }

    public CategoryIMParams(System.Xml.XmlElement rootNode)
    {
      Deserialize(rootNode);
    }

    #endregion

    #region Private and public methods

    public override ModelItemType GetObjType()
    {
      return ModelItemType.CategoriesIM;
    }

    public override void Serialize(System.IO.BinaryWriter writer)
    {
      base.Serialize(writer);

      // categories
      writer.Write(m_categories.Count);
      foreach (var category in m_categories)
        category.Serialize(writer);
    }

    /// <summary>
    /// Must mirror Serialize: base data, then an Int32 count, then that many nodes. The list is
    /// cleared first so reading into a used instance keeps no old nodes.
    /// </summary>
    public override void Deserialize(System.IO.BinaryReader reader)
    {
      base.Deserialize(reader);

      //categories
      m_categories.Clear();
      var cnt = reader.ReadInt32();			// categories.Count
      for (var i = 0; i < cnt; i++)
        m_categories.Add(CategoryIMNode.Create(reader));
    }

    public override void OnSerialize(System.Xml.XmlNode n)
    {
      n.AddListOfObjects("CategoriesIm", m_categories);
    }

    public override void OnDeserialize(System.Xml.XmlNode n)
    {
      m_categories.Clear();
      m_categories.AddRange(n.GetValuesObjectList("CategoriesIm", CategoryIMNode.Create));
    }

    /// <summary>
    /// Все чекнуты?
    /// </summary>
    public bool AllowAll
    {
      // True when every subcategory in every category is checked; an empty list also gives true.
      get
      {
        foreach (var node in m_categories)
        {
          foreach (var subcategory in node.SubCategories)
          {
            if (subcategory.Value != true) return false;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Все unchecked
    /// </summary>
    public bool IsAllUncheked
    {
      // True when no subcategory is checked; for an empty list both this and AllowAll are true.
      get
      {
        foreach (var node in m_categories)
        {
          foreach (var subcategory in node.SubCategories)
          {
            if (subcategory.Value == true) return false;
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Заполнить только одним
    /// </summary>
    public void Set(IncidentCategory @class, IncidentSubCategory subclass)
    {
      // Any previous selection is discarded. A category outside the three handled cases leaves the
      // filter empty, so Passed then rejects everything.
      m_categories.Clear();

      CategoryIMNode category = null;
      switch (@class)
      {
        case IncidentCategory.Application:
          category = new ApplicationCategoryNode();
          break;
        case IncidentCategory.RadioSystems:
          category = new RadioSystemsCategoryNode();
          break;
        case IncidentCategory.Security:
          category = new SecurityCategoryNode();
          break;
      }

      if (category != null)
      {
        // Whatever subcategories the new node starts with are removed, leaving only the requested
        // one, checked.
        category.SubCategories.Clear();
        category.SubCategories.Add(subclass, true);
        m_categories.Add(category);
      }
    }

    public bool Passed(IncidentCategory @class, IncidentSubCategory subclass)
    {
      try
      {
        // A missing category or subcategory gives false, as does any exception from the lookup.
        var classFilter = Categories.FirstOrDefault(x => x.Category == @class);
        if (classFilter == null) return false;

        return classFilter.SubCategories.ContainsKey(subclass) && classFilter.SubCategories[subclass];
      }
      catch
      {
      }

      return false;
    }

    public override bool Equals(object o)
    {
      if (!(o is CategoryIMParams other)) 
        return false;

      if (Categories == null && other.Categories == null) 
        return true;

      // An empty list equals only another empty or null list.
      if (Categories == null || !Categories.Any())
        return other.Categories == null || !other.Categories.Any();

      if (other.Categories == null || !other.Categories.Any() || Categories.Count != other.Categories.Count)
        return false;

      // Comparison is by position, so the same categories in a different order are not equal.
      var isEqual = true;
      for (var i = 0; i < Categories.Count(); i++)
        isEqual &= Categories[i].RawEquals(other.Categories[i]);

      return isEqual;
    }

    public override void ResetValues()
    {
      m_categories.Clear();
      foreach (var x in BasicCatigories) 
        m_categories.Add(x);
    }

    #endregion
  }
}
