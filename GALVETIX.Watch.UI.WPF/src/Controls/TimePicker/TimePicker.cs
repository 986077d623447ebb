/*
 * Date and time picker control that splits a DateTimeEx Value into six integer block properties
 * (day, month, year, hour, minute, second) and keeps them in step both ways. Setting Value pushes
 * its local date and time parts into the blocks. Changing a block clamps it to its range and then
 * shifts Value by the difference, which in turn rewrites the blocks. Template elements drive the
 * control through static routed commands bound once for the whole class: the wheel and arrow keys
 * step a block, text edits set it, and a calendar popup replaces the date while keeping the time.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Controls.TimePicker
{
	public class TimePicker : Control
	{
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
		/// One notch of a standard mouse wheel reports a delta of 120, so dividing the wheel delta
		/// by this gives whole steps.
		/// </summary>
		private const int WheelDivider = 120;

		#region Fields

		/// <summary>
		/// Popup part of the applied template. It is null until OnApplyTemplate runs, or when the
		/// template has no element named PopupItem.
		/// </summary>
		private Popup m_popup;
		/// <summary>
		/// True between the popup's opened and closed commands. A calendar pick closes the popup
		/// only while this is set.
		/// </summary>
		private bool m_popupIsOpened;

		#endregion

		#region Dependency Properties

		/// <summary>
		/// The moment the control edits. Its callback fans the value out to the six block
		/// properties, and every block callback writes back into it.
		/// </summary>
		public static DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(DateTimeEx), typeof(TimePicker), new PropertyMetadata(ValueChanged));

		public static DependencyProperty CalendarValueProperty =
			DependencyProperty.Register("CalendarValue", typeof(DateTimeEx), typeof(TimePicker), new PropertyMetadata(CalendarValueChanged));

		public static DependencyProperty CalendarDisplayValueProperty =
			DependencyProperty.Register("CalendarDisplayValue", typeof(DateTimeEx), typeof(TimePicker));

		public static DependencyProperty DayValueProperty =
			DependencyProperty.Register("DayValue", typeof(int), typeof(TimePicker), new PropertyMetadata(DayValueChanged));

		public static DependencyProperty MonthValueProperty =
			DependencyProperty.Register("MonthValue", typeof(int), typeof(TimePicker), new PropertyMetadata(MonthValueChanged));

		/// <summary>
		/// YearValue starts at 1900 while MonthValue starts at 0, so maxDay falls back to 31 until
		/// a Value sets the month.
		/// </summary>
		public static DependencyProperty YearValueProperty =
			DependencyProperty.Register("YearValue", typeof(int), typeof(TimePicker), new PropertyMetadata(1900, YearValueChanged));

		public static DependencyProperty HourValueProperty =
			DependencyProperty.Register("HourValue", typeof(int), typeof(TimePicker), new PropertyMetadata(HourValueChanged));

		public static DependencyProperty MinuteValueProperty =
			DependencyProperty.Register("MinuteValue", typeof(int), typeof(TimePicker), new PropertyMetadata(MinuteValueChanged));

		public static DependencyProperty SecondValueProperty =
			DependencyProperty.Register("SecondValue", typeof(int), typeof(TimePicker), new PropertyMetadata(SecondValueChanged));

		/// <summary>
		/// Flipped together with IsCalendarOpen by ShowHidePopupCommand. No other code in this
		/// class changes it.
		/// </summary>
		public static DependencyProperty IsToggleButtonPressedProperty =
			DependencyProperty.Register("IsToggleButtonPressed", typeof(bool), typeof(TimePicker), new PropertyMetadata(false));

		/// <summary>
		/// Opening the calendar seeds CalendarValue and CalendarDisplayValue from Value in
		/// IsCalendarOpenChanged.
		/// </summary>
		public static DependencyProperty IsCalendarOpenProperty =
			DependencyProperty.Register("IsCalendarOpen", typeof(bool), typeof(TimePicker), new PropertyMetadata(false, IsCalendarOpenChanged));

		/// <summary>
		/// When false, ValueChanged leaves the hour, minute and second blocks holding their
		/// previous numbers.
		/// </summary>
		public static DependencyProperty UseTimeValueProperty =
			DependencyProperty.Register("UseTimeValue", typeof(bool), typeof(TimePicker), new PropertyMetadata(true));

		public static DependencyProperty UseSecondsProperty =
			DependencyProperty.Register("UseSeconds", typeof(bool), typeof(TimePicker), new PropertyMetadata(true));

		#endregion

		/// <summary>
		/// Upper bound for DayValue, taken from the block properties rather than from Value. A zero
		/// year or month (MonthValue's default) gives 31. Otherwise DateTimeEx.DaysInMonth decides,
		/// so a day of 31 in a shorter month is cut down to that month's length.
		/// </summary>
		private int maxDay => YearValue == 0 || MonthValue == 0 ? 31 : DateTimeEx.DaysInMonth(YearValue, MonthValue);

		/// <summary>
		/// Статический конструктор управляющего элемента: команды класса создаются и регистрируются один раз
		/// </summary>
		static TimePicker()
		{
			// Runs before any instance exists, so every TimePicker created later already has the
			// class command bindings.
			InitializeCommands();
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Looked up after base.OnApplyTemplate so the new template is in place. Each
			// re-templating replaces the reference.
			m_popup = (Popup)Template.FindName("PopupItem", this);
		}

		public DateTimeEx Value
		{
			get { return (DateTimeEx)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		/// <summary>
		/// Splits the new value into the block properties using its local date and time. Each write
		/// that changes a block runs that block's callback, which shifts Value by the gap between
		/// block and Value. Value already holds that part, so the gap is zero, and the chain of
		/// callbacks stops there.
		/// </summary>
		public static void ValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			var newValue = (DateTimeEx)args.NewValue;

			// Day is written after Month and Year, so its clamp to maxDay uses the new month and
			// year.
			owner.MonthValue = newValue.LocalDateTime.Month;
			owner.YearValue = newValue.LocalDateTime.Year;
			owner.DayValue = newValue.LocalDateTime.Day;

            if (owner.UseTimeValue)
            {
				owner.HourValue = newValue.LocalDateTime.Hour;
				owner.MinuteValue = newValue.LocalDateTime.Minute;
				owner.SecondValue = newValue.LocalDateTime.Second;
			}
		}

		public DateTimeEx CalendarValue
		{
			get { return (DateTimeEx)GetValue(CalendarValueProperty); }
			set { SetValue(CalendarValueProperty, value); }
		}

		public static void CalendarValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

		}

		public DateTimeEx CalendarDisplayValue
		{
			get { return (DateTimeEx)GetValue(CalendarDisplayValueProperty); }
			set { SetValue(CalendarDisplayValueProperty, value); }
		}

		/// <summary>
		/// Creates each routed command and binds it to its handler at class level, so every
		/// instance handles a command raised by an element inside it. The bindings hold the command
		/// objects created here, so the template must use these same objects through the static
		/// properties.
		/// </summary>
		private static void InitializeCommands()
		{
			// при прокрутке колесика мыши над полем Day
            {
				DayWheelCommand = new RoutedCommand("DayWheelCommand", typeof(TimePicker));
                CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(DayWheelCommand, OnDayWheelCommand));
			}

			// при прокрутке колесика мыши над полем Month
            {
				MonthWheelCommand = new RoutedCommand("MonthWheelCommand", typeof(TimePicker));
                CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(MonthWheelCommand, OnMonthWheelCommand));
            }

			// при прокрутке колесика мыши над полем Year
            {
				YearWheelCommand = new RoutedCommand("YearWheelCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(YearWheelCommand, OnYearWheelCommand));
			}


			// при прокрутке колесика мыши над полем Hour
			{
				HourWheelCommand = new RoutedCommand("HourWheelCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(HourWheelCommand, OnHourWheelCommand));
			}


			// при прокрутке колесика мыши над полем Minute
			{
				MinuteWheelCommand = new RoutedCommand("MinuteWheelCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(MinuteWheelCommand, OnMinuteWheelCommand));
			}


			// при прокрутке колесика мыши над полем Second
			{
				SecondWheelCommand = new RoutedCommand("SecondWheelCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(SecondWheelCommand, OnSecondWheelCommand));
			}

			// клик на кнопках клавиатуры над элементом управления временем TimePicker
            {
				BlockKeyDownCommand = new RoutedCommand("BlockKeyDownCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(BlockKeyDownCommand, OnBlockKeyDownCommand));
            }

			// при изменении текста в блоке Day
			{
				DayTextChangedCommand = new RoutedCommand("DayTextChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(DayTextChangedCommand, OnDayTextChangedCommand));
			}

			// при изменении текста в блоке Month
			{
				MonthTextChangedCommand = new RoutedCommand("MonthTextChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(MonthTextChangedCommand, OnMonthTextChangedCommand));
			}

			// при изменении текста в блоке Year
			{
				YearTextChangedCommand = new RoutedCommand("YearTextChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(YearTextChangedCommand, OnYearTextChangedCommand));
			}

			// при изменении текста в блоке Hour
			{
				HourTextChangedCommand = new RoutedCommand("HourTextChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(HourTextChangedCommand, OnHourTextChangedCommand));
			}

			// при изменении текста в блоке Minute
			{
				MinuteTextChangedCommand = new RoutedCommand("MinuteTextChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(MinuteTextChangedCommand, OnMinuteTextChangedCommand));
			}

			// при изменении текста в блоке Second
			{
				SecondTextChangedCommand = new RoutedCommand("SecondTextChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(SecondTextChangedCommand, OnSecondTextChangedCommand));
			}

			{
				CalendarDateChangedCommand = new RoutedCommand("CalendarDateChangedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(CalendarDateChangedCommand, OnCalendarDateChangedCommand));
			}

			{
				ShowHidePopupCommand = new RoutedCommand("ShowHidePopupCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(ShowHidePopupCommand, OnShowHidePopupCommand));
			}

			{
				PopupOpenedCommand = new RoutedCommand("PopupOpenedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(PopupOpenedCommand, OnPopupOpenedCommand));
			}

			{
				PopupClosedCommand = new RoutedCommand("PopupClosedCommand", typeof(TimePicker));
				CommandManager.RegisterClassCommandBinding(typeof(TimePicker), new CommandBinding(PopupClosedCommand, OnPopupClosedCommand));
			}
		}

		/// <summary>
		/// Команда при прокрутке колёсика мыши над полем Day
		/// </summary>
		public static RoutedCommand DayWheelCommand { get; set; }

		/// <summary>
		/// Команда при прокрутке колёсика мыши над полем Month
		/// </summary>
		public static RoutedCommand MonthWheelCommand { get; set; }

		/// <summary>
		/// Команда при прокрутке колёсика мыши над полем Year
		/// </summary>
		public static RoutedCommand YearWheelCommand { get; set; }

		/// <summary>
		/// Команда при прокрутке колёсика мыши над полем Hour
		/// </summary>
		public static RoutedCommand HourWheelCommand { get; set; }

		/// <summary>
		/// Команда при прокрутке колёсика мыши над полем Minute
		/// </summary>
		public static RoutedCommand MinuteWheelCommand { get; set; }

		/// <summary>
		/// Команда при прокрутке колёсика мыши над полем Second
		/// </summary>
		public static RoutedCommand SecondWheelCommand { get; set; }

		/// <summary>
		/// Команда при клике на кнопках клавиатуры над элементом управления временем TimePicker
		/// </summary>
		public static RoutedCommand BlockKeyDownCommand { get; set; }

        /// <summary>
        /// The wheel delta arrives as the command parameter. It is divided by WheelDivider and
        /// truncated toward zero: 240 gives +2 steps, -120 gives -1, and a fine-grained 60 gives 0
        /// and leaves the day unchanged. DayValueChanged then clamps the result to 1..maxDay.
        /// </summary>
        private static void OnDayWheelCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var wheelValue = (decimal)((int)e.Parameter) / WheelDivider;

			owner.DayValue += (int)wheelValue;

			// OriginalSource is expected to be the Day text box. Reselecting its whole text after
			// the change means the next keystroke replaces the value.
			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			if (textBox.IsFocused)
				SetFullSelectionText(textBox);
		}

		/// <summary>
		/// Same stepping as the Day handler, applied to MonthValue. Scrolling past December stops
		/// at 12 through MonthValueChanged instead of wrapping into the next year.
		/// </summary>
		private static void OnMonthWheelCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var wheelValue = (decimal)((int)e.Parameter) / WheelDivider;

			owner.MonthValue += (int)wheelValue;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			if (textBox.IsFocused)
				SetFullSelectionText(textBox);
		}

		/// <summary>
		/// Same stepping as the Day handler, applied to YearValue and held to 1..9999 by
		/// YearValueChanged.
		/// </summary>
		private static void OnYearWheelCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var wheelValue = (decimal)((int)e.Parameter) / WheelDivider;

			owner.YearValue += (int)wheelValue;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			if (textBox.IsFocused)
				SetFullSelectionText(textBox);
		}

		/// <summary>
		/// Same stepping as the Day handler, applied to HourValue. Scrolling past 23 stops there
		/// and does not carry into the day.
		/// </summary>
		private static void OnHourWheelCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var wheelValue = (decimal)((int)e.Parameter) / WheelDivider;

			owner.HourValue += (int)wheelValue;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			if (textBox.IsFocused)
				SetFullSelectionText(textBox);
		}

		/// <summary>
		/// Same stepping as the Day handler, applied to MinuteValue. Scrolling stops at 0 or 59 and
		/// does not carry into the hour.
		/// </summary>
		private static void OnMinuteWheelCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var wheelValue = (decimal)((int)e.Parameter) / WheelDivider;

			owner.MinuteValue += (int)wheelValue;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			if (textBox.IsFocused)
				SetFullSelectionText(textBox);
		}

		/// <summary>
		/// Same stepping as the Day handler, applied to SecondValue. Scrolling stops at 0 or 59 and
		/// does not carry into the minute.
		/// </summary>
		private static void OnSecondWheelCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var wheelValue = (decimal)((int)e.Parameter) / WheelDivider;

			owner.SecondValue += (int)wheelValue;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			if (textBox.IsFocused)
				SetFullSelectionText(textBox);
		}

		/// <summary>
		/// The parameter is the pressed Key, and the text box Name selects which block to step. Up
		/// and Down step by one. Left and Right move focus between blocks only when the caret sits
		/// at the edge of the text, so inside a block the arrows still move the caret.
		/// </summary>
		private static void OnBlockKeyDownCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			switch ((Key)e.Parameter)
			{
				case Key.Up:
					owner.IncrementBlockValue(owner, textBox.Name, 1);
					break;

				case Key.Down:
					owner.IncrementBlockValue(owner, textBox.Name, -1);
					break;

				case Key.Right:
					// The block named "second" is treated as the last one, so Right at its end
					// keeps focus.
					if (textBox.CaretIndex == textBox.Text.Length && textBox.Name != "second")
					{
						var traversalRequest = new TraversalRequest(FocusNavigationDirection.Next);
						textBox.MoveFocus(traversalRequest);
					}

					break;

				case Key.Left:
					// The block named "day" is treated as the first one, so Left at its start
					// keeps focus.
					if (textBox.CaretIndex == 0 && textBox.Name != "day")
					{
						var traversalRequest = new TraversalRequest(FocusNavigationDirection.Previous);
						textBox.MoveFocus(traversalRequest);
					}
					break;
			}
		}

		/// <summary>
		/// Увеличение значения блока при нажатии стрелок, добавлении колёсика мыши
		/// </summary>
		/// <param name="owner">Текущий контрол - объект TimePicker</param>
		/// <param name="blockName">Имя блока</param>
		/// <param name="incrementValue">На сколько увеличить значение блока</param>
		private void IncrementBlockValue(TimePicker owner, string blockName, int incrementValue)
		{
			// Only the sign of incrementValue counts: any positive value steps by +1, any negative
			// by -1, and zero does nothing. Changes go to the owner argument, not to this
			// instance. A block name other than the six lowercase names is ignored.
			if (incrementValue > 0)
			{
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
			}
			else
				if (incrementValue < 0)
			{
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
		}

		/// <summary>
		/// Выделить весь текст TextBox'a
		/// </summary>
		/// <param name="textBox">TextBox</param>
		private static void SetFullSelectionText(TextBox textBox)
		{
			// Selects from the first character to the end of the text.
			textBox.SelectionStart = 0;
			textBox.SelectionLength = textBox.Text.Length;
		}

		/// <summary>
		/// Команда при изменении текста в поле Day
		/// </summary>
		public static RoutedCommand DayTextChangedCommand { get; set; }

		/// <summary>
		/// Команда при изменении текста в поле Month
		/// </summary>
		public static RoutedCommand MonthTextChangedCommand { get; set; }

		/// <summary>
		/// Команда при изменении текста в поле Year
		/// </summary>
		public static RoutedCommand YearTextChangedCommand { get; set; }

		/// <summary>
		/// Команда при изменении текста в поле Hour
		/// </summary>
		public static RoutedCommand HourTextChangedCommand { get; set; }

		/// <summary>
		/// Команда при изменении текста в поле Minute
		/// </summary>
		public static RoutedCommand MinuteTextChangedCommand { get; set; }

		/// <summary>
		/// Команда при изменении текста в поле Second
		/// </summary>
		public static RoutedCommand SecondTextChangedCommand { get; set; }

		/// <summary>
		/// Runs on each text change of the Day block, so partial input is applied as it is typed.
		/// For example, typing "4" then "45" sets DayValue to 4 and then to 45, which
		/// DayValueChanged cuts to maxDay.
		/// </summary>
		private static void OnDayTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			// Text that is not a number is ignored. The range clamp happens in DayValueChanged.
			if (int.TryParse(textBox.Text, out int number))
				owner.DayValue = number;
		}

		/// <summary>
		/// Runs on each keystroke. For example, typing "1" then "13" briefly sets MonthValue to 1,
		/// and then 13 becomes 12.
		/// </summary>
		private static void OnMonthTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			// Text that is not a number is ignored. MonthValueChanged clamps the result to the
			// range 1 to 12.
			if (int.TryParse(textBox.Text, out int number))
				owner.MonthValue = number;
		}

		/// <summary>
		/// Each keystroke is applied. Typing 2024 digit by digit sets the year to 2, 20, 202 and
		/// 2024 in turn, and each step moves Value by the year difference.
		/// </summary>
		private static void OnYearTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			// Text that is not a number is ignored. YearValueChanged clamps the result to the
			// range 1 to 9999.
			if (int.TryParse(textBox.Text, out int number))
				owner.YearValue = number;
		}

		/// <summary>
		/// Runs on each keystroke. For example, text "30" becomes HourValue 23 through the clamp in
		/// HourValueChanged.
		/// </summary>
		private static void OnHourTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			// Text that is not a number is ignored. HourValueChanged clamps the result to the
			// range 0 to 23.
			if (int.TryParse(textBox.Text, out int number))
				owner.HourValue = number;
		}

		/// <summary>
		/// Runs on each keystroke of the Minute block. The parsed number goes straight to
		/// MinuteValue.
		/// </summary>
		private static void OnMinuteTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			// Text that is not a number is ignored. MinuteValueChanged clamps the result to the
			// range 0 to 59.
			if (int.TryParse(textBox.Text, out int number))
				owner.MinuteValue = number;
		}

		/// <summary>
		/// Runs on each keystroke of the Second block. The parsed number goes straight to
		/// SecondValue.
		/// </summary>
		private static void OnSecondTextChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			e.Handled = true;

			var textBox = (TextBox)e.OriginalSource;

			if (textBox == null)
				return;

			// Text that is not a number is ignored. SecondValueChanged clamps the result to the
			// range 0 to 59.
			if (int.TryParse(textBox.Text, out int number))
				owner.SecondValue = number;
		}

		/// <summary>
		/// Команда изменения даты в календаре
		/// </summary>
		public static RoutedCommand CalendarDateChangedCommand { get; set; }

		/// <summary>
		/// Команда открытия/закрытия дропдауна
		/// </summary>
		public static RoutedCommand ShowHidePopupCommand { get; set; }

		/// <summary>
		/// Команда изменения состояния поля на "открыт"
		/// </summary>
		public static RoutedCommand PopupOpenedCommand { get; set; }

		/// <summary>
		/// Команда изменения состояния поля на "закрыт"
		/// </summary>
		public static RoutedCommand PopupClosedCommand { get; set; }

		/// <summary>
		/// Paired with OnPopupClosedCommand to keep m_popupIsOpened matching the popup's opened and
		/// closed notifications.
		/// </summary>
		private static void OnPopupOpenedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			owner.m_popupIsOpened = true;
		}

		private static void OnPopupClosedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			owner.m_popupIsOpened = false;
		}

		/// <summary>
		/// Replaces the date of Value with the calendar's selected date, keeps Value's local hour,
		/// minute and second, and marks the result Local. Setting Value then refreshes every block
		/// through ValueChanged.
		/// </summary>
		private static void OnCalendarDateChangedCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			var calendar = (Calendar)e.OriginalSource;

			if (calendar == null)
				return;

			// An empty selection, e.g. a deselected date, changes nothing.
			if (calendar.SelectedDate is not DateTime selectedCalendarDate)
				return;

			owner.Value = new DateTimeEx(selectedCalendarDate.Year,
																	 selectedCalendarDate.Month,
																	 selectedCalendarDate.Day,
																	 owner.Value.LocalDateTime.Hour,
																	 owner.Value.LocalDateTime.Minute,
																	 owner.Value.LocalDateTime.Second,
																	 DateTimeExKind.Local);

			// In Month mode a click picks a day, so the popup closes. In the other display modes a
			// click only navigates and the popup stays open. The flag check stops a selection made
			// while the popup is closed from changing IsCalendarOpen.
			if (calendar.DisplayMode == CalendarMode.Month && owner.m_popupIsOpened)
			{
				owner.IsCalendarOpen = false;
			}
		}

		private static void OnShowHidePopupCommand(object sender, ExecutedRoutedEventArgs e)
		{
			var owner = sender as TimePicker;

			if (owner == null)
				return;

			// Flips both flags. Opening runs IsCalendarOpenChanged, which seeds the calendar from
			// Value.
			owner.IsCalendarOpen = !owner.IsCalendarOpen;
			owner.IsToggleButtonPressed = !owner.IsToggleButtonPressed;
		}

		public int DayValue
		{
			get { return (int)GetValue(DayValueProperty); }
			set { SetValue(DayValueProperty, value); }
		}

		/// <summary>
		/// An out-of-range value is replaced by the nearest bound. That write runs this callback
		/// again with a valid number, and only the in-range pass moves Value. For example, 0
		/// becomes 1, and the second pass shifts Value to day 1.
		/// </summary>
		public static void DayValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			if ((int)args.NewValue < minDay)
				owner.DayValue = minDay;
            else
            {
				if ((int)args.NewValue > owner.maxDay)
					owner.DayValue = owner.maxDay;
                else
                {
					// Shifts Value by the difference from its current day. With day 10 and a new
					// value of 15 this is AddDays(5), which keeps month, year and time.
					var newValue = owner.Value.AddDays((int)args.NewValue - owner.Value.LocalDateTime.Day);
					owner.Value = newValue;
				}
			}
		}

		public int MonthValue
		{
			get { return (int)GetValue(MonthValueProperty); }
			set { SetValue(MonthValueProperty, value); }
		}

		/// <summary>
		/// Clamps to 1..12 the same way DayValueChanged clamps days. Only the in-range pass changes
		/// Value.
		/// </summary>
		public static void MonthValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			if ((int)args.NewValue < minMonth)
				owner.MonthValue = minMonth;
			else
			{
				if ((int)args.NewValue > maxMonth)
					owner.MonthValue = maxMonth;
				else
				{
					// Moves Value by whole months. For example, going from month 3 to 7 is
					// AddMonths(4).
					var newValue = owner.Value.AddMonths((int)args.NewValue - owner.Value.LocalDateTime.Month);
					owner.Value = newValue;
				}
			}
		}

		public int YearValue
		{
			get { return (int)GetValue(YearValueProperty); }
			set { SetValue(YearValueProperty, value); }
		}

		/// <summary>
		/// Clamps to 1..9999. The bound write re-enters this callback, which then moves Value.
		/// </summary>
		public static void YearValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			if ((int)args.NewValue < minYear)
				owner.YearValue = minYear;
			else
			{
				if ((int)args.NewValue > maxYear)
					owner.YearValue = maxYear;
				else
				{
					// Moves Value by the year difference. For example, year 1900 set to 2024 is
					// AddYears(124).
					var newValue = owner.Value.AddYears((int)args.NewValue - owner.Value.LocalDateTime.Year);
					owner.Value = newValue;
				}
			}
		}

		public int HourValue
		{
			get { return (int)GetValue(HourValueProperty); }
			set { SetValue(HourValueProperty, value); }
		}

		/// <summary>
		/// Clamps to 0..23 and re-enters with the bound, as the other block callbacks do.
		/// </summary>
		public static void HourValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			if ((int)args.NewValue < minHour)
				owner.HourValue = minHour;
            else
            {
				if ((int)args.NewValue > maxHour)
					owner.HourValue = maxHour;
                else
                {
					// Moves Value by the hour difference. For example, hour 14 set to 9 is
					// AddHours(-5).
					var newValue = owner.Value.AddHours((int)args.NewValue - owner.Value.LocalDateTime.Hour);
					owner.Value = newValue;
				}
			}
		}

		public int MinuteValue
		{
			get { return (int)GetValue(MinuteValueProperty); }
			set { SetValue(MinuteValueProperty, value); }
		}

		/// <summary>
		/// Clamps to 0..59 and re-enters with the bound before Value changes.
		/// </summary>
		public static void MinuteValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			if ((int)args.NewValue < minMinute)
				owner.MinuteValue = minMinute;
			else
			{
				if ((int)args.NewValue > maxMinute)
					owner.MinuteValue = maxMinute;
				else
				{
					// Moves Value by the minute difference. For example, 45 set to 50 is
					// AddMinutes(5).
					var newValue = owner.Value.AddMinutes((int)args.NewValue - owner.Value.LocalDateTime.Minute);
					owner.Value = newValue;
				}
			}
		}

		public int SecondValue
		{
			get { return (int)GetValue(SecondValueProperty); }
			set { SetValue(SecondValueProperty, value); }
		}

		/// <summary>
		/// Clamps to 0..59 and re-enters with the bound before Value changes.
		/// </summary>
		public static void SecondValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
				return;

			if ((int)args.NewValue < minSecond)
				owner.SecondValue = minSecond;
			else
			{
				if ((int)args.NewValue > maxSecond)
					owner.SecondValue = maxSecond;
				else
				{
					// Moves Value by the second difference. For example, 30 set to 0 is
					// AddSeconds(-30).
					var newValue = owner.Value.AddSeconds((int)args.NewValue - owner.Value.LocalDateTime.Second);
					owner.Value = newValue;
				}
			}
		}

		public bool IsToggleButtonPressed
		{
			get { return (bool)GetValue(IsToggleButtonPressedProperty); }
			set { SetValue(IsToggleButtonPressedProperty, value); }
		}

		public bool IsCalendarOpen
		{
			get { return (bool)GetValue(IsCalendarOpenProperty); }
			set { SetValue(IsCalendarOpenProperty, value); }
		}

		/// <summary>
		/// Acts only when the calendar opens. Closing returns early and leaves the calendar values
		/// as they were.
		/// </summary>
		public static void IsCalendarOpenChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
		{
			var owner = (TimePicker)depObj;

			if (owner == null)
			 return;

			if (!(bool)args.NewValue)
			  return;

			// Both calendar values get only the date part of Value, with the time left out and the
			// kind set to Local.
			owner.CalendarValue = new DateTimeEx(owner.Value.LocalDateTime.Year, owner.Value.LocalDateTime.Month, owner.Value.LocalDateTime.Day, DateTimeExKind.Local);
			owner.CalendarDisplayValue = new DateTimeEx(owner.Value.LocalDateTime.Year, owner.Value.LocalDateTime.Month, owner.Value.LocalDateTime.Day, DateTimeExKind.Local);
		}

		public bool UseTimeValue
		{
			get { return (bool)GetValue(UseTimeValueProperty); }
			set { SetValue(UseTimeValueProperty, value); }
		}

		public bool UseSeconds
		{
			get { return (bool)GetValue(UseSecondsProperty); }
			set { SetValue(UseSecondsProperty, value); }
		}
	}
}
