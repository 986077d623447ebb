/*
 * Loads a configuration from a server, builds the editable tree of ConfigNode items from it, and
 * keeps the per-type lookup collections and view models in step with that tree. Loading stores the
 * server's actual configuration in m_cfgActual, then SetTree merges it into the loaded one,
 * rebuilds m_tree, restores the selection and refreshes node state. Edits are tracked in two ways:
 * against the actual configuration (new, deleted, changed) and by Saved flags that only a
 * successful save sets. Shared state is m_tree, m_selectNode, m_cfgActual, m_lockResponse,
 * m_viewModels and the Pms/CapMaxes/Tcs/Vrcs/Dgws indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
	public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
	{
		private INode<ConfigNode> SelectNode(ConfigBase config, Action<ConfigBase> afterSelect = null, bool validateOldNode = true)
		{
			INode<ConfigNode> newNode = m_tree.Tree.Find(x => x.Config == config);

			// Captured before expanding, because the callback runs later and m_selectNode may have
			// changed by then.
			var oldNode = m_selectNode;
			m_tree.Expand(newNode.Parent.Data, async t =>
			{
				// If the handler refuses the change, for example because validating the old node
				// fails, the old node stays selected.
				t.SelectedItem = await OnSelectedNodeChanged(oldNode, newNode, validateOldNode) ? newNode : oldNode;
				afterSelect?.Invoke(config);
			});
		
			// Returns as soon as expansion is requested, so the selection may not be applied yet
			// when the caller gets the node.
			return newNode;
		}

		private async Task<T> RunWithMessageOnFail<T>(Func<Task<T>> cmd) where T : ResponseBase
		{
			// Stays null when cmd throws, so callers must check for null as well as Success.
			T ret = null;
			try
			{
				ret = await cmd();
				if (!ret.Success) { MessageBox.Show(ret.ErrorText); }
			}
			catch (Exception ex) { MessageBox.Show(ex.Message); }

			return ret;
		}

		private async Task LoadAndSetConfiguration(DeviceServerWatch server = null)
		{
			try
			{
				IsLoading = true;

				// With no server given, the first server of the default network is used;
				// SaveConfig always writes to that server.
				server = server ?? Envr.DefaultNetwork.FirstServer;
				var r = await server.Client.LoadConfigurationAsync();

				// Must be set before SetTree, which merges from it and uses it to mark nodes as
				// new or changed.
				m_cfgActual = r.CfgActual;
				await SetTree(r.Cfg);
			}
			finally { IsLoading = false; }
		}

		private bool HasChanges()
		{
			// An empty or unbuilt tree reports no changes.
			if (m_tree?.Tree?.Nodes == null) { return false; }
			foreach (INode<ConfigNode> n in m_tree.Tree.Nodes)
			{
				if (n.Data.IsNew || n.Data.MarkedAsDeleted || n.Data.HasConfigChanges()) { return true; }
			}
			return false;
		}

		private bool HasUnsavedChanges()
		{
			if (m_tree?.Tree?.Nodes == null) { return false; }
			foreach (INode<ConfigNode> n in m_tree.Tree.Nodes)
			{
				// Saved is set only by a successful SaveConfig, so this is independent of the
				// comparison that HasChanges makes.
				if (!n.Data.Saved) { return true; }
			}
			return false;
		}

		private async Task<ServerConfigurationResponse> SaveConfig()
		{
			try
			{
				IsLoading = true;

				var cfg = new ConfigSystemTree(Helper.Translate(m_tree.Tree, x => x.Data.Config));
				var r = await Envr.DefaultNetwork.FirstServer.Client.SaveConfigurationAsync(cfg);

				// On failure the Saved flags are left alone, so HasUnsavedChanges still reports
				// the edits.
				if (r.Success) { foreach (INode<ConfigNode> n in m_tree.Tree.Nodes) { n.Data.Saved = true; } }

				UpdateTreeViewState();
				return r;
			}
			finally { IsLoading = false; }
		}

		/// <summary>
		/// The server placeholder takes the first server's name, or null when there is no server.
		/// </summary>
		private static ConfigNode NodeFactory(ConfigBase cfg) => cfg is ConfigServerGhost ? new ConfigNode(cfg) { Name = Envr.DefaultNetwork.FirstServer?.Name } : new ConfigNode(cfg);

		private async Task SetTree(ConfigSystemTree cfg)
		{
			await GALVETIX.Watch.UI.WPF.Framework.UI.Run(() =>
			{
				// Kept before the tree is replaced so the same configuration can be selected again
				// by Id.
				var selectedItem = m_selectNode?.Data;

				//NOTE: Merge source from server.
				if (m_cfgActual != null)
				{
					// Server placeholders on both sides always match and compare equal; other
					// nodes are paired by Id and compared with Equals.
					Helper.Merge4(m_cfgActual.Tree.Root,
						cfg.Tree.Root, (src, tgt) => src is ConfigServerGhost && tgt is ConfigServerGhost || Equals(src?.Id, tgt?.Id),
						(src, tgt) => src is ConfigServerGhost && tgt is ConfigServerGhost || Equals(src, tgt),
						(node, node1) => { }, ConfigBase.Copy);
				}

				ConfigSystemTree.CoerceDisabledChildren(cfg.Tree);

				var t = cfg.Tree.Translate(node => NodeFactory(node.Data));
				// The helper is async void, so the control's tree load is not awaited here.
				SetTree(m_tree, t, GetFilter(SlotsFilter));

				// Keeps the type indexes current after inserts; a cut calls UpdateInternalHashes
				// with remove set.
				m_tree.Tree.Inserted += (sender, args) => UpdateInternalHashes(args.Node.Data);
				m_tree.Tree.CutDone += (sender, args) => UpdateInternalHashes((sender as INode<ConfigNode>)?.Data, true);


				m_tree.Expand();

				if (ValidateTree() && m_tree.Tree.Children.Any())
				{
					// Only top-level children are searched; if the old selection is not among
					// them, the first child is used.
					INode<ConfigNode> target = selectedItem == null
						? m_tree.Tree.Children[0]
						: m_tree.Tree.Children.FirstOrDefault(el => el.Data.Config.Id == selectedItem.Config.Id) ??
						  m_tree.Tree.Children[0];

					OnSelectedNodeChanged(m_selectNode, target, false);
				}

				// Cleared before the rebuild so no entries remain from the previous tree.
				m_viewModels.Clear();

				Pms.Clear();
				GenericSystems.Clear();
				CapMaxes.Clear();
				SwiftAgents.Clear();
				Tcs.Clear();
				Vrcs.Clear();
				Dgws.Clear();

				foreach (ConfigNode n in m_tree.Tree.AllChildren.Values)
				{
					var d = GetVM(n);
					d.Show();
					m_viewModels.Add(n, d);

					UpdateInternalHashes(n);
				}

				UpdateTreeViewState();
			}, DispatcherPriority.Normal);
		}

		/// <summary>
		/// A Tc, Vrc or Dgw is indexed only when a list already exists for its Guid, so its CapMax
		/// must be added first.
		/// </summary>
		private void UpdateInternalHashes(ConfigNode c, bool remove = false)
		{
			if (c == null) { return; }

			if (c.Config is ConfigHealthSystem pm) { if (remove) { Pms.Remove(pm); } else { Pms.Add(pm); } }
			if (c.Config is ConfigSystemGeneric a) { if (remove) { GenericSystems.Remove(a); } else { GenericSystems.Add(a); } }
			if (c.Config is ConfigSwiftAgent d) { if (remove) { SwiftAgents.Remove(d); } else { SwiftAgents.Add(d); } }

			if (c.Config is ConfigCapMax cm)
			{
				if (remove)
				{
					CapMaxes.Remove(cm);
					// Removing a CapMax drops the child lists for its Guid along with it.
					Tcs.Remove(cm.Guid);
					Vrcs.Remove(cm.Guid);
					Dgws.Remove(cm.Guid);
				}
				else
				{
					CapMaxes.Add(cm);
					// Existing lists are kept when a CapMax with the same Guid is added again.
					if (!Tcs.ContainsKey(cm.Guid)) { Tcs[cm.Guid] = new List<ConfigCapMaxTc>(); }
					if (!Vrcs.ContainsKey(cm.Guid)) { Vrcs[cm.Guid] = new List<ConfigCapMaxVrc>(); }
					if (!Dgws.ContainsKey(cm.Guid)) { Dgws[cm.Guid] = new List<ConfigCapMaxDgw>(); }
				}
			}

			if (c.Config is ConfigCapMaxTc tc && Tcs.TryGetValue(tc.Guid, out var tcList))
			{
				// Removing the last entry drops the key. For example, after cutting the only Tc of
				// Guid G, a new Tc with Guid G is not indexed until a CapMax for G is added again.
				if (remove) { tcList.Remove(tc); if (tcList.Count < 1) { Tcs.Remove(tc.Guid); } }
				else { tcList.Add(tc); }
			}

			if (c.Config is ConfigCapMaxVrc vrc && Vrcs.TryGetValue(vrc.Guid, out var vrcList))
			{
				if (remove) { vrcList.Remove(vrc); if (vrcList.Count < 1) { Vrcs.Remove(vrc.Guid); } }
				else { vrcList.Add(vrc); }
			}

			if (c.Config is ConfigCapMaxDgw dgw && Dgws.TryGetValue(dgw.Guid, out var dgwList))
			{
				if (remove) { dgwList.Remove(dgw); if (dgwList.Count < 1) { Dgws.Remove(dgw.Guid); } }
				else { dgwList.Add(dgw); }
			}



		}

		private static async void SetTree(ConfigurationTreeControl tree, ITree<ConfigNode> value, Predicate<INode<ConfigNode>> filter)
		{
			await tree.SetTree(value, filter);
		}

		private void UpdateTreeViewState()
		{
			// A failed lock marks every node with its error text, or the default blocked text, and
			// skips the comparison below.
			if (m_lockResponse != null && !m_lockResponse.IsSuccess)
			{
				foreach (var node in m_tree.Tree.AllChildren.Values)
				{
					node.LockedDescription = m_lockResponse.ErrorText ?? GALVETIX.Watch.UI.WPF.Properties.Resources.Cfg_Blocked;
					node.UpdateComputedProperties();
				}

				return;
			}

			if (m_cfgActual != null)
			{
				// Nodes are matched to the actual configuration by Id. Nodes with no match become
				// IsNew; matched nodes get the actual config as their original for change
				// detection.
				GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper.MergeLists(m_cfgActual.Tree.AllChildren.Values.ToList(),
					m_tree.Tree.AllChildren.Values.ToList(),
					(a, d) => a.Config.Id == d.Id,
					(_) => { }, (d) =>
					{
						d.IsNew = true;
						d.UpdateComputedProperties();
					}, (a, d) =>
					{
						d.SetOrigConfig(a);
						d.UpdateComputedProperties();
					});
			}
		}

		private void RemoveNodeInternal(ConfigNode n)
		{
			if (!m_tree.TryGetNode(n, out var node)) { return; }

			// Checked before removal, since the node is gone afterwards.
			var selected = m_selectNode?.Data == n;

			var parent = node.Parent;
			m_tree.Tree?.ExecuteAction(x => x.Remove(n), false);
			m_tree.Refresh();

			// Moves the selection to the parent so it does not point at the removed node.
			if (selected) { SelectNode(parent.Data.Config, null); }
		}

		private bool TryGetNode(object o, out INode<ConfigNode> value)
		{
			// Any object other than a ConfigNode yields false and a null node.
			value = null;
			if (o is ConfigNode n)
			{
				return m_tree.TryGetNode(n, out value);
			}

			return false;
		}

		public IConfigurationItemBaseVm GetVM(ConfigNode node)
		{
			switch (node.Config.Type)
			{
				case ConfigType.Root: return new ConfigurationUnsetVm(node, this);
				case ConfigType.Server: return new ConfigurationWatchServerVm(node, this, Envr.DefaultNetwork.FirstServer?.Name);
				case ConfigType.SystemGeneric: return new ConfigurationSystemGenericVm(node, this);
				case ConfigType.SystemGenericSite: return new ConfigurationSystemGenericSiteVm(node, this);
				case ConfigType.SystemGenericPeer: return new ConfigurationSystemGenericPeerVm(node, this);
				case ConfigType.Slot: return new ConfigurationSlotVm(node, this);
				case ConfigType.SwiftAgent: return new ConfigurationSwiftAgentVm(node, this);
				case ConfigType.CapMax: return new ConfigurationCapMaxVm(node, this);
				case ConfigType.CapMaxElement: return new ConfigurationCapMaxElementVm(node, this);
				case ConfigType.CapMaxTc: return new ConfigurationCapMaxTcVm(node, this);
				case ConfigType.CapMaxVrc: return new ConfigurationCapMaxVrcVm(node, this);
				case ConfigType.CapMaxDgw: return new ConfigurationCapMaxDgwVm(node, this);
				case ConfigType.CapMaxPeer: return new ConfigurationCapMaxPeerVm(node, this);
				case ConfigType.HealthSystem: return new ConfigurationHealthSystemVm(node, this);
				// Unlisted config types get no view model.
				default: return null;
			}
		}

		public void RemoveNode(ConfigNode node)
		{
			var n = m_tree.Tree.FindNodesWith(node).FirstOrDefault();

			// A new, unchanged node is removed outright if it has no descendants, if all of them
			// are slots, or if it is not found in the tree. Any other descendant, or any change,
			// means it is only marked deleted.
			if (node.IsNew && !node.HasConfigChanges() && (n == null || n.AllChildren.Values.Count == 0 || (n?.AllChildren.Values.All(x => x.Config is ConfigSlot) ?? true)))
			{
				RemoveNodeInternal(node);
			}
			else
			{
				node.MarkedAsDeleted = true;
				if (n != null)
				{
					// The whole subtree is marked, so descendants also count as changes.
					foreach (ConfigNode chNode in n.AllChildren.Values.ToList()) { chNode.MarkedAsDeleted = true; }
				}
			}
		}

		public bool CanUndoChanges(ConfigNode node)
		{
			// Only config edits count; being new or marked deleted alone does not allow undo.
			return node.HasConfigChanges();
		}
	}
}
