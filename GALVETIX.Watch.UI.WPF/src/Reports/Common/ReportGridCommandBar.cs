/*
 * A lookless toolbar control for report grids. Its dependency properties let a template bind
 * buttons to data availability, to print, export, grouping, filter, restore and column-selection
 * commands, and to the grouping and filter state. The grouping state, the filter state and the
 * filter button's visibility bind two-way by default, so template toggles write these values back
 * to their source without an explicit Mode. The static constructor points the default style key at
 * this type so that its look comes from a theme style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class ReportGridCommandBar: Control
    {
        /// <summary>
        /// Defaults to false until a binding or caller supplies it.
        /// </summary>
        public static readonly DependencyProperty IsDataAvailableProperty = DependencyProperty.Register(nameof(IsDataAvailable), typeof(bool), typeof(ReportGridCommandBar), new PropertyMetadata(false));
        public static readonly DependencyProperty PrintCommandProperty = DependencyProperty.Register(nameof(PrintCommand), typeof(ICommand), typeof(ReportGridCommandBar), new PropertyMetadata(null));
        public static readonly DependencyProperty ExportCommandProperty = DependencyProperty.Register(nameof(ExportCommand), typeof(ICommand), typeof(ReportGridCommandBar), new PropertyMetadata(null));

        /// <summary>
        /// Two-way by default, so a toggle bound without a Mode also updates the source.
        /// </summary>
        public static readonly DependencyProperty IsGroupingActiveProperty = DependencyProperty.Register(nameof(IsGroupingActive), typeof(bool), typeof(ReportGridCommandBar), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty GroupingCommandProperty = DependencyProperty.Register(nameof(GroupingCommand), typeof(ICommand), typeof(ReportGridCommandBar), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to Visible and binds two-way by default.
        /// </summary>
        public static readonly DependencyProperty FilterCommandVisibilityProperty = DependencyProperty.Register(nameof(FilterCommandVisibility), typeof(Visibility), typeof(ReportGridCommandBar), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Two-way by default, like IsGroupingActive.
        /// </summary>
        public static readonly DependencyProperty IsFilterActiveProperty = DependencyProperty.Register(nameof(IsFilterActive), typeof(bool), typeof(ReportGridCommandBar), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty FilterCommandProperty = DependencyProperty.Register(nameof(FilterCommand), typeof(ICommand), typeof(ReportGridCommandBar), new PropertyMetadata(null));

        /// <summary>
        /// Null until bound; the command bar itself never runs any of these commands.
        /// </summary>
        public static readonly DependencyProperty RestoreCommandProperty = DependencyProperty.Register(nameof(RestoreCommand), typeof(ICommand), typeof(ReportGridCommandBar), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectColumnsCommandProperty = DependencyProperty.Register(nameof(SelectColumnsCommand), typeof(ICommand), typeof(ReportGridCommandBar), new PropertyMetadata(null));

        public bool IsDataAvailable
        {
            get => (bool)GetValue(IsDataAvailableProperty);
            set => SetValue(IsDataAvailableProperty, value);
        }

        public ICommand PrintCommand
        {
            get => (ICommand)GetValue(PrintCommandProperty);
            set => SetValue(PrintCommandProperty, value);
        }

        public ICommand ExportCommand
        {
            get => (ICommand)GetValue(ExportCommandProperty);
            set => SetValue(ExportCommandProperty, value);
        }

        public bool IsGroupingActive
        {
            get => (bool)GetValue(IsGroupingActiveProperty);
            set => SetValue(IsGroupingActiveProperty, value);
        }

        public ICommand GroupingCommand
        {
            get => (ICommand)GetValue(GroupingCommandProperty);
            set => SetValue(GroupingCommandProperty, value);
        }

        public Visibility FilterCommandVisibility
        {
            get => (Visibility)GetValue(FilterCommandVisibilityProperty);
            set => SetValue(FilterCommandVisibilityProperty, value);
        }

        public bool IsFilterActive
        {
            get => (bool)GetValue(IsFilterActiveProperty);
            set => SetValue(IsFilterActiveProperty, value);
        }

        public ICommand FilterCommand
        {
            get => (ICommand)GetValue(FilterCommandProperty);
            set => SetValue(FilterCommandProperty, value);
        }

        public ICommand RestoreCommand
        {
            get => (ICommand)GetValue(RestoreCommandProperty);
            set => SetValue(RestoreCommandProperty, value);
        }

        public ICommand SelectColumnsCommand
        {
            get => (ICommand)GetValue(SelectColumnsCommandProperty);
            set => SetValue(SelectColumnsCommandProperty, value);
        }

        /// <summary>
        /// Without this override the control would keep the style key inherited from Control and
        /// would not pick up a style defined for ReportGridCommandBar.
        /// </summary>
        static ReportGridCommandBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ReportGridCommandBar), new FrameworkPropertyMetadata(typeof(ReportGridCommandBar)));
        }
    }
}
