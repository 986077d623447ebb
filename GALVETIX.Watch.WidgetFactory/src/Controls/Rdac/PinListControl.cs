/*
 * Carries the data a pin list view binds to: separate input and output record collections, the
 * station's IO state, and three display flags choosing which pins to show. The collections and IO
 * state stay null until assigned; the constructor starts the flags with only ShowAllPins on, and
 * nothing in the class keeps the three flags mutually exclusive.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;

namespace GALVETIX.Watch.WidgetFactory.Controls.Rdac
{
	public class PinListControl : Control
	{
  //=====================================================================
   public PinListControl()
   {
    // SetCurrentValue sets the starting flags without making them local values, so a style setter
    // or a binding applied later is not hidden by these defaults.
    this.SetCurrentValue(PinListControl.ShowOnPinsProperty, false);
    this.SetCurrentValue(PinListControl.ShowOffPinsProperty, false);
    this.SetCurrentValue(PinListControl.ShowAllPinsProperty, true);
   }
  //=====================================================================
  public static readonly DependencyProperty OutputsProperty =
			DependencyProperty.Register("Outputs",
			typeof(ObservableCollection<PinListRecord>),
			typeof(PinListControl), new PropertyMetadata(null));
		/// <summary>
		/// Outputs and Inputs are independent collections; replacing one raises a property change
		/// for that property only, while adding to or removing from it goes through the
		/// collection's own notifications.
		/// </summary>
		public ObservableCollection<PinListRecord> Outputs
		{
			get { return (ObservableCollection<PinListRecord>)GetValue(OutputsProperty); }
			set { SetValue(OutputsProperty, value); }
		}

		public static readonly DependencyProperty InputsProperty =
			DependencyProperty.Register("Inputs",
			typeof(ObservableCollection<PinListRecord>),
			typeof(PinListControl), new PropertyMetadata(null));
		public ObservableCollection<PinListRecord> Inputs
		{
			get { return (ObservableCollection<PinListRecord>)GetValue(InputsProperty); }
			set { SetValue(InputsProperty, value); }
		}
		public static readonly DependencyProperty IOProperty =
			DependencyProperty.Register(nameof(IO),
				typeof(StationIOState),
				typeof(PinListControl), new PropertyMetadata(null, OnIoChanged));

		/// <summary>
		/// IO holds a StationIOState alongside the two record collections; nothing in this class
		/// derives the collections from it.
		/// </summary>
		public StationIOState IO
		{
			get { return (StationIOState)GetValue(IOProperty); }
			set { SetValue(IOProperty, value); }
		}

		private static void OnIoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
		}
  //=======================================================================
		public static readonly DependencyProperty ShowOnPinsProperty =
			DependencyProperty.Register(nameof(ShowOnPins),
				typeof(bool),
				typeof(PinListControl), new PropertyMetadata(null));
	  //----------------------------------------------------
		public bool ShowOnPins
		{
			get { return (bool)GetValue(ShowOnPinsProperty); }
			set { SetValue(ShowOnPinsProperty, value);}
		}



		public static readonly DependencyProperty ShowOffPinsProperty =
			DependencyProperty.Register(nameof(ShowOffPins),
				typeof(bool),
				typeof(PinListControl), new PropertyMetadata(null));
		//----------------------------------------------------
		public bool ShowOffPins
		{
			get { return (bool)GetValue(ShowOffPinsProperty); }
			set { SetValue(ShowOffPinsProperty, value); }
		}



		public static readonly DependencyProperty ShowAllPinsProperty =
			DependencyProperty.Register(nameof(ShowAllPins),
				typeof(bool),
				typeof(PinListControl), new PropertyMetadata(null));
		//----------------------------------------------------
		public bool ShowAllPins
		{
			get { return (bool)GetValue(ShowAllPinsProperty); }
			set { SetValue(ShowAllPinsProperty, value); }
		}
	}
}
