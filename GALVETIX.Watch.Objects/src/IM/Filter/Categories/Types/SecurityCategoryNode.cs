/*
 * Fixes the Security category and seeds Accounts and FailedLogin as its subcategories, both
 * switched on.
 */
namespace GALVETIX.Watch.Objects.IM.Filter.Categories.Types
{
	public class SecurityCategoryNode : CategoryIMNode
	{
		public SecurityCategoryNode() : base(IncidentCategory.Security)
		{
            SubCategories.Add(IncidentSubCategory.Accounts, true);
			SubCategories.Add(IncidentSubCategory.FailedLogin, true);
		}
	}
}
