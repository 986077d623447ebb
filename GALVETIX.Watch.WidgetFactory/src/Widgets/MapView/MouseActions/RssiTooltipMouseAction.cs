/*
 * Supplies map tooltips for RSSI cells. When the renderer is enabled and the cursor lies inside
 * the last drawn rectangle of one or more cells, it builds a ContentControl that holds an
 * RssiTooltip for all of those cells. The tooltip is offset from the cursor position, and the
 * first hit's rectangle is returned as the zone where it stays valid. Finished, Init and Cancel do
 * nothing. The action keeps only the last hit list and the last control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions
{
    public class RssiTooltipMouseAction : ITooltipMouseAction, INotifyPropertyChanged
    {
        private MapRender m_mapRender;
        private RssiRenderer m_rssiRenderer;
        /// <summary>
        /// Hits from the last successful lookup, ordered collection first and cell second, which is
        /// the reverse of RssiTooltip's pairs.
        /// </summary>
        private List<(RssiRectCollection Item1, RssiRect Item2)> m_obj;
        private UIElement m_tooltip;

        private bool m_isActive = true;
        public bool IsActive {
            get => m_isActive;
            set { 
                if (value == m_isActive)
                    return;
                m_isActive = value;
                OnPropertyChanged();
            }
        }

        public event EventHandler Finished
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary>
        /// Fixed at 16; TestGeoTooltipAction uses -1.
        /// </summary>
        public int Priority { get; } = 16;


        public RssiTooltipMouseAction(RssiRenderer rssiRenderer, MapRender mapRender)
        {
            m_mapRender = mapRender;
            m_rssiRenderer = rssiRenderer;
        }


        public void Init()
        {
        }

        public void Cancel()
        {
        }

        public bool TryGetTooltipContent(Point mapPoint, out Rect? correctZone, out UIElement tooltip, out double horizontalOffset, out double verticalOffset)
        {
            correctZone = null;
            tooltip = null;
            horizontalOffset = 0;
            verticalOffset = 0;
            if (!m_rssiRenderer.Enabled)
                return false;
            // Hit test against each cell's last drawn rectangle; overlapping cells can all match,
            // and all of them go into one tooltip.
            var visibleRssi = m_rssiRenderer.GetPseudoVisibleRects().Where(x => x.Item2.LastRect().Contains(mapPoint)).ToList();
            if (visibleRssi.Count != 0)
            {
                // Symbol size depends on zoom, so it is looked up on each call and handed to the
                // tooltip for its area in meters.
                var symbolSize = m_rssiRenderer.FindSymbolSizeForCurrentZoom(m_mapRender);
                m_obj = visibleRssi;
                // Swaps each pair into the (cell, collection) order that RssiTooltip expects; a
                // new tooltip is built on every call, and it requests an address only when the
                // cell has none cached or pending.
                m_tooltip = new ContentControl {
                    Content = new RssiTooltip(m_obj
                            .Select(x => Tuple.Create(x.Item2, x.Item1)).ToList(),
                        symbolSize,
                        m_rssiRenderer.OldStyleRender, 
                        m_rssiRenderer.RangeSet)
                };
                tooltip = m_tooltip;
                // If the first hit has no recorded rectangle, correctZone stays null.
                if (m_obj != null && m_obj.First().Item2.HasLastRect)
                    correctZone = m_obj.First().Item2.LastRect();
                // Offsets are the cursor position itself, shifted down by 5 vertically.
                horizontalOffset = mapPoint.X;
                verticalOffset =  mapPoint.Y + 5;
                if (tooltip != null)
                {
                    return true;
                }
            }

            return false;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Compares with the type's default equality comparer and notifies only on a change; the
        /// return value tells the caller whether the field was replaced.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
