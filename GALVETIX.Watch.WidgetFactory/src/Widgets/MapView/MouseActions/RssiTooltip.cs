/*
 * Holds the data shown in a tooltip for one or more RSSI cells under the cursor: their position,
 * covered area, range set, render style and a street address. The constructor treats the first
 * cell as representative. Its coordinates and its size in meters set the position and Area. Its
 * address state picks one of three paths: start a server lookup, follow a lookup already running
 * on that cell, or copy a cached address. Each setter raises PropertyChanged only when the value
 * changes, so bound views refresh when the address arrives. The cell's own Address and
 * IsLoadingAddress are written along with the tooltip's, so later tooltips for the same cell reuse
 * the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

using GALVETIX.Shared.Network;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions
{
    public class RssiTooltip: INotifyPropertyChanged
    {
        private double m_latitude;
        private double m_longitude;
        private bool m_isAddressLoading;
        private string m_address;
        /// <summary>
        /// Pairs each hit cell with the collection it belongs to; only the first pair drives
        /// position, area and address.
        /// </summary>
        private List<Tuple<RssiRect, RssiRectCollection>> m_items;
        private Size m_area;
        private bool m_usedOldStyleRender;
        private RangeSetVm m_rangeSet;

        public double Latitude {
            get => m_latitude;
            set { 
                // double.Equals treats NaN as equal to NaN, so setting NaN twice raises only one
                // notification.
                if (!m_latitude.Equals(value)) {
                    m_latitude = value;
                    OnPropertyChanged();
                }
            }
        }

        public double Longitude {
            get => m_longitude;
            set {
                if (!m_longitude.Equals(value)) {
                    m_longitude = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsAddressLoading {
            get => m_isAddressLoading;
            set {
                if (m_isAddressLoading != value) {
                    m_isAddressLoading = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Address {
            get => m_address;
            set {
                if (m_address != value) {
                    m_address = value;
                    OnPropertyChanged();
                }
            }
        }

        public List<Tuple<RssiRect, RssiRectCollection>> Items {
            get => m_items;
            set {
                // Compared by reference, so a different list with the same contents still
                // notifies.
                if (!ReferenceEquals(m_items, value)) {
                    m_items = value;
                    OnPropertyChanged();
                }
            }
        }

        public Size Area {
            get => m_area;
            set {
                if (m_area != value) {
                    m_area = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool UsedOldStyleRender {
            get => m_usedOldStyleRender;
            set {
                if (m_usedOldStyleRender != value) {
                    m_usedOldStyleRender = value;
                    OnPropertyChanged();
                }
            }
        }

        public RangeSetVm RangeSet {
            get => m_rangeSet;
            set {
                if (!ReferenceEquals(m_rangeSet, value)) {
                    m_rangeSet = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Requires a non-empty list, because First() throws on an empty one; cells after the first
        /// are only stored in Items.
        /// </summary>
        public RssiTooltip(List<Tuple<RssiRect, RssiRectCollection>> rssiRect, int symbolSize, bool usedOldStyleRender, RangeSetVm rangeSet)
        {
            Items = rssiRect;
            // These two go straight to the fields and raise no notification, while Items and the
            // position go through their setters.
            m_rangeSet = rangeSet;
            m_usedOldStyleRender = usedOldStyleRender;
            var first = Items.First();
            Latitude = first.Item1.Latitude;
            Longitude = first.Item1.Longitude;
            // The cell converts the zoom-dependent symbol size into an area in meters.
            Area = first.Item1.GetSizeInMeters(symbolSize);
            // No address and no lookup running on this cell, so one is started on a worker thread
            // and the constructor returns at once.
            if (first.Item1.Address == null && !first.Item1.IsLoadingAddress)
            {
               System.Threading.Tasks.Task.Run(async () =>
               {
                   var monitoringObject = first.Item2.Object as MonitoringObject;
                   // The server is the object itself when it is a DeviceServerWatch, otherwise its
                   // nearest such ancestor; with no server or an unauthorized client nothing is
                   // requested and Address stays null.
                   var srv = monitoringObject as DeviceServerWatch ?? monitoringObject?.FindAncestor<DeviceServerWatch>();
                   if (srv != null && srv.Client.Status == ClientStatus.Authorized)
                   {
                       // Marks the shared cell as loading too, so a tooltip created for the same
                       // cell in the meantime takes the waiting path instead of sending a second
                       // request.
                       IsAddressLoading = first.Item1.IsLoadingAddress = true;
                       try
                       {
                           var request = new UpdateElementLocationRequest {
                               Latitude = Latitude,
                               Longitude = Longitude
                           };
                           var response = await srv.ExecuteAsync<UpdateElementLocationRequest, UpdateElementLocationResponse>(request);
                           // An unsuccessful response leaves Address null on both the tooltip and
                           // the cell.
                           if (response.Success)
                           {
                               Address = first.Item1.Address = response.Address;
                           }
                       }
                       catch
                       {
                           //ignored
                       }
                       finally
                       {
                           // Runs after success, failure or an exception alike, so the loading
                           // flag is always cleared; exceptions are swallowed by the empty catch.
                           IsAddressLoading = first.Item1.IsLoadingAddress = false;
                       }
                   }
               });
            }
            else if (first.Item1.IsLoadingAddress)
            {
                // Another tooltip's lookup is already running for this cell, so this one shows
                // loading and takes the address when the cell reports an Address change.
                IsAddressLoading = first.Item1.IsLoadingAddress;
                first.Item1.PropertyChanged += (sender, args) =>
                {
                    // Only an Address notification ends the wait, and the tooltip's loading flag
                    // is then cleared directly rather than read from the cell.
                    if (args.PropertyName.Equals(nameof(Address))) 
                    {
                        Address = first.Item1.Address;
                        IsAddressLoading = false;
                    }
                };
            }
            else
            {
                // The address is already cached on the cell, so no request is needed.
                Address = first.Item1.Address;
                IsAddressLoading = first.Item1.IsLoadingAddress;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName supplies the calling property's name, so the setters call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
