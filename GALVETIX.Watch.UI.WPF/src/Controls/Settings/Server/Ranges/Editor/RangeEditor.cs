/*
 * Edits an ordered list of range thresholds and writes every valid change back to a bound range
 * set. EditItems holds copies of the bound set's items in reverse order. Each structural change or
 * item edit runs validation, and when it passes, the items are merged back into RangeSet.Items in
 * that set's order. The m_syncing flag silences the collection and item handlers while EditItems
 * is being rebuilt, so that a rebuild ends in a single sync rather than one per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.UI.WPF.Controls.HelpAndValidationFooter;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Editor
{
	/// <summary>
	/// Also raises PropertyChanged for plain fields through SetField, alongside its dependency
	/// properties.
	/// </summary>
	internal class RangeEditor : Control, INotifyPropertyChanged
	{
		/// <summary>
		/// Shown in reverse of RangeSet.Items. Validation expects values to fall strictly from top
		/// to bottom.
		/// </summary>
		public ObservableCollection<RangeItemVm> EditItems { get; } = new ObservableCollection<RangeItemVm>();

		/// <summary>
		/// While true, EditItemsCollectionChanged and ItemChanged return at once.
		/// </summary>
		private bool m_syncing;

		/// <summary>
		/// Supplies the items that RestoreCmd loads. When it is null, restoring only empties the
		/// list.
		/// </summary>
		public Func<IEnumerable<RangeItem>> CreateDefaultRangeSet { get; set; }

		public RangeSetVm RangeSet
		{
			get => (RangeSetVm) GetValue(RangeSetProperty);
			set => SetValue(RangeSetProperty, value);
		}

		public string Message
		{
			get => (string) GetValue(MessageProperty);
			set => SetValue(MessageProperty, value);
		}

		public MessageType MessageType
		{
			get => (MessageType) GetValue(MessageTypeProperty);
			set => SetValue(MessageTypeProperty, value);
		}

		public Panel LinkedCommandsPanel
		{
			get => (Panel) GetValue(LinkedCommandsPanelProperty);
			set => SetValue(LinkedCommandsPanelProperty, value);
		}

		public double Minimum
		{
			get => (double) GetValue(MinimumProperty);
			set => SetValue(MinimumProperty, value);
		}

		public double Maximum
		{
			get => (double) GetValue(MaximumProperty);
			set => SetValue(MaximumProperty, value);
		}

		public double DefaultNewValue
		{
			get => (double) GetValue(DefaultNewValueProperty);
			set => SetValue(DefaultNewValueProperty, value);
		}

		#region AddUpCmd

		public ICommand AddUpCmd { get; set; }

		private bool CanAddUpCmd(object obj)
		{
			return EditItems.Any(x => x.IsSelected);
		}

		private void OnAddUpCmd(object obj)
		{
			var sel = EditItems.IndexOf(EditItems.FirstOrDefault(x => x.IsSelected));
			// Inserts at the selected index, so the new item sits above the selection. The value
			// is DefaultNewValue cut to an int, e.g. 2.7 becomes 2. Selecting the new item makes
			// ItemChanged clear the old selection.
			EditItems.Insert(sel, new RangeItemVm((int)DefaultNewValue, null, "NewRange", new Color { A = 255, R = 0, G = 133, B = 255 }));
			EditItems[sel].IsSelected = true;
		}

		#endregion

		#region AddDownCmd

		public ICommand AddDownCmd { get; set; }

		/// <summary>
		/// A selected item with a null Value cannot get a new item added below it.
		/// </summary>
		private bool CanAddDownCmd(object obj)
		{
			var item = EditItems.FirstOrDefault(x => x.IsSelected);
			if (item == null)
				return false;

			return item.Value != null;
		}

		private void OnAddDownCmd(object obj)
		{
			var sel = EditItems.IndexOf(EditItems.FirstOrDefault(x => x.IsSelected));
			EditItems.Insert(sel + 1, new RangeItemVm((int)DefaultNewValue, null, "NewRange", new Color { A = 255, R = 0, G = 133, B = 255 }));
			EditItems[sel + 1].IsSelected = true;
		}

		#endregion

		#region DeleteCmd

		public ICommand DeleteCmd { get; set; }

		private bool CanDeleteCmd(object obj)
		{
			return EditItems.Any(x => x.IsSelected && !x.IsReadOnly);
		}

		private void OnDeleteCmd(object obj)
		{
			// The deleted item is the first selected item that is not read-only. Selection then
			// moves to a nearby item. For example, with four items and the last one deleted, idx
			// drops from 3 to 2. If item 2 is read-only, idx becomes 3, which is past the end, so
			// item 1 is selected.
			var item = EditItems.FirstOrDefault(x => x.IsSelected && !x.IsReadOnly);
			var idx = EditItems.IndexOf(item);
			EditItems.Remove(item);

			if (idx >= EditItems.Count)
				idx--;

			if (idx >= 0)
			{
				if (EditItems[idx].IsReadOnly)
					idx++;

				if (idx < EditItems.Count)
					EditItems[idx].IsSelected = true;
				else if (EditItems.Count >= 2)
					EditItems[EditItems.Count - 2].IsSelected = true;
				else if (EditItems.Count > 0)
					EditItems[EditItems.Count - 1].IsSelected = true;
			}
		}
		#endregion

		#region RestoreCmd

		public ICommand RestoreCmd { get; set; }

		private bool CanRestoreCmd(object obj)
		{
			return true;
		}

		private void OnRestoreCmd(object obj)
		{
			// Same guard as the RangeSet callback: the adds below are not routed through
			// EditItemsCollectionChanged, so their ItemChanged handlers are attached here and they
			// bring a single sync at the end.
			m_syncing = true;
			EditItems.Clear();
			if (CreateDefaultRangeSet == null)
			{
				m_syncing = false;
				return;
			}

			// Reversed so the defaults are shown in the same top-down order that the RangeSet
			// callback produces.
			foreach (var item in CreateDefaultRangeSet().Reverse())
			{
				var vm = new RangeItemVm(item);
				vm.PropertyChanged += ItemChanged;
				EditItems.Add(vm);
			}

			m_syncing = false;
			ValidateAndSyncCollections();
		}
		#endregion

		public RangeEditor()
		{
			AddUpCmd = CommandHelper.Instance.NewCmd(OnAddUpCmd, CanAddUpCmd);
			AddDownCmd = CommandHelper.Instance.NewCmd(OnAddDownCmd, CanAddDownCmd);
			DeleteCmd = CommandHelper.Instance.NewCmd(OnDeleteCmd, CanDeleteCmd);
			RestoreCmd = CommandHelper.Instance.NewCmd(OnRestoreCmd, CanRestoreCmd);

			// Construction creates the four commands and hooks item tracking. Items added at any
			// later time are watched through this handler.
			EditItems.CollectionChanged += EditItemsCollectionChanged;
		}

		private void EditItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (m_syncing)
				return;

			// Detaching before attaching on new items keeps an item from being subscribed twice.
			// Clear raises a Reset whose OldItems is null, so the rebuild paths detach handlers
			// themselves.
			if (e.OldItems != null)
				foreach (INotifyPropertyChanged newItem in e.OldItems)
					newItem.PropertyChanged -= ItemChanged;

			if (e.NewItems != null)
				foreach (INotifyPropertyChanged newItem in e.NewItems)
				{
					newItem.PropertyChanged -= ItemChanged;
					newItem.PropertyChanged += ItemChanged;
				}

			ValidateAndSyncCollections();
		}

		private void ItemChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (m_syncing)
				return;

			// Validate sets IsInvalid itself, so this change is ignored to avoid running
			// validation again from inside it.
			if (e.PropertyName == nameof(RangeItemVm.IsInvalid))
				return;
			else if (e.PropertyName == nameof(RangeItemVm.IsSelected))
			{
				var current = (RangeItemVm)sender;
				if (current.IsSelected)
					foreach (var item in EditItems)
						if (item != current)
							item.IsSelected = false;
			}
			else
			{
				ValidateAndSyncCollections();
			}
		}

		private bool Validate()
		{
			var error = false;
			// A list with one item or none always passes and clears the message.
			if (EditItems.Count > 1)
			{
				// Bounds check. It stops at the first item outside Minimum..Maximum and reports
				// only that item. Items with a null Value are skipped.
				for (var i = 0; i < EditItems.Count; i++)
				{
					if (EditItems[i].Value < Minimum && EditItems[i].Value != null)
					{
						MessageType = MessageType.Error;
						Message = string.Format(GALVETIX.Watch.UI.WPF.Properties.Resources.RangeEditor_ShouldBeMore, EditItems[i].Value, Minimum);
						EditItems[i].IsInvalid = true;
						error = true;
						break;
					}

					if (EditItems[i].Value > Maximum && EditItems[i].Value != null)
					{
						MessageType = MessageType.Error;
						Message = string.Format(GALVETIX.Watch.UI.WPF.Properties.Resources.RangeEditor_ShouldBeLess, EditItems[i].Value, Maximum);
						EditItems[i].IsInvalid = true;
						error = true;
						break;
					}
				}

				if (!error)
					for (var i = 1; i < EditItems.Count; i++)
					{
						if (EditItems[i - 1].Value <= EditItems[i].Value && EditItems[i - 1].Value != null && EditItems[i].Value != null)
						{
							if (!error)
							{
								MessageType = MessageType.Error;
								Message = string.Format(GALVETIX.Watch.UI.WPF.Properties.Resources.RangeEditor_validationStr, EditItems[i - 1].Value,
									EditItems[i - 1].GetText(), EditItems[i].Value, EditItems[i].GetText());
								EditItems[i - 1].IsInvalid = true;
								error = true;
							}
						}
						else
						{
							EditItems[i - 1].IsInvalid = false;
						}
					}
			}

			if (!error)
			{
				// Clearing these values resets the message and its type to their registered
				// defaults.
				ClearValue(MessageProperty);
				ClearValue(MessageTypeProperty);
			}

			return !error;
		}

		private void ValidateAndSyncCollections()
		{
			if (Validate())
			{
				// Reversed back into RangeSet order. Nothing is written back while validation
				// fails.
				var newItems = EditItems.AsEnumerable().Reverse().ToList();

				if (RangeSet == null)
				{
					var set = new RangeSetVm();
					for (var i = 0; i < newItems.Count; i++)
						set.Items.Insert(i, new RangeItemVm(newItems[i]));
					// Assigning the property runs the RangeSet callback. That callback rebuilds
					// EditItems from the new set's copies and syncs again against the now non-null
					// set.
					RangeSet = set;
					return;
				}

				// The callbacks treat items with the same Value as the same item. A dropped item
				// is removed, and an added item is copied in at its index within newItems. A
				// matching item is updated in place, so the RangeSet instance is kept.
				RangeSet.Items.MergeLists(newItems, (a, b) => a.Value == b.Value,
					vm => RangeSet.Items.Remove(vm),
					vm =>
					{
						var index = newItems.IndexOf(vm);
						RangeSet.Items.Insert(index, new RangeItemVm(vm));
					},
					(vm, itemVm) => { vm.Update(itemVm); });
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Returns false and raises no event when the value is already equal under the default
		/// comparer.
		/// </summary>
		protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
				return false;
			field = value;
			OnPropertyChanged(propertyName);
			return true;
		}

		#region DependencyProperties & ProperyChanged events

		public static readonly DependencyProperty RangeSetProperty = DependencyProperty.Register(
			"RangeSet", typeof(RangeSetVm), typeof(RangeEditor),
			new PropertyMetadata(new PropertyChangedCallback((o, args) =>
			{
				var cntrl = (RangeEditor)o;
				var val = (RangeSetVm)args.NewValue;
				// Handlers are detached by hand before Clear, because the Reset that Clear raises
				// carries no old items. Each source item is copied, so edits reach the set only
				// through ValidateAndSyncCollections. The flag is cleared after the sync, so item
				// changes made by the merge are ignored.
				cntrl.m_syncing = true;
				foreach (var item in cntrl.EditItems)
					item.PropertyChanged -= cntrl.ItemChanged;

				cntrl.EditItems.Clear();
				if (val?.Items != null)
					foreach (var item in val.Items.AsEnumerable().Reverse())
					{
						var vm = new RangeItemVm(item);
						vm.PropertyChanged += cntrl.ItemChanged;
						cntrl.EditItems.Add(vm);
					}

				cntrl.ValidateAndSyncCollections();
				cntrl.m_syncing = false;
			})));

		public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
			"Message", typeof(string), typeof(RangeEditor), new PropertyMetadata());

		public static readonly DependencyProperty MessageTypeProperty = DependencyProperty.Register(
			"MessageType", typeof(MessageType), typeof(RangeEditor), new PropertyMetadata());

		public static readonly DependencyProperty LinkedCommandsPanelProperty = DependencyProperty.Register(
			"LinkedCommandsPanel", typeof(Panel), typeof(RangeEditor), new PropertyMetadata());

		/// <summary>
		/// With the registered defaults, values are limited to -1000..1000. DefaultNewValue
		/// defaults to 0, so new items start at 0.
		/// </summary>
		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
			"Minimum", typeof(double), typeof(RangeEditor), new PropertyMetadata(-1000.0));

		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
			"Maximum", typeof(double), typeof(RangeEditor), new PropertyMetadata(1000.0));

		public static readonly DependencyProperty DefaultNewValueProperty = DependencyProperty.Register(
			"DefaultNewValue", typeof(double), typeof(RangeEditor), new PropertyMetadata());

		#endregion
	}
}
