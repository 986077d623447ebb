/*
 * A WPF control that geocodes a typed address after a pause in typing and moves the map to the
 * chosen result. Each change to SearchString restarts a one-second timer. When the timer elapses,
 * a thread-pool thread trims the text and looks it up online with the current MapViewSettings,
 * then hands the results to Places on the dispatcher thread. Selecting a place works out the
 * centre and corners of its bounds and passes them to the callback given to the constructor. The
 * timer is static, so all instances share it; each instance attaches its own Elapsed handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using GALVETIX.Common.Helpers.UIHelpers;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Controls.Resources.Enterprise.Helpers;
using GALVETIX.Map.Common;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.Infrastructure;
using GALVETIX.Map.Wpf.Properties;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
	public class AddressSearchControl : System.Windows.Controls.Control, INotifyPropertyChanged, IDialogContent, ISavedParametersContent
	{
		private MapViewSettings mvs;

		/// <summary>
		/// Because the timer is static, every instance restarts and stops the same countdown, and
		/// its Elapsed event is raised on a thread-pool thread rather than the UI thread.
		/// </summary>
		private static System.Timers.Timer s_aTimer = new System.Timers.Timer(1000); // Назначаем интервал в 1 секунды

		private System.Collections.ObjectModel.ObservableCollection<GALVETIX.Map.Objects.Place> m_places;

		private GALVETIX.Map.Objects.Place m_selectedPlace;

		private string m_searchString;

		/// <summary>
		/// The callback receives the centre as (Top+Bottom)/2 then (Right+Left)/2, the two corner
		/// points, and a MapBoundingBox; the timer path passes null for the box.
		/// </summary>
		private System.Action<double, double, System.Collections.Generic.List<GALVETIX.Map.Common.Geometric.GeoPoint>, GALVETIX.Map.Common.Options.MapBoundingBox> m_goToCoordinates; 

		public AddressSearchControl(System.Action<double, double, System.Collections.Generic.List<GALVETIX.Map.Common.Geometric.GeoPoint>, GALVETIX.Map.Common.Options.MapBoundingBox> goToCoordinates, MapViewSettings mvs)
		{
            m_places = new System.Collections.ObjectModel.ObservableCollection<GALVETIX.Map.Objects.Place>();

			m_goToCoordinates = goToCoordinates;

			s_aTimer.Elapsed += S_aTimer_Elapsed;
			this.Loaded += (o, e) =>
				{
					// Removing before adding keeps exactly one subscription, even though the
					// constructor already subscribed; removing a handler that isn't attached does
					// nothing.
					s_aTimer.Elapsed -= S_aTimer_Elapsed;
					s_aTimer.Elapsed += S_aTimer_Elapsed;
				};
			// Detaching on Unloaded stops the shared timer from calling into this instance until
			// Loaded attaches it again.
			this.Unloaded += (o, e) => s_aTimer.Elapsed -= S_aTimer_Elapsed;

            this.mvs = mvs;
            this.CloseCommand = new GALVETIX.Common.WPF.Framework.Commands.DelegateCommand(o =>
                {
                    var wnd = GALVETIX.Controls.Resources.Enterprise.Helpers.WindowHelper.FindWindow(this);
                    if (wnd != null)
                        wnd.Close();
                });
		}

        public System.Collections.ObjectModel.ObservableCollection<GALVETIX.Map.Objects.Place> Places
		{
			get
			{
                return this.m_places;
			}
			set
			{
				this.m_places = value;
				this.OnPropertyChanged("Places");
			}
		}

		public GALVETIX.Map.Objects.Place SelectedPlace
		{
			get
			{
				return this.m_selectedPlace;
			}
			set
			{
				this.m_selectedPlace = value;
				this.OnPropertyChanged("SelectedPlace");
				// Example: Bounds Top 56, Bottom 55, Left 37, Right 38 give centre (55.5, 37.5)
				// and corners (56, 37) and (55, 38).
				if (m_selectedPlace != null)
				{
					BoundingBox b = SelectedPlace.Bounds;
					
					System.Collections.Generic.List<GeoPoint> llpoints = new System.Collections.Generic.List<GeoPoint>(2);
					llpoints.Add(new GALVETIX.Map.Common.Geometric.GeoPoint(b.Top, b.Left));
					llpoints.Add(new GALVETIX.Map.Common.Geometric.GeoPoint(b.Bottom, b.Right));

					var mapBbox = new GALVETIX.Map.Common.Options.MapBoundingBox
					{
						LowerCornerLat = b.Bottom,
						UpperCornerLat = b.Top,
						LowerCornerLon = b.Left,
						UpperCornerLon = b.Right
					};

					m_goToCoordinates(
						((b.Top + b.Bottom)/2),
						((b.Right + b.Left)/2),
						 llpoints,
						mapBbox);
				}
			}
		}

		public string SearchString
		{
			get
			{
				return this.m_searchString;
			}
			set
			{
				this.m_searchString = value;
				this.OnPropertyChanged("SearchString");
				// Stopping and then starting restarts the full second, so a search runs only after
				// one second without changes. Null differs from string.Empty, so null starts the
				// timer, and the handler then treats it as empty.
				s_aTimer.Stop();
				if (m_searchString != string.Empty)
					s_aTimer.Start();
				else
					Places.Clear();
			}
		}

		public void SetParams(MapViewSettings mvs)
		{
			this.mvs = mvs;
		}

        public void OnApply()
        {
        }

        public void OnCancel()
        {
            CloseCommand.Execute(this);
        }

        void S_aTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping here means each pause in typing produces a single search.
            s_aTimer.Stop();

            var address = this.SearchString == null ? string.Empty : this.SearchString.Trim();
            if (address.Trim() == string.Empty)
            {
                // With empty text, the map moves back to the selected place without a box, and the
                // selection is cleared; the null assignment raises PropertyChanged but makes no
                // callback.
                if (m_selectedPlace != null)
                {
                    BoundingBox b = SelectedPlace.Bounds;

                    System.Collections.Generic.List<GeoPoint> llpoints = new System.Collections.Generic.List<GeoPoint>(2);
                    llpoints.Add(new GALVETIX.Map.Common.Geometric.GeoPoint(b.Top, b.Left));
                    llpoints.Add(new GALVETIX.Map.Common.Geometric.GeoPoint(b.Bottom, b.Right));

                    m_goToCoordinates(
                        ((b.Top + b.Bottom) / 2),
                        ((b.Right + b.Left) / 2),
                        llpoints, null);

                    SelectedPlace = null;
                }

                SyncContextExtensions.InvokeInDispatcherThread(() =>
                    {
                        Places.Clear();
                    }, DispatcherPriority.Send);
            }
            else
            {
                // The lookup blocks the timer thread. Its results go into a new collection, which
                // replaces Places on the dispatcher so that bound views are updated on the UI
                // thread.
                var tempCollection = new System.Collections.ObjectModel.ObservableCollection<Place>();
                foreach (Place place in this.GetCoordinatesByAddress(address, this.mvs))
                    tempCollection.Add(place);

                SyncContextExtensions.InvokeInDispatcherThread(() =>
                {
                    Places = tempCollection;
                }, DispatcherPriority.Send);
            }
        }

        protected virtual System.Collections.Generic.List<GALVETIX.Map.Objects.Place> GetCoordinatesByAddress(string address, MapViewSettings mvs)
        {
            MapViewSettings mvset = mvs;
            // If the default proxy is not a WebProxy, the `as` cast passes null as the proxy.
            var results = MapUtils.GetCoordinatesByPlaceNameOnline(mvset.GeocodingUrlParams, address,
                                                               (WebRequest.DefaultWebProxy as WebProxy), mvset.GoogleClientId, mvset.GoogleSignature);
            return results;
        }

        public ICommand CloseCommand { get; set; }

        public GALVETIX.Controls.ControlType ControlType
        {
            get { return GALVETIX.Controls.ControlType.CloseOnly; }
        }
		
		public event PropertyChangedEventHandler PropertyChanged;
		private void OnPropertyChanged(string propName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propName));
		}

	}
}
