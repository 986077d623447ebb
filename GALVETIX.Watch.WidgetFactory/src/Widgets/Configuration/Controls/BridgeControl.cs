/*
 * A WPF control links one endpoint, given by Hostname, Port and SystemType, to a performance
 * monitor and to one of the systems reported for that monitor, and shows how well the link holds
 * up. Bound inputs Pms and TestResults fill the PmsView and Systems lists. Selections in those
 * lists write back to the two-way PmId, PmSystemId and PmSystemName, and changes to those ids
 * select the matching entries again. Each change to a selection recomputes LinkStatus. LinkCmd
 * picks the reported system whose endpoint matches Hostname and Port.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Status;
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient;
using GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.CapMax;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls
{
   using System = GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.System;

   /// <summary>
   /// PmsView and Systems wrap items in one-element tuples so a tuple holding null can stay in the
   /// list as a "none" entry. Tuple equality compares the wrapped items, so Equals against
   /// Tuple.Create&lt;...&gt;(null) detects that entry.
   /// </summary>
   public class BridgeControl : Control
   {
      #region properties
      public static readonly DependencyProperty SystemTypeProperty = DependencyProperty.Register(
         nameof(SystemType), typeof(SystemTypes), typeof(BridgeControl),
         new PropertyMetadata());

      public SystemTypes SystemType
      {
         get => (SystemTypes) GetValue(SystemTypeProperty);
         set => SetValue(SystemTypeProperty, value);
      }

      public static readonly DependencyProperty HostnameProperty = DependencyProperty.Register(
         nameof(Hostname), typeof(string), typeof(BridgeControl),
         new PropertyMetadata());

      public string Hostname
      {
         get => (string) GetValue(HostnameProperty);
         set => SetValue(HostnameProperty, value);
      }

      public static readonly DependencyProperty PortProperty = DependencyProperty.Register(
         nameof(Port), typeof(int), typeof(BridgeControl),
         new PropertyMetadata());

      public int Port
      {
         get => (int) GetValue(PortProperty);
         set => SetValue(PortProperty, value);
      }

      /// <summary>
      /// Two-way by default. Any change looks the id up in Pms and selects that monitor, if it is
      /// found.
      /// </summary>
      public static readonly DependencyProperty PmIdProperty = DependencyProperty.Register(
         nameof(PmId), typeof(Guid?), typeof(BridgeControl),
         new FrameworkPropertyMetadata(
            (DependencyObject o, DependencyPropertyChangedEventArgs args) => ((BridgeControl) o).UpdateSelectedPm())
            {
               BindsTwoWayByDefault = true
            });

      public Guid? PmId
      {
         get => (Guid?) GetValue(PmIdProperty);
         set => SetValue(PmIdProperty, value);
      }

      /// <summary>
      /// Setting this id, or the name below, re-runs UpdateSelectedSystem. That selects the system
      /// with this Guid, or builds an entry for it from the name.
      /// </summary>
      public static readonly DependencyProperty PmSystemIdProperty = DependencyProperty.Register(
         nameof(PmSystemId), typeof(Guid?), typeof(BridgeControl),
         new FrameworkPropertyMetadata(
            (DependencyObject o, DependencyPropertyChangedEventArgs args) =>
               ((BridgeControl) o).UpdateSelectedSystem())
            {
               BindsTwoWayByDefault = true
            });

      public Guid? PmSystemId
      {
         get => (Guid?) GetValue(PmSystemIdProperty);
         set => SetValue(PmSystemIdProperty, value);
      }

      public static readonly DependencyProperty PmSystemNameProperty = DependencyProperty.Register(
         nameof(PmSystemName), typeof(string), typeof(BridgeControl),
         new FrameworkPropertyMetadata(
            (DependencyObject o, DependencyPropertyChangedEventArgs args) =>
               ((BridgeControl) o).UpdateSelectedSystem())
            {
               BindsTwoWayByDefault = true
            });

      public string PmSystemName
      {
         get => (string) GetValue(PmSystemNameProperty);
         set => SetValue(PmSystemNameProperty, value);
      }

      /// <summary>
      /// Replacing the Pms list syncs PmsView with it and then reselects the monitor stored in
      /// PmId.
      /// </summary>
      public static readonly DependencyProperty PmsProperty = DependencyProperty.Register(
         nameof(Pms), typeof(List<ConfigHealthSystem>), typeof(BridgeControl),
         new PropertyMetadata(
            (DependencyObject o, DependencyPropertyChangedEventArgs args) =>
            {
               var sender = (BridgeControl) o;
               if (sender.Pms != null)
               {
                  // The match predicate pairs a view tuple with a list item by the item's own
                  // Equals. The two callbacks add and remove tuples in PmsView.
                  sender.Pms.MergeLists(sender.PmsView,
                     (second, first) => first.Equals(second.Item1),
                     @new =>
                     {
                        // Only WatchPerformanceMonitor apps reach the view. Other entries in Pms
                        // are never offered.
                        if (@new.AppType == HealthAppType.WatchPerformanceMonitor)
                           sender.PmsView.Add(Tuple.Create(@new));
                     }, old =>
                     {
                        // The null "none" tuple is never removed, so it survives every merge.
                        if (old.Item1 != null)
                           sender.PmsView.Remove(old);
                     });
               }
               else
               {
                  // A null list leaves only the "none" entry.
                  sender.PmsView.Clear();
                  sender.PmsView.Add(new Tuple<ConfigHealthSystem>(null));
               }

               sender.UpdateSelectedPm();
            }));

      public List<ConfigHealthSystem> Pms
      {
         get => (List<ConfigHealthSystem>) GetValue(PmsProperty);
         set => SetValue(PmsProperty, value);
      }

      /// <summary>
      /// A new results dictionary rebuilds Systems for the current monitor.
      /// </summary>
      public static readonly DependencyProperty TestResultsProperty = DependencyProperty.Register(
         nameof(TestResults), typeof(Dictionary<ConfigHealthSystem, HealthClientTestResult>), typeof(BridgeControl),
         new PropertyMetadata((DependencyObject o, DependencyPropertyChangedEventArgs args) =>
            ((BridgeControl) o).UpdateSystems()));

      public Dictionary<ConfigHealthSystem, HealthClientTestResult> TestResults
      {
         get => (Dictionary<ConfigHealthSystem, HealthClientTestResult>) GetValue(TestResultsProperty);
         set => SetValue(TestResultsProperty, value);
      }

      public static readonly DependencyProperty PmsViewProperty = DependencyProperty.Register(
         nameof(PmsView), typeof(ObservableCollection<Tuple<ConfigHealthSystem>>), typeof(BridgeControl),
         new PropertyMetadata());

      public ObservableCollection<Tuple<ConfigHealthSystem>> PmsView
      {
         get => (ObservableCollection<Tuple<ConfigHealthSystem>>) GetValue(PmsViewProperty);
         set => SetValue(PmsViewProperty, value);
      }

      /// <summary>
      /// Assigning a new Systems collection re-runs system selection against it.
      /// </summary>
      public static readonly DependencyProperty SystemsProperty = DependencyProperty.Register(
         nameof(Systems), typeof(ObservableCollection<Tuple<System>>), typeof(BridgeControl),
         new PropertyMetadata((DependencyObject o, DependencyPropertyChangedEventArgs args) =>
            ((BridgeControl) o).UpdateSelectedSystem()));

      public ObservableCollection<Tuple<System>> Systems
      {
         get => (ObservableCollection<Tuple<System>>) GetValue(SystemsProperty);
         set => SetValue(SystemsProperty, value);
      }

      /// <summary>
      /// A new monitor selection publishes its id, rebuilds its systems and recomputes the status.
      /// </summary>
      public static readonly DependencyProperty SelectedPmProperty = DependencyProperty.Register(
         nameof(SelectedPm), typeof(Tuple<ConfigHealthSystem>), typeof(BridgeControl),
         new PropertyMetadata((DependencyObject o, DependencyPropertyChangedEventArgs args) =>
         {
            var sender = (BridgeControl) o;
            // SetCurrentValue changes the value without replacing a binding on PmId. The "none"
            // entry gives a null id.
            sender.SetCurrentValue(PmIdProperty, sender.SelectedPm?.Item1?.Id.Guid);
            sender.UpdateSystems();

            // The stored system id is cleared only when leaving a real monitor. Going from no
            // value or from the "none" entry keeps it, so a loaded PmSystemId is not lost during
            // the first selection.
            if (args.OldValue != null)
            {
               if (args.OldValue != null
                   && !Equals(args.OldValue, Tuple.Create<ConfigHealthSystem>(null)))
               {
                  sender.PmSystemId = null;
               }
            }

            sender.RefreshLinkStatus();
         }));

      public Tuple<ConfigHealthSystem> SelectedPm
      {
         get => (Tuple<ConfigHealthSystem>) GetValue(SelectedPmProperty);
         set => SetValue(SelectedPmProperty, value);
      }

      /// <summary>
      /// The status is recomputed first. The chosen system's Guid and Name are then written back,
      /// but only while a monitor id is set. Choosing the "none" entry writes nulls.
      /// </summary>
      public static readonly DependencyProperty SelectedSystemProperty = DependencyProperty.Register(
         nameof(SelectedSystem), typeof(Tuple<System>), typeof(BridgeControl),
         new PropertyMetadata(
            (DependencyObject o, DependencyPropertyChangedEventArgs args) =>
            {
               var sender = (BridgeControl) o;
               sender.RefreshLinkStatus();

               if (sender.SelectedSystem != null)
               {
                  if (sender.PmId != null)
                  {
                     sender.SetCurrentValue(PmSystemIdProperty, sender.SelectedSystem.Item1?.Guid);
                     sender.SetCurrentValue(PmSystemNameProperty, sender.SelectedSystem.Item1?.Name);
                  }
               }
            }));

      public Tuple<System> SelectedSystem
      {
         get => (Tuple<System>) GetValue(SelectedSystemProperty);
         set => SetValue(SelectedSystemProperty, value);
      }

      /// <summary>
      /// Empty until a monitor and a system are both selected.
      /// </summary>
      public static readonly DependencyProperty LinkStatusProperty = DependencyProperty.Register(
         nameof(LinkStatus), typeof(LinkStatus), typeof(BridgeControl),
         new PropertyMetadata(LinkStatus.Empty));

      public LinkStatus LinkStatus
      {
         get => (LinkStatus) GetValue(LinkStatusProperty);
         set => SetValue(LinkStatusProperty, value);
      }

      public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
         nameof(IsReadOnly), typeof(bool), typeof(BridgeControl),
         new PropertyMetadata(false));

      public bool IsReadOnly
      {
         get => (bool) GetValue(IsReadOnlyProperty);
         set => SetValue(IsReadOnlyProperty, value);
      }

      #endregion

      /// <summary>
      /// The execute part looks up the selected monitor's test result and orders its systems with
      /// used ones first. It takes the first whose endpoint equals Hostname and Port, then selects
      /// its tuple in Systems. Can-execute requires a real monitor with an entry in TestResults,
      /// which keeps the dictionary indexer from failing.
      /// </summary>
      public ICommand LinkCmd { get; set; }

      public BridgeControl()
      {
         // Each list starts with just its "none" entry, and the selection is set to it. Systems
         // comes first because the SelectedPm callback below rebuilds it.
         Systems = new ObservableCollection<Tuple<System>>
         {
            Tuple.Create<System>(null)
         };
         SelectedSystem = Systems.First();

         PmsView = new ObservableCollection<Tuple<ConfigHealthSystem>>
         {
            Tuple.Create<ConfigHealthSystem>(null)
         };
         SelectedPm = PmsView.First();

         // A change to the monitor list re-runs system selection.
         PmsView.CollectionChanged += (sender, args) => UpdateSelectedSystem();

         LinkCmd = CommandHelper.Instance.NewCmd(o =>
            {
               var correspondingSys = TestResults[SelectedPm.Item1].Systems
                  .OrderByDescending(x => x.Used)
                  .FirstOrDefault(x =>
                  {
                     var tc = new List<(string, int)>();
                     switch (x)
                     {
                        case CapMax capMax:
                           // A CapMax system matches if any of its Tcs entries has this host and
                           // port. A Tcs entry with no port counts as the default port 50015.
                           if (capMax.Tcs != null)
                              tc.AddRange(capMax.Tcs.Select(y => (y.Hostname, y.Port ?? 50015)));
                           break;
                        case Generic generic:
                           tc.Add((generic.Hostname, generic.Port));
                           break;
                     }

                     // System types other than CapMax and Generic leave tc empty, so they never
                     // match.
                     if (tc.Any(z => z.Item1 == Hostname && z.Item2 == Port))
                        return true;

                     return false;
                  });

               // If no system matched, correspondingSys is null and this picks the "none" tuple,
               // whose Item1 is also null.
               SelectedSystem = Systems.FirstOrDefault(x => Equals(x.Item1, correspondingSys));
            },
            o => SelectedPm?.Item1 != null && TestResults != null && TestResults.ContainsKey(SelectedPm.Item1));
      }

      /// <summary>
      /// The checks run in a fixed order: selections present, test result present, system still
      /// listed, type match, then per-type details. The first failing check sets the status.
      /// </summary>
      private void RefreshLinkStatus()
      {
         if (SelectedPm?.Item1 == null ||
             SelectedSystem?.Item1 == null) LinkStatus = LinkStatus.Empty;
         else if (TestResults != null && TestResults.TryGetValue(SelectedPm.Item1, out var testResult))
         {
            if (testResult.Systems.Contains(SelectedSystem.Item1))
            {
               // A type mismatch is reported before any endpoint or usage check.
               if (GALVETIX.Watch.Objects.Commands.Configuration.SystemTestResult.HealthClient.Extensions.Convert(SelectedSystem.Item1.Type) != SystemType)
                  LinkStatus = LinkStatus.Error_SystemTypeMismatch;
               else
                  switch (SelectedSystem.Item1)
                  {
                     case Generic generic:
                        // For a Generic system, a wrong endpoint outranks a disabled system, which
                        // outranks missing GPS reception.
                        if (generic.Hostname != Hostname || generic.Port != Port)
                           LinkStatus = LinkStatus.Error_Endpoint;
                        else if (!generic.Used)
                           LinkStatus = LinkStatus.Warning_SystemDisabled;
                        else if (!generic.CanReceiveGps)
                           LinkStatus = LinkStatus.Warning_MotoTrboNoMnisOrMnisDisabled;
                        else LinkStatus = LinkStatus.Ok;
                        break;
                     // For CapMax, a disabled system is checked before the endpoint, unlike
                     // Generic. A null Tcs list skips the endpoint check. For gateways, none at
                     // all, or one unused gateway, gives Warning_CapMaxNoDgw. Two gateways that
                     // are both used give Ok.
                     case CapMax capMax:
                        if (!capMax.Used) LinkStatus = LinkStatus.Warning_SystemDisabled;
                        else if (capMax.Tcs != null && capMax.Tcs.All(x =>
                                    x.Hostname != Hostname || (x.Port ?? 50015) != Port))
                           LinkStatus = LinkStatus.Error_Endpoint;
                        else if (capMax.DataGws == null || capMax.DataGws.Count == 0 ||
                                 capMax.DataGws.Count < 2 && !capMax.DataGws[0].Used)
                           LinkStatus = LinkStatus.Warning_CapMaxNoDgw;
                        else if (!capMax.DataGws[0].Used ||
                                 capMax.DataGws.All(x => !x.Used))
                           LinkStatus = LinkStatus.Warning_CapMaxAllDgwDisabled;
                        else LinkStatus = LinkStatus.Ok;
                        break;
                     // Systems that are neither Generic nor CapMax get no detailed check.
                     default:
                        LinkStatus = LinkStatus.Unknown_Unknown;
                        break;
                  }
            }
            else
            {
               // The monitor's test result no longer lists the selected system.
               LinkStatus = LinkStatus.Error_RemovedFromEnterprise;
            }
         }
         else
         {
            // No test result is known for the selected monitor.
            LinkStatus = LinkStatus.Unknown_Unknown;
         }
      }

      /// <summary>
      /// Nothing changes when PmId is null or names no monitor in Pms. The current selection is
      /// then kept.
      /// </summary>
      private void UpdateSelectedPm()
      {
         if (PmId.HasValue)
         {
            var pm = Pms?.FirstOrDefault(x => x.Id.Guid == PmId);
            if (pm != null)
            {
               // A fresh tuple is built here. It equals the view's tuple for the same monitor
               // because Tuple compares its items.
               SelectedPm = Tuple.Create(pm);
            }
         }
      }

      /// <summary>
      /// Merges the selected monitor's reported systems into Systems, keeping the "none" entry,
      /// then reselects a system.
      /// </summary>
      private void UpdateSystems()
      {
         if (SelectedPm?.Item1 != null)
         {
            // A real monitor without a test result leaves Systems as it is.
            if (TestResults != null && TestResults.TryGetValue(SelectedPm.Item1, out var testResult))
            {
               testResult.Systems.MergeLists(Systems, (second, first) => first.Equals(second.Item1),
                  @new => { Systems.Add(Tuple.Create(@new)); },
                  old =>
                  {
                     if (old.Item1 != null)
                        Systems.Remove(old);
                  });
            }
         }
         else
         {
            // With no real monitor selected, only the "none" entry remains.
            Systems.Clear();
            Systems.Add(Tuple.Create<System>(null));
         }

         UpdateSelectedSystem();
      }

      /// <summary>
      /// A stored PmSystemId wins. Without one, the selection falls back to null or to the first
      /// entry of Systems.
      /// </summary>
      private void UpdateSelectedSystem()
      {
         if (PmSystemId.HasValue)
         {
            var correspondingSys =
               Systems.FirstOrDefault(x => x.Item1?.Guid == PmSystemId);
            if (correspondingSys != null)
            {
               SelectedSystem = correspondingSys;
            }
            else
            {
               // When the stored id is not among the reported systems, an entry is built from the
               // stored id and name and then selected. The bound choice stays visible, and
               // RefreshLinkStatus then reports it as removed when a test result exists.
               if (PmSystemName != null)
               {
                  System defSys = null;
                  // CapMax gets a CapMax entry and the listed types get a Generic one. Any other
                  // SystemType builds nothing, so the selection stays unchanged.
                  switch (SystemType)
                  {
                     case SystemTypes.MotoTrboConnectPlus:
                     case SystemTypes.CapMaxCloud:
                     case SystemTypes.CapMaxServer:
                     case SystemTypes.MotoTrboCapacityPlus:
                     case SystemTypes.AirBus4GGatewaySoftware:
                        defSys = new Generic();
                        break;
                     case SystemTypes.CapMax:
                        defSys = new CapMax();
                        break;
                  }

                  if (defSys != null)
                  {
                     defSys.Name = PmSystemName;
                     defSys.Guid = PmSystemId.Value;
                     var @new = Tuple.Create<System>(defSys);
                     Systems.Add(@new);
                     SelectedSystem = @new;
                  }
               }
            }
         }
         else
         {
            // No monitor, or the "none" monitor entry, clears the system selection.
            if (SelectedPm == null || Equals(SelectedPm, Tuple.Create<ConfigHealthSystem>(null)))
               SelectedSystem = null;
            else
               //If nothing selected maybe something will be selected after PMs are updated 
               //in which case it is the new selected sys. Optimal case when no changes are made.
               SelectedSystem = Systems.FirstOrDefault();
         }
      }
   }
}
