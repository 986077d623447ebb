namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
    using DevExpress.Diagram.Core;
    using DevExpress.Mvvm;
    using DevExpress.Mvvm.UI;
    using DevExpress.Xpf.Diagram;
    using DevExpress.Xpf.Grid;
    using DevExpress.Xpf.Printing;
    using License;
    using Localization;
    using GALVETIX.Tree.Model.TreeCollection.Interfaces;
    using Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;
    using Objects.Config;
    using Objects.Config.Base;
    using Objects.Config.Editor;
    using Objects.Config.Health;
    using Objects.Config.Mototrbo.CapMax;
    using Objects.EngineMirroredObjects;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Forms;
    using System.Windows.Input;
    using UI.WPF.Controls;
    using UI.WPF.Controls.Configuration;
    using ComboBox = System.Windows.Controls.ComboBox;
    using DataGrid = System.Windows.Controls.DataGrid;
    using Screen = System.Windows.Forms.Screen;

    public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
    {
        /// <summary>
        /// Imports one trunked radio system from health data into the configuration and records
        /// each item under result as Skipped (already present), Imported (added) or ImportedWithDefValues (added with a
        /// defaulted port).
        /// </summary>
        private void ProcessCapMax(ConfigHealthSystem configHealthSystem, Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax importing,
            INode<(object, ConfigBase, ImportResult, ConfigBase)> result)
        {
            // Only the first trunk controller identifies an existing system; an import with no
            // trunk controllers gives null here and matches a stored controller only where that
            // controller has a null host name and port.
            var first = importing.Tcs?.FirstOrDefault();
            // Tcs maps a system Guid to its trunk controllers, so an empty Guid key below means no
            // stored system matched. A controller stored unused under a disabled system matches
            // whatever Used the import gives, as an import into that system stores it unused.
            var existingCapMax = Tcs.FirstOrDefault(x =>
                x.Value.FirstOrDefault(y => y.HostName == first?.Hostname && y.Port == (first == null ? (int?)null : first.Port ?? 50015)
                    && (y.Used == (first?.Used ?? true) || !y.Used && CapMaxes.FirstOrDefault(c => c.Guid == x.Key)?.IsEnabled == false)) != null);
            if (existingCapMax.Key != default(Guid))
            {
                var cfg = CapMaxes.FirstOrDefault(x => x.Guid == existingCapMax.Key);
                var resSys = result.AddChild((importing, cfg, ImportResult.Skipped, null));
                var nodeCapMax = m_tree.Tree.Find(x => Equals(x.Config, cfg));
                // A system that is not enabled forces every added child to Used = false, whatever
                // the import says; with no stored config the children follow their own flag.
                var usedParent = cfg?.IsEnabled ?? true;
                if (importing.Tcs != null)
                {
                    foreach (var tc in importing.Tcs)
                    {
                        // A missing port compares as the default 50015 and a missing Used as true,
                        // so an imported controller without a port matches a stored one that was
                        // given the default port. Under a disabled system an unused child matches
                        // any Used, as it was stored unused below.
                        var node = nodeCapMax.Children.FirstOrDefault(x => x.Data.Config is ConfigCapMaxTc z && z.HostName == tc.Hostname &&
                                                                     z.Port == (tc.Port ?? 50015) && (z.Used == (tc.Used ?? true) || !usedParent && !z.Used));
                        if (node != null)
                        {
                            resSys.AddChild((tc, node.Data.Config, ImportResult.Skipped, null));
                            // Matched children are recorded as Skipped and left unchanged; names and
                            // other fields from the import are not applied.
                            continue;
                        }

                        var element = EditCapMaxElement(nodeCapMax.Data, ApplicationTypes.MAX_SystemTrunkController).Add(c => { },
                            c =>
                            {
                                c.Name = tc.Name ?? NextHelper.GenerateMAXElementName(c);
                                c.HostName = tc.Hostname;
                                // A controller imported without a port gets 50015 but is still
                                // recorded as ImportedWithDefValues so the defaulted value stays visible.
                                c.Port = tc.Port ?? 50015;
                                c.Used = usedParent ? tc.Used ?? true : false;
                            });

                        // The element is recorded whether or not the port was given; ImportedWithDefValues marks
                        // only the missing port, not a failed add.
                        resSys.AddChild((tc, element, tc.Port == null ? ImportResult.ImportedWithDefValues : ImportResult.Imported, null));
                    }
                }

                if (importing.VoiceGws != null)
                {
                    foreach (var vrc in importing.VoiceGws)
                    {
                        var node = nodeCapMax.Children.FirstOrDefault(x => x.Data.Config is ConfigCapMaxVrc z && z.HostName == vrc.Hostname &&
                                                                     z.Port == (vrc.Port ?? GALVETIX.Health.Constants.C_PORT_VOICE_GATEWAY) && (z.Used == (vrc.Used ?? true) || !usedParent && !z.Used));
                        if (node != null)
                        {
                            resSys.AddChild((vrc, node.Data.Config, ImportResult.Skipped, null));
                            continue;
                        }

                        var element = EditCapMaxElement(nodeCapMax.Data, ApplicationTypes.MAX_VoiceGW).Add(c => { },
                            c =>
                            {
                                c.Name = vrc.Name ?? NextHelper.GenerateMAXElementName(c);
                                c.HostName = vrc.Hostname;
                                // A voice gateway imported without a port gets 56000 and is
                                // recorded as ImportedWithDefValues, as for trunk controllers.
                                c.Port = vrc.Port ?? GALVETIX.Health.Constants.C_PORT_VOICE_GATEWAY;
                                c.Used = usedParent ? vrc.Used ?? true : false;
                            });

                        resSys.AddChild((vrc, element, vrc.Port == null ? ImportResult.ImportedWithDefValues : ImportResult.Imported, null));
                    }
                }

                if (importing.DataGws != null)
                {
                    foreach (var dgw in importing.DataGws)
                    {
                        // Data gateway ports and Used flags are compared with no defaulting (Used
                        // aside from the disabled-system case above), and the gateway is always
                        // recorded as Imported when added.
                        var node = nodeCapMax.Children.FirstOrDefault(x => x.Data.Config is ConfigCapMaxDgw z && z.HostName == dgw.HostName && z.Port == dgw.Port
                                                                     && (z.Used == dgw.Used || !usedParent && !z.Used));
                        if (node != null)
                        {
                            resSys.AddChild((dgw, node.Data.Config, ImportResult.Skipped, null));
                            continue;
                        }

                        var element = EditCapMaxElement(nodeCapMax.Data,
                            ApplicationTypes.MAX_DataGW).Add(c => { },
                            c =>
                            {
                                c.Name = dgw.Name ?? NextHelper.GenerateMAXElementName(c);
                                c.HostName = dgw.HostName;
                                c.Port = dgw.Port;
                                c.Used = usedParent ? dgw.Used : false;
                            });

                        resSys.AddChild((dgw, element, ImportResult.Imported, null));
                    }
                }

                // The existing-system branch ends here so the system is not created a second time
                // below.
                return;
            }

            INode<ConfigNode> outNode = null;
            // DoAdd fills outNode with the new tree node, which the child adds below use as their
            // parent; the returned value is what gets recorded in the result.
            var resNode = EditSystems().CapMax.DoAdd<ConfigNode>(out outNode, cfg =>
                {
                },
                cfg =>
                {
                    cfg.Name = importing.Name;
                    cfg.Used = importing.Used;
                    // PmId and PmSystemId tie the new configuration to the health system and to
                    // the imported system, for later imports.
                    cfg.PmId = configHealthSystem.Id.Guid;
                    cfg.PmSystemId = importing.Guid;
                    cfg.PmSystemName = importing.Name;
                });
            var res = result.AddChild((importing, resNode, ImportResult.Imported, null));
            // For a new system the imported Used flag decides whether children may be used, in
            // place of the stored IsEnabled used above.
            var usedParent1 = importing.Used;
            if (importing.Tcs != null)
            {
                // Nothing exists yet under a new system, so every child is added without matching,
                // with the same port defaults and ImportedWithDefValues marking as above.
                foreach (var tc in importing.Tcs)
                {
                    var element = EditCapMaxElement(outNode.Data, ApplicationTypes.MAX_SystemTrunkController).Add(cfg => { },
                        cfg =>
                        {
                            cfg.Name = tc.Name ?? NextHelper.GenerateMAXElementName(cfg);
                            cfg.HostName = tc.Hostname;
                            cfg.Port = tc.Port ?? 50015;
                            cfg.Used = usedParent1 ? tc.Used ?? true : false;
                        });

                    res.AddChild((tc, element, tc.Port == null ? ImportResult.ImportedWithDefValues : ImportResult.Imported, null));
                }
            }

            if (importing.VoiceGws != null)
            {
                foreach (var vgw in importing.VoiceGws)
                {
                    var element = EditCapMaxElement(outNode.Data,
                        ApplicationTypes.MAX_VoiceGW).Add(cfg => { },
                        cfg =>
                        {
                            cfg.Name = vgw.Name ?? NextHelper.GenerateMAXElementName(cfg);
                            cfg.HostName = vgw.Hostname;
                            cfg.Port = vgw.Port ?? GALVETIX.Health.Constants.C_PORT_VOICE_GATEWAY;
                            cfg.Used = usedParent1 ? vgw.Used ?? true : false;
                        });

                    res.AddChild((vgw, element, vgw.Port == null ? ImportResult.ImportedWithDefValues : ImportResult.Imported, null));
                }
            }

            if (importing.DataGws != null)
            {
                foreach (var dgw in importing.DataGws)
                {
                    var element = EditCapMaxElement(outNode.Data,
                        ApplicationTypes.MAX_DataGW).Add(cfg => { },
                        cfg =>
                        {
                            cfg.Name = dgw.Name ?? NextHelper.GenerateMAXElementName(cfg);
                            cfg.HostName = dgw.HostName;
                            cfg.Port = dgw.Port;
                            cfg.Used = usedParent1 ? dgw.Used : false;
                        });

                    res.AddChild((dgw, element, ImportResult.Imported, null));
                }
            }
        }
    }
}
