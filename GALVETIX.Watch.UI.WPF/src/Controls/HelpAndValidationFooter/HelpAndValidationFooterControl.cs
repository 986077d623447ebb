/*
 * Defines a templated WPF control that exposes a message kind, a text and a delimiter flag as
 * dependency properties. A style or template binds to these, and data binding or XAML sets them.
 * The class has no behaviour of its own, so its appearance comes from the control template applied
 * to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.HelpAndValidationFooter
{
    public class HelpAndValidationFooterControl : Control
    {
        /// <summary>
        /// Initializes a new instance of the HelpAndValidationFooterControl class.
        /// </summary>
        public HelpAndValidationFooterControl()
        {
        }

        /// <summary>
        /// Identifies the MessageType dependency property.
        /// </summary>
        public static readonly DependencyProperty MessageTypeProperty = DependencyProperty.Register(
            nameof(MessageType),
            typeof(MessageType),
            typeof(HelpAndValidationFooterControl),
            new PropertyMetadata(MessageType.Help));

        /// <summary>
        /// When no value is set, this returns MessageType.Help, the default registered in the
        /// metadata above.
        /// </summary>
        public MessageType MessageType
        {
            get => (MessageType) GetValue(MessageTypeProperty);
            set => SetValue(MessageTypeProperty, value);
        }


        /// <summary>
        /// The metadata gives no default, so Text is null until it is set, and templates binding to
        /// it must cope with null.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(nameof(Text), typeof(String), typeof(HelpAndValidationFooterControl),
            new PropertyMetadata( ));

        public String Text
        {
            get => (String) GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The delimiter is hidden by default because the registered default is false.
        /// </summary>
        public static readonly DependencyProperty IsDelimiterVisibleProperty =
            DependencyProperty.Register(nameof(IsDelimiterVisible), typeof(Boolean),
                typeof(HelpAndValidationFooterControl),
                new PropertyMetadata(false));

        public Boolean IsDelimiterVisible
        {
            get => (Boolean) GetValue(IsDelimiterVisibleProperty);
            set => SetValue(IsDelimiterVisibleProperty, value);
        }
    }
}
