/*
 * Picks a display color for a monitoring object by walking up from it through the parents that the
 * widget's TryGetObjectParent returns, until a state has a non-blank Color string. ColorConverter
 * parses that string, and DefaultColor is used when no such state is found. The method also
 * returns every state it looked at, as INotifyPropertyChanged objects.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer
{
    public class ColorProvider
    {
        public System.Windows.Media.Color DefaultColor { get; set; } = new System.Windows.Media.Color() { A = 255, R = 37, G = 170, B = 59 };

        private readonly IWatchModeWidget m_wgt;

        /// <summary>
        /// Passing default(Color), which is also the parameter's default, keeps the built-in
        /// DefaultColor.
        /// </summary>
        public ColorProvider(IWatchModeWidget wgt, System.Windows.Media.Color defaultColor = new System.Windows.Media.Color())
        {
            m_wgt = wgt;
            if (defaultColor != default)
            {
                DefaultColor = defaultColor;
            }
        }

        public System.Tuple<System.Windows.Media.Color, List<INotifyPropertyChanged>> GetColor(IMonitoringObject monObj)
        {
            IMonitoringObject curObj = monObj;
            List<INotifyPropertyChanged> changed = new List<INotifyPropertyChanged> { curObj?.State };

            // Stops at the first non-blank color or when no parent is found; the returned list
            // starts with the object's own state and may hold nulls.
            while (curObj != null)
            {
                if (!string.IsNullOrWhiteSpace(curObj.State.Color))
                {
                    break;
                }   

                if (!m_wgt.TryGetObjectParent(curObj, out curObj))
                {
                    break;
                }

                changed.Add(curObj?.State);
            }

            return System.Tuple.Create((curObj != null && !string.IsNullOrWhiteSpace(curObj.State?.Color))
                                    ? (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(curObj.State.Color)
                                    : DefaultColor, changed);
        }
    }
}
