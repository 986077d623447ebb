/*
 * Lighter render item that builds a light result from the UI data's pulses, window, cutoff and
 * CanShow flag, then draws it through the graph's fast path.
 */
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse
{
	public class RenderDataFast : IRenderItem
	{
		public GraphInfo GraphInfo { get; }
		private GraphRenderResultLight m_renderInfo;
		private readonly UiInfoForCalc<LogRecord> m_uiData;

		/// <summary>
		/// No call counts are computed here, so both counts always read 0.
		/// </summary>
		public int VoiceCalls => 0;
		public int DataCalls => 0;

		public RenderDataFast(GraphInfo graphInfo, UiInfoForCalc<LogRecord> uiData)
		{
			GraphInfo = graphInfo;
			m_uiData = uiData;
		}

		public void CalcRenderData()
		{
			m_renderInfo = GraphRenderResultLight.Create(m_uiData.Pulses, m_uiData.Window, false, m_uiData.Cutoff, m_uiData.CanShow);
		}

		public void Render()
		{
			GraphInfo.Graph.RenderFast(m_renderInfo);
		}
	}
}
