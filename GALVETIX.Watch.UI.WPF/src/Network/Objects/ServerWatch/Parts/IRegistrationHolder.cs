/*
 * Takes connection info in place of ServerWatch data and leads to the same network step as
 * IDataObjHolder.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch.Parts
{
	public interface IRegistrationHolder
	{
		IMnHolder With(GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionInfo reg);
	}
}
