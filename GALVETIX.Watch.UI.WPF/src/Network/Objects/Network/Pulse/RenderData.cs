/*
 * Computes a full render result from the UI calculation data, then draws it on the pulse graph and
 * keeps the voice and data call counts it reports; CalcRenderData must run before Render.
 */
using GALVETIX.Watch.Charts.PulseGraph2;
using GALVETIX.Watch.Objects;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network.Pulse
{
	public class RenderData : IRenderItem
	{
		public GraphInfo GraphInfo { get; }
		private readonly UiInfoForCalc<LogRecord> m_uiData;
		private GraphRenderResult m_renderInfo;
		private readonly bool m_showNormalLabelWhenNoActivity;

		public RenderData(GraphInfo graphInfo, UiInfoForCalc<LogRecord> uiData, bool showNormalLabelWhenNoActivity = false)
		{
			GraphInfo = graphInfo;
			m_uiData = uiData;
			m_showNormalLabelWhenNoActivity = showNormalLabelWhenNoActivity;
		}

		public void CalcRenderData()
		{
			m_renderInfo = GraphRenderResult.Create(m_uiData);
		}

		public void Render()
		{
			GraphInfo.Graph.Render(m_renderInfo);

			if (m_showNormalLabelWhenNoActivity)
			{
				// The label shows when both counts are zero, which includes a result that was
				// never calculated, because both counts then fall back to 0.
				GraphInfo.Graph.NormalLabelContentVisibility = DataCalls == 0 && VoiceCalls == 0 ? 
					Visibility.Visible : Visibility.Collapsed;
			}
		}

		public int VoiceCalls => m_renderInfo?.VoiceCalls ?? 0;
		public int DataCalls => m_renderInfo?.DataCalls ?? 0;
	}
}
