/*
 * Builder step that takes ServerWatch data and moves on to the network step, IMnHolder.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch.Parts
{
	public interface IDataObjHolder
	{
		IMnHolder With(GALVETIX.Watch.Objects.Rest.Data.ServerWatch data);
	}
}
