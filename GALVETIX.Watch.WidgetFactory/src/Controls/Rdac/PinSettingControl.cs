/*
 * Edits a station's pin configuration through editable rows. Setting StationIO makes ConfigToItems
 * rebuild InputItems, with two rows per input pin for its on and off states, and OutputItems, with
 * one row per output pin, subscribing to each row's PropertyChanged. ItemOnPropertyChanged then
 * writes label, alarm-status and name edits back to the StationIO pin with the same Id. Three
 * commands act on StationIO directly: two flip an input or output pin's Used flag by int Id, one
 * renames an input pin from a TextBox. The row collections are created in the constructor and
 * reused, so ConfigToItems relies on them not being null.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Status;

namespace GALVETIX.Watch.WidgetFactory.Controls.Rdac
{
	public class PinSettingControl : Control
	{
		public PinSettingControl()
		{
			// Each control gets its own empty collections here because the properties have no
			// default; ConfigToItems clears and fills these same instances, so bindings to them
			// see the changes.
			InputItems = new ObservableCollection<PinSettingRecord>();
			OutputItems = new ObservableCollection<PinSettingRecord>();

			IsPinUsedCheckedChangedInputCmd = CommandHelper.Instance.NewCmd(OnIsPinUsedCheckedChangedInputCmd, CanIsPinUsedCheckedChangedInputCmd);
			IsPinUsedCheckedChangedOutputCmd = CommandHelper.Instance.NewCmd(OnIsPinUsedCheckedChangedOutputCmd, CanIsPinUsedCheckedChangedOutputCmd);
			// The name-change command is wired to the handlers named for outputs, but
			// OnIsPinNameChangedOutputCmd writes to StationIO.Input, so only input pin names
			// change through it.
			IsPinNameChangedInputCmd = CommandHelper.Instance.NewCmd(OnIsPinNameChangedOutputCmd, CanIsPinNameChangedOutputCmd);
		}

		public static readonly DependencyProperty InputItemsProperty = DependencyProperty.Register(nameof(InputItems),
			typeof(ObservableCollection<PinSettingRecord>), typeof(PinSettingControl));
		public ObservableCollection<PinSettingRecord> InputItems
		{
			get { return (ObservableCollection<PinSettingRecord>)GetValue(InputItemsProperty); }
			set { SetValue(InputItemsProperty, value); }
		}

		public static readonly DependencyProperty OutputItemsProperty = DependencyProperty.Register(nameof(OutputItems),
			typeof(ObservableCollection<PinSettingRecord>), typeof(PinSettingControl));
		public ObservableCollection<PinSettingRecord> OutputItems
		{
			get { return (ObservableCollection<PinSettingRecord>)GetValue(OutputItemsProperty); }
			set { SetValue(OutputItemsProperty, value); }
		}

		public static readonly DependencyProperty StationIOProperty = DependencyProperty.Register(nameof(StationIO),
			typeof(StationIOConfig), typeof(PinSettingControl), new PropertyMetadata(StationIOPropertyChangedCallback));

		/// <summary>
		/// A null new config leaves the existing rows untouched, because ConfigToItems returns
		/// before clearing.
		/// </summary>
		private static void StationIOPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			(d as PinSettingControl)?.ConfigToItems(e.NewValue as StationIOConfig);
		}

		public StationIOConfig StationIO
		{
			get { return (StationIOConfig)GetValue(StationIOProperty); }
			set { SetValue(StationIOProperty, value); }
		}

		public static readonly DependencyProperty IsPinUsedCheckedChangedOutputCmdProperty = DependencyProperty.Register(nameof(IsPinUsedCheckedChangedOutputCmd),
			typeof(ICommand), typeof(PinSettingControl));
		public ICommand IsPinUsedCheckedChangedOutputCmd
		{
			get { return (ICommand)GetValue(IsPinUsedCheckedChangedOutputCmdProperty); }
			set { SetValue(IsPinUsedCheckedChangedOutputCmdProperty, value); }
		}

		private bool CanIsPinUsedCheckedChangedOutputCmd(object obj)
		{
			return true;
		}
		private void OnIsPinUsedCheckedChangedOutputCmd(object obj)
		{
			// The command parameter must be the pin Id as a boxed int; any other parameter, a null
			// StationIO, or an Id with no matching output does nothing.
			if (obj is int id)
			{
				var element = StationIO?.Output.FirstOrDefault(el => el.Id == id);
				if (element != null)
				{
					// Flips rather than sets, so two invocations cancel out; only the StationIO
					// pin changes, and the matching row in OutputItems keeps its old Used value.
					element.Used = !element.Used;
				}
			}
		}
		public static readonly DependencyProperty IsPinUsedCheckedChangedInputCmdProperty = DependencyProperty.Register(nameof(IsPinUsedCheckedChangedInputCmd),
			typeof(ICommand), typeof(PinSettingControl));
		public ICommand IsPinUsedCheckedChangedInputCmd
		{
			get { return (ICommand)GetValue(IsPinUsedCheckedChangedInputCmdProperty); }
			set { SetValue(IsPinUsedCheckedChangedInputCmdProperty, value); }
		}

		private bool CanIsPinUsedCheckedChangedInputCmd(object obj)
		{
			return true;
		}
		private void OnIsPinUsedCheckedChangedInputCmd(object obj)
		{
			if (obj is int id)
			{
				var element = StationIO?.Input.FirstOrDefault(el => el.Id == id);
				if (element != null)
				{
					element.Used = !element.Used;
				}
			}
		}


		public static readonly DependencyProperty IsPinNameChangedInputCmdProperty = DependencyProperty.Register(nameof(IsPinNameChangedInputCmd),
			typeof(ICommand), typeof(PinSettingControl));
		public ICommand IsPinNameChangedInputCmd
		{
			get { return (ICommand)GetValue(IsPinNameChangedInputCmdProperty); }
			set { SetValue(IsPinNameChangedInputCmdProperty, value); }
		}

		private bool CanIsPinNameChangedOutputCmd(object obj)
		{
			return true;
		}
		private void OnIsPinNameChangedOutputCmd(object obj)
		{
			if (!(obj is TextChangedEventArgs e))
				return;

			var tb = e.OriginalSource as TextBox;

			// The TextBox Tag carries the pin Id: a Tag of 3 gives "3", parses to 3, and the box's
			// text becomes input pin 3's Name; a non-numeric Tag is ignored.
			if (int.TryParse(tb.Tag.ToString(), out var id))
			{
				var element = StationIO.Input.FirstOrDefault(el => el.Id == id);
				if (element != null)
				{
					element.Name = tb.Text;
				}
			}
		}

		public void ConfigToItems(StationIOConfig config)
		{
			if (config == null)
				return;

			// Unsubscribing before clearing stops discarded rows from writing back into StationIO
			// if they are still changed after removal.
			foreach (var el in InputItems)
			{
				el.PropertyChanged -= ItemOnPropertyChanged;
			}
			foreach (var el in OutputItems)
			{
				el.PropertyChanged -= ItemOnPropertyChanged;
			}

			InputItems.Clear();
			OutputItems.Clear();
			// Each input pin yields two rows sharing its Id and name, the on-state first. For pin
			// 2 with no state names set, the rows are "PIN 2" with Value true and label "ON", then
			// "PIN 2" with Value false and label "OFF".
			foreach (var el in config.Input)
			{
				var newEl = new PinSettingRecord
				{
					Id = el.Id,
					Name = $"PIN {el.Id}",
					Status = el.StateOnAlarm,
					StatusName = Properties.Resources.Alarm,
					Value = true,
					ValueName = el.StateOnName ?? "ON"
				};
				InputItems.Add(newEl);
				// Subscribing after the initializer has set every property means building the rows
				// never triggers ItemOnPropertyChanged or writes back.
				newEl.PropertyChanged += ItemOnPropertyChanged;

				newEl = new PinSettingRecord
				{
					Id = el.Id,
					Name = $"PIN {el.Id}",
					Status = el.StateOffAlarm,
					StatusName = Properties.Resources.Alarm,
					Value = false,
					ValueName = el.StateOffName ?? "OFF"
				};
				InputItems.Add(newEl);
				newEl.PropertyChanged += ItemOnPropertyChanged;
			}

			foreach (var el in config.Output)
			{
				// Output rows carry only Used, Id and a generated name; they have no status or
				// value labels.
				var newEl = new PinSettingRecord
				{
					Used = el.Used,
					Id = el.Id,
					Name = $"PIN {el.Id}"
				};
				OutputItems.Add(newEl);
				newEl.PropertyChanged += ItemOnPropertyChanged;
			}
		}

		/// <summary>
		/// Writes a row edit back into StationIO by Id. It handles only ValueName, Status and Name
		/// changes; every other property change is ignored.
		/// </summary>
		private void ItemOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			var record = sender as PinSettingRecord;
			if (record == null || StationIO == null)
				return;

			// A row does not record which list it came from, so both lists are searched by Id; an
			// input and an output with the same Id are both found.
			var input = StationIO.Input.FirstOrDefault(el => el.Id == record.Id);
			var output = StationIO.Output.FirstOrDefault(el => el.Id == record.Id);

			switch (e.PropertyName)
			{
				case nameof(PinSettingRecord.ValueName):
				{
					// Value marks which of the pin's two rows changed: true updates the on-state
					// label, false the off-state label.
					if (record.Value)
					{
						if (input == null) break;
						input.StateOnName = record.ValueName;
					}
					else
					{
						if (input == null) break;
						input.StateOffName = record.ValueName;
					}
				}
				break;

				case nameof(PinSettingRecord.Status):
					// Status edits apply only to rows in InputItems, so an output row whose Id
					// matches an input pin cannot change that input's alarm states.
					if (input == null || !InputItems.Contains(record)) break;
					if (record.Value)
						input.StateOnAlarm = record.Status;
					else
						input.StateOffAlarm = record.Status;
					break;

				// A Name change is applied to the pin with the same Id in the list the row belongs to.
				case nameof(PinSettingRecord.Name):
					if (InputItems.Contains(record))
					{
						if (input != null)
						{
							input.Name = record.Name;
						}
					}
					else if (output != null)
					{
						output.Name = record.Name;
					}
					break;
			}
		}
	}
}
