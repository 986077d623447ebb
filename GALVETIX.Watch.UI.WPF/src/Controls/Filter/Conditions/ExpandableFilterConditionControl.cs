/*
 * Extends the WPF ComboBox into a filter-condition drop-down whose popup the user can resize by
 * dragging. OnApplyTemplate looks up two named template parts, a Thumb called "Thumb" and a Border
 * called "popupBorderMain", and hooks the thumb's drag events. Each drag step then changes the
 * border's width, height or both, kept between the Min and Max popup size properties. When the
 * drop-down closes, the ExpandableItemVm in Content is asked to refresh through UpdateInfo. The
 * remaining properties are only stored for the template to bind to.
 */
using GALVETIX.Watch.UI.WPF.Controls.ExpandableCurvedComboBox;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions
{
    using ComboBox = System.Windows.Controls.ComboBox;
    public class ExpandableFilterConditionControl : ComboBox
    {
        /// <summary>
        /// Popup size bounds used by OnThumbDragDeltaCmd: width 286 to 600 and height 347 to 600
        /// unless set otherwise. Keep each Min at or below its Max, because the clamp applies Max
        /// last, so a Min above Max is overridden by Max.
        /// </summary>
        public static readonly DependencyProperty MaxPopupWidthProperty =
            DependencyProperty.Register("MaxPopupWidth", typeof(double), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(600d));

        public static readonly DependencyProperty MinPopupWidthProperty =
            DependencyProperty.Register("MinPopupWidth", typeof(double), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(286d));

        public static readonly DependencyProperty MinPopupHeightProperty =
            DependencyProperty.Register("MinPopupHeight", typeof(double), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(347d));

        public static readonly DependencyProperty MaxPopupHeightProperty =
            DependencyProperty.Register("MaxPopupHeight", typeof(double), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(600d));

        public static readonly DependencyProperty IconProperty =
            DependencyProperty.Register("Icon", typeof(object), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty IconDisabledProperty =
            DependencyProperty.Register("IconDisabled", typeof(object), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty IsFixedWidthProperty =
            DependencyProperty.Register(nameof(IsFixedWidth), typeof(bool), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsResizableProperty =
            DependencyProperty.Register(nameof(IsResizable), typeof(bool), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(false));

        public static readonly DependencyProperty IsViewBtnIconProperty =
            DependencyProperty.Register(nameof(IsViewBtnIcon), typeof(bool), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty InfoProperty =
            DependencyProperty.Register(nameof(Info), typeof(string), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty CaptionProperty =
            DependencyProperty.Register(nameof(Caption), typeof(string), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        /// <summary>
        /// View model behind the drop-down; OnDropDownClosed calls its UpdateInfo and does nothing
        /// while it is null.
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register(nameof(Content), typeof(ExpandableItemVm), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        public static readonly DependencyProperty IsAllSelectedProperty =
            DependencyProperty.Register("IsAllSelected", typeof(bool), typeof(ExpandableFilterConditionControl), new UIPropertyMetadata(null));

        public ExpandableFilterConditionControl()
        {
            // Subscribed once per instance, so Content.UpdateInfo runs after every close, whatever
            // closed the drop-down.
            DropDownClosed += OnDropDownClosed;
        }

        public double MaxPopupWidth
        {
            get => (double)GetValue(MaxPopupWidthProperty);
            set => SetValue(MaxPopupWidthProperty, value);
        }

        public double MinPopupWidth
        {
            get => (double)GetValue(MinPopupWidthProperty);
            set => SetValue(MinPopupWidthProperty, value);
        }

        public double MinPopupHeight
        {
            get => (double)GetValue(MinPopupHeightProperty);
            set => SetValue(MinPopupHeightProperty, value);
        }

        public double MaxPopupHeight
        {
            get => (double)GetValue(MaxPopupHeightProperty);
            set => SetValue(MaxPopupHeightProperty, value);
        }

        public object Icon
        {
            get => GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        public object IconDisabled
        {
            get => GetValue(IconDisabledProperty);
            set => SetValue(IconDisabledProperty, value);
        }

        public bool IsFixedWidth
        {
            get => (bool)GetValue(IsFixedWidthProperty);
            set => SetValue(IsFixedWidthProperty, value);
        }

        public bool IsResizable
        {
            get => (bool)GetValue(IsResizableProperty);
            set => SetValue(IsResizableProperty, value);
        }

        public bool IsViewBtnIcon
        {
            get => (bool)GetValue(IsViewBtnIconProperty);
            set => SetValue(IsViewBtnIconProperty, value);
        }

        public string Info
        {
            get => (string)GetValue(InfoProperty);
            set => SetValue(InfoProperty, value);
        }

        public string Caption
        {
            get => (string)GetValue(CaptionProperty);
            set => SetValue(CaptionProperty, value);
        }

        public ExpandableItemVm Content
        {
            get => (ExpandableItemVm)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsAllSelected
        {
            get => (bool)GetValue(IsAllSelectedProperty);
            set => SetValue(IsAllSelectedProperty, value);
        }

        public bool IsSelectedEvent { get; set; }
        /// <summary>
        /// Template parts captured in OnApplyTemplate; each stays null if the template has no part
        /// with the expected name and type.
        /// </summary>
        public Border Popup { get; set; }
        public Thumb Thumb { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // FindName gives null for a missing name, and the pattern match also rejects a part of
            // another type, so the drag handler is attached only when a real Thumb exists.
            if (Template?.FindName("Thumb", this) is Thumb thumb)
            {
                Thumb = thumb;
                Thumb.DragDelta += OnThumbDragDeltaCmd;
            }
            if (Template?.FindName("popupBorderMain", this) is Border border)
            {
                Popup = border;
            }
        }

        /// <summary>
        /// Left empty and without calling base, so the ComboBox's own reaction to keyboard focus
        /// leaving the control does not run, and the popup is not closed just because focus moved
        /// outside it.
        /// </summary>
        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
        }

        private void OnDropDownClosed(object sender, EventArgs e) => Content?.UpdateInfo();

        /// <summary>
        /// Runs on each DragDelta event. The thumb's current Cursor chooses the direction: SizeWE
        /// changes the width, SizeNS the height, SizeNWSE both, and any other cursor changes
        /// nothing. Cursors are compared by reference against the shared Cursors instances.
        /// </summary>
        private void OnThumbDragDeltaCmd(object sender, DragDeltaEventArgs e)
        {
            if (ReferenceEquals(Thumb.Cursor, Cursors.SizeWE) || ReferenceEquals(Thumb.Cursor, Cursors.SizeNWSE))
            {
                // Grows from the border's actual width and clamps it: with ActualWidth 500 and a
                // drag of +150 the width becomes min(600, max(650, 286)) = 600, while a drag of
                // -300 gives max(200, 286) = 286.
                Popup.Width = Math.Min(MaxPopupWidth, Math.Max(Popup.ActualWidth + e.HorizontalChange, MinPopupWidth));
            }

            if (ReferenceEquals(Thumb.Cursor, Cursors.SizeNS) || ReferenceEquals(Thumb.Cursor, Cursors.SizeNWSE))
            {
                // Same clamp vertically; for example, ActualHeight 400 with a drag of -100 gives
                // max(300, 347) = 347.
                Popup.Height = Math.Min(MaxPopupHeight, Math.Max(Popup.ActualHeight + e.VerticalChange, MinPopupHeight));
            }
        }
    }
}
