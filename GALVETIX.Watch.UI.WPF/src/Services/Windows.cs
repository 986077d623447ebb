/*
 * Opens the application's secondary windows from one entry point: a caller passes the content, a
 * WindowType value and a non-null key, and a switch turns the type into a title, an optional
 * window factory and a setup lambda. That lambda fixes size, start position, resize mode, topmost
 * state and, for some types, the owner. Every case goes through two generic ShowWindow overloads:
 * the first wraps a plain string title in a Binding, and the second passes everything, including
 * the caller's Closing and Closed handlers and input behaviours, to WindowHelper.Show.
 * ShowServerSettingsWindow adds a Closing handler that can ask about pending alias changes or veto
 * the close, then goes through the same switch. TryCloseWindow closes whatever window hosts a
 * given element.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Interop;
using DevExpress.Xpf.Charts;
using GALVETIX.Controls;
using GALVETIX.Watch.UI.WPF.Controls.About.Wnd;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges;
using System.Drawing.Imaging;

namespace GALVETIX.Watch.UI.WPF.Services
{
    /// <summary>
    /// Static catalogue of window presets with no fields of its own. Each call builds a new setup
    /// lambda and hands it on at once. Beyond the null check, the key is never read here; it is
    /// only passed along to WindowHelper.Show.
    /// </summary>
    public static class Windows
    {
        /// <summary>
        /// Each value selects one preset in ShowTypedWindow. Every value except UNSET has its own
        /// case. A value added here without a matching case reaches the default branch and throws
        /// ArgumentException.
        /// </summary>
        public enum WindowType
        {
            /// <summary>
            /// Has no case in the switch. Because it is the enum's zero value, an uninitialised
            /// WindowType field lands here and ends in ArgumentException rather than a window.
            /// </summary>
            UNSET,
            SERVER_CONNECT,
            BLUEPRTINS_EDIT,
            QuickActions,
            HELP,
            OPTIONS,
            RSSITHRESHOLD,
            FILTERINFO,
            ANALYSIS,
            REPORTS,
            OVERVIEWLEGEND,
            ENGINEERING,
            SERVER_SETTINGS,
            DETECTED_RULS,
            SLA,
            UM_EDIT_ACCOUNT,
            UM_SHOW_ACCOUNT,
            UM_ADD_ACCOUNT,
            UM_SHOW_BAN_ACCOUNT,
            EMAIL_GROUPS,
            PRESETS,
            EMAIL_SETTINGS,
            ADD_RULE,
            EDIT_INCIDENT,
            WORKFLOW_INCIDENT,
            EMAIL_INPUT,
            MAP_MANAGE_MAPS,
            MAP_EDIT_MAP,
            MAP_DOWNLOAD_TILES,
            MAP_COLOR_PICKER,
            INCIDENT,
            MAINTENANCEMODE,
            ADDKEYINFO,
            ADDCALLPARTY,
            PNRANGESETTINS_COLORPICKER,
        }

        /// <summary>
        /// Public entry point. It rejects a null key before any window is built, then defers to the
        /// switch. Owner, closing, closed and title are only used by the cases that read them. For
        /// example, a title passed with HELP is ignored, and an owner passed with OPTIONS is never
        /// assigned to the window.
        /// </summary>
        public static void ShowWindow(object content, Windows.WindowType type, object key,
            Window owner, CancelEventHandler closing = null, EventHandler closed = null, BindingBase title = null, params WindowInputBehaviour[] items)
        {
            if(key == null)
            {
                // Thrown without a message, so a null key surfaces only as the exception type
                // InvalidOperationException, not ArgumentNullException.
                throw new InvalidOperationException();
            }
            ShowTypedWindow(content, type, key, owner, closing, closed, title, items);
        }

        /// <summary>
        /// Maps a WindowType to its title source, factory and prepare lambda. Titles come from
        /// fixed resource text, the assembly version, or bindings from ProvideBinding() on the
        /// binding helper classes. The caller's title argument is used only by EMAIL_GROUPS,
        /// EMAIL_INPUT, PRESETS, EDIT_INCIDENT, WORKFLOW_INCIDENT, the MAP_ types,
        /// PNRANGESETTINS_COLORPICKER, ADDKEYINFO and ADDCALLPARTY. Each lambda captures owner from
        /// this call, so Owner is set only where a case assigns it.
        /// </summary>
        private static void ShowTypedWindow(object content, Windows.WindowType type, object key, Window owner,
            CancelEventHandler closing = null, EventHandler closed = null, BindingBase title = null, params WindowInputBehaviour[] items)
        {
            switch (type)
            {
                case WindowType.SERVER_CONNECT:
                    // The title is the executing assembly's four-part version number as text.
                    // Because it is a string, it takes the overload that wraps it in a Binding.
                    ShowWindow<CustomWindow>(content, Assembly.GetExecutingAssembly().GetName().Version.ToString(), key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            // WidthAndHeight lets the content decide the window size, which is why
                            // no Width or Height is set here. CenterOwner depends on the Owner
                            // assigned a few lines below.
                            x.SizeToContent = SizeToContent.WidthAndHeight;
                            x.ResizeMode = ResizeMode.NoResize;
                            x.ShowActivated = true;
                            x.Topmost = false;
                            x.Owner = owner;
                            // Zero border on all four sides. This is the only case that changes
                            // BorderThickness.
                            x.BorderThickness = new Thickness(0, 0, 0, 0);
                        }, closing, closed, items);
                    break;
                case WindowType.BLUEPRTINS_EDIT:
                    ShowWindow<CustomWindow>(content, Resources.txtVisualTree, key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            // Fixed 400 by 500 starting size. ResizeMode is not touched here, so
                            // the CustomWindow default decides whether the user can change it.
                            x.Width = 400;
                            x.Height = 500;
                        }, closing, closed, items);
                    break;
                case WindowType.QuickActions:
                    ShowWindow<CustomWindow>(content, Resources.txtCommands, key,
                        () => new CustomWindow(), x =>
                        {
                            // Centred on screen with no Owner and no size set, so the window keeps
                            // the CustomWindow defaults apart from being non-resizable.
                            x.WindowStartupLocation = WindowStartupLocation.CenterScreen;                            
                            x.ResizeMode = ResizeMode.NoResize;                            
                        }, closing, closed, items);
                    break;
                case WindowType.HELP:
                    // Builds an AboutWindow instead of a CustomWindow and passes a null factory,
                    // unlike most cases, which pass () => new CustomWindow(). How a null factory
                    // is handled is decided inside WindowHelper.Show.
                    Windows.ShowWindow<AboutWindow>(content, new txt_Help().ProvideBinding(), key,
                        null, x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            x.ShowFullScreenButton = false;
                            x.ShowMinimizeButton = false;


                            // Setting MinWidth, Width and MaxWidth to the same value pins the
                            // width at 800. The height block below does the same at 534. With
                            // SizeToContent.Manual, the window cannot change size in either
                            // direction even though ResizeMode is left alone.
                            x.MinWidth = 800;
                            x.Width = 800;
                            x.MaxWidth = 800;

                            x.MinHeight = 534;
                            x.Height = 534;
                            x.MaxHeight = 534;
                            x.SizeToContent = SizeToContent.Manual;                            
                            // Topmost keeps the help window above other windows. Only HELP,
                            // FILTERINFO and OVERVIEWLEGEND set it to true.
                            x.Topmost = true;
                        }, closing, closed, items);
                    break;
                case WindowType.OPTIONS:
                    // Like HELP, this case passes a null factory. It also never assigns the owner
                    // argument, so the window starts centred on screen rather than on the caller.
                    Windows.ShowWindow<CustomWindow>(content, new txtSettings().ProvideBinding(), key,
                        null, x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            x.MinWidth = 740;
                            x.MinHeight = 480;
                            // Starts at 1366 by 720, and the 740 by 480 minimum limits how far the
                            // user can shrink it. SERVER_SETTINGS repeats these numbers and the
                            // acrylic flag, so changes to one usually belong in both.
                            x.Width = 1366;
                            x.Height = 720;
                            x.SizeToContent = SizeToContent.Manual;
                            x.EnableAcrylic = true;
                            x.Topmost = false;
                            // The HwndSource exists only once the native window handle has been
                            // created, which is what SourceInitialized signals. Looking it up
                            // directly in the prepare lambda would find no source yet. The handler
                            // switches only this window to software rendering and leaves other
                            // windows as they are.
                            x.SourceInitialized += (sender, args) =>
                            {
                                var source = PresentationSource.FromVisual(x) as HwndSource;
                                // If the window is not hosted in an HwndSource, or has no
                                // composition target, the handler does nothing and the window
                                // keeps its default render mode.
                                if (source != null && source.CompositionTarget != null)
                                {
                                    source.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                                }
                            };
                        }, closing, closed, items);
                    break;
                case WindowType.RSSITHRESHOLD:
                    ShowWindow<CustomWindow>(content, Resources.Header_RssiLevels, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 600;
                                // 600 by 337.5 is a 16:9 ratio (600 * 9 / 16 = 337.5). Minimum and
                                // starting size are equal and ResizeMode is NoResize, so this is
                                // the size the window keeps.
                                x.Width = 600;

                                x.MinHeight = 337.5;
                                x.Height = 337.5;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = false;
                            }, closing, closed, items);
                    break;
                case WindowType.FILTERINFO:
                    ShowWindow<CustomWindow>(content, Resources.Header_FilterInfo, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                // 750 by 421.875 is also 16:9 (750 * 9 / 16 = 421.875). The same
                                // pair is the starting size of ANALYSIS, REPORTS and ENGINEERING,
                                // and the minimum of DETECTED_RULS and EMAIL_SETTINGS.
                                x.MinWidth = 750;
                                x.Width = 750;

                                x.MinHeight = 421.875;
                                x.Height = 421.875;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                // Unlike the other resizable 750-wide presets, this one stays
                                // above other windows.
                                x.Topmost = true;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                // Adds 20 units of padding around the content. OVERVIEWLEGEND does
                                // the same. Several later cases set padding to 0, and the rest
                                // leave the CustomWindow default.
                                x.Padding = new Thickness(20);
                            }, closing, closed, items);
                    break;
                case WindowType.ANALYSIS:
                    // For this type, content has to be a BaseAnalysisControl, because its
                    // HeaderText supplies the window title.
                    BaseAnalysisControl baseAnalysisControl = content as BaseAnalysisControl;
                    ShowWindow<CustomWindow>(content, baseAnalysisControl.HeaderText, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 750;
                                x.Width = 750;

                                x.MinHeight = 421.875;
                                x.Height = 421.875;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;

                            }, closing, closed, items);
                    break;
                case WindowType.REPORTS:
                    // For this type, content has to be a BaseReportControl, whose HeaderText
                    // becomes the window title. The size preset matches ANALYSIS exactly.
                    BaseReportControl baseReportControl = content as BaseReportControl;
                    ShowWindow<CustomWindow>(content, baseReportControl.HeaderText, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 750;
                                x.Width = 750;

                                x.MinHeight = 421.875;
                                x.Height = 421.875;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;

                            }, closing, closed, items);
                    break;
                case WindowType.ENGINEERING:
                    // Same 16:9 preset as ANALYSIS and REPORTS; only the title source differs,
                    // here a binding from txt_datailedView.
                    ShowWindow<CustomWindow>(content, new txt_datailedView().ProvideBinding(), key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 750;
                                x.Width = 750;

                                x.MinHeight = 421.875;
                                x.Height = 421.875;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;

                            }, closing, closed, items);
                    break;
                case WindowType.OVERVIEWLEGEND:
                    // Shares the txt_Help title binding with HELP but builds a CustomWindow. It is
                    // a tall, narrow 300 by 690 panel that cannot be resized and stays topmost.
                    ShowWindow<CustomWindow>(content, new txt_Help().ProvideBinding(), key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            x.SizeToContent = SizeToContent.Manual;
                            x.MinWidth = 300;
                            x.Width = 300;

                            x.MinHeight = 690;
                            x.Height = 690;
                            x.ResizeMode = ResizeMode.NoResize;
                            x.ShowActivated = true;
                            x.Topmost = true;
                            x.ShowFullScreenButton = false;
                            x.ShowMinimizeButton = false;
                            x.Padding = new Thickness(20);
                        }, closing, closed, items);
                    break;
                case WindowType.SERVER_SETTINGS:
                    // Same sizes, acrylic flag and software rendering as OPTIONS, but centred on
                    // and owned by the owner argument, with the help button enabled.
                    // ShowServerSettingsWindow passes its type argument through, so its Closing
                    // handler comes with this preset when its caller asks for SERVER_SETTINGS.
                    ShowWindow<CustomWindow>(content, new Cmd_Settings().ProvideBinding(), key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 740;
                                x.MinHeight = 480;
                                x.Width = 1366;
                                x.Height = 720;
                                // The only case that sets IsHelpButtonEnabled.
                                x.IsHelpButtonEnabled = true;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.EnableAcrylic = true;
                                x.Owner = owner;
                                // Same SourceInitialized handler as in OPTIONS. A change to the
                                // render-mode handling has to be made in both places.
                                x.SourceInitialized += (sender, args) =>
                                {
                                    var source = PresentationSource.FromVisual(x) as HwndSource;
                                    if(source != null && source.CompositionTarget != null)
                                    {
                                        source.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
                                    }
                                };
                            }, closing, closed, items);
                    break;
                case WindowType.UM_EDIT_ACCOUNT:
                    // The UM_ account presets share one layout: a fixed 600 by 388 window, not
                    // resizable, centred on and owned by the owner argument. They differ only in
                    // their title bindings.
                    ShowWindow<CustomWindow>(content, new Accs_editAcc().ProvideBinding(), key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            x.SizeToContent = SizeToContent.Manual;
                            x.ResizeMode = ResizeMode.NoResize;
                            x.Width = 600;
                            x.Height = 388;
                            x.ShowActivated = true;
                            x.Topmost = false;
                            x.Owner = owner;

                        }, closing, closed, items);
                    break;
                case WindowType.UM_SHOW_ACCOUNT:
                    ShowWindow<CustomWindow>(content, new Accs_viewAcc().ProvideBinding(), key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            x.SizeToContent = SizeToContent.Manual;
                            x.ResizeMode = ResizeMode.NoResize;
                            x.Width = 600;
                            x.Height = 388;
                            x.ShowActivated = true;
                            x.Topmost = false;
                            x.Owner = owner;

                        }, closing, closed, items);
                    break;
                case WindowType.UM_ADD_ACCOUNT:
                    ShowWindow<CustomWindow>(content, new Accs_AddAcc().ProvideBinding(), key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            x.SizeToContent = SizeToContent.Manual;
                            x.ResizeMode = ResizeMode.NoResize;
                            x.Width = 600;
                            x.Height = 388;                            
                            x.ShowActivated = true;
                            x.Topmost = false;
                            x.Owner = owner;

                        }, closing, closed, items);
                    break;
                case WindowType.UM_SHOW_BAN_ACCOUNT:
                    ShowWindow<CustomWindow>(content, new Accs_DisableAccount().ProvideBinding(), key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                            x.SizeToContent = SizeToContent.Manual;
                            x.ResizeMode = ResizeMode.NoResize;
                            // The ban dialog is slightly smaller than the other account windows,
                            // at 588 by 380, and otherwise matches them.
                            x.Width = 588;
                            x.Height = 380;                            
                            x.ShowActivated = true;
                            x.Topmost = false;
                            x.Owner = owner;

                        }, closing, closed, items);
                    break;
                case WindowType.DETECTED_RULS:
                    // Starts at 1200 by 675, which is 16:9 (1200 * 9 / 16 = 675), and can shrink
                    // to the smaller 16:9 pair of 750 by 421.875. It is owned by the caller's
                    // window.
                    ShowWindow<CustomWindow>(content, Resources.Header_DetectionRules, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 750;
                                x.Width = 1200;

                                x.MinHeight = 421.875;
                                x.Height = 675;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.EMAIL_SETTINGS:
                    // Identical to DETECTED_RULS apart from the title, so both presets need
                    // changing together if the sizing changes.
                    ShowWindow<CustomWindow>(content, Resources.Header_EmailSettings, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 750;
                                x.Width = 1200;

                                x.MinHeight = 421.875;
                                x.Height = 675;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.EMAIL_GROUPS:
                    // Takes the caller's title argument unchanged, including null. Like HELP and
                    // OPTIONS, it passes a null factory instead of () => new CustomWindow().
                    ShowWindow<CustomWindow>(content, title, key,
                            null, x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                // The minimum equals the starting size and the window is NoResize,
                                // so it stays at 476 by 515.
                                x.MinWidth = 476 ;
                                x.MinHeight = 515;
                                x.Width = 476;
                                x.Height = 515;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = false;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.EMAIL_INPUT:
                    // Same 476 width as EMAIL_GROUPS, but only 221 high. It is fixed in size,
                    // owned by the caller's window, and titled by the caller.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 476;                                
                                x.MinHeight = 221;
                                x.Width = 476;
                                x.Height = 221;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = false;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.SLA:
                    // No minimum is set, but NoResize keeps the window at its 884 by 589 starting
                    // size.
                    ShowWindow<CustomWindow>(content, Resources.Header_SLA, key,
                                () => new CustomWindow(), x =>
                                {
                                    x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                    x.SizeToContent = SizeToContent.Manual;
                                    x.Width = 884;
                                    x.Height = 589;
                                    x.ResizeMode = ResizeMode.NoResize;
                                    x.ShowActivated = true;
                                    x.Topmost = false;
                                    x.ShowFullScreenButton = false;
                                    x.ShowMinimizeButton = false;
                                    x.Owner = owner;

                                }, closing, closed, items);
                    break;
                case WindowType.INCIDENT:
                    // The minimum of 884 by 589 matches the fixed SLA size, and the window starts
                    // larger at 1015 by 676. CanResizeWithGrip adds a resize grip to the normal
                    // resize border.
                    ShowWindow<CustomWindow>(content, Resources.Header_Incident, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 884;
                                x.MinHeight = 589;
                                x.Width = 1015;
                                x.Height = 676;
                                x.ResizeMode = ResizeMode.CanResizeWithGrip;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.MAINTENANCEMODE:
                    // A small fixed 477 by 317 window owned by the caller's window, with the
                    // full-screen and minimise buttons hidden.
                    ShowWindow<CustomWindow>(content, Resources.Header_MaintenanceMode, key,
                                () => new CustomWindow(), x =>
                                {
                                    x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                    x.SizeToContent = SizeToContent.Manual;
                                    x.MinWidth = 477;
                                    x.MinHeight = 317;
                                    x.Width = 477;
                                    x.Height = 317;
                                    x.ResizeMode = ResizeMode.NoResize;
                                    x.ShowActivated = true;
                                    x.Topmost = false;
                                    x.ShowFullScreenButton = false;
                                    x.ShowMinimizeButton = false;
                                    x.Owner = owner;

                                }, closing, closed, items);
                    break;
                case WindowType.ADD_RULE:
                    // The minimum of 1015 by 676 is two units smaller in each direction than the
                    // 1017 by 678 starting size. It matches the starting size of INCIDENT.
                    ShowWindow<CustomWindow>(content, Resources.Header_AddNewRule, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 1015;
                                x.MinHeight = 676;
                                x.Width = 1017;
                                x.Height = 678;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.PRESETS:
                    // A fixed 476 by 577 window titled by the caller and owned by the caller's
                    // window.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 476; 
                                x.Width = 476;
                                x.MinHeight = 577;
                                x.Height = 577;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = false;
                                x.Owner = owner;
                            }, closing, closed, items);
                    break;
                case WindowType.EDIT_INCIDENT:
                    // Titled by the caller but never owned, so it starts centred on screen
                    // whatever owner was passed. Because the minimum equals the starting size, a
                    // resizable window of 476 by 460 can only grow.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 476;
                                x.MinHeight = 460;
                                x.Width = 476;
                                x.Height = 460;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                // Same pattern as EDIT_INCIDENT with a 357 height: not owned, resizable, and only
                // able to grow past its starting size.
                case WindowType.WORKFLOW_INCIDENT:
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen; 
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 476;
                                x.MinHeight = 357;
                                x.Width = 476;
                                x.Height = 357;
                                x.ResizeMode = ResizeMode.CanResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.MAP_MANAGE_MAPS:
                    // Minimum equals starting size and ResizeMode is NoResize, so the window stays
                    // at 1114 by 720. The minimise button is shown while the full-screen button is
                    // hidden.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 1114;
                                x.MinHeight = 720;
                                x.Width = 1114;
                                x.Height = 720;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = true;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.MAP_EDIT_MAP:
                    // Uses the SLA dimensions of 884 by 589 with no minimum. NoResize holds that
                    // size, and the window is not owned.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.Width = 884;
                                x.Height = 589;                                
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = true;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.MAP_DOWNLOAD_TILES:
                    // Starts at 720 by 405, which is 16:9, with a 530 by 370 minimum. ResizeMode
                    // is not set, so the CustomWindow default decides whether the user can ever
                    // reach that minimum.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.Width = 720;
                                x.Height = 405;
                                x.MinWidth = 530;
                                x.MinHeight = 370;
                                x.SizeToContent = SizeToContent.Manual;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = true;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.MAP_COLOR_PICKER:
                    // Sizes itself to the colour picker content and cannot be resized.
                    // PNRANGESETTINS_COLORPICKER uses an identical setup.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;                            
                                x.SizeToContent = SizeToContent.WidthAndHeight;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = false;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.PNRANGESETTINS_COLORPICKER:
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                // Identical to MAP_COLOR_PICKER, so both presets need changing
                                // together if the picker layout changes.
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.WidthAndHeight;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.ShowFullScreenButton = false;
                                x.ShowMinimizeButton = false;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.ADDKEYINFO:
                    // Fixed at 653 by 339 and owned by the caller's window. The full-screen and
                    // minimise buttons are shown even though ResizeMode is NoResize.
                    ShowWindow<CustomWindow>(content, title, key,
                            () => new CustomWindow(), x =>
                            {
                                x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                                x.SizeToContent = SizeToContent.Manual;
                                x.MinWidth = 653;
                                x.MinHeight = 339;
                                x.Width = 653;
                                x.Height = 339;
                                x.ResizeMode = ResizeMode.NoResize;
                                x.ShowActivated = true;
                                x.Topmost = false;
                                x.Owner = owner;
                                x.ShowFullScreenButton = true;
                                x.ShowMinimizeButton = true;
                                x.Padding = new Thickness(0);
                            }, closing, closed, items);
                    break;
                case WindowType.ADDCALLPARTY:
                    // The same setup as ADDKEYINFO at a smaller, fixed 400 by 206.
                    ShowWindow<CustomWindow>(content, title, key,
                        () => new CustomWindow(), x =>
                        {
                            x.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                            x.SizeToContent = SizeToContent.Manual;
                            x.MinWidth = 400;
                            x.MinHeight = 206;
                            x.Width = 400;
                            x.Height = 206;
                            x.ResizeMode = ResizeMode.NoResize;
                            x.ShowActivated = true;
                            x.Topmost = false;
                            x.Owner = owner;
                            x.ShowFullScreenButton = true;
                            x.ShowMinimizeButton = true;
                            x.Padding = new Thickness(0);
                        }, closing, closed, items);
                    break;
                default:
                    // Reached by UNSET and by any integer cast to WindowType that has no case
                    // above. No window is created in that case.
                    throw new ArgumentException();
            }
        }

        /// <summary>
        /// String-title overload. It wraps the text in a Binding whose Source is the string.
        /// Because the Binding has no Path, the bound value is the source object itself, so the
        /// window sees the plain text. A null string gives a Binding with a null Source.
        /// </summary>
        private static void ShowWindow<T>(object content, string title, object key, Func<T> f = null, Action<T> prepare = null, CancelEventHandler closing = null, EventHandler closed = null, params WindowInputBehaviour[] items) where T : Window, new()
        {
            ShowWindow<T>(content, new Binding() { Source = title }, key, f, prepare, closing, closed, items);
        }

        /// <summary>
        /// Final step shared by every case. It forwards every argument unchanged to
        /// WindowHelper.Show. The constraint T : Window, new() allows the generic helper to create
        /// T when no factory is given.
        /// </summary>
        private static void ShowWindow<T>(object content, BindingBase title, object key, Func<T> f = null, Action<T> prepare = null, CancelEventHandler closing = null, EventHandler closed = null, params WindowInputBehaviour[] items) where T : Window, new()
        {
            WindowHelper.Show<T>(content, title, key, f, prepare, closing, closed, items);
        }

        /// <summary>
        /// Opens the server settings content with a Closing handler that guards pending changes on
        /// the Aliases and Ranges pages. This method calls ShowTypedWindow directly, bypassing the
        /// public ShowWindow, so it repeats the null-key check itself.
        /// </summary>
        public static void ShowServerSettingsWindow(ServerSettingsControl serverSettings, Windows.WindowType type, object key, 
            Window owner)
        {
            // Checked before the handler is built, so a null key fails with
            // InvalidOperationException before any window exists.
            if (key == null)
            {
                throw new InvalidOperationException();
            }

            // The lambda is marked async but contains no await, so its whole body runs
            // synchronously inside the Closing event. That is why setting args.Cancel still takes
            // effect. Adding an await before those assignments would let the window close before
            // the decision is made.
            CancelEventHandler closing = async (sender, args) =>
            {
                // Any sender that is not a Window skips both checks, and the close goes ahead.
                if(!(sender is Window))
                {
                    return;
                }

                // Short-circuit order matters. The Aliases control is looked up only when the
                // Aliases page is selected, and the prompt appears only when ApplyCmd reports it
                // can execute.
                if (serverSettings.SelectedSetting == serverSettings.AliasesItem &&
                    serverSettings.Hamburger.TryGetAliasesControl(out AliasesControl control) && control.ApplyCmd.CanExecute(null))
                {
                    // The question box is parented to the window that hosts serverSettings. Its
                    // bool? result is true for Yes, false for No and null for Cancel.
                    bool? result = YesNoCancelMessageBox.ShowYesNoCancelQuestion(
                         Window.GetWindow(serverSettings),
                         new txt_ApplyChanges().ProvideBinding(), new txt_ApplyChanges_DescOnClose().ProvideBinding(),
                         MessageBoxWindowType.Error);
                    // Yes runs the apply command and lets the close continue.
                    if(result == true)
                    {
                        control.ApplyCmd.Execute(null);
                    }
                    // Cancel vetoes the close. No falls through, so the window closes without
                    // applying the alias changes.
                    if(result == null)
                    {
                        args.Cancel = true;
                    }
                }

                // A separate check from the Aliases one. It runs whether or not the Aliases block
                // has already set Cancel.
                if(serverSettings.SelectedSetting == serverSettings.RangesItem &&
                    serverSettings.Hamburger.TryGetRangesControl(out RangesControl rangesControl))
                {
                    // Only a null result from CanApplyAllChanges(true) keeps the window open; true
                    // and false both let the close proceed.
                    bool? result = rangesControl.CanApplyAllChanges(true);
                    if(result == null)
                    {
                        args.Cancel = true;
                    }
                }
            };

            // Passes no Closed handler and a null title; for SERVER_SETTINGS this does not matter
            // because that case supplies its own Cmd_Settings title. OnEscClose is the only input
            // behaviour given.
            Windows.ShowTypedWindow(serverSettings, type, key, owner, closing, null, null, WindowInputBehaviour.OnEscClose);
        }

        /// <summary>
        /// Extension method that closes the window containing the given element, from any element
        /// inside it.
        /// </summary>
        public static void TryCloseWindow(this DependencyObject obj)
        {
            // Window.GetWindow returns null when the element is not hosted in a window. The
            // null-conditional call then does nothing, so no exception is raised.
            Window window = Window.GetWindow(obj);
            // Close raises Closing first, so a handler such as the one from
            // ShowServerSettingsWindow can still keep the window open.
            window?.Close();
        }
    }

}
