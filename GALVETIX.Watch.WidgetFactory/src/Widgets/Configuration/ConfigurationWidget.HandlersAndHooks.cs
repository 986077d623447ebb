/*
 * Releases the configuration editor, steers the server settings screen to a tab, and builds the
 * test-connection action. TrySaveAndReleaseConfiguration saves, stops editing and detaches the
 * widget from default-network and mediator server events. The two static Select…WhenLoaded
 * handlers keep re-subscribing to Loaded or ContentRendered until the settings hamburger's
 * navigation frame holds an AliasesControl, then pick a tab on it. OpenTestProcessing sends the
 * node's config to the default network's first server, shows the test window with the pending
 * request, and updates the widget's HealthRuntimeResults cache on completion. The AfterAdd fields
 * are replaceable static hooks whose default bodies do nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Controls.Configuration.ItemTest;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using DevExpress.Xpf.WindowsUI;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases;
using System.Windows.Controls;
using DevExpress.XtraPrinting;
using GALVETIX.Watch.UI.WPF.Helpers;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
	public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
	{
       
        #region Events handlers

        /// <summary>
        /// Returns true only when the widget has been released. In silent mode the release always
        /// happens; otherwise it depends on OnSaveCmd(false) returning true. Either way StopEditCmd
        /// runs only if CanExecute allows it, and the cast assumes that command implements
        /// IAsyncCommand.
        /// </summary>
        public async Task<bool> TrySaveAndReleaseConfiguration(bool silent)
        {
            var result = false;
            if (silent)
            {
                // The save result is ignored here, so a failed save still releases the editor.
                await OnSaveCmd(null);

                // The silent path passes null to StopEditCmd while the interactive path passes
                // true, so the command can tell the two apart.
                if (this.StopEditCmd.CanExecute(null))
                    await ((IAsyncCommand) this.StopEditCmd).ExecuteAsync(null);

                // Detaching these handlers stops the released widget from reacting to
                // default-network changes and to server connect, disconnect and remove events. The
                // handler references must be the same ones that were registered.
                Envr.DefaultNetwork.Changed -= DefaultNetworkChanged;
                Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
                Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
                Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
                result = true;
            }
            else
            {
                // When the save reports false, editing stays active, all handlers stay attached
                // and the method returns false.
                if (await OnSaveCmd(false))
                {
                    if (this.StopEditCmd.CanExecute(null))
                        await ((IAsyncCommand) this.StopEditCmd).ExecuteAsync(true);

                    Envr.DefaultNetwork.Changed -= DefaultNetworkChanged;
                    Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
                    Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerDisconnected, OnServerDisconnected);
                    Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerRemoved, OnServerRemoved);
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// May be attached to ServerSettingsControl.Instance.Loaded, to its Hamburger.Loaded or to
        /// the navigation frame's Loaded. Each call first detaches itself from all three, so each
        /// subscription fires once, then either selects the radios tab or re-subscribes one level
        /// deeper to retry.
        /// </summary>
        internal static void SelectRadiosTabWhenLoaded(object sender, RoutedEventArgs e)
        {
            // Removing a freshly created delegate works because delegates for the same static
            // method compare equal. Removing one that was never attached does nothing.
            ServerSettingsControl.Instance.Loaded -= new RoutedEventHandler(SelectRadiosTabWhenLoaded);
            if (ServerSettingsControl.Instance.Hamburger != null)
                ServerSettingsControl.Instance.Hamburger.Loaded -= new RoutedEventHandler(SelectRadiosTabWhenLoaded);
            // The hamburger's content can be missing until it has loaded; that case falls through
            // to the retry at the bottom.
            if (ServerSettingsControl.Instance.Hamburger?.Content != null)
            {
                var navigationFrame =
                    ServerSettingsControl.Instance.Hamburger.Content as NavigationFrame;
                if (navigationFrame != null)
                {
                    navigationFrame.Loaded -= new RoutedEventHandler(SelectRadiosTabWhenLoaded);
                    if (navigationFrame.Content != null)
                    {
                        var aliasesControl = navigationFrame.Content as AliasesControl;
                        if (aliasesControl != null)
                        {
                            aliasesControl.SelectRadiosTab();
                        }
                        else
                        {
                            // The frame is showing some other page, so nothing is selected and no
                            // retry is scheduled.
                            return;
                        }
                    }
                    else
                    {
                        // The frame exists but its page is not there yet, so the selection waits
                        // for ContentRendered. This lambda is not removed here, so it runs on each
                        // later ContentRendered while it stays attached.
                        navigationFrame.ContentRendered +=
                            (object sender1, EventArgs e1) =>
                            {
                                var aliasesControl = navigationFrame.Content as AliasesControl;
                                if (aliasesControl != null)
                                {
                                    aliasesControl.SelectRadiosTab();
                                }
                                else
                                {
                                    return;
                                }
                            };
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                // Hamburger present but empty: try again when it raises Loaded. If Hamburger
                // itself is null, nothing is scheduled.
                if (ServerSettingsControl.Instance.Hamburger != null)
                    ServerSettingsControl.Instance.Hamburger.Loaded += new RoutedEventHandler(SelectRadiosTabWhenLoaded);
            }
        }

        /// <summary>
        /// Same sequence as SelectRadiosTabWhenLoaded, but selects the groups tab; changes to one should be mirrored in
        /// the other.
        /// </summary>
        internal static void SelectGroupsTabWhenLoaded(object sender, RoutedEventArgs e)
        {
            ServerSettingsControl.Instance.Loaded -= new RoutedEventHandler(SelectGroupsTabWhenLoaded);
            if (ServerSettingsControl.Instance.Hamburger != null)
                ServerSettingsControl.Instance.Hamburger.Loaded -= new RoutedEventHandler(SelectGroupsTabWhenLoaded);
            if (ServerSettingsControl.Instance.Hamburger?.Content != null)
            {
                var navigationFrame =
                    ServerSettingsControl.Instance.Hamburger.Content as NavigationFrame;
                if (navigationFrame != null)
                {
                    navigationFrame.Loaded -= new RoutedEventHandler(SelectGroupsTabWhenLoaded);
                    if (navigationFrame.Content != null)
                    {
                        var aliasesControl = navigationFrame.Content as AliasesControl;
                        if (aliasesControl != null)
                        {
                            aliasesControl.SelectGroupsTab();
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // As in the radios variant, this lambda is not removed here and reselects
                        // the groups tab on each ContentRendered while it stays attached.
                        navigationFrame.ContentRendered +=
                            (object sender1, EventArgs e1) =>
                            {
                                var aliasesControl = navigationFrame.Content as AliasesControl;
                                if (aliasesControl != null)
                                {
                                    aliasesControl.SelectGroupsTab();
                                }
                                else
                                {
                                    return;
                                }
                            };
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (ServerSettingsControl.Instance.Hamburger != null)
                    ServerSettingsControl.Instance.Hamburger.Loaded += new RoutedEventHandler(SelectGroupsTabWhenLoaded);
            }
        }

        #endregion

        /// <summary>
        /// Each access returns a new lambda. GetNodeAndWidget resolves the command parameter into a
        /// node and its widget; if either is missing, a completed null task is returned and no
        /// request is sent.
        /// </summary>
        private static Func<object, CancellationToken, Task<object>> OpenTestProcessing => (o, ct) =>
        {
            GetNodeAndWidget( o, out var n, out var wgt );
            if( wgt == null || n == null )
                return Task.FromResult<object>( null );

            // Defaults to ((null, null), null). Only when the parameter is a ((frame, info),
            // widget) tuple is it filled, with the (frame, info) pair first and the widget second.
            var additionalData = default( ((object frame, object info), object) );
            if( o is ValueTuple<( object frame, object info ), ConfigurationWidget> v )
                additionalData = ( v.Item1, v.Item2 );

            // The request always goes to the first server of the default network, and ct is passed
            // on so cancelling the command can cancel the request.
            var task = Envr.DefaultNetwork.FirstServer.Client
                .ExecuteCommandAsync<TestConnectionRequest, TestConnectionResponse>(
                    new TestConnectionRequest
                    {
                        Config = n.Config
                    }, ct );

            // The continuation is scheduled on the synchronization context current when the lambda
            // runs, so the cache and the HealthRuntimeChanged event are touched on the UI thread
            // when the command starts from the UI.
            task.ContinueWith( t =>
            {
                // Faulted and cancelled tasks leave the cached results unchanged.
                if( !t.IsFaulted && !t.IsCanceled )
                {
                    // Only a HealthClientTestResult for a ConfigHealthSystem node affects the
                    // cache. A successful result is stored under that config, a failed one removes
                    // any earlier entry, and HealthRuntimeChanged is raised in both cases.
                    if( t.Result.TestResult is HealthClientTestResult clientTestResult )
                    {
                        if( n.Config is ConfigHealthSystem healthSystem )
                        {
                            if( clientTestResult.Success )
                                wgt.HealthRuntimeResults[healthSystem] = clientTestResult;
                            else
                                wgt.HealthRuntimeResults.Remove( healthSystem );

                            wgt.HealthRuntimeChanged?.Invoke( wgt, clientTestResult );
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext() );

            // The test window opens straight away with the still-running request task, so the
            // window follows the test's progress itself.
            TestWindow.ShowOrActivate( Window.GetWindow( wgt ), n.IconType, n.Name, n.Config, additionalData, task );
            // The command completes at once without awaiting the request, so the test keeps
            // running after the command has finished.
            return Task.FromResult<object>( null );
        };

        /// <summary>
        /// Runs OpenTestProcessing on a node that is not switched off or marked as deleted, while
        /// no other test runs.
        /// </summary>
        private static GALVETIX.Common.WPF.ViewModel.ActionInfo CreateTestConnectionAi()
        {
            // IsEnabled is compared with false, so a node whose IsEnabled is null still counts as
            // enabled. For example, a node with IsEnabled = null, MarkedAsDeleted = false and
            // TestIsRunning = false can be tested.
            return new GALVETIX.Common.WPF.ViewModel.ActionInfo(
                new AsyncCommand<object>(OpenTestProcessing,
                    o => CanProcess(o, (n, w) => !w.TestIsRunning && n.IsEnabled != false && !n.MarkedAsDeleted)),
                () => Properties.Resources.Cfg_Cmd_TestConnection,
                0,
                GALVETIX.Common.WPF.Framework.Theming.IconKeys.TestLoop,
                GALVETIX.Common.WPF.Framework.Theming.IconKeys.TestLoopBW);
        }

        #region AfterAdd

        /// <summary>
        /// These public static hooks are meant to run after a CapMax config or one of its elements
        /// is added. Their default bodies do nothing, and assigning a new delegate replaces the
        /// behaviour for every widget.
        /// </summary>
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMaxElement> AfterAddCapMaxElement = ( c ) =>
        {
        };
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMaxElement> AfterAddCapMaxTc = ( c ) =>
        {
        };
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMaxElement> AfterAddCapMaxVrc = ( c ) =>
        {
        };
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMax> AfterAddCapMax = (cfg) =>
        {
        };
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMaxElement> AfterAddCapMaxVra = ( c ) =>
        {
        };
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMaxElement> AfterAddCapMaxWi = ( c ) =>
        {
        };
        public static Action<GALVETIX.Watch.Objects.Config.Mototrbo.CapMax.ConfigCapMaxElement> AfterAddCapMaxCn = ( c ) =>
        {
        };

        #endregion
    }
}
