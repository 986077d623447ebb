/*
 * Fixes the Application category and seeds Database and Health as its only subcategories, both
 * switched on.
 */
namespace GALVETIX.Watch.Objects.IM.Filter.Categories.Types
{
	public class ApplicationCategoryNode : CategoryIMNode
	{
		public ApplicationCategoryNode() : base(IncidentCategory.Application)
		{
			SubCategories.Add(IncidentSubCategory.Database, true);
			SubCategories.Add(IncidentSubCategory.Health, true);
		}
	}
}
