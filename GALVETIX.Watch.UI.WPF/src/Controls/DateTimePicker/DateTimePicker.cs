/*
 * Implements a WPF control that edits a DateTimeEx as separate integer day, month, year, hour,
 * minute and second properties, plus a drop-down calendar. Value drives the parts: its change
 * callback copies the date parts into the part properties, and also the time parts when
 * UseTimeValue is true. Each part's change callback clamps that part to its range and moves Value
 * by the difference. Mouse wheel, arrow key and text-changed routed commands, registered once for
 * the class, adjust the parts. Calendar commands rebuild Value from the selected date and open or
 * close the popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Controls.DateTimePicker;

public class DateTimePicker : Control
{
	/// <summary>
	/// Bounds the part callbacks use to clamp each part. The day's upper bound is not constant and
	/// comes from maxDay instead.
	/// </summary>
	private const int minDay = 1;
	private const int minMonth = 1;
	private const int maxMonth = 12;
	private const int minYear = 1;
	private const int maxYear = 9999;
	private const int minHour = 0;
	private const int maxHour = 23;
	private const int minMinute = 0;
	private const int maxMinute = 59;
	private const int minSecond = 0;
	private const int maxSecond = 59;

	/// <summary>
	/// Looked up by name in OnApplyTemplate, so it stays null until the template is applied, and
	/// also stays null if the template has no element named PopupItem.
	/// </summary>
	private Popup m_popup;

	/// <summary>
	/// Kept in step by the PopupOpened and PopupClosed commands. OnCalendarDateChangedCommand
	/// closes the calendar only while this is true.
	/// </summary>
	private bool m_popupIsOpened;

	/// <summary>
	/// Upper bound for DayValue. It is 31 while YearValue or MonthValue is still 0, and MonthValue
	/// starts at 0 because its property has no default, so a day up to 31 is accepted before a
	/// month is known. Otherwise the bound comes from DateTimeEx.DaysInMonth for YearValue and
	/// MonthValue.
	/// </summary>
	private int maxDay => (YearValue == 0 || MonthValue == 0)
		? 31
		: DateTimeEx.DaysInMonth(YearValue, MonthValue);

	#region ctor
	/// <summary>
	/// Static field initializers, including every DependencyProperty registration, run before this
	/// body. The body runs before any instance exists, so the command properties are set before the
	/// first picker is created.
	/// </summary>
	static DateTimePicker() =>
		InitializeCommands();
	#endregion
	#region OnApplyTemplate
	public override void OnApplyTemplate()
	{
		base.OnApplyTemplate();
		// The cast throws if the element named PopupItem is not a Popup. A missing element gives
		// null.
		m_popup = (Popup)Template.FindName("PopupItem", this);
	}
	#endregion
	#region public DateTimeEx Value
	public DateTimeEx Value
	{
		get => (DateTimeEx)GetValue(ValueProperty);
		set => SetValue(ValueProperty, value);
	}

	/// <summary>
	/// Copies the new Value into the part properties. Month and year are assigned before the day
	/// because DayValueChanged clamps against maxDay, which reads both. Example: the old value is
	/// in February 2023 and the new value is 31 March 2024. Setting the day first would clamp 31 to
	/// 28, and the callback's second pass would then move Value back three days. An int part whose
	/// number does not change fires no callback, and a part that does change adds a zero difference
	/// to Value.
	/// </summary>
	public static void ValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		var dateTimeValue = (DateTimeEx)args.NewValue;
		dateTimePicker.MonthValue = dateTimeValue.LocalDateTime.Month;
		dateTimePicker.YearValue = dateTimeValue.LocalDateTime.Year;
		dateTimePicker.DayValue = dateTimeValue.LocalDateTime.Day;
		if (dateTimePicker.UseTimeValue)
		{
			dateTimePicker.HourValue = dateTimeValue.LocalDateTime.Hour;
			dateTimePicker.MinuteValue = dateTimeValue.LocalDateTime.Minute;
			dateTimePicker.SecondValue = dateTimeValue.LocalDateTime.Second;
		}
	}

	/// <summary>
	/// No default value is given, so Value starts at its type's default and ValueChanged does not
	/// run until Value is first set.
	/// </summary>
	public static DependencyProperty ValueProperty =
		DependencyProperty.Register("Value",
			typeof(DateTimeEx),
			typeof(DateTimePicker),
			new PropertyMetadata(ValueChanged));
	#endregion
	#region public DateTimeEx CalendarValue
	/// <summary>
	/// Seeded with the date of Value each time the calendar opens, in IsCalendarOpenChanged.
	/// </summary>
	public DateTimeEx CalendarValue
	{
		get => (DateTimeEx)GetValue(CalendarValueProperty);
		set => SetValue(CalendarValueProperty, value);
	}

	public static void CalendarValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		_ = (DateTimePicker)depObj;
	}

	public static DependencyProperty CalendarValueProperty =
		DependencyProperty.Register("CalendarValue",
			typeof(DateTimeEx),
			typeof(DateTimePicker),
			new PropertyMetadata(CalendarValueChanged));

	/// <summary>
	/// Also seeded from the date of Value when the calendar opens. It is registered without a
	/// change callback.
	/// </summary>
	public DateTimeEx CalendarDisplayValue
	{
		get => (DateTimeEx)GetValue(CalendarDisplayValueProperty);
		set => SetValue(CalendarDisplayValueProperty, value);
	}

	public static DependencyProperty CalendarDisplayValueProperty =
		DependencyProperty.Register("CalendarDisplayValue",
			typeof(DateTimeEx),
			typeof(DateTimePicker));
	#endregion

	#region Commands
	/// <summary>
	/// Runs once, from the static constructor, so every picker shares one set of commands and
	/// class bindings.
	/// </summary>
	private static void InitializeCommands()
	{
		// RegisterClassCommandBinding attaches the handler to the class rather than to one
		// instance. When a command routes to any picker, the handler receives that picker as
		// sender, and every handler below checks that before acting.
		DayWheelCommand = new RoutedCommand("DayWheelCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(DayWheelCommand, OnDayWheelCommand));

		MonthWheelCommand = new RoutedCommand("MonthWheelCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(MonthWheelCommand, OnMonthWheelCommand));

		YearWheelCommand = new RoutedCommand("YearWheelCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(YearWheelCommand, OnYearWheelCommand));

		HourWheelCommand = new RoutedCommand("HourWheelCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(HourWheelCommand, OnHourWheelCommand));

		MinuteWheelCommand = new RoutedCommand("MinuteWheelCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(MinuteWheelCommand, OnMinuteWheelCommand));

		SecondWheelCommand = new RoutedCommand("SecondWheelCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(SecondWheelCommand, OnSecondWheelCommand));

		// Handles arrow keys from the part text boxes; the key arrives as the command parameter.
		BlockKeyDownCommand = new RoutedCommand("BlockKeyDownCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(BlockKeyDownCommand, OnBlockKeyDownCommand));

		DayTextChangedCommand = new RoutedCommand("DayTextChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(DayTextChangedCommand, OnDayTextChangedCommand));

		MonthTextChangedCommand = new RoutedCommand("MonthTextChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(MonthTextChangedCommand, OnMonthTextChangedCommand));

		YearTextChangedCommand = new RoutedCommand("YearTextChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(YearTextChangedCommand, OnYearTextChangedCommand));

		HourTextChangedCommand = new RoutedCommand("HourTextChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(HourTextChangedCommand, OnHourTextChangedCommand));

		MinuteTextChangedCommand = new RoutedCommand("MinuteTextChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(MinuteTextChangedCommand, OnMinuteTextChangedCommand));

		SecondTextChangedCommand = new RoutedCommand("SecondTextChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(SecondTextChangedCommand, OnSecondTextChangedCommand));

		CalendarDateChangedCommand = new RoutedCommand("CalendarDateChangedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(CalendarDateChangedCommand, OnCalendarDateChangedCommand));

		ShowHidePopupCommand = new RoutedCommand("ShowHidePopupCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(ShowHidePopupCommand, OnShowHidePopupCommand));

		PopupOpenedCommand = new RoutedCommand("PopupOpenedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(PopupOpenedCommand, OnPopupOpenedCommand));

		PopupClosedCommand = new RoutedCommand("PopupClosedCommand", typeof(DateTimePicker));
		CommandManager.RegisterClassCommandBinding(typeof(DateTimePicker),
			new CommandBinding(PopupClosedCommand, OnPopupClosedCommand));
	}

	#region wheel command support
	public static RoutedCommand DayWheelCommand { get; set; }
	public static RoutedCommand MonthWheelCommand { get; set; }
	public static RoutedCommand YearWheelCommand { get; set; }
	public static RoutedCommand HourWheelCommand { get; set; }
	public static RoutedCommand MinuteWheelCommand { get; set; }
	public static RoutedCommand SecondWheelCommand { get; set; }
	public static RoutedCommand BlockKeyDownCommand { get; set; }

	/// <summary>
	/// Handles a wheel turn over the day box. The parameter is the wheel delta, where 120 is one
	/// notch, so the delta is divided by 120 as a decimal and truncated. For example, 240 gives +2,
	/// -120 gives -1, and a half notch of 60 gives 0. The new day then goes through
	/// DayValueChanged, which clamps it and moves Value.
	/// </summary>
	private static void OnDayWheelCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		// Marked handled first so the executed command does not route further up the tree.
		e.Handled = true;
		decimal dif = (decimal)(int)e.Parameter / 120;
		dateTimePicker.DayValue += (int)dif;
		// Reselecting the whole text after the change lets the next keystroke replace the number.
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (textBox.IsFocused)
			SetFullSelectionText(textBox);
	}

	/// <summary>
	/// Same steps as OnDayWheelCommand, for the month. MonthValueChanged clamps to 1 to 12, so one
	/// notch up from 12 gives 13, which is lowered back to 12; the month does not wrap.
	/// </summary>
	private static void OnMonthWheelCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		decimal dif = (decimal)(int)e.Parameter / 120;
		dateTimePicker.MonthValue += (int)dif;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (textBox.IsFocused)
			SetFullSelectionText(textBox);
	}

	/// <summary>
	/// Year version. A notch down from 1 stays at 1, and one notch up from 9999 stays at 9999.
	/// </summary>
	private static void OnYearWheelCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		decimal dif = (decimal)(int)e.Parameter / 120;
		dateTimePicker.YearValue += (int)dif;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (textBox.IsFocused)
			SetFullSelectionText(textBox);
	}

	/// <summary>
	/// Hour version, clamped to 0 to 23. The hour does not wrap or carry into the day.
	/// </summary>
	private static void OnHourWheelCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		decimal dif = (decimal)(int)e.Parameter / 120;
		dateTimePicker.HourValue += (int)dif;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (textBox.IsFocused)
			SetFullSelectionText(textBox);
	}

	/// <summary>
	/// Minute version, clamped to 0 to 59 without carrying into the hour.
	/// </summary>
	private static void OnMinuteWheelCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		decimal dif = (decimal)(int)e.Parameter / 120;
		dateTimePicker.MinuteValue += (int)dif;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (textBox.IsFocused)
			SetFullSelectionText(textBox);
	}

	/// <summary>
	/// Second version, clamped to 0 to 59 without carrying into the minute.
	/// </summary>
	private static void OnSecondWheelCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		decimal dif = (decimal)(int)e.Parameter / 120;
		dateTimePicker.SecondValue += (int)dif;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (textBox.IsFocused)
			SetFullSelectionText(textBox);
	}

	/// <summary>
	/// Up and Down step the part by one. Right and Left move focus between the part boxes when the
	/// caret sits at the end or start of the text. Other keys are left alone. Parts are found by
	/// the box Name, so stepping applies only to boxes named day, month, year, hour, minute or
	/// second.
	/// </summary>
	private static void OnBlockKeyDownCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		switch ((Key)e.Parameter)
		{
			case Key.Up:
				dateTimePicker.IncrementBlockValue(dateTimePicker, textBox.Name, 1);
				return;
			case Key.Down:
				dateTimePicker.IncrementBlockValue(dateTimePicker, textBox.Name, -1);
				return;
			case Key.Right:
				// Right stops at the box named second and Left stops at the box named day, so
				// focus is not moved out past either end.
				if (textBox.CaretIndex == textBox.Text.Length && textBox.Name != "second")
				{
					var traversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
					textBox.MoveFocus(traversalRequest);
				}
				return;
			case Key.Left:
				if (textBox.CaretIndex == 0 && textBox.Name != "day")
				{
					var traversalRequest = new TraversalRequest(FocusNavigationDirection.Previous);
					textBox.MoveFocus(traversalRequest);
				}
				return;
		}
	}

	/// <summary>
	/// Only the sign of incrementValue is used: 5 adds one just as 1 does, and 0 changes nothing.
	/// The change is applied to owner, and an unknown blockName is ignored.
	/// </summary>
	private void IncrementBlockValue(DateTimePicker owner, string blockName, int incrementValue)
	{
		if (incrementValue > 0)
			switch (blockName)
			{
				case "day":
					owner.DayValue += 1;
					break;
				case "month":
					owner.MonthValue += 1;
					break;
				case "year":
					owner.YearValue += 1;
					break;
				case "hour":
					owner.HourValue += 1;
					break;
				case "minute":
					owner.MinuteValue += 1;
					break;
				case "second":
					owner.SecondValue += 1;
					break;
			}
		else if (incrementValue < 0)
			switch (blockName)
			{
				case "day":
					owner.DayValue -= 1;
					break;
				case "month":
					owner.MonthValue -= 1;
					break;
				case "year":
					owner.YearValue -= 1;
					break;
				case "hour":
					owner.HourValue -= 1;
					break;
				case "minute":
					owner.MinuteValue -= 1;
					break;
				case "second":
					owner.SecondValue -= 1;
					break;
			}
	}
	/// <summary>
	/// Selecting the whole text makes the next typed character replace the number.
	/// </summary>
	private static void SetFullSelectionText(TextBox textBox)
	{
		textBox.SelectionStart = 0;
		textBox.SelectionLength = textBox.Text.Length;
	}
	#endregion
	#region blockEditor command support
	public static RoutedCommand DayTextChangedCommand { get; set; }
	public static RoutedCommand MonthTextChangedCommand { get; set; }
	public static RoutedCommand YearTextChangedCommand { get; set; }
	public static RoutedCommand HourTextChangedCommand { get; set; }
	public static RoutedCommand MinuteTextChangedCommand { get; set; }
	public static RoutedCommand SecondTextChangedCommand { get; set; }

	/// <summary>
	/// Applies the number in the day box that raised the command; DayValueChanged then moves Value.
	/// </summary>
	private static void OnDayTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		// The text is parsed with int.TryParse; text that is not a number is ignored, and the
		// number is then clamped by DayValueChanged.
		if (int.TryParse(textBox.Text, out int number))
			dateTimePicker.DayValue = number;
	}

	/// <summary>
	/// Same as the day handler. int.TryParse accepts a leading sign, so -4 parses and
	/// MonthValueChanged raises it to 1, while 13 is lowered to 12. Text such as ab leaves
	/// MonthValue unchanged.
	/// </summary>
	private static void OnMonthTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (int.TryParse(textBox.Text, out int number))
			dateTimePicker.MonthValue = number;
	}

	/// <summary>
	/// Year text takes the same path. Numbers above 9999 are lowered to 9999, and numbers beyond
	/// the int range fail to parse and are ignored.
	/// </summary>
	private static void OnYearTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (int.TryParse(textBox.Text, out int number))
			dateTimePicker.YearValue = number;
	}

	/// <summary>
	/// Hour text; out-of-range numbers are clamped to 0 to 23 by HourValueChanged.
	/// </summary>
	private static void OnHourTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (int.TryParse(textBox.Text, out int number))
			dateTimePicker.HourValue = number;
	}

	/// <summary>
	/// Minute text; clamped to 0 to 59 by MinuteValueChanged.
	/// </summary>
	private static void OnMinuteTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (int.TryParse(textBox.Text, out int number))
			dateTimePicker.MinuteValue = number;
	}

	/// <summary>
	/// Second text; clamped to 0 to 59 by SecondValueChanged.
	/// </summary>
	private static void OnSecondTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		e.Handled = true;
		TextBox textBox = (TextBox)e.OriginalSource;
		if (textBox is null)
			return;
		if (int.TryParse(textBox.Text, out int number))
			dateTimePicker.SecondValue = number;
	}
	#endregion
	#region Popup Command
	public static RoutedCommand CalendarDateChangedCommand { get; set; }
	public static RoutedCommand ShowHidePopupCommand { get; set; }
	public static RoutedCommand PopupOpenedCommand { get; set; }
	public static RoutedCommand PopupClosedCommand { get; set; }

	/// <summary>
	/// Records the open state that OnCalendarDateChangedCommand checks before closing.
	/// </summary>
	private static void OnPopupOpenedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		dateTimePicker.m_popupIsOpened = true;
	}

	private static void OnPopupClosedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		dateTimePicker.m_popupIsOpened = false;
	}

	/// <summary>
	/// Builds a new local Value from the calendar's selected date and the hour, minute and second
	/// of the current Value, so picking a date keeps the time of day. A cleared selection returns
	/// without any change. Setting Value runs ValueChanged, which updates the part properties.
	/// </summary>
	private static void OnCalendarDateChangedCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		Calendar calendar = (Calendar)e.OriginalSource;
		if (calendar is null)
			return;

		if (calendar.SelectedDate is not DateTime dayValue)
			return;
		dateTimePicker.Value = new DateTimeEx(dayValue.Year,
			dayValue.Month,
			dayValue.Day,
			dateTimePicker.Value.LocalDateTime.Hour,
			dateTimePicker.Value.LocalDateTime.Minute,
			dateTimePicker.Value.LocalDateTime.Second,
			DateTimeExKind.Local);
		// Closes only when the calendar is showing months and the popup is marked open. While the
		// calendar shows years or decades it stays open. Closing skips the seeding in
		// IsCalendarOpenChanged.
		if (calendar.DisplayMode == CalendarMode.Month && dateTimePicker.m_popupIsOpened)
			dateTimePicker.IsCalendarOpen = false;
	}

	/// <summary>
	/// Flips IsCalendarOpen and IsToggleButtonPressed separately. Opening runs
	/// IsCalendarOpenChanged, which seeds the calendar values from Value.
	/// </summary>
	private static void OnShowHidePopupCommand(object sender, ExecutedRoutedEventArgs e)
	{
		if (sender is not DateTimePicker dateTimePicker)
			return;
		dateTimePicker.IsCalendarOpen = !dateTimePicker.IsCalendarOpen;
		dateTimePicker.IsToggleButtonPressed = !dateTimePicker.IsToggleButtonPressed;
	}
	#endregion
	#endregion
	#region public int DayValue
	public int DayValue
	{
		get => (int)GetValue(DayValueProperty);
		set => SetValue(DayValueProperty, value);
	}

	/// <summary>
	/// Clamps the day to 1 to maxDay. A clamped number is written back to DayValue and the method
	/// returns; that write runs this callback again with the in-range number, which then moves
	/// Value. Example: with Value on 10 March, setting DayValue to 40 gives 31, and the second pass
	/// adds 31 - 10 = 21 days.
	/// </summary>
	public static void DayValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if ((int)args.NewValue < minDay)
		{
			dateTimePicker.DayValue = minDay;
			return;
		}

		if ((int)args.NewValue > dateTimePicker.maxDay)
		{
			dateTimePicker.DayValue = dateTimePicker.maxDay;
			return;
		}
		// Moves Value by the difference between the new day and the local day of Value, so the
		// other parts keep their values.
		dateTimePicker.Value = dateTimePicker.Value.AddDays((int)args.NewValue - dateTimePicker.Value.LocalDateTime.Day);
	}

	public static DependencyProperty DayValueProperty =
		DependencyProperty.Register("DayValue",
			typeof(int),
			typeof(DateTimePicker),
			new PropertyMetadata(DayValueChanged));
	#endregion
	#region public int MonthValue
	public int MonthValue
	{
		get => (int)GetValue(MonthValueProperty);
		set => SetValue(MonthValueProperty, value);
	}

	public static void MonthValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if ((int)args.NewValue < minMonth)
		{
			dateTimePicker.MonthValue = minMonth;
			return;
		}

		if ((int)args.NewValue > maxMonth)
		{
			dateTimePicker.MonthValue = maxMonth;
			return;
		}
		// Moves Value by the month difference; for example, going from month 3 to month 7 adds 4
		// months.
		dateTimePicker.Value = dateTimePicker.Value.AddMonths((int)args.NewValue - dateTimePicker.Value.LocalDateTime.Month);
	}

	public static DependencyProperty MonthValueProperty =
		DependencyProperty.Register("MonthValue",
			typeof(int),
			typeof(DateTimePicker),
			new PropertyMetadata(MonthValueChanged));
	#endregion
	#region public int YearValue
	public int YearValue
	{
		get => (int)GetValue(YearValueProperty);
		set => SetValue(YearValueProperty, value);
	}

	public static void YearValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if ((int)args.NewValue < minYear)
		{
			dateTimePicker.YearValue = minYear;
			return;
		}

		if ((int)args.NewValue > maxYear)
		{
			dateTimePicker.YearValue = maxYear;
			return;
		}
		// Moves Value by the year difference; for example, going from 2020 to 2024 adds 4 years.
		dateTimePicker.Value = dateTimePicker.Value.AddYears((int)args.NewValue - dateTimePicker.Value.LocalDateTime.Year);
	}

	/// <summary>
	/// Unlike the other parts, YearValue defaults to 1900. maxDay therefore depends only on
	/// MonthValue becoming nonzero before it uses a real month length.
	/// </summary>
	public static DependencyProperty YearValueProperty =
		DependencyProperty.Register("YearValue",
			typeof(int),
			typeof(DateTimePicker),
			new PropertyMetadata(1900, YearValueChanged));
	#endregion
	#region public int HourValue
	public int HourValue
	{
		get => (int)GetValue(HourValueProperty);
		set => SetValue(HourValueProperty, value);
	}

	public static void HourValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if ((int)args.NewValue < minHour)
		{
			dateTimePicker.HourValue = minHour;
			return;
		}

		if ((int)args.NewValue > maxHour)
		{
			dateTimePicker.HourValue = maxHour;
			return;
		}
		// Moves Value by the hour difference; for example, going from 22 to 3 adds -19 hours.
		dateTimePicker.Value = dateTimePicker.Value.AddHours((int)args.NewValue - dateTimePicker.Value.LocalDateTime.Hour);
	}

	public static DependencyProperty HourValueProperty =
		DependencyProperty.Register("HourValue",
			typeof(int),
			typeof(DateTimePicker),
			new PropertyMetadata(HourValueChanged));
	#endregion
	#region public int MinuteValue
	public int MinuteValue
	{
		get => (int)GetValue(MinuteValueProperty);
		set => SetValue(MinuteValueProperty, value);
	}

	public static void MinuteValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if ((int)args.NewValue < minMinute)
		{
			dateTimePicker.MinuteValue = minMinute;
			return;
		}

		if ((int)args.NewValue > maxMinute)
		{
			dateTimePicker.MinuteValue = maxMinute;
			return;
		}
		// Moves Value by the minute difference; for example, going from 50 to 5 adds -45 minutes.
		dateTimePicker.Value = dateTimePicker.Value.AddMinutes((int)args.NewValue - dateTimePicker.Value.LocalDateTime.Minute);
	}

	public static DependencyProperty MinuteValueProperty =
		DependencyProperty.Register("MinuteValue",
			typeof(int),
			typeof(DateTimePicker),
			new PropertyMetadata(MinuteValueChanged));
	#endregion
	#region public int SecondValue
	public int SecondValue
	{
		get => (int)GetValue(SecondValueProperty);
		set => SetValue(SecondValueProperty, value);
	}

	public static void SecondValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if ((int)args.NewValue < minSecond)
		{
			dateTimePicker.SecondValue = minSecond;
			return;
		}

		if ((int)args.NewValue > maxSecond)
		{
			dateTimePicker.SecondValue = maxSecond;
			return;
		}
		// Moves Value by the second difference.
		dateTimePicker.Value = dateTimePicker.Value.AddSeconds((int)args.NewValue - dateTimePicker.Value.LocalDateTime.Second);
	}

	public static DependencyProperty SecondValueProperty =
		DependencyProperty.Register("SecondValue",
			typeof(int),
			typeof(DateTimePicker),
			new PropertyMetadata(SecondValueChanged));
	#endregion
	#region public bool IsToggleButtonPressed
	/// <summary>
	/// Flipped together with IsCalendarOpen by OnShowHidePopupCommand. It has no change callback.
	/// </summary>
	public bool IsToggleButtonPressed
	{
		get => (bool)GetValue(IsToggleButtonPressedProperty);
		set => SetValue(IsToggleButtonPressedProperty, value);
	}

	public static DependencyProperty IsToggleButtonPressedProperty =
		DependencyProperty.Register("IsToggleButtonPressed",
			typeof(bool),
			typeof(DateTimePicker),
			new PropertyMetadata(false));
	#endregion
	#region public bool IsCalendarOpen
	public bool IsCalendarOpen
	{
		get => (bool)GetValue(IsCalendarOpenProperty);
		set => SetValue(IsCalendarOpenProperty, value);
	}

	/// <summary>
	/// Acts only when the calendar opens; a close returns at once. It seeds CalendarValue and
	/// CalendarDisplayValue with the date of Value, built with no time parts, so the calendar
	/// starts on the current date.
	/// </summary>
	public static void IsCalendarOpenChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
	{
		DateTimePicker dateTimePicker = (DateTimePicker)depObj;
		if (dateTimePicker is null)
			return;
		if (!(bool)args.NewValue)
			return;
		
		dateTimePicker.CalendarValue = new DateTimeEx(dateTimePicker.Value.LocalDateTime.Year,
			dateTimePicker.Value.LocalDateTime.Month,
			dateTimePicker.Value.LocalDateTime.Day,
			DateTimeExKind.Local);

		dateTimePicker.CalendarDisplayValue = new DateTimeEx(dateTimePicker.Value.LocalDateTime.Year,
			dateTimePicker.Value.LocalDateTime.Month,
			dateTimePicker.Value.LocalDateTime.Day,
			DateTimeExKind.Local);
	}

	public static DependencyProperty IsCalendarOpenProperty =
		DependencyProperty.Register("IsCalendarOpen",
			typeof(bool),
			typeof(DateTimePicker),
			new PropertyMetadata(false, IsCalendarOpenChanged));
	#endregion
	#region public bool UseTimeValue
	/// <summary>
	/// Defaults to true. When it is false, ValueChanged leaves HourValue, MinuteValue and
	/// SecondValue as they were, though setting any of them still moves Value.
	/// </summary>
	public bool UseTimeValue
	{
		get => (bool)GetValue(UseTimeValueProperty);
		set => SetValue(UseTimeValueProperty, value);
	}

	public static DependencyProperty UseTimeValueProperty =
		DependencyProperty.Register("UseTimeValue",
			typeof(bool),
			typeof(DateTimePicker),
			new PropertyMetadata(true));
	#endregion
}
