/*
 * Builder step that IDataObjHolder and IRegistrationHolder both lead to; it takes the network and
 * moves on to ICommHolder.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch.Parts
{
	public interface IMnHolder
	{
		ICommHolder With(GALVETIX.Watch.UI.WPF.Network.Objects.Network.MonitoringNetwork mn);
	}
}
