/*
 * Adds to IData its own key part and equality against another IData.
 */
using GALVETIX.Shared.Common;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.Objects.Rest.Data
{
	public partial interface IData
	{
		IData GetKeyPart();
		bool Equals(IData obj);
	}
}
