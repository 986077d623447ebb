/*
 * Holds the command layer of the configuration editor widget: it locks and unlocks the server
 * configuration, saves, discards and applies edits, expands or collapses the tree, and builds
 * context-menu actions. Editing starts with StartEditCmd, which locks the configuration and loads
 * it; StopEditCmd unlocks it and normally reloads it. Save, Discard and Apply are enabled only
 * while IsLocked is true and no lock or unlock command is still running. The ActionInfo factories
 * wrap node actions in AsyncCommand objects whose parameter is a value tuple of node, widget and
 * an optional import record or record list, unpacked by the Process and Can* helpers.
 */
using DevExpress.Xpf.TreeList;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Logger;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
    public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
    {
        /// <summary>
        /// Tree control used by the expand and collapse commands, by the editing calls in Discard
        /// and Apply, and searched by CreateAddAi to find newly added nodes.
        /// </summary>
        private ConfigurationTreeControl m_tree;
        private INode<ConfigNode> m_selectNode;
        private ConfigSystemTree m_cfgActual;
        /// <summary>
        /// Response of the most recent successful-or-failed lock request from StartEditCmd; set
        /// back to null once an unlock call returns without throwing.
        /// </summary>
        private LockConfigResponse m_lockResponse;

        /// <summary>
        /// Both commands capture this widget, so m_tree is read when a command runs, not when it is
        /// built; the success callbacks are empty here.
        /// </summary>
        private void InitTreeCommands()
        {
            ExpandAllCmd = 
                ExpandCmd(
                    this
                    , () =>
                    {
                    }
                );
            CollapseAllCmd = 
                CollapseCmd(
                    this
                    , () =>
                    {
                    }
                );
        }

        public ICommand ExpandAllCmd
        {
            get;
            private set;
        }

        /// <summary>
        /// Always enabled, independent of connection or lock state.
        /// </summary>
        static bool CanExpandAllCmd(object obj)
        {
            return true;
        }

        /// <summary>
        /// The body runs synchronously and returns an already finished task; onSuccess runs only
        /// when Expand did not throw, and every exception is swallowed, so the command always
        /// completes without a result.
        /// </summary>
        static AsyncCommand<object> ExpandCmd(ConfigurationWidget w, Action onSuccess)
        {
            AsyncCommand<object> r = new AsyncCommand<object>((_, ct) =>
                {
                    try
                    {
                        w.m_tree.Expand();
                        onSuccess();
                    }
                    catch (OperationCanceledException) { }
                    catch (Exception)
                    {
                    }
                    return TasksEx.FinisedTask;
                }
                , CanExpandAllCmd);
            // OnStart hands this very command to the tree as its ActiveTask.
            r.OnStart = () => { w.m_tree.ActiveTask = r; };
            return r;
        }


        public ICommand CollapseAllCmd
        {
            get;
            private set;
        }

        static bool CanCollapseAllCmd(object obj)
        {
            return true;
        }
        /// <summary>
        /// Same shape as ExpandCmd, calling Collapse instead of Expand.
        /// </summary>
        private static AsyncCommand<object> CollapseCmd(ConfigurationWidget w, Action onSuccess)
        {
            AsyncCommand<object> r = new AsyncCommand<object>((_, ct) =>
            {
                try
                {
                    w.m_tree.Collapse();
                    onSuccess();
                }
                catch (OperationCanceledException) { }
                catch (Exception)
                {
                }
                return TasksEx.FinisedTask;
            }
                , CanCollapseAllCmd);
            r.OnStart = () => { w.m_tree.ActiveTask = r; };
            return r;
        }

        private bool m_isLoadingEnterpriseSettings = false;
        /// <summary>
        /// Routed through SetField of the base class instead of a plain assignment to the field.
        /// </summary>
        public bool IsLoadingEnterpriseSettings
        {
            get { return m_isLoadingEnterpriseSettings;  }
            set {
                SetField( ref m_isLoadingEnterpriseSettings, value ); }
        }

        private bool m_isLoadingEnterpriseAliases = false;
        public bool IsLoadingEnterpriseAliases
        {
            get { return m_isLoadingEnterpriseAliases; }
            set {
                SetField( ref m_isLoadingEnterpriseAliases, value ); }
        }


        /// <summary>
        /// CanExecuteCommon casts StartEditCmd and StopEditCmd to AsyncCommand&lt;object&gt;, so
        /// both must be assigned here as that type before any CanExecute predicate of these
        /// commands is evaluated.
        /// </summary>
        private void InitWidgetCommands()
        {
            StartEditCmd =
                new AsyncCommand<object>(
                    async (_, ct) =>
                    {
                        // Asks the first server to lock the configuration; IsLocked mirrors
                        // whether the lock was granted.
                        var r = await Envr.DefaultNetwork.FirstServer.Client.LockConfiguration();
                        m_lockResponse = r;
                        IsLocked = r.IsSuccess;
                        if( r.IsSuccess)
                        {
                            try
                            {
                                // The configuration is only loaded after the lock is held, so
                                // edits start from the server's current state.
                                await LoadAndSetConfiguration( null);

                            }
                            catch( Exception e)
                            {
                                // Passing true makes StopEditCmd release the lock without
                                // reloading, since loading just failed; the tree and selection are
                                // then cleared and the exception text is shown as a warning.
                                StopEditCmd.Execute( true);
                                m_tree?.Tree?.Clear();
                                SelectedItem = null;

                                var msg = e.Message;
                                InfoOkMessageBox.ShowQuestion(
                                                              Window.GetWindow(this), (BindingBase)new Cfg_captureFail_header().ProvideBinding(), msg,
                                                              MessageBoxWindowType.Warning);

                            }
                        }
                        else
                            InfoOkMessageBox.ShowQuestion(
                                Window.GetWindow(this), (BindingBase)new Cfg_captureFail_header().ProvideBinding(),
                                r.ErrorText, MessageBoxWindowType.Warning);


                        // The lock response is the command result in both the granted and refused
                        // cases.
                        return r;
                    }
                    , CanExecuteWhenUnlocked );


            StopEditCmd =
                new AsyncCommand<object>(
                    async (arg, ct) =>
                    {
                        try
                        {
                            // A failed unlock leaves IsLocked true, so the lock-dependent commands
                            // stay enabled.
                            var r = await Envr.DefaultNetwork.FirstServer.Client.UnlockConfiguration();
                            m_lockResponse = null;

                            IsLocked = !r.IsSuccess;
                            // True for every argument except the boolean true: null, false and any
                            // non-bool value reload the configuration. Example: StartEditCmd's
                            // failure path calls Execute(true) and skips the reload, while a
                            // button with no parameter passes null and reloads.
                            if( (arg is bool && (bool)arg == false) || arg is bool == false)
                            {
                                // The reload is started but not awaited, so this command finishes
                                // before the configuration is back.
                                TasksEx.NoWarning(LoadAndSetConfiguration());
                            }
                            return r;

                        }
                        catch
                        {
                            // Any failure of the unlock call is treated as unlocked, and the
                            // command result is null.
                            IsLocked = false;
                            return null;
                        }                        
                    }
                    , CanExecuteWhenLocked );

            // The bool result of OnSaveCmd is discarded; CanSaveCmd also drives enabling.
            SaveCmd  = CommandHelper.Instance.NewCmd(
                  _ =>
                  {
                      OnSaveCmd(null);
                  }, p => CanSaveCmd(p));

			// Hides the selected item's editor and ends editing of the tree's selected item before
			// reverting, so pending edits are committed to the tree first; enabled only while
			// locked and HasChanges is true.
			DiscardCmd = CommandHelper.Instance.NewCmd(
				  async _ =>
				  {
					  SelectedItem.Hide();
					  FinishEditing(m_tree.SelectedItem);
					  RevertConfiguration(this);
				  }
                  ,
                  o => CanExecuteWhenLocked(o) && HasChanges()
                );

            // Apply runs in order: finish editing, validate the whole tree, save, ask the server
            // whether it can apply, confirm with the user, then apply; any failing step returns
            // early.
            ApplyCmd =
                CommandHelper.Instance.NewCmd(  async _ =>
                        {
                            SelectedItem.Hide();
                            FinishEditing(m_tree.SelectedItem);
                            if( ! ValidateTree())
                            {
                                return;
                            }

                            // RunWithMessageOnFail reports failure to the user itself; a failed
                            // save stops the apply here.
                            if( ! (await this.RunWithMessageOnFail(SaveConfig)).Success)   return;
                            var r= await
                                this.RunWithMessageOnFail(
                                    async () =>
                                    {
                                       try
                                        {
                                            // IsLoading is raised only for the server call and
                                            // reset in finally, so it is cleared even when the
                                            // call throws.
                                            IsLoading = true;
                                            return await
                                                Envr.DefaultNetwork.FirstServer.Client. CheckCanApplyConfigurationAsync();
                                        }
                                        finally
                                        {
                                            IsLoading = false;
                                        }
                                    }
                                );

                            var isSendApplyCmd = false;
                            // Three outcomes: unchanged configuration shows an info box and sends
                            // nothing; a server-requested confirmation needs a Delete/Cancel
                            // answer of true; otherwise apply proceeds without that dialog.
                            if (r.IsChanged == false)
                            {
                                // Конфигурация не изменилась
                                MessageBox.Show(
                                    Properties.Resources.Cfg_Info_ConfigurationNotChanged, 
                                    Properties.Resources.Cfg_Info_Header,
                                    MessageBoxButton.OK
                                    );
                            }
                            else if (r.ConfirmationRequested) 
                            {
                                var answer =
                                    DeleteCancelMessageBox.ShowQuestion(
                                        Window.GetWindow(this),
                                        (BindingBase)new Cfg_Confirm().ProvideBinding(),
                                        (BindingBase)new Cfg_Info_Apply().ProvideBinding(),
                                        MessageBoxWindowType.Question
                                    );
                                if (answer == true)
                                {
                                  isSendApplyCmd = true;
                                }
                            }
                            else // (r.ConfirmationRequested == false)
                            {
                                isSendApplyCmd = true;
                            }
                            
                            
                            // When confirmation was requested the user sees two prompts in a row:
                            // the server-requested confirmation and then this Apply/Cancel
                            // question.
                            if (isSendApplyCmd)
                            {
                                var answer =
                                    ApplyCancelMessageBox.ShowQuestion(
                                        Window.GetWindow(this),
                                        (BindingBase)new Cfg_ApplyCancel_header().ProvideBinding(),
                                        (BindingBase)new Cfg_ApplyCancel_text().ProvideBinding(),
                                        MessageBoxWindowType.Question
                                    );

                                if (answer == true)
                                {
                                    await this.RunWithMessageOnFail(
                                                async () =>
                                                {
                                                    try
                                                    {
                                                        IsLoading = true;
                                                        return await
                                                            Envr.DefaultNetwork.FirstServer.Client.
                                                                ApplyConfigurationAsync();
                                                    }
                                                    finally
                                                    {
                                                        IsLoading = false;
                                                    }
                                                }
                                        );

                                    // After the apply request has been sent, the lock flag is
                                    // cleared directly on the dependency property, without calling
                                    // UnlockConfiguration.
                                    SetValue(IsLockedProperty, false);


                                }
                            }
                            
                            
                        },
                        x => CanExecuteWhenLocked(x) && HasChanges()
                    );
        }



        /// <summary>
        /// Requires a connected first server and no lock or unlock command in progress. If
        /// FirstServer is null the comparison yields false, so nothing runs while disconnected.
        /// </summary>
        bool CanExecuteCommon(object a = null)
        {
            // Проверяем, что мы подключены к web серверу
            var isAllowToExecute = Envr.DefaultNetwork.FirstServer?.State.ClientStatus == ConnectionStatus.Connected;

            // и не выполняем какую-либо комманду
            isAllowToExecute = isAllowToExecute && ((AsyncCommand<object>)StartEditCmd).IsFinished && ((AsyncCommand<object>)StopEditCmd).IsFinished;

            return isAllowToExecute;
        }

        bool CanExecuteWhenLocked(object x = null)
        {
            return IsLocked && CanExecuteCommon(x);
        }

        private bool CanExecuteWhenUnlocked(object x = null)
        {
            return !IsLocked && CanExecuteCommon(x);
        }



		#region Commands

		public ICommand SaveCmd
        {
            get { return (ICommand)GetValue(SaveCmdProperty); }
            set { SetValue(SaveCmdProperty, value); }
        }

        /// <summary>
        /// Saving needs a selected item, a held lock with no lock/unlock in flight, and unsaved
        /// changes.
        /// </summary>
        bool CanSaveCmd(object obj)
        {
            return SelectedItem != null && CanExecuteWhenLocked( obj) && HasUnsavedChanges();
        }

        /// <summary>
        /// Returns true when there is nothing to save or the save succeeded, and false when node
        /// validation or the save fails.
        /// </summary>
        internal async Task<bool> OnSaveCmd(object obj)
        {
            if (!CanSaveCmd(obj))
                return true;

            SelectedItem.Hide();
            var n = SelectedItem.Node;

            // A bool argument is passed inverted as the second ValidateNode argument; any other
            // argument passes false. Example: OnSaveCmd(true) calls ValidateNode(n, false),
            // OnSaveCmd(false) calls ValidateNode(n, true).
            if (!ValidateNode(n, obj is bool b ? !b : false))
                return false;

            // The save conditions are checked again after hiding the editor and validating, so the
            // save runs only if the state still allows it.
            if (SaveCmd.CanExecute(null))
            {
                var r = await this.RunWithMessageOnFail(SaveConfig);
                if (!r.Success)
                    return false;
            }
            return true;
        }

        public ICommand DiscardCmd
        {
            get { return (ICommand)GetValue(DiscardCmdProperty); }
            set { SetValue(DiscardCmdProperty, value); }
        }


        public ICommand ApplyCmd
        {
            get { return (ICommand)GetValue(ApplyCmdProperty); }
            set { SetValue(ApplyCmdProperty, value); }
        }

        public ICommand StartEditCmd
        {
            get{ return (ICommand)GetValue( StartEditCmdProperty);}
            set { SetValue( StartEditCmdProperty, value); }
        }

        public ICommand StopEditCmd
        {
            get { return (ICommand)GetValue(StopEditCmdProperty); }
            set { SetValue(StopEditCmdProperty, value); }
        }

		#endregion




        /// <summary>
        /// Returns false with w null when ai is null or its associated UI object is not a
        /// ConfigurationWidget.
        /// </summary>
        private static bool TryGetWidget(ActionInfo ai, out ConfigurationWidget w)
        {
            w = ai?.AssociatedUIObject as ConfigurationWidget;
            return w != null;
        }

        /// <summary>
        /// Expects the command parameter as a three-item object tuple; items of the wrong type, or
        /// a non-tuple parameter, become null, and the action is still invoked with those nulls.
        /// </summary>
        private static void Process(object o, Action<ConfigNode, ConfigurationWidget, ImportConfigEnterpriseRecord> a)
        {
            ConfigNode n = null; ConfigurationWidget w = null; ImportConfigEnterpriseRecord i = null;
            if( o is ValueTuple<object, object, object> t)
            {
                n = t.Item1 as ConfigNode;
                w = t.Item2 as ConfigurationWidget;
                i = t.Item3 as ImportConfigEnterpriseRecord;
            }
            a(n, w, i);
        }

        /// <summary>
        /// Same unpacking as above, with a list of import records as the third item.
        /// </summary>
        private static void Process(object o,
            Action<ConfigNode, ConfigurationWidget, IList<ImportConfigEnterpriseRecord>> a)
        {
            ConfigNode n = null; ConfigurationWidget w = null; IList<ImportConfigEnterpriseRecord> i = null;
            if (o is ValueTuple<object, object, object> t)
            {
                n = t.Item1 as ConfigNode;
                w = t.Item2 as ConfigurationWidget;
                i = t.Item3 as IList<ImportConfigEnterpriseRecord>;
            }
            a(n, w, i);
        }

        /// <summary>
        /// Two-item variant for a ConfigBase; a non-tuple parameter still invokes the action with
        /// two nulls.
        /// </summary>
        private static void Process(object o, Action<ConfigBase, ConfigurationWidget> a)
        {
            ConfigBase n = null; ConfigurationWidget w = null;
            if (o is ValueTuple<object, object> t)
            {
                n = t.Item1 as ConfigBase;
                w = t.Item2 as ConfigurationWidget;
            }
            a(n, w);
        }

        /// <summary>
        /// Unlike the other overloads, the action is invoked only when the parameter is a two-item
        /// object tuple or a typed (ConfigNode, ConfigurationWidget) tuple; anything else does
        /// nothing.
        /// </summary>
        static void Process(object o, Action<ConfigNode, ConfigurationWidget> a)
        {
            if (o is ValueTuple<object, object> t)
            {
                var n = t.Item1 as ConfigNode;
                var w = t.Item2 as ConfigurationWidget;
                a(n, w);
                return;
            }
            if (o is ValueTuple<ConfigNode, ConfigurationWidget> t2)
            {
                a(t2.Item1, t2.Item2);
                return;
            }
        }

        /// <summary>
        /// Enabled only with a node, an import record and a widget that is locked and idle; the
        /// optional predicate is consulted last.
        /// </summary>
        static bool CanEnterpriseProcess(object o, Func<ConfigNode, ConfigurationWidget, ImportConfigEnterpriseRecord, bool> p = null)
        {
            ConfigNode n = null; ConfigurationWidget w = null; ImportConfigEnterpriseRecord i = null;
            if (o is ValueTuple<object, object, object> t)
            {
                n = t.Item1 as ConfigNode;
                w = t.Item2 as ConfigurationWidget;
                i = t.Item3 as ImportConfigEnterpriseRecord;
            }

            return n != null && i != null && w?.CanExecuteWhenLocked() == true && (p == null || p(n, w, i));
        }

        /// <summary>
        /// The record list must be non-null with at least one entry; a null list makes the Count
        /// comparison false.
        /// </summary>
        static bool CanEnterprisesProcess(object o, Func<ConfigNode, ConfigurationWidget, IList<ImportConfigEnterpriseRecord>, bool> p = null)
        {
            ConfigNode n = null; ConfigurationWidget w = null; IList<ImportConfigEnterpriseRecord> i = null;
            if (o is ValueTuple<object, object, object> t)
            {
                n = t.Item1 as ConfigNode;
                w = t.Item2 as ConfigurationWidget;
                i = t.Item3 as IList<ImportConfigEnterpriseRecord>;
            }

            return n != null && i?.Count > 0 && w?.CanExecuteWhenLocked() == true && (p == null || p(n, w, i));
        }

        /// <summary>
        /// Unpacking is delegated to GetNodeAndWidget; a missing node or widget disables the action
        /// before the lock check.
        /// </summary>
        static bool CanProcess(object o, Func<ConfigNode, ConfigurationWidget, bool> p = null)
        {
            GetNodeAndWidget(o, out var c, out var w);
            if (c == null || w == null) return false;

            return p == null ? w.CanExecuteWhenLocked() : w.CanExecuteWhenLocked() && p(c, w);
        }

        /// <summary>
        /// A non-tuple parameter or a null config disables the action; a null widget also yields
        /// false through the null-conditional calls.
        /// </summary>
        static bool CanProcessFromConfig(object o, Func<ConfigBase, ConfigurationWidget, bool> p = null )
        {
            ConfigBase c; ConfigurationWidget w;
            if (o is ValueTuple<object, object> t)
            {
                c = t.Item1 as ConfigBase;
                w = t.Item2 as ConfigurationWidget;
            }
            else return false;

            if (c == null) return false;

            return p == null ? w?.CanExecuteWhenLocked() ?? false : w?.CanExecuteWhenLocked() == true && p( c, w);
        }
        
        /// <summary>
        /// Exceptions from the action are shown in a message box instead of propagating, and the
        /// command completes with a null result.
        /// </summary>
        static ActionInfo CreateAi(
            Action<ConfigNode, ConfigurationWidget> action,
            Func<string> caption,
            object icon, object disabledIcon)
        {

            return new ActionInfo(
                new AsyncCommand<object>(
                    (o, ct) =>
                    {
                        try
                        {
                            Process(o, action);
                        }
                        catch( Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        return Task.FromResult<object>(null);
                    }
                    , o => CanProcess(o, (n, w) 
                        =>
                    {
                        // Nodes marked as deleted disable the action; otherwise it stays enabled
                        // unless IsEnabled is false.
                        if (n.MarkedAsDeleted) return false;
                        var isEnabled = n.IsEnabled;
                        return isEnabled != false;
                    }
                    )
                )   
                , caption
                , 0
                , icon
                , disabledIcon ?? icon
            );
        }

        /// <summary>
        /// The action returns the config it created; the tree is then searched for the node holding
        /// that exact config instance so it can be flagged as new.
        /// </summary>
        static ActionInfo CreateAddAi(
            Func<ConfigNode, ConfigurationWidget, ConfigBase> action,
            Func<string> caption, 
            IconType iconType,
            DataTemplate icon = null)
        {

            return new ActionInfo(
                new AsyncCommand<object>(
                    (o, ct) =>
                    {
                        try
                        {
                            Process(o, (n, w) =>
                            {
                                var newCfg = action(n, w);
                                // If no node holds the returned config, Find's result is
                                // dereferenced on the next line and the resulting exception ends
                                // up in the message box below.
                                var nodeAfterUpdate = w.m_tree.Tree.Find(x => ReferenceEquals(x.Config, newCfg));
                                nodeAfterUpdate.Data.IsNew = true;

                            });
                        }
                        catch( Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                         return Task.FromResult<object>(null);
                    }
                    , o => CanProcess(o)
                )
                , caption
                , 0
                , iconType != IconType.Unknown ? (object)iconType : icon
            );
        }

        /// <summary>
        /// The fixed caption string is wrapped in a lambda to match ActionInfo's caption delegate.
        /// </summary>
        static ActionInfo CreateAiFromConfig(
            Action<ConfigBase, ConfigurationWidget> action,
            string caption,
            IconType icon = IconType.Unknown)
        {

            return new ActionInfo(
                new AsyncCommand<object>(
                    (o, ct) =>
                    {
                        try
                        {
                            Process(o, action);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        return Task.FromResult<object>(null);
                    }
                    , o => CanProcessFromConfig(o)
                    )
                , () => caption
                , 0
                , icon
            );
        }

        /// <summary>
        /// Action over one node plus one import record; canDo adds its own condition on top of the
        /// lock and null checks in CanEnterpriseProcess.
        /// </summary>
        static ActionInfo CreateAi(
            Action<ConfigNode, ConfigurationWidget, ImportConfigEnterpriseRecord> action,
            Func<ConfigNode, ConfigurationWidget, ImportConfigEnterpriseRecord, bool> canDo,
            string caption,
            IconType icon = IconType.Unknown)
        {

            return new ActionInfo(
                new AsyncCommand<object>(
                    (o, ct) =>
                    {
                        try
                        {
                            Process(o, action);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        return Task.FromResult<object>(null);
                    }
                    , o => CanEnterpriseProcess(o, canDo)
                )
                , () => caption
                , 0
                , icon
            );
        }

        /// <summary>
        /// Action over one node plus a non-empty list of import records, enabled through
        /// CanEnterprisesProcess.
        /// </summary>
        static ActionInfo CreateAi2(
            Action<ConfigNode, ConfigurationWidget, IList<ImportConfigEnterpriseRecord>> action,
            Func<ConfigNode, ConfigurationWidget, IList<ImportConfigEnterpriseRecord>, bool> canDo,
            string caption,
            IconType icon = IconType.Unknown)
        {

            return new ActionInfo(
                new AsyncCommand<object>(
                    (o, ct) =>
                    {
                        try
                        {
                            Process(o, action);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        return Task.FromResult<object>(null);
                    }
                    , o => CanEnterprisesProcess( o, canDo)
                )
                , () => caption
                , 0
                , icon
            );
        }
    }
}
