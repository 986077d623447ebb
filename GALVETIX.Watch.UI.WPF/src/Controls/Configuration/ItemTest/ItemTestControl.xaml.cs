/*
 * A WPF control shows a tree of result paragraphs and offers two commands: one copies the tree as
 * indented plain text to the clipboard, and one closes the window that hosts the control. Each
 * Paragraph holds a header, an optional error, key/value items and child paragraphs. Its Dump
 * method walks this tree recursively and indents each level by one more space; ImportParagraph
 * overrides that layout, and KvpItem writes each single line. KeyPanel lays out its children left
 * to right. SharedGridSizeConverter is used from markup and turns a bound number into either a
 * shared-size group name or the next index.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Configuration.ItemTest
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Markup;
    using GALVETIX.Watch.Objects.Rest.Data.Parts;
    using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
    using GALVETIX.Watch.UI.WPF.Properties;
    using GALVETIX.Watch.UI.WPF.Properties.Bindings;

    public class ItemTestControl : Control
    {
        public static readonly DependencyProperty IsLoadingProperty = DependencyProperty.Register( "IsLoading",
            typeof( bool ),
            typeof( ItemTestControl ),
            new PropertyMetadata( false ) );

        /// <summary>
        /// The default value is null. A null list and an empty list both disable the copy command
        /// through its can-execute check.
        /// </summary>
        public static readonly DependencyProperty ParagraphsProperty = DependencyProperty.Register( nameof( Paragraphs ),
            typeof( List<Paragraph> ),
            typeof( ItemTestControl ),
            new PropertyMetadata() );

        public static readonly DependencyProperty OkCmdProperty = DependencyProperty.Register( nameof( OkCmd ),
            typeof( ICommand ),
            typeof( ItemTestControl ),
            new PropertyMetadata() );

        public static readonly DependencyProperty CopyToClipboardCmdProperty =
            DependencyProperty.Register( nameof( CopyToClipboardCmd ),  
                typeof( ICommand ),
                typeof( ItemTestControl ),
                new PropertyMetadata() );

        public ItemTestControl()
        {
            // The text is built by dumping each top-level paragraph at indent 0, so nested levels
            // start at one space. The text is placed on the clipboard, and then an information
            // dialog is shown, owned by the window that contains this control.
            CopyToClipboardCmd = Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd( o =>
                                                                                               {
                                                                                                   var sb = new System.Text.StringBuilder();
                                                                                                   foreach(var item in Paragraphs)
                                                                                                   {
                                                                                                       item.Dump( sb, 0 );
                                                                                                   }
                                                                                                   System.Windows.Clipboard.SetText( sb.ToString() );
                                                                                                   MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this), new CopiedToClipboard_header().ProvideBinding(), new CopiedToClipboard_message().ProvideBinding(), MessageBoxWindowType.Information );
                                                                                               }, o => Paragraphs?.Count > 0 );

            // Window.GetWindow returns null when the control is not inside a window, and the
            // null-conditional call then does nothing.
            OkCmd = Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(o => Window.GetWindow( this )?.Close());
        }

        /// <summary>
        /// IconType, Header and SubHeader are plain auto-properties, not dependency properties.
        /// They raise no change notification, so bindings do not see a value that changes after
        /// they have read it.
        /// </summary>
        public IconType IconType
        {
            get;
            set;
        }

        public string Header
        {
            get;
            set;
        }

        public string SubHeader
        {
            get;
            set;
        }

        public bool IsLoading
        {
            get => ( bool )GetValue( IsLoadingProperty );
            set => SetValue( IsLoadingProperty, value );
        }

        public List<Paragraph> Paragraphs
        {
            get => ( List<Paragraph> )GetValue( ParagraphsProperty );
            set => SetValue( ParagraphsProperty, value );
        }

        public ICommand OkCmd
        {
            get => ( ICommand )GetValue( OkCmdProperty );
            set => SetValue( OkCmdProperty, value );
        }

        public ICommand CopyToClipboardCmd
        {
            get => ( ICommand )GetValue( CopyToClipboardCmdProperty );
            set => SetValue( CopyToClipboardCmdProperty, value );
        }
    }

    /// <summary>
    /// Each property setter goes through SetField, so PropertyChanged fires only when the value
    /// actually changes.
    /// </summary>
    public class Paragraph
        : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Children starts as an empty list, while Items starts as null, so Dump has to handle both
        /// cases.
        /// </summary>
        private List<Paragraph> m_children = new List<Paragraph>();

        public Paragraph()
        {
        }

        public Paragraph( string header, bool disabled = false )
        {
            Header = header;
            Disabled = disabled;
        }

        private string m_header;
        public string Header
        {
            get => m_header;
            set => SetField( ref m_header, value );
        }
        private bool m_disabled;

        public bool Disabled
        {
            get => m_disabled;
            set => SetField( ref m_disabled, value );
        }

        private string m_error;

        public string Error
        {
            get => m_error;
            set => SetField( ref m_error, value );
        }

        private List<KvpItem> m_items;

        public List<KvpItem> Items
        {
            get => m_items;
            set => SetField( ref m_items, value );
        }

        public List<Paragraph> Children
        {
            get => m_children;
            set => SetField( ref m_children, value );
        }

        /// <summary>
        /// Trace for indent 2, Header "Net", not disabled, one item ("Port", 80): the output is "
        /// Net", then "   Port: 80". The header is written without a line break, so the disabled
        /// suffix or a bare line break ends it. A blank header still ends its line, with the
        /// disabled text starting at column 0.
        /// </summary>
        public virtual void Dump( System.Text.StringBuilder sb, int indent = 0 )
        {
            string spc = new string(' ', indent );
            if( !string.IsNullOrWhiteSpace( Header ) )
            {
                sb.Append( spc + Header );
            }
            if ( Disabled )
            {
                sb.AppendLine(" " + Resources.SystemDisabled );
            }
            else
            {
                sb.AppendLine();
            }

            if( !string.IsNullOrWhiteSpace( Error ) )
            {
                sb.AppendLine( spc + Error );
            }

            // Items are written one level deeper than the header.
            if( Items != null )
            {
                foreach (var item in Items)
                {
                    item.Dump( sb, indent + 1 );
                }
            }
            if(Children != null)
            {
                // This blank line is written whenever Children is non-null, which includes the
                // default empty list. Every paragraph whose Children is not set to null therefore
                // ends its header block with a blank line.
                sb.AppendLine();
                foreach (var paragraph in Children)
                {
                    paragraph.Dump(sb, indent + 1 );
                    // Paragraph does not override equality, so this is a reference comparison. If
                    // the last instance also appears earlier in the list, that earlier entry is
                    // followed by a blank line instead of a separator.
                    if( !(paragraph == Children.Last() ) )
                    {
                        // The separator is 50 underscores, shifted one column past this
                        // paragraph's indent.
                        sb.AppendLine( spc + " " + new string( '_', 50 ) );
                    }
                    else
                    {
                        sb.AppendLine();
                    }
                }
            }
        }

        #region property change notify

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Equality uses the default comparer, which for list properties means reference equality.
        /// Changing a list in place, instead of assigning a new one, raises no notification.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

    /// <summary>
    /// This override ignores Header, Disabled and Error. It writes only the items and then the
    /// children, with no blank lines between children.
    /// </summary>
    internal class ImportParagraph : Paragraph
    {
        public override void Dump(System.Text.StringBuilder sb, int indent = 0 )
        {
            string spc = new string( ' ', indent );
            if (Items != null)
            {
                // Separator lines frame the items only when there are two or more. A single item
                // is written without them.
                if(Items.Count > 1)
                {
                    sb.AppendLine( spc + " " + new string( '_', 50 ) );
                }
                foreach (var item in Items)
                {
                    item.Dump( sb, indent + 1 );
                }
                if (Items.Count > 1)
                {
                    sb.AppendLine( spc + " " + new string( '_', 50 ) );
                }
            }

            if (Children != null)
            {
                foreach (var paragraph in Children)
                {
                    paragraph.Dump(sb, indent + 1 );
                }
            }
        }
    }

    /// <summary>
    /// IsRed is carried with the data but has no effect on the text produced by Dump.
    /// </summary>
    public class KvpItem
    {
        public KvpItem()
        {
            
        }

        public KvpItem( string key, object value, bool isRed = false, bool disabled = false )
        {
            Key = key;
            Value = value;
            IsRed = isRed;
            Disabled = disabled;
        }
        public string Key { get; set; }
        public object Value { get; set; }

        public bool IsRed { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// Writes one line of the form "Key: Value". For example, indent 1 with key "Port" and
        /// value 80 gives " Port: 80". A null value gives nothing after the colon, and a disabled
        /// item gets the disabled text appended.
        /// </summary>
        public void Dump( System.Text.StringBuilder sb, int indent )
        {
            string spc = new string( ' ', indent );
            sb.AppendLine( $"{spc}{Key}: {Value}{(Disabled?" " + Resources.SystemDisabled:"")}" );
        }
    }

    internal class KeyPanel : Panel
    {
        /// <summary>
        /// Children are measured from last to first, and each is offered only the width left over
        /// by the children after it, so the later children claim space first. For example, with 200
        /// available and desired widths 50 and 120, the last child takes 120 and the first child is
        /// offered 80. The width is the sum of desired widths and the height is the tallest child.
        /// </summary>
        protected override Size MeasureOverride( Size availableSize )
        {
            var avSize = availableSize;
            double width = 0;
            double height = 0;
            for( int i = InternalChildren.Count - 1; i >= 0; i-- )
            {
                InternalChildren[ i ].Measure( avSize );
                width += InternalChildren[i].DesiredSize.Width;
                if( InternalChildren[ i ].DesiredSize.Height > height )
                {
                    height = InternalChildren[ i ].DesiredSize.Height;
                }

                avSize = new Size( avSize.Width - InternalChildren[ i ].DesiredSize.Width, avSize.Height );
            }

            return new Size( width, height );
        }

        /// <summary>
        /// Children are placed left to right at their desired sizes, whatever the final width is.
        /// The reported width is the total of those widths, and the height is the height passed in.
        /// </summary>
        protected override Size ArrangeOverride( Size finalSize )
        {
            double x = 0;
            double y = 0;

            foreach( UIElement item in InternalChildren )
            {
                item.Arrange( new Rect( x, y, item.DesiredSize.Width, item.DesiredSize.Height ) );
                x += item.DesiredSize.Width;
            }

            return new Size( x, finalSize.Height );
        }
    }

    /// <summary>
    /// Used in markup, it returns a OneWay MultiBinding whose only source is Arg. The converter is
    /// this same instance, and GetNext is passed as the converter parameter.
    /// </summary>
    internal class SharedGridSizeConverter : MarkupExtension
        , IValueConverter
        , IMultiValueConverter
    {
        #region conecrete fields

        /// <summary>
        /// The binding is built once per instance on the first ProvideValue call. Later changes to
        /// Arg or GetNext do not reach the cached binding.
        /// </summary>
        private MultiBinding m_resourceMultiBinding;
        #endregion conecrete fields

        #region conecrete properties

        public Binding Arg { get; set; }

        public bool GetNext { get; set; }
        #endregion conecrete properties

        #region base overrides

        public override object ProvideValue( IServiceProvider serviceProvider )
                                            {
            return GetResourceBinding ().ProvideValue( serviceProvider );
        }
        #endregion base overrides

        #region private methods

        private MultiBinding GetResourceBinding()
        {
            if ( m_resourceMultiBinding == null )
            {
                m_resourceMultiBinding = new MultiBinding
                                             {
                                                 Mode = BindingMode.OneWay
                                             };

                if (Arg != null)
                {
                    m_resourceMultiBinding.Bindings.Add(Arg);
                }
                m_resourceMultiBinding.Converter = this;
                m_resourceMultiBinding.ConverterParameter = GetNext;
            }

            return m_resourceMultiBinding;
        }
        #endregion private methods

        #region IValueConverter implementation


        /// <summary>
        /// The value's string form is parsed as an int. For "3", GetNext true returns the int 4 and
        /// false returns the group name "SharedSize_3". A null or unparsable value returns 0 when
        /// GetNext is true and 1 otherwise, so the result may be a number or a string.
        /// </summary>
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if( int.TryParse( value?.ToString(), out var num ) )
            {
                if( ( parameter is bool p1 ) && ( p1 ) )
                {
                    return ++num;
                }
                else
                {
                    return $"SharedSize_{num}";    
                }

            }
            else
            {
                return ( ( parameter is bool p2 ) && ( p2 ) ) ? 0 : 1;
            }

        }

        /// <summary>
        /// Conversion works in one direction only; calling ConvertBack throws.
        /// </summary>
        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }

        #endregion

        #region IMultiValueConverter implementation

        /// <summary>
        /// Only the first bound value is used. With a null or empty values array, the result is
        /// "SharedSize" whatever the parameter is.
        /// </summary>
        public object Convert( object[] values, Type targetType, object parameter, CultureInfo culture )
        {
            return ( ( values != null ) && ( values.Length > 0 ) )
                        ? Convert( values[ 0 ], targetType, parameter, culture )
                        : "SharedSize";
        }

        public object[] ConvertBack( object value, Type[] targetTypes, object parameter, CultureInfo culture )
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
