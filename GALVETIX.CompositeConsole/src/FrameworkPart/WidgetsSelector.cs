/*
 * The widget palette control and its ToolSelected routed command. The static constructor binds
 * ToolSelected at class level, so any WidgetsSelector handles it when it is raised inside. The
 * handler takes the chosen CommonAddWidgetRule, replaces that rule in every group of
 * AppManager.ToolTypes with a copy, and forces a refresh of an active filter. It then starts
 * dragging the rule from the element that raised the command. FilterText is the bound filter
 * string consumed by FilterRuleConverter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class WidgetsSelector : Control
    {
        #region Variables
        public static RoutedCommand ToolSelected { get; set; }

        public static DependencyProperty FilterTextProperty =
                                       DependencyProperty.Register("FilterText", typeof(string), typeof(WidgetsSelector), new PropertyMetadata(filterTextChanged));
        private bool m_isAvailable = true;
        #endregion

        #region CLR Properties
        public string FilterText
        {
            get { return (string)GetValue(FilterTextProperty); }
            set { SetValue(FilterTextProperty, value); }
        }
        #endregion

        #region Constructors
        static WidgetsSelector()
        {
            initializeCommands();
        }

        public WidgetsSelector()
             : base()
        {       
            // Starting with an empty string makes FilterRuleConverter return the unfiltered group
            // list.
            FilterText = String.Empty;
        }
        #endregion

        private static void filterTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        #region Command Static Definitions
        //Route the event to the right event handler 
        private static void initializeCommands()
        {
            ToolSelected = new RoutedCommand("ToolSelected", typeof(WidgetsSelector));
            // A class command binding covers every WidgetsSelector instance without per-instance
            // setup.
            CommandManager.RegisterClassCommandBinding(typeof(WidgetsSelector), new CommandBinding(ToolSelected, OnToolSelected));
        }

        public static void OnToolSelected(object sender, ExecutedRoutedEventArgs e)
        {
            var wSelector = sender as WidgetsSelector;
            if (wSelector == null) return;
            if (!wSelector.m_isAvailable) return;

            // Only a CommonAddWidgetRule parameter raised from a UIElement is handled; anything
            // else leaves e.Handled false so routing continues.
            if (e.Parameter is CommonAddWidgetRule && e.OriginalSource is UIElement)
            {
                var rule = (CommonAddWidgetRule)e.Parameter;
                var element = (UIElement)e.OriginalSource; 
                if(!string.IsNullOrEmpty(wSelector.FilterText))
                {
                    foreach (var wsg in AppManager.ToolTypes)
                    {
                        // The chosen rule instance is swapped for a copy in every group, so the
                        // palette keeps its own entry while the original instance is dragged.
                        wsg.RuleSpoofing(rule);
                    }
                    // Appending and then stripping a space changes FilterText twice, so bindings
                    // on it re-evaluate and rebuild the filtered list while the final text stays
                    // the same; assigning the same string would raise no change.
                    wSelector.FilterText += " ";
                    wSelector.FilterText = wSelector.FilterText.Substring(0, wSelector.FilterText.Length - 1);
                }
                else
                {
                    foreach (var wsg in AppManager.ToolTypes)
                    {
                        wsg.RuleSpoofing(rule);
                    }
                }                
                
                rule.BeginDragWidgetRule(element);
                e.Handled = true;
            }
        }

        #endregion
    }
}
