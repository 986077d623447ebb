/*
 * Handles undo, validation, error display and import of health client systems for the
 * configuration editor tree. Undo and validation move the tree selection through
 * OnSelectedNodeChanged and SelectNode before they change or report anything. ShowError turns a
 * validation result into a message box and then scrolls the visible items control to the fields
 * the result names. Import walks each enterprise record, matches its systems against the existing
 * Pms, SwiftAgents and GenericSystems collections, and either reuses or adds a configuration. Each
 * outcome is recorded as a child in a result tree of (source, config, import result, wrong-type
 * config) tuples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Config.Visitors;
using GALVETIX.Watch.Objects.EngineMirroredObjects;
using GALVETIX.Watch.UI.WPF.Controls;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;
using GALVETIX.Watch.Objects.Config;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
	public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
	{
		#region Methods

		/// <summary>
		/// New nodes are undone in place without moving the selection. Existing nodes must first be
		/// found in the actual configuration by id and then become the selected node before they
		/// are undone.
		/// </summary>
		public async Task UndoChanges(ConfigNode node)
		{
			INode<ConfigNode> hNode;
			if (node.IsNew)
			{
				TryGetNode(node, out hNode);
				// Undoing a deletion clears the flag on every ancestor and every descendant as
				// well as the node itself, so the whole branch is visible again.
				if (node.Config.MarkedAsDeleted)
				{
					node.MarkedAsDeleted = false;
					if (hNode != null)
					{
						for (var item = hNode.Parent; item != null; item = item.Parent)
						{
							item.Data.MarkedAsDeleted = false;
						}
						foreach (var child in hNode.AllChildren.Values)
						{
							child.MarkedAsDeleted = false;
						}
					}
				}
				else
				{
					// After a plain undo a node under a disabled parent is forced back to
					// disabled, so restored values cannot re-enable it under that parent.
					node.UndoChanges();
					if (hNode != null)
					{
						if (hNode.Parent.Data.IsEnabled == false)
						{
							node.IsEnabled = false;
						}
					}
				}
				return;
			}
			foreach (var child in m_cfgActual.Tree.AllChildren.Values)
			{
				if (child.Id == node.Config.Id)
				{
					INode<ConfigNode> treeNode;
					// OnSelectedNodeChanged can refuse the switch, for example when the current
					// node cannot be left. In that case nothing is undone, and the loop keeps
					// scanning without a break.
					if (TryGetNode(node, out treeNode) && await OnSelectedNodeChanged(m_tree.SelectedItem, treeNode, true).ConfigureAwait(true))
					{
						m_tree.SelectedItem = treeNode;
						if (node.MarkedAsDeleted)
						{
							node.MarkedAsDeleted = false;
							if (treeNode != null)
							{
								for (var item = treeNode.Parent; item != null; item = item.Parent)
								{
									item.Data.MarkedAsDeleted = false;
								}
								foreach (var childNode in treeNode.AllChildren.Values)
								{
									childNode.MarkedAsDeleted = false;
								}
							}
						}
						else
						{
							node.UndoChanges();
							if (treeNode != null && treeNode.Parent.Data.IsEnabled == false)
							{
								node.IsEnabled = false;
							}
						}
						break;
					}
					treeNode = null;
				}
			}
		}

		private void StartEditing(IConfigurationItemBaseVm vm)
		{
		}

		/// <summary>
		/// Copies the site id of a parent site onto its direct peer children, so peers stay in step
		/// after the site is edited. Only direct children are visited, not deeper descendants.
		/// </summary>
		private void FinishEditing(INode<ConfigNode> node)
		{
			if (node?.Data?.Config is ConfigSystemGenericSite gsite)
			{
				foreach (var childNode in node.Children)
				{
					if (childNode.Data?.Config is ConfigSystemGenericPeer peer)
					{
						peer.SiteId = gsite.SiteId;
					}
				}
			}
			// Only CapMax elements of the RF site router type own peers that take their site id.
			if (node?.Data?.Config is ConfigCapMaxElement conn && conn.SystemType == ApplicationTypes.MAX_RFSiteRouter)
			{
				foreach (var childNode in node.Children)
				{
					if (childNode.Data?.Config is ConfigCapMaxPeer peer)
					{
						peer.SiteId = conn.SiteId;
					}
				}
			}
		}

		/// <summary>
		/// validace dat ve vybranm uzlu.
		/// </summary>
		private bool ValidateNode(ConfigNode node, bool showError = true)
		{
			// The validation rules come from the set returned by EditSystems(). With showError
			// false, the result is only returned as a bool, for silent checks.
			ValidationResult validationResult = EditSystems().IsValid(SelectedItem.Node.Config);
			if (validationResult.HasError)
			{
				if (showError)
				{
					ShowError(validationResult);
				}
				return false;
			}

			return true;
		}

		/// <summary>
		/// validace dat ve vech uzlech.
		/// </summary>
		private bool ValidateTree()
		{
			// Validation stops at the first invalid node. That node is selected and its error is
			// shown, so later errors appear only after this one is corrected and the tree is
			// validated again.
			foreach (var node in m_tree.Tree.AllChildren.Nodes)
			{
				ValidationResult validationResult = EditSystems().IsValid(node.Data.Config);
				if (validationResult.HasError)
				{
					SelectNode(node.Data.Config, config => { ShowError(validationResult); }, true);
					ShowError(validationResult);
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// A result without an error returns at once and shows nothing.
		/// </summary>
		private void ShowError(ValidationResult result)
		{
			if (!result.HasError)
			{
				return;
			}

			string preparedMessage = LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, result.Error);
			// The names in elements locate the offending fields in the items control, and they are
			// used for scrolling after the dialog closes.
			List<string> elements = result.Error.ToxName();
			if (result.ConfigDuplicate != null)
			{
				var nameVisitor = new NameVisitor();

				result.ConfigDuplicate.Accept(() => nameVisitor);
				// With a duplicate, the dialog also shows the duplicate's name, which the
				// NameVisitor gathers. A false answer moves the view to the duplicate, while true
				// or null keeps the current node.
				bool? isShowDuplicateSelected = ValidationResultMessageBox.ShowResult(Window.GetWindow(this), Properties.Resources.txt_ValidationError, preparedMessage, nameVisitor.Name);

				if (isShowDuplicateSelected == false)
				{
					// Scrolling happens inside the selection callback, so it targets the items
					// control shown for the duplicate rather than the one that was visible before.
					SelectNode(result.ConfigDuplicate, config =>
					{
						ConfigurationItemsControl source = GALVETIX.Common.WPF.Helpers.VisualHelper.FindChildren<ConfigurationItemsControl>(this).ToList().FirstOrDefault(el => el.IsVisible);

						if (source != null && elements.Any())
						{
							source.ScrollToItemByNameAndFocus(elements);
						}
					}, false);
					return;
				}
			}
			else
			{
				ValidationResultMessageBox.ShowResult(Window.GetWindow(this), Properties.Resources.Error2, preparedMessage);
			}
			// Only the first visible items control is searched, because hidden controls from other
			// views may also be in the visual tree.
			ConfigurationItemsControl configurationItemsControl = GALVETIX.Common.WPF.Helpers.VisualHelper.FindChildren<ConfigurationItemsControl>(this).ToList().FirstOrDefault(el => el.IsVisible);

			if (configurationItemsControl != null && elements.Any())
			{
				configurationItemsControl.ScrollToItemByNameAndFocus(elements);
			}
		}

		/// <summary>
		/// Each record is sent by the runtime type of its Source. Sources of any other type add
		/// nothing to the result and leave the record's state unchanged. After processing,
		/// UpdateState receives the collections that the added configurations go into.
		/// </summary>
		private void ImportSystem(ConfigHealthSystem configHealthSystem,
			IList<ImportConfigEnterpriseRecord> src,
			INode<(object Source, ConfigBase Config, ImportResult ImportResult, ConfigBase WrongTypeConfig)> result)
		{
			foreach (ImportConfigEnterpriseRecord record in src)
			{
				switch (record.Source)
				{
					case GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax cm:
						ProcessCapMax(configHealthSystem, cm, result);
						record.UpdateState(cm, Tcs, Vrcs, Dgws);
						break;
					case GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.Generic gn:
						ProcessGeneric(configHealthSystem, gn, result);
						record.UpdateState(gn, GenericSystems);
						break;
					case GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.SwiftAgent swift:
						ProcessSwift(swift, result);
						record.UpdateState(swift, SwiftAgents);
						break;
					case GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.Agent agent:
						ProcessAgent(agent, result);
						record.UpdateState(agent, Pms);
						break;
				}
			}
		}

		/// <summary>
		/// An agent counts as already present only when address, port and enabled state all match.
		/// A match is reported as Skipped and reuses the existing config.
		/// </summary>
		private void ProcessAgent(Agent agent, INode<(object Source, ConfigBase Config, ImportResult ImportResult, ConfigBase WrongTypeConfig)> result, string baseName = null, int number = 0)
		{
			var existing = Pms.FirstOrDefault(x =>
				x.ClientConfig.Address == agent.Hostname &&
				x.ClientConfig.Port == agent.Port &&
				x.IsEnabled == agent.Used);
			INode<(object Source, ConfigBase Config, ImportResult ImportResult, ConfigBase WrongTypeConfig)> resultChild;
			if (existing != null)
			{
				resultChild = result.AddChild((agent, existing, ImportResult.Skipped, null));
			}
			else
			{
				// Name order: the agent's own name, else a formatted redundant name from baseName
				// and number, else the next free default Enterprise Plus name. For example,
				// unnamed redundants of agent "A" get the format applied to ("A", 1) and ("A", 2).
				string name = string.IsNullOrWhiteSpace(agent.Name)
					? string.IsNullOrWhiteSpace(baseName)
						? NextHelper.NextDefaultSystemName(GALVETIX.Watch.Objects.Properties.Resources.Cfg_Default_HealthEnterprisePlusName, Pms.Where(x => x.AppType == HealthAppType.EnterprisePlus).Select(x => x.EnterpriseName))
						: string.Format(Properties.Resources.Configuration_agentRedNameFormat, baseName, number)
					: agent.Name;
				var added = EditSystems().PmEnterprise.Add(cfg =>
				{

				}, cfg =>
				{
					cfg.EnterpriseName = name;
					cfg.ClientConfig.Address = agent.Hostname;
					cfg.ClientConfig.Port = agent.Port;
					cfg.IsEnabled = agent.Used;
				});
				resultChild = result.AddChild((agent, added, ImportResult.Imported, null));
			}

			// When Redundant is null the lifted comparison is false, so no iteration runs.
			// Redundant agents become children of this agent's result node and are numbered from
			// 1.
			for (int i = 0; i < agent.Redundant?.Count; i++)
			{
				// The parent's raw Name is passed as baseName, not its resolved name, so
				// redundants of an unnamed agent fall back to default names.
				ProcessAgent(agent.Redundant[i], resultChild, agent.Name, i + 1);
			}
		}

		private void ProcessSwift(GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.SwiftAgent swift, INode<(object Source, ConfigBase Config, ImportResult ImportResult, ConfigBase WrongTypeConfig)> result, string baseName = null, int number = 0)
		{
			// Matching works as in ProcessAgent, on hostname, port and enabled state against the
			// existing SwiftAgents.
			var existing = SwiftAgents.FirstOrDefault(x =>
				x.Hostname == swift.Hostname &&
				x.Port == swift.Port &&
				x.IsEnabled == swift.Used);
			INode<(object Source, ConfigBase Config, ImportResult ImportResult, ConfigBase WrongTypeConfig)> resultChild;
			if (existing != null)
			{
				resultChild = result.AddChild((swift, existing, ImportResult.Skipped, null));
			}
			else
			{
				string name = string.IsNullOrWhiteSpace(swift.Name)
					? string.IsNullOrWhiteSpace(baseName)
						? NextHelper.NextDefaultSystemName(GALVETIX.Watch.Objects.Properties.Resources.Cfg_Default_RemoteStationName, SwiftAgents.Select(x => x.Name))
						: string.Format(Properties.Resources.Configuration_agentRedNameFormat, baseName, number)
					: swift.Name;
				var added = EditSystems().Swift.Add(cfg =>
				{

				}, cfg =>
				{
					cfg.Name = name;
					cfg.Hostname = swift.Hostname;
					cfg.Port = swift.Port;
					// A missing radio id is stored as 0.
					cfg.RadioID = swift.RadioId.GetValueOrDefault(0);
					cfg.Used = swift.Used;
				});
				resultChild = result.AddChild((swift, added, ImportResult.Imported, null));
			}

			// Recurses like ProcessAgent. Redundant agents nest under this result node, with
			// numbering starting at 1.
			for (int i = 0; i < swift.Redundant?.Count; i++)
			{
				ProcessSwift(swift.Redundant[i], resultChild, swift.Name, i + 1);
			}
		}

		private void ProcessGeneric(ConfigHealthSystem configHealthSystem, Generic generic, INode<(object Source, ConfigBase Config, ImportResult ImportResult, ConfigBase WrongTypeConfig)> result)
		{
			var existGenericSystem = GenericSystems.FirstOrDefault(x =>
				x.Config.HostName == generic.Hostname &&
				x.Config.Port == generic.Port &&
				x.Config.SystemType == generic.Type.Convert() &&
				x.Used == generic.Used);

			// An exact match on host, port, converted type and used state is reused as Skipped,
			// and no new system is added.
			if (existGenericSystem != null && existGenericSystem.Config.SystemType == generic.Type.Convert())
			{
				result.AddChild((generic, existGenericSystem, ImportResult.Skipped, null));
				return;
			}

			// Same host, port and used state but a different type is a type conflict. A new system
			// is still added, but it is marked Conflict and linked to the conflicting config.
			var existGenericWrongType = GenericSystems.FirstOrDefault(x =>
				x.Config.HostName == generic.Hostname &&
				x.Config.Port == generic.Port &&
				x.Used == generic.Used);

			var added = EditSystems().SystemGeneric.Add(init =>
				{

				},
				cfg =>
				{
					cfg.Config.Name = generic.Name;
					cfg.Config.HostName = generic.Hostname;
					cfg.Config.Port = generic.Port;
					cfg.Config.SystemType = generic.Type.Convert();
					cfg.Config.PeerId = (uint)(generic.PeerId + 5);
					// A null auth key is stored as an empty string.
					cfg.Config.AuthKey = generic.AuthKey ?? "";
					cfg.PmId = configHealthSystem.Id.Guid;
					cfg.PmSystemId = generic.Guid;
					cfg.PmSystemName = generic.Name;
					// A system that conflicts on type is added disabled whatever its Used flag
					// says.
					cfg.IsEnabled = existGenericWrongType == null && generic.Used;

					// Only these four system types get an explicit monitoring level here. Other
					// types keep the level the configuration already has.
					switch (cfg.Config.SystemType)
					{
						case SystemTypes.CapPlusConsole:
						case SystemTypes.RDAT:
							cfg.Config.MonitoringLevel = MonitoringLevel.Approved;
							break;
						case SystemTypes.GenericMirroredBitTwo:                         
						case SystemTypes.RGPS:
							cfg.Config.MonitoringLevel = MonitoringLevel.Basic;
							break;
					}
				}, generic.Type);
			// The wrong-type config is recorded in the tuple only for a Conflict result and is
			// null for an Imported one.
			result.AddChild((generic, added, existGenericWrongType != null ? ImportResult.Conflict : ImportResult.Imported, existGenericWrongType));
		}

		#endregion Methods
	}
}
