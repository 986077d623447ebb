/*
 * Declares one call that returns tags as an IData record.
 */
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator
{
	public interface ITags
	{
		IData GetTags();
	}
}
