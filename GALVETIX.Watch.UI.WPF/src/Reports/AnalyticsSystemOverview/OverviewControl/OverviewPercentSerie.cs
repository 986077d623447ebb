/*
 * Holds one chart series: its color, its points, a boolean render flag and an opacity. RenderType
 * and Opacity raise PropertyChanged so bindings refresh.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using GALVETIX.Watch.Objects.Commands.Reports.AnalyticsSystemOverview;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    public class OverviewPercentSerie : INotifyPropertyChanged
    {
        private bool m_renderType;
        private double m_opacity;
        
        public Color SerieColor { get; set; }
        
        public DateTimeDataPoint[] Points { get; set; }

        public bool RenderType
        {
            get { return this.m_renderType; }
            set
            {
                // Skips the notification when the value is unchanged, whereas the Opacity setter
                // notifies on every assignment.
                if (value == this.m_renderType) return;
                this.m_renderType = value;
                this.OnPropertyChanged("RenderType");
            }
        }

        public double Opacity
        {
            get { return this.m_opacity; }
            set
            {
                this.m_opacity = value;
                this.OnPropertyChanged("Opacity");
            }
        }

        /// <summary>
        /// Derived from opacity, so 0.3 gives 0.7. No change notification is raised under this name
        /// when Opacity changes.
        /// </summary>
        public double Transparency {           
            get { return 1 - this.m_opacity; }        
        }

        public OverviewPercentSerie()
        {
            
        }

        
        /// <summary>
        /// Points receives a new array of the source's length whose elements are default values,
        /// not the source's points. No handlers are attached yet, so the setters raise nothing
        /// here.
        /// </summary>
        public OverviewPercentSerie(OverviewPercentSerie source)
        {
            this.SerieColor = source.SerieColor;
            this.Points = new DateTimeDataPoint[source.Points.Length];
            this.RenderType = source.RenderType;
            this.Opacity = source.Opacity;
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot leave a null delegate to invoke.
            var propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
