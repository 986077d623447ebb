/*
 * Shows the outcome of a connection test or of an import in a window whose only content is an
 * `ItemTestControl`. The constructor builds the control with a header and an endpoint subheader
 * and marks it as loading. If a test task is given, it waits for the task on the UI context and
 * fills the control with paragraphs. `SetResult` picks a per-result-type builder for those
 * paragraphs. `Show` keeps its caller waiting until the window closes. `ShowOrActivate` keeps at
 * most one window per key in a static dictionary. The import overload builds a paragraph tree from
 * an import result tree through the recursive `SetImportResult`.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using DevExpress.Xpf.Printing;
using GALVETIX.Controls;
using GALVETIX.Health.Model.Config;
using GALVETIX.Logger;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Commands.Configuration;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Properties;
using InputBinding = System.Windows.Input.InputBinding;
using KeyGesture = System.Windows.Input.KeyGesture;
using Paragraph = GALVETIX.Watch.UI.WPF.Controls.Configuration.ItemTest.Paragraph;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration.ItemTest
{
    /// <summary>
    /// A window whose `Content` is always the `ItemTestControl` made in the constructor; the static
    /// helpers cast `Content` back to that type.
    /// </summary>
    public class TestWindow: CustomWindow
    {
        #region Public Methods

        /// <summary>
        /// `responseTask` may be null; then the control stays in its loading state until the caller
        /// sets `Paragraphs` and `IsLoading` itself, as the import overload of `Show` does.
        /// </summary>
        public TestWindow(IconType icon, string header, ConfigBase cfg, Task<TestConnectionResponse> responseTask)
        {
            Width = 475;
            Height = 500;
            // The subheader comes from `GetEndpoint(cfg)`, so a config type it does not match
            // leaves the subheader null.
            var itc = CreateControl(icon, header, cfg);
            Content = itc;
            // Ctrl+C runs the control's own copy command while this window has keyboard focus.
            InputBindings.Add(new InputBinding(itc.CopyToClipboardCmd, new KeyGesture(Key.C, ModifierKeys.Control)));
            // `FromCurrentSynchronizationContext` makes the continuation run on the context that
            // built the window, so it can set control properties; the constructor must therefore
            // run on a thread that has a synchronization context.
            responseTask?.ContinueWith(response =>
            {
                // Faulted and canceled tasks are checked first because reading Result on them
                // throws.
                if (responseTask.IsFaulted || responseTask.IsCanceled)
                {
                    itc.Paragraphs = new List<Paragraph>
                    {
                        new Paragraph
                        {
                            // A canceled task has a null `Exception`, so a `TaskCanceledException`
                            // built around the task is logged in its place; a faulted task passes
                            // its aggregated exception.
                            Error = GALVETIX.Logger.Settings.GetLogRecord(responseTask.Exception ?? (Exception)new TaskCanceledException(responseTask), null)
                        }
                    };
                }
                else if (!responseTask.Result.IsSuccess)
                {
                    itc.Paragraphs = new List<Paragraph>
                    {
                        new Paragraph
                        {
                            // A completed but unsuccessful response shows `ErrorText` when it
                            // holds visible text. Otherwise it shows the test result's exception
                            // message, which is null when `TestResult` is null.
                            Error = string.IsNullOrWhiteSpace(responseTask.Result.ErrorText) ? responseTask.Result.TestResult?.ExceptionMessage : responseTask.Result.ErrorText
                        }
                    };
                }
                else
                    SetResult(itc, response.Result.TestResult)();

                // Reached after each of the three branches, so the loading indicator is cleared on
                // failure, cancellation and success alike.
                itc.IsLoading = false;
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Shows an import summary for `healthCfg`. The returned task completes only after the user
        /// closes the window.
        /// </summary>
        public static async Task Show(Window owner, IconType icon, string header, ConfigHealthSystem healthCfg, INode<(object src, ConfigBase dst, ImportResult ir, ConfigBase existingCfg)> result)
        {
            // The semaphore starts at zero, so `WaitAsync` cannot complete until the `Closed`
            // handler releases it once; `using` disposes it only after that wait.
            using (var awaiter = new SemaphoreSlim(0))
            {
                // A null task is passed so that no continuation runs; the paragraphs are filled in
                // synchronously just below instead.
                var window = new TestWindow(icon, header, healthCfg, null);
                var control = (ItemTestControl)window.Content;
                // `SetImportResult` returns `ImportParagraph` items, which are converted to a
                // `List<Paragraph>` through this constructor.
                control.Paragraphs = new List<Paragraph>(window.SetImportResult(result));
                control.IsLoading = false;

                EventHandler closed = null;
                // The handler removes itself before releasing, so the window holds no reference to
                // the disposed semaphore afterwards.
                closed = (sender, args) =>
                {
                    ((Window) sender).Closed -= closed;
                    awaiter.Release();
                };
                window.Closed += closed;
                // Both `Show` overloads pass `true` as the last argument, while `ShowOrActivate`
                // passes `false`.
                CustomMessageBox.MessageBoxCustomWindow.Activate(owner, window, true);
                await awaiter.WaitAsync();
            }
        }
        /// <summary>
        /// Same waiting pattern as the import overload, but the content is filled later by the
        /// constructor's continuation on `responseTask`.
        /// </summary>
        public static async Task Show(Window owner, IconType icon, string header, ConfigBase cfg, Task<TestConnectionResponse> responseTask)
        {
            using (var awaiter = new SemaphoreSlim(0))
            {
                var window = new TestWindow(icon, header, cfg, responseTask);

                EventHandler closed = null;
                closed = (sender, args) =>
                {
                    ((Window) sender).Closed -= closed;
                    awaiter.Release();
                };
                window.Closed += closed;
                CustomMessageBox.MessageBoxCustomWindow.Activate(owner, window, true);
                await awaiter.WaitAsync();
            }
        }

        /// <summary>
        /// Returns the window already open for the same key, brought to front, or opens and
        /// registers a new one. Later calls with the same key reuse the window and ignore their own
        /// `cfg` and `responseTask`.
        /// </summary>
        public static TestWindow ShowOrActivate(Window owner, IconType icon, string header, ConfigBase cfg, ((object src, object dst) ConflictImport, object ConflictImportExporting) multiplicityCheck, Task<TestConnectionResponse> responseTask)
        {
            // With no conflict data at all, the key is the tested config itself. Any conflict data
            // makes the conflict's destination the key, so one window is kept per destination. The
            // dictionary rejects a null key, so the chosen value must be non-null.
            var key = multiplicityCheck.ConflictImport.src == null && multiplicityCheck.ConflictImport.dst == null && multiplicityCheck.ConflictImportExporting == null ? cfg : multiplicityCheck.ConflictImport.dst;
            if (_openedWindows.TryGetValue(key, out var window))
            {
                window.Activate();
                return window;
            }

            window = new TestWindow(icon, header, cfg, responseTask);
            // Removing the entry on close lets the next call with this key open a fresh window
            // instead of activating a closed one.
            window.Closed += (sender, args) =>
            {
                _openedWindows.Remove(key);
            };
            CustomMessageBox.MessageBoxCustomWindow.Activate(owner, window, false);
            _openedWindows[key] = window;
            return window;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts in the loading state; `IsLoading` is cleared either by the task continuation or
        /// directly by the import `Show`.
        /// </summary>
        private ItemTestControl CreateControl(IconType icon, string header, ConfigBase cfg)
        {
            return new ItemTestControl
            {
                IsLoading = true,
                IconType = icon,
                Header = header,
                SubHeader = GetEndpoint(cfg)
            };
        }

        /// <summary>
        /// Picks the display name by runtime type, taking `EnterpriseName` for a health system and
        /// `Name` for the others. A null `cfg` or any unlisted type, peers and generic CapMax
        /// elements included, yields null.
        /// </summary>
        private string GetName(ConfigBase cfg)
        {
            switch (cfg)
            {
                case ConfigHealthSystem cfgSystem:
                    return cfgSystem.EnterpriseName;
                case ConfigCapMax cfgCapMax:
                    return cfgCapMax.Name;
                case ConfigCapMaxDgw cfgCapMaxDgw:
                    return cfgCapMaxDgw.Name;
                case ConfigCapMaxTc cfgCapMaxTc:
                    return cfgCapMaxTc.Name;
                case ConfigCapMaxVrc cfgCapMaxVrc:
                    return cfgCapMaxVrc.Name;
                case ConfigSwiftAgent cfgSwiftAgent:
                    return cfgSwiftAgent.Name;
                case ConfigSystemGeneric cfgSystemGeneric:
                    return cfgSystemGeneric.Name;
            }
            return null;
        }

        /// <summary>
        /// Name of an import source object from the health client's result. It returns null for any
        /// other type or for null.
        /// </summary>
        private string GetImportName(object src)
        {
            switch (src)
            {
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax capMax:
                    return capMax.Name;
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.Generic repeater:
                    return repeater.Name;
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.SwiftAgent swift:
                    return swift.Name;
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.Agent agent:
                    return agent.Name;
            }
            return null;
        }
        /// <summary>
        /// `Agent` has no case here, so an agent source, like any unmatched object, yields the
        /// enum's default value.
        /// </summary>
        private Objects.Commands.Configuration.SystemTestResult.HealthClient.SystemType GetImportType(object src)
        {
            switch (src)
            {
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax capMax:
                    return capMax.Type;
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.Generic repeater:
                    return repeater.Type;
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.SwiftAgent swift:
                    return swift.Type;
            }
            return default;
        }

        /// <summary>
        /// Only a generic system config carries its own system type; every other config, and null,
        /// reports `HealthNotFound`.
        /// </summary>
        private GALVETIX.Shared.Status.SystemTypes GetSysType(ConfigBase cfg)
        {
            if (cfg is ConfigSystemGeneric gnrCfg)
                return gnrCfg.Config.SystemType;
            return GALVETIX.Shared.Status.SystemTypes.HealthNotFound;
        }

        /// <summary>
        /// Builds a "host:port" label from whichever endpoint fields the config type has. The first
        /// matching case wins, so the specific CapMax types are handled before
        /// `ConfigCapMaxElement`.
        /// </summary>
        private string GetEndpoint(ConfigBase cfg)
        {
            string host = null;
            int? port = null;
            switch (cfg)
            {
                case ConfigHealthSystem cfgSystem:
                    host = cfgSystem.ClientConfig?.Address;
                    port = cfgSystem.ClientConfig?.Port;
                    break;
                case ConfigCapMax cfCapMax:
                    port = cfCapMax.Port;
                    break;
                case ConfigCapMaxDgw cfgCapMaxDgw:
                    host = cfgCapMaxDgw.HostName;
                    port = cfgCapMaxDgw.Port;
                    break;
                case ConfigCapMaxPeer cfgCapMaxPeer:
                    host = cfgCapMaxPeer.HostName;
                    port = cfgCapMaxPeer.Port;
                    break;
                case ConfigCapMaxTc cfgCapMaxTc:
                    host = cfgCapMaxTc.HostName;
                    port = cfgCapMaxTc.Port;
                    break;
                case ConfigCapMaxVrc cfgCapMaxVrc:
                    host = cfgCapMaxVrc.HostName;
                    port = cfgCapMaxVrc.Port;
                    break;
                case ConfigCapMaxElement cfgCapMaxElement:
                    host = cfgCapMaxElement.HostName;
                    port = cfgCapMaxElement.Port;
                    break;
                case ConfigSwiftAgent cfgSwiftAgent:
                    host = cfgSwiftAgent.Hostname;
                    port = cfgSwiftAgent.Port;
                    break;
                case ConfigSystemGeneric cfgSystemGeneric:
                    host = cfgSystemGeneric.Config.HostName;
                    port = cfgSystemGeneric.Config.Port;
                    break;
            }

            // With neither part known, for an unmatched type or null config, no label is produced
            // at all rather than an empty one.
            if (host == null && !port.HasValue)
                return null;

            return $"{(string.IsNullOrWhiteSpace(host) ? IPAddress.Any.ToString() : host)}{(port.HasValue ? $":{port}" : "")}";
        }

        /// <summary>
        /// Maps a test result's runtime type to a deferred builder that replaces the control's
        /// paragraphs. Types without a case fall back to one paragraph holding the result's plain
        /// `TextResult`.
        /// </summary>
        private Action SetResult(ItemTestControl itc, TestResult result)
        {
            switch (result)
            {
                case CapMaxElementTestResult capMaxElement:
                    return () => SetCapMaxElement(itc, capMaxElement);
                case DgwTestResult dgw:
                    return () => SetDgw(itc, dgw);
                case Objects.Commands.Configuration.SystemTestResult.HealthClient.HealthClientTestResult healthClient:
                    return () => SetHealthClient(itc, healthClient);
                case MototrboRepeaterTestResult mototrboRepeater:
                    return () => SetMototrboRepeater(itc, mototrboRepeater);
                case PresenceNotifierTestResult presenceNotifier:
                    return () => SetPresenceNotifier(itc, presenceNotifier);
                case SwiftTestResult swift:
                    return () => SetSwift(itc, swift);
                case VrcTestResult vrc:
                    return () => SetVrc(itc, vrc);
                default:
                    return () => itc.Paragraphs = new List<Paragraph> {new Paragraph(result.TextResult)};
            }
        }

        /// <summary>
        /// CapMax elements get no structured rows, only their text result.
        /// </summary>
        private void SetCapMaxElement(ItemTestControl itc, CapMaxElementTestResult capMaxElement)
        {
            itc.Paragraphs = new List<Paragraph>
            {
                new Paragraph(capMaxElement.TextResult)
            };
        }

        /// <summary>
        /// Serial and firmware rows are always present, even when empty. Any extra `Parameters`
        /// pairs follow in their enumeration order; a null or empty collection adds nothing.
        /// </summary>
        private void SetVrc(ItemTestControl itc, VrcTestResult vrc)
        {
            var paragraph = new Paragraph(Properties.Resources.Test_vrc_available)
            {
                Items = new List<KvpItem>
                    {
                        new KvpItem(Properties.Resources.Test_pn_serial, vrc.SerialNumber),
                        new KvpItem(Properties.Resources.Test_pn_firmware, vrc.FirmwareVersion),
                    }
            };
            if (vrc.Parameters?.Count > 0)
                foreach (var (name, value) in vrc.Parameters)
                    paragraph.Items.Add(new KvpItem(name, value));
            itc.Paragraphs = new List<Paragraph>
            {
                paragraph
            };
        }

        /// <summary>
        /// Unlike the VRC builder, each Swift field becomes a row only when it has a value: a radio
        /// id when set, a serial when not blank, and a firmware when not null. A result with none
        /// of them and no parameters shows the header alone.
        /// </summary>
        private void SetSwift(ItemTestControl itc, SwiftTestResult swift)
        {
            var paragraph = new Paragraph(Properties.Resources.Test_swift_available)
            {
                Items = new List<KvpItem>()
            };
            if (swift.RadioId.HasValue)
                paragraph.Items.Add(new KvpItem(Properties.Resources.Test_swift_radioId, swift.RadioId));
            if (!string.IsNullOrWhiteSpace(swift.SerialNumber))
                paragraph.Items.Add(new KvpItem(Properties.Resources.Test_swift_serial, swift.SerialNumber));
            if (swift.FirmwareVersion != null)
                paragraph.Items.Add(new KvpItem(Properties.Resources.Test_swift_firmare, swift.FirmwareVersion));
            if (swift.Parameters?.Count > 0)
                foreach (var (name, value) in swift.Parameters)
                    paragraph.Items.Add(new KvpItem(name, value));
            itc.Paragraphs = new List<Paragraph>
            {
                paragraph
            };
        }

        /// <summary>
        /// Same layout as the VRC builder, with fixed serial and firmware rows followed by optional
        /// parameter pairs.
        /// </summary>
        private void SetPresenceNotifier(ItemTestControl itc, PresenceNotifierTestResult pn)
        {
            var paragraph = new Paragraph(Properties.Resources.Test_pn_available)
            {
                Items = new List<KvpItem>
                {
                    new KvpItem(Properties.Resources.Test_pn_serial, pn.SerialNumber),
                    new KvpItem(Properties.Resources.Test_pn_firmware, pn.FirmwareVersion),
                }
            };
            if (pn.Parameters?.Count > 0)
                foreach (var (name, value) in pn.Parameters)
                    paragraph.Items.Add(new KvpItem(name, value));
            itc.Paragraphs = new List<Paragraph>
            {
                paragraph
            };
        }

        /// <summary>
        /// Serial and firmware rows are always added, then any parameters, in the same order as the
        /// other device builders.
        /// </summary>
        private void SetMototrboRepeater(ItemTestControl itc, MototrboRepeaterTestResult r)
        {
            var paragraph = new Paragraph(Properties.Resources.Test_repeater_available)
            {
                Items = new List<KvpItem>()
            };
            paragraph.Items.Add(new KvpItem(Properties.Resources.Test_repeater_serial, r.SerialNumber));
            paragraph.Items.Add(new KvpItem(Properties.Resources.Test_repeater_firmware, r.FirmwareVersion));
            if (r.Parameters?.Count > 0)
                foreach (var (name, value) in r.Parameters)
                    paragraph.Items.Add(new KvpItem(name, value));
            itc.Paragraphs = new List<Paragraph>
            {
                paragraph
            };
        }

        /// <summary>
        /// Builds one top paragraph whose children are a summary paragraph, then one paragraph per
        /// reported system, then one per agent.
        /// </summary>
        private void SetHealthClient(ItemTestControl itc, Objects.Commands.Configuration.SystemTestResult.HealthClient.HealthClientTestResult r)
        {
            var pmParagraph = new Paragraph(Properties.Resources.PmIsAvailable);
            var details = new List<Paragraph>();
            // The header is the app name, followed by the instance name after a dash only when the
            // instance name is not blank.
            var info = new Paragraph($"{r.AppName} {(string.IsNullOrWhiteSpace(r.InstanceName) ? "" : $" - {r.InstanceName}")}");
            details.Add(info);
            info.Items = new List<KvpItem>();
            info.Items.Add(new KvpItem(Properties.Resources.Test_health_version, r.BuildVersion));
            info.Items.Add(new KvpItem(Properties.Resources.Test_health_pmProtocol, $"{string.Format(Properties.Resources.Test_health_pmProtocolFormatStr, r.MinSupportedVersion, r.SelectedVersion, r.MaxSupportedVersion)}"));
            // The system count is shown for every product except a `MaxVedaGateway` that reports
            // no systems. For example, a gateway with two systems shows "2", and a non-gateway
            // with a null list shows 0.
            if (r.ProductType != ProductType.MaxVedaGateway || r.Systems?.Count > 0)
                info.Items.Add(new KvpItem(Properties.Resources.Test_health_numberOfSystems, r.Systems?.Count ?? 0));
            if (r.Agents?.Count > 0)
                info.Items.Add(new KvpItem(Properties.Resources.Test_health_numberOfAgents, r.Agents.Count));
            // Each system paragraph is built with `!s.Used`, and its rows depend on the concrete
            // system type.
            if (r.Systems?.Count > 0)
                foreach (var s in r.Systems)
                {
                    var p = new Paragraph(s.Name, !s.Used);
                    p.Items = new List<KvpItem>();
                    p.Items.Add(new KvpItem(Properties.Resources.Test_health_systemType, LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, s.Type)));
                    switch (s)
                    {
                        // Checked in the order Generic, CapMax, SwiftAgent; the first type the
                        // object matches decides its rows.
                        case Objects.Commands.Configuration.SystemTestResult.HealthClient.Generic repeater:
                            p.Items.Add(new KvpItem(Properties.Resources.IpAddress, repeater.Hostname));
                            p.Items.Add(new KvpItem(Properties.Resources.txtPort, repeater.Port));
                            p.Items.Add(new KvpItem(Properties.Resources.Test_health_peerId, repeater.PeerId));
                            break;
                        case Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax.CapMax capMax:
                            // Each traffic controller row is labelled by its name, or by the
                            // generic TC label when the name is blank. The value is "host:port",
                            // or the host alone when there is no port. `!tc.Used ?? false` marks a
                            // row disabled only when `Used` is false; a null `Used` leaves it
                            // enabled.
                            foreach (var tc in capMax.Tcs)
                                p.Items.Add(new KvpItem(string.IsNullOrWhiteSpace(tc.Name) ? Properties.Resources.Enum_DataType_CapMaxTc : tc.Name, tc.Port == null ? tc.Hostname : $"{tc.Hostname}:{tc.Port}") {Disabled = !tc.Used ?? false});
                            // Voice gateways follow the same rule, except that a missing port with
                            // a null host shows an empty string.
                            foreach (var vgw in capMax.VoiceGws)
                                p.Items.Add(new KvpItem(string.IsNullOrWhiteSpace(vgw.Name) ? Properties.Resources.Enum_DataType_CapMaxVgw : vgw.Name, vgw.Port == null ? vgw.Hostname ?? "" : $"{vgw.Hostname}:{vgw.Port}") {Disabled = !vgw.Used ?? false});
                            // Data gateway `Used` is compared without a null fallback, and the
                            // port is always appended.
                            foreach (var dgw in capMax.DataGws)
                                p.Items.Add(new KvpItem(string.IsNullOrWhiteSpace(dgw.Name) ? Properties.Resources.Enum_DataType_CapMaxDgw : dgw.Name, $"{dgw.HostName}:{dgw.Port}") {Disabled = !dgw.Used});
                            break;
                        case Objects.Commands.Configuration.SystemTestResult.HealthClient.SwiftAgent sa:
                            p.Items.Add(new KvpItem(Properties.Resources.IpAddress, sa.Hostname));
                            p.Items.Add(new KvpItem(Properties.Resources.txtPort, sa.Port));
                            // Each redundant Swift endpoint is listed as "host:port" and is
                            // disabled when it is not used.
                            if (sa.Redundant != null)
                                foreach (var swiftRed in sa.Redundant)
                                    p.Items.Add(new KvpItem(Properties.Resources.Test_health_redundantSwift, $"{swiftRed.Hostname}:{swiftRed.Port}") { Disabled = !swiftRed.Used});
                            break;
                        default:
                            // Any other system type throws, so this builder does not reach the
                            // assignment of `Paragraphs`.
                            throw new ArgumentOutOfRangeException(nameof(s));
                    }

                    details.Add(p);
                }
            // Agents come after all systems, each with host and port rows followed by its
            // redundant instances labelled by their own names.
            if (r.Agents?.Count > 0)
                foreach (var a in r.Agents)
                {
                    var p = new Paragraph(a.Name, !a.Used);
                    p.Items = new List<KvpItem>();
                    p.Items.Add(new KvpItem(Properties.Resources.IpAddress, a.Hostname));
                    p.Items.Add(new KvpItem(Properties.Resources.txtPort, a.Port));
                    if (a.Redundant != null)
                        foreach (var ra in a.Redundant)
                            p.Items.Add(new KvpItem(ra.Name, $"{ra.Hostname}:{ra.Port}") { Disabled = !ra.Used});
                    details.Add(p);
                }

            // Only the top paragraph is assigned, so the summary, system and agent paragraphs
            // appear as its children in the order they were added.
            pmParagraph.Children = details;
            itc.Paragraphs = new List<Paragraph>
            {
                pmParagraph
            };
        }

        private void SetDgw(ItemTestControl itc, DgwTestResult dgw)
        {
            var paragraph = new Paragraph(Properties.Resources.Test_dgw_available)
            {
                Items = new List<KvpItem>
                {
                    new KvpItem(Properties.Resources.Test_pn_firmware, dgw.FirmwareVersion),
                }
            };
            if (dgw.Parameters?.Count > 0)
                foreach (var (name, value) in dgw.Parameters)
                    paragraph.Items.Add(new KvpItem(name, value));
            itc.Paragraphs = new List<Paragraph>
            {
                paragraph
            };
        }

        /// <summary>
        /// Walks the children of `result` recursively, leaving the given node itself without a
        /// paragraph, and returns one paragraph per child, in child order. A node with no children
        /// yields an empty list. Each child is cast to the same node type, so a child of another
        /// type throws `InvalidCastException`.
        /// </summary>
        private List<ImportParagraph> SetImportResult(INode<(object src, ConfigBase dst, ImportResult ir, ConfigBase existingCfg)> result)
        {
            var list = new List<ImportParagraph>();
            foreach (var d in result.Children)
            {
                var node = (INode<(object src, ConfigBase dst, ImportResult ir, ConfigBase existingCfg)>) d;
                var paragraph = new ImportParagraph();
                paragraph.Items = new List<KvpItem>();
                // The import outcome picks the rows, and every handled outcome then recurses into
                // the child's own children.
                switch (node.Data.ir)
                {
                    case ImportResult.Imported:
                    case ImportResult.ImportedWithDefValues:
                        // A successful import, with or without default values, is named after the
                        // destination config and labelled with the localized outcome.
                        paragraph.Items.Add(new KvpItem(GetName(node.Data.dst), LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, node.Data.ir)));
                        paragraph.Children.AddRange(SetImportResult(node));
                        break;
                    case ImportResult.Skipped:
                        // A skipped item uses the same single row as a successful import.
                        paragraph.Items.Add(new KvpItem(GetName(node.Data.dst), LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, node.Data.ir)));
                        paragraph.Children.AddRange(SetImportResult(node));
                        break;
                    case ImportResult.Conflict:
                        // A conflict is named after the import source, not the destination,
                        // because `GetName` does not cover those types. The row's extra `true`
                        // argument is set only here.
                        paragraph.Items.Add(new KvpItem(GetImportName(node.Data.src), LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, node.Data.ir), true));
                        paragraph.Items.Add(new KvpItem(Properties.Resources.TestWindow_watchName, GetName(node.Data.existingCfg)));
                        paragraph.Items.Add(new KvpItem(Properties.Resources.TestWindow_enterpriseType, LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, GetImportType(node.Data.src))));
                        // The existing config's system type is converted into the health client's
                        // system-type enum so that it is localized with the same resources as the
                        // source type on the row above.
                        paragraph.Items.Add(new KvpItem(Properties.Resources.TestWindow_watchType, LanguageResourceConverter.GetLocalized(LanguageResourceConverter.EnumPrefix, Objects.Commands.Configuration.SystemTestResult.HealthClient.Extensions.Convert(GetSysType(node.Data.existingCfg)))));
                        // The endpoint comes from the destination config, and the following
                        // conflict row is added with a null value.
                        paragraph.Items.Add(new KvpItem(Properties.Resources.TestWindow_endpoint, GetEndpoint(node.Data.dst)));
                        paragraph.Items.Add(new KvpItem(Properties.Resources.TestWindow_endpointConflict, null));
                        paragraph.Children.AddRange(SetImportResult(node));
                        break;
                    default:
                        // An outcome outside the four handled values throws, which stops the whole
                        // import summary from being built.
                        throw new ArgumentOutOfRangeException();
                }

                list.Add(paragraph);
            }
            return list;
        }

        #endregion

        /// <summary>
        /// Static and shared by every ShowOrActivate call; it is accessed only from UI-thread code paths.
        /// </summary>
        private static Dictionary<object, TestWindow> _openedWindows = new Dictionary<object, TestWindow>();
    }
}
