/*
 * Describes an item that is drawn in two steps, computing render data and then rendering, and
 * reports its voice and data call counts.
 */
namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse
{
	public interface IRenderItem
	{
		void CalcRenderData();

		void Render();

		int VoiceCalls { get; }

		int DataCalls { get; }
	}
}
