/*
 * Final builder step: it takes the log service and returns IMonitoringObjectBuilder.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch.Parts
{
	public interface ILoggerHolder
	{
		IMonitoringObjectBuilder With(GALVETIX.Watch.Materials.Infrastructure.Logs.ILogService logger);
	}
}
