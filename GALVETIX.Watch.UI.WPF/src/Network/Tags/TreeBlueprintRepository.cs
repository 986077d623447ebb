/*
 * Keeps TreeBlueprint objects in memory, keyed by a GuidId built from each blueprint's Id. Insert
 * and Delete raise Changed, and the whole set can be written to or read from XML through
 * Xml_Helper. Loading from XML replaces all entries without raising Changed.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Tags;

using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.Materials.Infrastructure.RepositoryBase;
using GALVETIX.Common.Helpers;
using System.Collections.ObjectModel;

public class TreeBlueprintRepository : IRepository<TreeBlueprint, IIdGuid>,
		Common.Interfaces.ISerializeXml {
	/// <summary>
	/// Every lookup builds a new GuidId, so entries are found only through GuidId's own equality
	/// and hashing.
	/// </summary>
	readonly Dictionary<IIdGuid, TreeBlueprint> m_dict =
		new Dictionary<IIdGuid, TreeBlueprint>();

	public TreeBlueprintRepository() { }

	public TreeBlueprintRepository(string xml) { DeserializeXml(xml); }

	public event System.EventHandler? Changed;
	void OnChanged() { this.Changed?.Invoke(this, System.EventArgs.Empty); }

	public bool CanInsert(TreeBlueprint entity) {
		return !m_dict.ContainsKey(new GuidId(entity.Id));
	}

	public void Insert(TreeBlueprint entity) {
		// A blueprint whose Id is already stored causes an exception rather than an overwrite.
		if (!CanInsert(entity))
			throw new System.InvalidOperationException();

		m_dict.Add(new GuidId(entity.Id), entity);
		OnChanged();
	}

	public void Delete(TreeBlueprint entity) {
		// Changed is raised even when no entry with this Id existed.
		m_dict.Remove(new GuidId(entity.Id));
		OnChanged();
	}

	public ReadOnlyCollection<TreeBlueprint>
		SearchFor(System.Func<TreeBlueprint, bool> predicate) {
		// The matches are copied into a new list, so later inserts or deletes do not alter a
		// returned collection.
		return m_dict.Values.Where(predicate).ToList().AsReadOnly();
	}

	public ReadOnlyCollection<TreeBlueprint>
		SearchFor(System.Func<IIdGuid, bool> predicate) {
		return m_dict.Where(x => predicate(x.Key))
			.Select(x1 => x1.Value)
			.ToList()
			.AsReadOnly();
	}

	public ReadOnlyCollection<TreeBlueprint> GetAll() {
		return m_dict.Values.ToList().AsReadOnly();
	}

	public TreeBlueprint? GetById(IIdGuid key) {
		// Scans every entry with the stored key's Equals instead of a hashed lookup, and returns
		// null when nothing matches.
		foreach (var model in m_dict) {
			if (model.Key.Equals(key))
				return model.Value;
		}

		return null;
	}

	public string SerializeXml(string title) {
		var doc = new System.Xml.XmlDocument();
		var node = doc.CreateElement(title);
		doc.AppendChild(node);
		// The blueprints are written under "Data" inside a root element named by title.
		Xml_Helper.AddListOfObjects(node, "Data", GetAll());
		return Xml_Helper.SerializeXml(doc);
	}

	public void DeserializeXml(string xml) {
		var node = Xml_Helper.LoadXmlDocum(xml).FirstChild;
		// Existing entries are cleared first. A repeated Id in the XML makes Add throw and leaves
		// the repository partly filled.
		m_dict.Clear();

		foreach (var xmlobj in Xml_Helper.GetListXmlObjects(node, "Data")) {
			var model = new TreeBlueprint(xmlobj);
			m_dict.Add(new GuidId(model.Id), model);
		}
	}
}
