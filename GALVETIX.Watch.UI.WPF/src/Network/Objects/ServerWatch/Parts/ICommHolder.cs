/*
 * Builder step that takes the server communication factory and moves on to the logger step.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch.Parts
{
	public interface ICommHolder
	{
		ILoggerHolder With(IServerWatchFactory commFactory);
	}
}
