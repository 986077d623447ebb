/*
 * Defines the widget's bindable edit commands and the static set of actions shown for
 * configuration nodes, each an ActionInfo pairing a command with a label, an order value, icons
 * and a can-execute rule. Because each action is static, the lambdas receive the target node and
 * the widget instance, so one definition serves every widget. Add actions create items through the
 * widget's EditSystems, EditSystemGenericSite, EditCapMaxElement or peer editors and select what
 * they created. Enterprise and alias actions call the first server's client, cache responses in
 * the widget's runtime dictionaries and raise change events. Import actions then prune conflicts,
 * refresh each record's state, save the configuration and may show a result window. The file ends
 * by registering the dependency properties for selection, locking, slot filtering and test and
 * loading state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GALVETIX.AppFramework;
using GALVETIX.Common.WPF.Framework;
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Controls.DevExpress;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Grid.WPF;
using GALVETIX.Shared.Status;
using GALVETIX.Time;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Tree.WPF;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Controls.Configuration.ItemTest;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
	/// <summary>
	/// Interaction logic for ConfigurationWidget.xaml
	/// </summary>
	public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
	{
		#region Commands

		/// <summary>
		/// Dependency property backing StartEditCmd, registered on ConfigurationWidget with a null
		/// default, so bindings see no command until one is assigned.
		/// </summary>
		public static readonly DependencyProperty StartEditCmdProperty =
			DependencyProperty.Register(nameof(StartEditCmd),
				typeof(ICommand),
				typeof(ConfigurationWidget)
				,new PropertyMetadata(null));

		/// <summary>
		/// Backing store for StopEditCmd; null by default like the other command properties in this
		/// region.
		/// </summary>
		public static readonly DependencyProperty StopEditCmdProperty =
			DependencyProperty.Register(nameof(StopEditCmd),
				typeof(ICommand),
				typeof(ConfigurationWidget)
				,new PropertyMetadata(null));

		/// <summary>
		/// Backing store for SaveCmd, with a null default.
		/// </summary>
		public static readonly DependencyProperty SaveCmdProperty =
			DependencyProperty.Register(nameof(SaveCmd),
				typeof(ICommand),
				typeof(ConfigurationWidget)
				,new PropertyMetadata(null));

		/// <summary>
		/// Backing store for DiscardCmd, with a null default.
		/// </summary>
		public static readonly DependencyProperty DiscardCmdProperty =
			DependencyProperty.Register(nameof(DiscardCmd),
				typeof(ICommand),
				typeof(ConfigurationWidget)
				,new PropertyMetadata(null));

		/// <summary>
		/// Backing store for ApplyCmd, with a null default.
		/// </summary>
		public static readonly DependencyProperty ApplyCmdProperty =
			DependencyProperty.Register(nameof(ApplyCmd),
				typeof(ICommand),
				typeof(ConfigurationWidget)
				, new PropertyMetadata(null));

		#endregion

		#region actions
		/// <summary>
		/// Opens the server settings by running that server's own settings command. It is enabled
		/// only when CanProcess can resolve a node and widget and the widget's CanExecuteCommon
		/// allows it.
		/// </summary>
		public static ActionInfo SettingsAi { get; }
			= new ActionInfo(
				new AsyncCommand<object>(
					async (o, ct) =>
					{
						// The pattern both tests for null and names the server; with no server
						// configured, the command finishes without doing anything.
						if (Envr.DefaultNetwork.FirstServer is not { } server)
						{
							return Task.FromResult<object>(null);
						}

						// Awaiting ExecuteAsync rather than calling Execute makes this command
						// complete only after the settings command has finished.
						await ((AsyncCommand<object>)GALVETIX.Watch.UI.WPF.Network.Objects.Commands.EditSettingsAi(server, false).Cmd).ExecuteAsync(server);
						return Task.FromResult<object>(null);
					},
					o => CanProcess(o, (node, widget) => widget.CanExecuteCommon())),
				() => GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.Cmd_Settings,
				0,
				IconKeys.Settings);

		#region base

		/// <summary>
		/// CreateAddAi wraps an (node, widget) action, a label factory and an icon type. Passing
		/// SelectNode as the callback selects the new agent as soon as it is added. The label is a
		/// Func, so the resource text is read each time it is needed rather than captured once.
		/// </summary>
		public static ActionInfo AddSwiftAgentAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().Swift.Add(agent => w.SelectNode(agent)),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_SwiftAgent,
				IconType.SwiftAgent);

		/// <summary>
		/// Adds a PM Watch system to the widget's system lists and selects it.
		/// </summary>
		public static ActionInfo AddWatchPMAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().PmWatch.Add(system => w.SelectNode(system)),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_WatchPM,
				IconType.WatchPmServer);

		/// <summary>
		/// Adds a PM Enterprise system through the same add-then-select pattern.
		/// </summary>
		public static ActionInfo AddEnterprisePlusPMAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().PmEnterprise.Add(system => w.SelectNode(system)),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_RalreNexEnterprise,
				IconType.PmEnterprisePlus);

		/// <summary>
		/// Adds a CapMax system and selects it.
		/// </summary>
		public static ActionInfo AddCapMaxAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().CapMax.Add(max => w.SelectNode(max)),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_CapMax,
				IconType.CapMax);

		/// <summary>
		/// Generic systems share one collection, so the initializer callback stamps the type and
		/// monitoring level on the new config; the type is also passed as the third argument to
		/// Add.
		/// </summary>
		public static ActionInfo AddLcpAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().SystemGeneric.Add(
					generic => w.SelectNode(generic),
					x =>
					{
						// An LCP is set to the CAPMAXManaged monitoring level, unlike IP Site and
						// Capacity Plus, which are set to Managed.
						x.Config.SystemType = SystemTypes.LCP;
						x.Config.MonitoringLevel = MonitoringLevel.CAPMAXManaged;
					},
					SystemTypes.LCP),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_Lcp,
				IconType.Lcp);

		/// <summary>
		/// Adds a generic system of type IPSite with the Managed monitoring level.
		/// </summary>
		public static ActionInfo AddIPSiteAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().SystemGeneric.Add(
					generic => w.SelectNode(generic),
					x =>
					{
						x.Config.SystemType = SystemTypes.IPSite;
						x.Config.MonitoringLevel = MonitoringLevel.Managed;
					},
					SystemTypes.IPSite),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_IPSite,
				IconType.IPSite);

		/// <summary>
		/// Adds a generic system of type CapacityPlus with the Managed monitoring level.
		/// </summary>
		public static ActionInfo AddCapacityPlusAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().SystemGeneric.Add(
					generic => w.SelectNode(generic),
					x =>
					{
						x.Config.SystemType = SystemTypes.CapacityPlus;
						x.Config.MonitoringLevel = MonitoringLevel.Managed;
					},
					SystemTypes.CapacityPlus),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_CapacityPlus,
				IconType.CapacityPlus);

		/// <summary>
		/// Adds a generic system with SystemTypes.WatchManager and the CAPMAXManaged level, shown
		/// under the Erdm label and icon.
		/// </summary>
		public static ActionInfo AddErdmAi { get; }
			= CreateAddAi(
				(n, w) => w.EditSystems().SystemGeneric.Add(
					generic => w.SelectNode(generic),
					x =>
					{
						x.Config.SystemType = SystemTypes.WatchManager;
						x.Config.MonitoringLevel = MonitoringLevel.CAPMAXManaged;
					},
					SystemTypes.WatchManager),
				() => Properties.Resources.Instance.Cfg_Cmd_Add_Erdm,
				IconType.ErdmSystem);

		/// <summary>
		/// This CreateAddAi overload takes a can-execute rule. A site can be added only under a
		/// node whose config IsEnabled equals true and which is not marked as deleted.
		/// </summary>
		public static ActionInfo AddSystemGenericSiteAi { get; } = CreateAddAi(
			(n, w) => w.EditSystemGenericSite(n).Add(site => w.SelectNode(site)),
			(n, w) => n.Config.IsEnabled == true && !n.MarkedAsDeleted,
			() => Properties.Resources.Instance.Cfg_Cmd_Add_Site,
			IconType.SystemGenericSite);

		/// <summary>
		/// Adds a peer under a generic system node and gives it its first two slots.
		/// </summary>
		public static ActionInfo AddSystemGenericPeerAi { get; } = CreateAddAi(
			(n, w) => w.EditSystemGenericPeer(n).Add(peer =>
			{
				// SelectNode returns the tree node for the new peer; its Data is what EditSlot
				// needs to attach slots.
				var node = w.SelectNode(peer);
				// Slots 0 and 1 are created immediately, so each new peer starts with exactly two
				// slots.
				w.EditSlot(node.Data, 0).Add();
				w.EditSlot(node.Data, 1).Add();
			}),
			(n, w) => n.Config.IsEnabled == true && !n.MarkedAsDeleted,
			() => Properties.Resources.Instance.Cfg_Cmd_Add_Peer,
			IconType.Slot);

        /// <summary>
        /// The ApplicationTypes value decides which kind of CapMax element EditCapMaxElement adds.
        /// Unlike the site and peer actions, this rule checks only IsEnabled and not
        /// MarkedAsDeleted.
        /// </summary>
        public static ActionInfo AddCapMaxRFSiteRouterAi { get; } = CreateAddAi(
			(n, w) => w.EditCapMaxElement(n, ApplicationTypes.MAX_RFSiteRouter).Add(element => w.SelectNode(element)),
			(n, w) => n.Config.IsEnabled == true,
			() => Properties.Resources.Instance.Cfg_Cmd_Add_RFSite,
			IconType.SystemGenericSite);

		/// <summary>
		/// Adds a CapMax system trunk controller element under an enabled node.
		/// </summary>
		public static ActionInfo AddSystemTrunkControllerAi { get; } = CreateAddAi(
			(n, w) => w.EditCapMaxElement(n, ApplicationTypes.MAX_SystemTrunkController).Add(site => w.SelectNode(site)),
			(n, w) => n.Config.IsEnabled == true,
			() => Properties.Resources.Instance.Cfg_Add_CapMaxTC,
			IconType.SystemCapMaxSite);

		/// <summary>
		/// Adds a CapMax data gateway element under an enabled node.
		/// </summary>
		public static ActionInfo AddCapMaxDataGWAi { get; } = CreateAddAi(
			(n, w) => w.EditCapMaxElement(n, ApplicationTypes.MAX_DataGW).Add(site => w.SelectNode(site)),
			(n, w) => n.Config.IsEnabled == true,
			() => Properties.Resources.Instance.Cfg_Cmd_Add_DataGateway,
			IconType.SystemDataGateway);

		/// <summary>
		/// Adds a CapMax voice gateway element under an enabled node.
		/// </summary>
		public static ActionInfo AddCapMaxVoiceGWAi { get; } = CreateAddAi(
			(n, w) => w.EditCapMaxElement(n, ApplicationTypes.MAX_VoiceGW).Add(site => w.SelectNode(site)),
			(n, w) => n.Config.IsEnabled == true,
			() => Properties.Resources.Instance.Cfg_Cmd_Add_VRCGateway,
			IconType.SystemCapMaxSite);

		/// <summary>
		/// The CapMax peer follows the generic peer pattern: select the new node, then add slots 0
		/// and 1. It requires an enabled node that is not marked deleted.
		/// </summary>
		public static ActionInfo AddCapMaxPeerAi { get; } = CreateAddAi(
			(n, w) => w.EditCapMaxPeer(n).Add(site =>
			{
				var node = w.SelectNode(site);
				w.EditSlot(node.Data, 0).Add();
				w.EditSlot(node.Data, 1).Add();
			}), (n, w) => n.Config.IsEnabled == true && !n.MarkedAsDeleted,
			() => Properties.Resources.Instance.Cfg_Cmd_Add_Peer, IconType.Slot);


		/// <summary>
		/// Removal is offered until the node's ViewStates contains Removed. The second icon key is
		/// the black-and-white variant of the first.
		/// </summary>
		public static ActionInfo DeleteConfigNodeAi { get; }
			= CreateAi(
				(n, w) => w.RemoveNode(n),
				(n, w) => !n.ViewStates.Contains(ConfigViewState.Removed),
				() => Properties.Resources.Instance.Cfg_Cmd_Remove,
				IconKeys.Delete,
				IconKeys.DeleteBW);

		/// <summary>
		/// UndoChanges and CancelDeleteAi share the same action and can-execute rule and differ
		/// only in their label.
		/// </summary>
		public static ActionInfo UndoChangesAi { get; }
			= CreateAi(
				(n, w) => w.UndoChanges(n),
				(n, w) => w.CanUndoChanges(n),
				() => Properties.Resources.Instance.Cfg_Cmd_UndoChanges,
				IconKeys.Undo,
				IconKeys.UndoBW);

		/// <summary>
		/// Same behavior as UndoChangesAi; only the caption differs, worded for a node that is
		/// pending removal.
		/// </summary>
		public static ActionInfo CancelDeleteAi { get; }
			= CreateAi(
				(n, w) => w.UndoChanges(n),
				(n, w) => w.CanUndoChanges(n),
				() => Properties.Resources.Instance.Cfg_Cmd_CancelDelete,
				IconKeys.Undo,
				IconKeys.UndoBW);

		/// <summary>
		/// This CreateAi overload has no can-execute rule; the action only calls SetDefaults on the
		/// node.
		/// </summary>
		public static ActionInfo SetDefaultsAi { get; }
			= CreateAi(
				(n, w) => n.SetDefaults(),
				() => Properties.Resources.Instance.Cfg_Cmd_DefaultValue,
				IconKeys.TestLoop,
				IconKeys.TestLoopBW);

		/// <summary>
		/// Built by a dedicated factory. TestEnterpriseSettingAi executes this command with a
		/// ((ConfigNode, hash), widget) tuple.
		/// </summary>
		public static ActionInfo TestConnectionAi { get; } = CreateTestConnectionAi();

		/// <summary>
		/// Enabling first asks OnSelectedNodeChanged to move the selection to this node and waits
		/// for its answer. If the node is not in the tree or the change is refused, nothing is
		/// enabled.
		/// </summary>
		public static ActionInfo EnabledAi { get; }
			= CreateAi(
				async (n, w) =>
				{
					// The selection change is committed only after OnSelectedNodeChanged returns
					// true.
					if (w.TryGetNode(n, out var node)
						&& await w.OnSelectedNodeChanged(w.m_tree.SelectedItem, node, true))
					{
						w.m_tree.SelectedItem = node;
						// Walks Parent links up to the root so that an enabled node never sits
						// under a disabled ancestor.
						for (var parent = node.Parent; parent is not null; parent = parent.Parent)
						{
							parent.Data.IsEnabled = true;
						}

						// The node is enabled after its ancestors.
						n.IsEnabled = true;

						// Each entry of AllChildren is enabled, so the whole branch switches on
						// together.
						foreach (var child in node.AllChildren.Values)
						{
							child.IsEnabled = true;
						}
					}
				},
				(n, w) => n.IsEnabled != true && !n.MarkedAsDeleted,
				() => Properties.Resources.Instance.Cfg_Cmd_EnableSystem,
				IconKeys.EnableSystem,
				IconKeys.EnableSystemBW);

		/// <summary>
		/// Disabling does not change the selection or touch ancestors. The node itself is disabled
		/// even if TryGetNode fails; its children are disabled only when it is found in the tree.
		/// </summary>
		public static ActionInfo DisableAi { get; }
			= CreateAi(
				(n, w) =>
				{
					n.IsEnabled = false;
					if (w.TryGetNode(n, out var node))
					{
						foreach (var child in node.AllChildren.Values)
						{
							child.IsEnabled = false;
						}
					}
				},
				(n, w) => n.IsEnabled == true && !n.MarkedAsDeleted,
				() => Properties.Resources.Instance.Cfg_Cmd_DisableSystem, IconKeys.DisableSystem, IconKeys.DisableSystemBW);
		#endregion

		#region Watch-Enterprise integration
		/// <summary>
		/// CreateAiFromConfig passes the node's ConfigBase. Only a ConfigHealthSystem is handled;
		/// any other config is ignored.
		/// </summary>
		public static ActionInfo LoadEnterpriseSettingsAi { get; } = CreateAiFromConfig(
			async (configBase, w) =>
			{
				if (configBase is not ConfigHealthSystem configHealthSystem)
					return;

				// The loading flag is set before the request and reset in the finally block, so it
				// clears after success and after failure.
				w.IsLoadingEnterpriseSettings = true;
				TestConnectionResponse response;
				try
				{
					// A TestConnectionRequest carrying the health config is sent with no
					// cancellation token, so it cannot be cancelled from here.
					response = await Envr.DefaultNetwork.FirstServer.Client.ExecuteCommandAsync<TestConnectionRequest, TestConnectionResponse>(
						new TestConnectionRequest { Config = configHealthSystem },
						CancellationToken.None);
				}
				catch (Exception e)
				{
					// On an exception the error message is shown in a dialog and the method
					// returns. The cached result and the event are then left untouched.
					MessageBoxCustomWindow.ShowCompositeConsoleDialog(
						Application.Current.MainWindow,
						Properties.Resources.Cfg_Cmd_res_LoadEnterpriseSettingsHeader,
						e.Message,
						MessageBoxWindowType.Error);
					return;
				}
				finally
				{
					w.IsLoadingEnterpriseSettings = false;
				}

				// A successful test caches the HealthClientTestResult for this config; any other
				// outcome removes the cached entry.
				if (response is not null && response.TestResult.Success)
				{
					w.HealthRuntimeResults[configHealthSystem] = response.TestResult as HealthClientTestResult;
				}
				else
				{
					w.HealthRuntimeResults.Remove(configHealthSystem);
				}

				// Listeners get the result, or null when there was no response or the result is
				// not a HealthClientTestResult.
				w.HealthRuntimeChanged.Invoke(w, response?.TestResult as HealthClientTestResult);
			},
			Properties.Resources.Instance.Cfg_Bridge_Cmd_UpdateSystems);

		/// <summary>
		/// CreateAi2 passes the full list of enterprise records. All of them are imported into a
		/// result tree, conflicts are dropped, record states are refreshed, the configuration is
		/// saved and a summary window is shown. The can-execute rule always returns true.
		/// </summary>
		public static ActionInfo ImportAllEnterpriseSettingsAi { get; }
			= CreateAi2(
				async (n, w, rs) =>
				{
					if (n.Config is not ConfigHealthSystem system)
						return;

					// Each tree entry is a tuple; Item2 holds the created config and Item3 the
					// ImportResult that ImportSystem recorded.
					var resultTree = NodeTree<(object, ConfigBase, ImportResult, ConfigBase)>.NewTree().Root;
					w.ImportSystem(system, rs, resultTree);

					// A conflicting config is removed from all four system collections. The kind
					// is not checked first, so only the collection that holds it changes.
					foreach (var child in resultTree.AllChildren.Values.Where(x => x.Item3 == ImportResult.Conflict))
					{
						w.EditSystems().CapMax.Remove(max => Equals(max, child.Item2));
						w.EditSystems().PmEnterprise.Remove(pm => Equals(pm, child.Item2));
						w.EditSystems().Swift.Remove(swift => Equals(swift, child.Item2));
						w.EditSystems().SystemGeneric.Remove(generic => Equals(generic, child.Item2));
					}

					// Each record's state is recomputed against the widget's current list for its
					// source type; CapMax records are checked against the TC, VRC and data gateway
					// lists together. Other source types are skipped.
					foreach (var record in rs)
					{
						switch (record.Source)
						{
							case CapMax capMax:
								record.UpdateState(capMax, w.Tcs, w.Vrcs, w.Dgws);
								break;
							case Generic generic:
								record.UpdateState(generic, w.GenericSystems);
								break;
							case SwiftAgent swiftAgent:
								record.UpdateState(swiftAgent, w.SwiftAgents);
								break;
							case Agent agent:
								record.UpdateState(agent, w.Pms);
								break;
						}
					}

					// The configuration is saved before the window opens, so the window shows what
					// has already been stored.
					w.SaveConfig();
					await TestWindow.Show(Window.GetWindow(w), n.IconType, n.Name, system, resultTree.Root);
				},
				(cn, widget, rs) => true,
				Properties.Resources.Instance.Cfg_Health_Cmd_ImportAll);

		/// <summary>
		/// Imports a single record. A clean import is selected and saved; a conflict asks the user
		/// whether to keep or discard it; any other result opens the summary window.
		/// </summary>
		public static ActionInfo ImportEnterpriseSettingAi { get; } = CreateAi(
			async (n, w, record) =>
			{
				if (n.Config is not ConfigHealthSystem system)
					return;

				// A fresh result tree is used for each call. The code reads resultTree.Child, so
				// it expects ImportSystem to have added an entry for the record.
				var resultTree = NodeTree<(object, ConfigBase, ImportResult, ConfigBase)>.NewTree().Root;
				w.ImportSystem(system, new List<ImportConfigEnterpriseRecord> { record }, resultTree);

				// Both Imported and ImportedWithDefValues count as success.
				if (resultTree.Child.Data.Item3 == ImportResult.Imported || resultTree.Child.Data.Item3 == ImportResult.ImportedWithDefValues)
				{
					w.SelectNode(resultTree.Child.Data.Item2);
					w.SaveConfig();
				}

				if (resultTree.Child.Data.Item3 == ImportResult.Conflict)
				{
					// A true answer keeps the conflicting config and saves it; otherwise it is
					// removed from whichever system collection holds it.
					if (await ImportAndDisableCancelMessageBox.ShowCompositeConsoleImportDisableCancelDialog(
						Window.GetWindow(w),
						new Properties.Bindings.MessageBox_conflictHeader().ProvideBinding(),
						Properties.Resources.MessageBox_conflict,
						0))
					{
						w.SelectNode(resultTree.Child.Data.Item2);
						w.SaveConfig();
					}
					else
					{
						w.EditSystems().CapMax.Remove(max => Equals(max, resultTree.Child.Data.Item2));
						w.EditSystems().PmEnterprise.Remove(pm => Equals(pm, resultTree.Child.Data.Item2));
						w.EditSystems().Swift.Remove(swift => Equals(swift, resultTree.Child.Data.Item2));
						w.EditSystems().SystemGeneric.Remove(generic => Equals(generic, resultTree.Child.Data.Item2));
					}

					// Record state is refreshed only on the conflict path, after the keep or
					// discard choice has been applied.
					switch (record.Source)
					{
						case CapMax capMax:
							record.UpdateState(capMax, w.Tcs, w.Vrcs, w.Dgws);
							break;
						case Generic generic:
							record.UpdateState(generic, w.GenericSystems);
							break;
						case SwiftAgent swiftAgent:
							record.UpdateState(swiftAgent, w.SwiftAgents);
							break;
						case Agent agent:
							record.UpdateState(agent, w.Pms);
							break;
					}
				}
				else if (resultTree.AllChildren.Values.Any(x => x.Item3 != ImportResult.Imported && x.Item3 != ImportResult.ImportedWithDefValues))
				{
					// This branch is reached whenever the first entry is not a conflict. Example:
					// the first entry is Imported but a nested entry is Conflict, so the summary
					// window still opens.
					await TestWindow.Show(Window.GetWindow(w), n.IconType, n.Name, system, resultTree.Root);
				}
			},
			(cn, widget, record) => true,
			Properties.Resources.Instance.Cfg_Health_Cmd_Import);

		/// <summary>
		/// Builds a temporary config from the record's source and a hash that identifies it, then
		/// runs the shared connection test on them. The can-execute rule limits sources to Generic,
		/// SwiftAgent and Agent, so config is never left null when the action runs.
		/// </summary>
		public static ActionInfo TestEnterpriseSettingAi { get; } = CreateAi(
			async (n, w, record) =>
			{
				ConfigBase config = null;
				var hash = 0;
				switch (record.Source)
				{
					case Generic generic:
					{
						var systemGeneric = new ConfigSystemGeneric();
						systemGeneric.Config.Name = generic.Name;
						systemGeneric.Config.HostName = generic.Hostname;
						systemGeneric.Config.Port = generic.Port;
						systemGeneric.Config.SystemType = generic.Type.Convert();
						// The record's peer id is offset by 5 before it is stored as an unsigned
						// value.
						systemGeneric.Config.PeerId = (uint)(generic.PeerId + 5);
						// A null auth key becomes an empty string, so the fallback hash sum below
						// always has a value.
						systemGeneric.Config.AuthKey = generic.AuthKey ?? "";
						config = systemGeneric;
						// The first non-null of Name and HostName supplies the hash. Only when
						// both are null are the port, type, peer id and key hashes summed.
						// Example: Name "A" gives the hash of "A" whatever the host or port.
						hash = systemGeneric.Config.Name?.GetHashCode()
							?? systemGeneric.Config.HostName?.GetHashCode()
							?? (systemGeneric.Config.Port.GetHashCode()
								+ systemGeneric.Config.SystemType.GetHashCode()
								+ systemGeneric.Config.PeerId.GetHashCode()
								+ systemGeneric.Config.AuthKey?.GetHashCode()).GetValueOrDefault();
						break;
					}
					case SwiftAgent swiftAgent:
					{
						var configSwift = new ConfigSwiftAgent
						{
							Name = swiftAgent.Name,
							Hostname = swiftAgent.Hostname,
							Port = swiftAgent.Port
						};
						config = configSwift;
						// Same precedence: the name's hash if present, otherwise the host name's,
						// otherwise the port's.
						hash = configSwift.Name?.GetHashCode()
							?? configSwift.Hostname?.GetHashCode()
							?? configSwift.Port.GetHashCode();
						break;
					}
					case Agent agent:
					{
						// An Agent becomes a ConfigHealthSystem, with its host and port placed in
						// ClientConfig.
						var configHealth = new ConfigHealthSystem
						{
							EnterpriseName = agent.Name,
							ClientConfig = { Address = agent.Hostname, Port = agent.Port }
						};
						config = configHealth;
						// The enterprise name is preferred, then the client address, then the
						// port.
						hash = configHealth.EnterpriseName?.GetHashCode()
							?? configHealth.ClientConfig.Address?.GetHashCode()
							?? configHealth.ClientConfig.Port.GetHashCode();
						break;
					}
				}

				(object, object) parameter = (new ConfigNode(config), hash);
				// Execute is called without awaiting, so this action finishes as soon as the test
				// has been started.
				TestConnectionAi.Cmd.Execute((parameter, w));
			},
			(cn, widget, record) => record.Source is Generic
											|| record.Source is SwiftAgent
											|| record.Source is Agent,
			Properties.Resources.Instance.Cfg_Health_Cmd_Test);
		#endregion

		#region Watch-WatchPM/Aliases settings integration

		/// <summary>
		/// Fetches aliases for an EnterprisePlus health system and caches them per config. It is
		/// disabled while a test is running.
		/// </summary>
		public static ActionInfo HealthReloadAliases { get; } = new ActionInfo(new AsyncCommand<object>(
				async (o, ct) =>
				{
					GetNodeAndWidget(o, out var node, out var widget);
					if (widget is null || node is not { Config: ConfigHealthSystem cfg })
						return Task.FromResult<object>(null);

					// The flag is cleared in the finally block. A failed request leaves the
					// response null, which drops the cached aliases below.
					widget.IsLoadingEnterpriseAliases = true;
					LoadHealthAliasesResponse response = null;
					try
					{
						// This request passes the command's cancellation token, unlike the
						// enterprise settings load.
						response = await Envr.DefaultNetwork.FirstServer.Client.ExecuteCommandAsync<LoadHealthAliasesRequest, LoadHealthAliasesResponse>(new LoadHealthAliasesRequest { Config = cfg }, ct);
					}
					catch (Exception) { }
					finally
					{
						widget.IsLoadingEnterpriseAliases = false;
					}

					if (response is not null)
					{
						widget.AliasesRuntimeResults[cfg] = response;
					}
					else
					{
						widget.AliasesRuntimeResults.Remove(cfg);
					}
					// The config is passed as the sender so listeners can tell which system's
					// aliases changed.
					widget.AliasesRuntimeChanged?.Invoke(cfg, response);
					return Task.FromResult<object>(null);
				},
				o => CanProcess(o, (node, widget) => !widget.TestIsRunning && node.Config is ConfigHealthSystem { AppType: HealthAppType.EnterprisePlus })),
				() => Properties.Resources.Instance.Cfg_Health_Cmd_ReloadAliases,
				0,
				IconKeys.Undo,
				IconKeys.UndoBW);

		/// <summary>
		/// Imports the radios from the cached aliases. The can-execute rule requires a cached entry
		/// with at least one radio, which is why the dictionary indexer below can be used without a
		/// lookup check.
		/// </summary>
		public static ActionInfo HealthImportRadios { get; } = new ActionInfo(new AsyncCommand<object>(
				async (o, ct) =>
				{
					GetNodeAndWidget(o, out var node, out var widget);
					if (widget is null || node?.Config is not ConfigHealthSystem cfg)
						return Task.FromResult<object>(null);

					var aliases = widget.AliasesRuntimeResults[cfg];
					var request = new ImportAliasesRequest()
					{
						Radios = aliases.Radios
					};

					// The question is asked only when the incoming radio ids overlap existing
					// ones. Cancelling, a null answer, aborts the import; otherwise the answer
					// sets OverwriteRadios.
					if (aliases.HasRadioIdIntersection)
					{
						var overwrite = await SkipOverwriteMessageBox.ShowCompositeConsoleSkipOverwriteQuestion(Window.GetWindow(widget),
							new Properties.Bindings.MessageBox_importRadios().ProvideBinding(),
							new Properties.Bindings.MessageBox_importRadios_details().ProvideBinding());

						if (overwrite == null)
							return Task.FromResult<object>(null);

						request.OverwriteRadios = overwrite.Value;
					}

					try
					{
						// Exceptions from the request or the dialogs are swallowed by the catch
						// below, so a failed import leaves no message.
						var result = await Envr.DefaultNetwork.FirstServer.Client.ExecuteCommandAsync<ImportAliasesRequest, ImportAliasesResponse>(request, ct);

						// The success dialog shows the added or updated radio count; a true answer
						// opens the server settings window on the aliases page.
						if (await ImportOkGotoAliasesMessageBox.ShowCompositeConsoleImportOkDialog(
							Window.GetWindow(widget),
							new Properties.Bindings.ImportAliasesMessageBox_success().ProvideBinding(),
							Properties.Resources.ImportAliasesMessageBox_details,
							result.AddedOrUpdatedRadiosCount))
						{
							Windows.ShowWindow(ServerSettingsControl.Instance, Windows.WindowType.SERVER_SETTINGS, ServerSettingsControl.Instance, Window.GetWindow(widget));
							ServerSettingsControl.Instance.DataContext = Envr.DefaultNetwork.FirstServer;
							ServerSettingsControl.Instance.SelectedSetting = ServerSettingsControl.Instance.SettingsCollection
								.FirstOrDefault(x => x.NavigationTargetType == typeof(AliasesControl));

							// A non-null Hamburger is treated as loaded content, so the radios tab
							// is selected at once; otherwise selection waits for the Loaded event.
							if (ServerSettingsControl.Instance.Hamburger != null)
							{
								SelectRadiosTabWhenLoaded(null, null);
							}
							else
							{
								ServerSettingsControl.Instance.Loaded += SelectRadiosTabWhenLoaded;
							}

						}
					}
					catch (Exception) { }
					return Task.FromResult<object>(null);
				},
				o => CanProcess(o, (node, widget)
					=> !widget.TestIsRunning
					&& node.Config is ConfigHealthSystem { AppType: HealthAppType.EnterprisePlus } cfg
					&& widget.AliasesRuntimeResults.TryGetValue(cfg, out var r)
					&& r.Radios.Count > 0)),
				() => Properties.Resources.Instance.Cfg_Health_Cmd_ReloadAliases,
				0,
				IconKeys.Undo,
				IconKeys.UndoBW);

		/// <summary>
		/// Mirrors HealthImportRadios for groups: it requires cached groups, asks about overlapping
		/// group ids, sets OverwriteGroups and reports the added or updated group count. It shares
		/// the reload action's label and icons.
		/// </summary>
		public static ActionInfo HealthImportGroups { get; } = new ActionInfo(new AsyncCommand<object>(
				async (o, ct) =>
				{
					GetNodeAndWidget(o, out var node, out var widget);
					if (widget is null || node?.Config is not ConfigHealthSystem cfg)
						return Task.FromResult<object>(null);

					var aliases = widget.AliasesRuntimeResults[cfg];
					var request = new ImportAliasesRequest()
					{
						Groups = aliases.Groups
					};

					if (aliases.HasGroupIdIntersection)
					{
						var overwrite = await SkipOverwriteMessageBox.ShowCompositeConsoleSkipOverwriteQuestion(Window.GetWindow(widget),
							new Properties.Bindings.MessageBox_importGroups().ProvideBinding(),
							new Properties.Bindings.MessageBox_importGroups_details().ProvideBinding());

						if (overwrite == null)
							return Task.FromResult<object>(null);

						request.OverwriteGroups = overwrite.Value;
					}

					try
					{
						var result = await Envr.DefaultNetwork.FirstServer.Client.ExecuteCommandAsync<ImportAliasesRequest, ImportAliasesResponse>(request, ct);

						if (await ImportOkGotoAliasesMessageBox.ShowCompositeConsoleImportOkDialog(
							Window.GetWindow(widget),
							new Properties.Bindings.ImportAliasesMessageBox_success().ProvideBinding(),
							Properties.Resources.ImportAliasesMessageBox_details,
							result.AddedOrUpdatedGroupsCount))
						{
							// Opens server settings and navigates to the entry whose target type
							// is AliasesControl.
							Windows.ShowWindow(ServerSettingsControl.Instance, Windows.WindowType.SERVER_SETTINGS, ServerSettingsControl.Instance, Window.GetWindow(widget));
							ServerSettingsControl.Instance.DataContext = Envr.DefaultNetwork.FirstServer;
							ServerSettingsControl.Instance.SelectedSetting = ServerSettingsControl.Instance.SettingsCollection
								.FirstOrDefault(x => x.NavigationTargetType == typeof(AliasesControl));

							// The groups tab is selected immediately if Hamburger already exists;
							// otherwise a Loaded handler selects it later.
							if (ServerSettingsControl.Instance.Hamburger != null)
							{
								SelectGroupsTabWhenLoaded(null, null);
							}
							else
							{
								ServerSettingsControl.Instance.Loaded += SelectGroupsTabWhenLoaded;
							}

						}
					}
					catch (Exception) { }
					return Task.FromResult<object>(null);
				},
				o => CanProcess(o, (node, widget)
					=> !widget.TestIsRunning
					&& node.Config is ConfigHealthSystem { AppType: HealthAppType.EnterprisePlus } cfg
					&& widget.AliasesRuntimeResults.TryGetValue(cfg, out var r)
					&& r.Groups.Count > 0)),
				() => Properties.Resources.Instance.Cfg_Health_Cmd_ReloadAliases,
				0,
				IconKeys.Undo,
				IconKeys.UndoBW);

		#endregion

		#region SysGeneric Site/Peer integration

		/// <summary>
		/// Asks the server for the peers of a generic system and adds any missing site and peer
		/// nodes beneath that system's tree node. Any failure is silently ignored.
		/// </summary>
		public static ActionInfo LoadPeers { get; } = new ActionInfo(new AsyncCommand<object>(
				async (o, ct) =>
				{
					try
					{
						GetNodeAndWidget(o, out var node, out var widget);
						if (widget is null || node is not { Config: ConfigSystemGeneric cfg })
							return Task.FromResult<object>(null);

						if (!widget.TryGetNode(node, out var systemNode))
						{
							return Task.FromResult<object>(null);
						}

						var request = new LoadPeersSysGenericRequest
						{
							Cfg = cfg
						};

						// The request runs through Task.Run; the loop walks the returned Peers
						// list.
						foreach (var peer in (await Task.Run(async () => await Envr.DefaultNetwork.FirstServer.Client.ExecuteCommandAsync<LoadPeersSysGenericRequest, LoadPeersSysGenericResponse>(request, ct), ct)).Peers)
						{
							INode<ConfigNode> uiSite;
							// A new site is created only for a non-zero islPeerId that no existing
							// site child uses. It is marked IsNew and inherits the system's
							// enabled state.
							if (peer.islPeerId != 0
								&& systemNode.AllChildren.Values.Where(x => x.Config is ConfigSystemGenericSite)
									.All(x => ((ConfigSystemGenericSite)x.Config).SiteId != peer.islPeerId))
							{
								uiSite = systemNode.AddChild(new ConfigNode(
									new ConfigSystemGenericSite(cfg.Guid, (ushort)peer.islPeerId, NextHelper.GetSiteDefaultName((int)peer.islPeerId), DateTimeEx.Now))
									{
										IsNew = true,
										IsEnabled = systemNode.Data.IsEnabled
									});
							}
							else
							{
								// Otherwise the existing site with that SiteId is reused. A zero
								// islPeerId usually finds nothing and falls back to the system
								// node below.
								uiSite = systemNode.AllChildren.Find(x => x.Config is ConfigSystemGenericSite cfgX && cfgX.SiteId == peer.islPeerId);
							}

							uiSite ??= systemNode;

							// A peer is added only if no peer under the chosen parent has the same
							// channelPeerId. Example: entries (3,12) and (3,12) create site 3 and
							// peer 12 once. Adding clears MarkedAsDeleted on both the system and
							// the site.
							if (uiSite.AllChildren.Values.Where(x => x.Config is ConfigSystemGenericPeer)
								.All(x => ((ConfigSystemGenericPeer)x.Config).PeerId != peer.channelPeerId))
							{
								systemNode.Data.MarkedAsDeleted = false;
								uiSite.Data.MarkedAsDeleted = false;
								uiSite.AddChild(new ConfigNode(new ConfigSystemGenericPeer(cfg.Guid, (ushort)peer.islPeerId, peer.channelPeerId, NextHelper.GetPeerDefaultName((int)peer.channelPeerId, (int)peer.islPeerId)))
								{
									IsNew = true,
									IsEnabled = uiSite.Data.IsEnabled
								});
							}
						}
					}
					catch
					{
						// ignored
					}

					// Every path ends here or at an early return; nothing is shown to the user.
					return null;
				},
				o => CanProcess(o, (n, w) => n.Config.IsEnabled == true && !n.MarkedAsDeleted)),
			() => Properties.Resources.Cfg_SysGeneric_LoadPeers,
			0,
			IconKeys.ImportFromFile,
			IconKeys.ImportFromFileBW);

		#endregion
		#endregion

		#region Properties

		/// <summary>
		/// SelectedItem holds the view model of the selected configuration item; changes run
		/// OnSelectedItemChanged.
		/// </summary>
		public static readonly DependencyProperty SelectedItemProperty =
			DependencyProperty.Register("SelectedItem", typeof(IConfigurationItemBaseVm),
				typeof(ConfigurationWidget), new PropertyMetadata(null, OnSelectedItemChanged));

		/// <summary>
		/// Lock state, false by default; changes run OnIsLockedChanged.
		/// </summary>
		public static readonly DependencyProperty IsLockedProperty =
			DependencyProperty.Register("IsLocked", typeof(bool), typeof(ConfigurationWidget),
				new PropertyMetadata(false, OnIsLockedChanged));

		/// <summary>
		/// Slot filter flag, false by default; changes run OnSlotsFilterChanged.
		/// </summary>
		public static readonly DependencyProperty SlotsFilterProperty =
			DependencyProperty.Register("SlotsFilter", typeof(bool), typeof(ConfigurationWidget),
				new PropertyMetadata(false, OnSlotsFilterChanged));

		/// <summary>
		/// No change callback is registered, so this flag has no side effects of its own.
		/// </summary>
		public static readonly DependencyProperty VisibleSlotsFilterProperty =
			DependencyProperty.Register("VisibleSlotsFilter", typeof(bool), typeof(ConfigurationWidget),
				new PropertyMetadata(false));

		/// <summary>
		/// The alias actions read TestIsRunning in their can-execute rules and stay disabled while
		/// it is true.
		/// </summary>
		public static readonly DependencyProperty TestIsRunningProperty =
			DependencyProperty.Register("TestIsRunning", typeof(bool), typeof(ConfigurationWidget),
				new PropertyMetadata(false));

		/// <summary>
		/// No default is given in the metadata, so the property takes the default of bool, which is
		/// false.
		/// </summary>
		public static readonly DependencyProperty IsLoadingProperty =
			DependencyProperty.Register("IsLoading", typeof(bool), typeof(ConfigurationWidget),
				new PropertyMetadata());
		#endregion
	}
}
