/*
 * DevExpress password editor that loads its own XAML resources and offers an optional clear
 * command and header. It also keeps the inner PasswordBox's caret and selection brushes in step
 * with the current global theme. Brushes are refreshed when the control or its inner editor loads,
 * and whenever the global theme changes. The theme subscription is made in the constructor and
 * removed when the control unloads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Common.WPF.Helpers;
using DevExpress.Xpf.Editors;

namespace GALVETIX.Controls.DevExpress.CustomControls.PasswordBoxEdit
{
    /// <inheritdoc />
    /// 已知问题：不能直接修改样式以实现跨平台切换，因为页面加载时（InitializeComponent方法）多个自定义控件默认都未加载
    /// 当InitializeComponent方法执行完成时，程序不知道控件是否可见，因此不能调用VisualHelper.FindAncestor方式来确定所在父级容器，从而进行样式的切换
    /// 当修改了控件默认样式读取失败时，会再默认加载控件模板，就会报样式读取失败的错误
    public class NSPasswordBoxEdit : global::DevExpress.Xpf.Editors.PasswordBoxEdit
    {
        #region Constructor
        public NSPasswordBoxEdit()
        {
            // Validation runs on each text input rather than only when editing ends.
            ValidateOnTextInput = true;
            
            ClearCmd = CommandHelper.Instance.NewCmd(OnClearCmd, CanClearCmd);

            //加载模板
            UiResourceLoader.InitDxControl(new UiResources(), this, new UiResourcesForPasswordBoxEdit());

            // The same handler is hooked to the control and, when it already exists at
            // construction, to the inner editor, so brushes are applied whichever of the two
            // loads.
            Loaded += EditCoreOnLoaded;
            if (EditCore != null)
            {
                EditCore.Loaded += EditCoreOnLoaded;
            }

            GlobalThemeHelper.Instance.ThemeChanged += InstanceOnThemeChanged;
            // Unsubscribing on unload means the global theme helper no longer calls into this
            // control.
            Unloaded += (sender, args) =>
            {
                GlobalThemeHelper.Instance.ThemeChanged -= InstanceOnThemeChanged;
            };
        }

        private void InstanceOnThemeChanged()
        {
            UpdateCaretBrushColor();
        }
        
        private void EditCoreOnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateCaretBrushColor();
            var scrollViewer = VisualHelper.FindChild<ScrollViewer>(this);
            if (scrollViewer != null)
            {
                // Forces the inner ScrollViewer to full opacity once loaded.
                scrollViewer.Opacity = 1;
            }
        }

        private void UpdateCaretBrushColor()
        {
            // Only a WPF PasswordBox inner editor is styled; any other editor type, or none yet,
            // is skipped.
            var edit = EditCore as System.Windows.Controls.PasswordBox;
            if (edit == null)
            {
                return;
            }
            var setting = GlobalThemeHelper.FindThemeCore(GlobalThemeHelper.Instance.SelectedThemeType);
            // Resources are read from the currently selected theme; a resource that is missing or
            // not a SolidColorBrush yields null.
            edit.CaretBrush = setting.GetResource("TEXT_BOX_Foreground") as System.Windows.Media.SolidColorBrush;
            edit.SelectionBrush = setting.GetResource("TEXT_BOX_SelectionBrush") as System.Windows.Media.SolidColorBrush;
            // Full opacity draws the themed selection brush solid rather than semi-transparent.
            edit.SelectionOpacity = 1;
        }
        #endregion

        #region Public Properties

        public static readonly DependencyProperty ShowClearBtnProperty = DependencyProperty.Register(
            "ShowClearBtn", typeof (bool), typeof (NSPasswordBoxEdit), new PropertyMetadata(default(bool)));

        public bool ShowClearBtn
        {
            get { return (bool)GetValue(ShowClearBtnProperty); }
            set { SetValue(ShowClearBtnProperty, value); }
        }
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register(
            "HeaderText", typeof(string), typeof(NSPasswordBoxEdit), new PropertyMetadata(default(string)));

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public static readonly DependencyProperty HeaderPositionProperty = DependencyProperty.Register(
           "HeaderPosition", typeof(Dock), typeof(NSPasswordBoxEdit), new PropertyMetadata(Dock.Right));

        public Dock HeaderPosition
        {
            get { return (Dock)GetValue(HeaderPositionProperty); }
            set { SetValue(HeaderPositionProperty, value); }
        }
        public static readonly DependencyProperty ClearCmdProperty = DependencyProperty.Register(
            "ClearCmd", typeof(ICommand), typeof(NSPasswordBoxEdit), new PropertyMetadata(default(ICommand)));

        public ICommand ClearCmd
        {
            get { return (ICommand)GetValue(ClearCmdProperty); }
            set { SetValue(ClearCmdProperty, value); }
        }

        /// <summary>
        /// Clearing is allowed only for non-blank values that are not numeric zero: "abc" and "5"
        /// enable it, while "", "  " and "0.0" do not.
        /// </summary>
        private bool CanClearCmd(object obj)
        {
            return EditValue != null && !string.IsNullOrWhiteSpace(EditValue.ToString()) && (!double.TryParse(EditValue.ToString(), out var result) || result != 0);
        }

        private void OnClearCmd(object obj)
        { 
            // SetCurrentValue clears the value without replacing any binding set on EditValue.
            SetCurrentValue(EditValueProperty, null);
        }
        #endregion
    }
}
