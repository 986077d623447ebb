/*
 * Fixes the RadioSystems category and seeds its five subcategories, all switched on; these are the
 * only keys deserialization may update.
 */
namespace GALVETIX.Watch.Objects.IM.Filter.Categories.Types
{
	public class RadioSystemsCategoryNode : CategoryIMNode
	{
		public RadioSystemsCategoryNode() : base(IncidentCategory.RadioSystems)
		{
			SubCategories.Add(IncidentSubCategory.Usage, true);
			SubCategories.Add(IncidentSubCategory.Connection, true);
			SubCategories.Add(IncidentSubCategory.Rdac, true);
			SubCategories.Add(IncidentSubCategory.Rcm, true);
			SubCategories.Add(IncidentSubCategory.InputOutput, true);
		}
	}
}
