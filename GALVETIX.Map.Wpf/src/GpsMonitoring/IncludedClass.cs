/*
 * Adds a bindable IsIncluded flag to wrapped items: the abstract base raises PropertyChanged for
 * it, and the two subclasses pair that flag with a WMS layer or with any map object.
 */
using System.ComponentModel;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public abstract class IncludedClass : INotifyPropertyChanged
    {
        protected bool m_IsIncluded;
        public virtual bool IsIncluded
        {
            get { return m_IsIncluded; }
            set 
            {
                if (m_IsIncluded != value)
                {
                    m_IsIncluded = value;
                }
                // The notification fires on every assignment, including when the value is
                // unchanged, so bound views are told to refresh each time.
                OnPropertyChanged("IsIncluded");
            } 
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(string propName)
        {
            // PropertyChanged is null while nothing has subscribed, so raising is skipped then.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
        }

    }

    public class WmsIncludedLayer : IncludedClass
    {
        public WmsIncludedLayer(GALVETIX.Map.Common.WMS.WmsLayer layer, bool isIncluded)
        {
            this.Layer = layer;
            this.IsIncluded = isIncluded;
        }
        

        private GALVETIX.Map.Common.WMS.WmsLayer m_Layer;
        public GALVETIX.Map.Common.WMS.WmsLayer Layer
        {
            get { return m_Layer; }
            set
            {
                // Notifies on every assignment, even of the same layer.
                m_Layer = value;
                OnPropertyChanged("Layer");
            }
        }
    }

    public class IncludedBaseGpsMapObject : IncludedClass
    {
        /// <summary>
        /// Any object is accepted; the parameter named layer becomes MapObject.
        /// </summary>
        public IncludedBaseGpsMapObject(object layer, bool isIncluded)
        {
            this.MapObject = layer;
            this.IsIncluded = isIncluded;
        }

        private object m_MapObject;
        public object MapObject
        {
            get { return m_MapObject; }
            set
            {
                m_MapObject = value;
                OnPropertyChanged("MapObject");
            }
        }
    }
}
