/*
 * Holds a value for each notify class in Protocols and copies it into the bindable SlotProtocols
 * collection the chart shows. UpdatePoints rebuilds SlotProtocols from Protocols and sets the
 * empty flag. It runs again after culture and theme changes, so items are recreated under the new
 * settings. Clear empties both collections, leaving the flag true.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Helpers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsDataOverview
{
  public class ProtocolsPieChartControl : BaseChartControl
  {
    public static readonly DependencyProperty SlotProtocolsProperty =
      DependencyProperty.Register("SlotProtocols", typeof(ObservableCollection<ValueArgumentProtocol>), typeof(ProtocolsPieChartControl),
        new PropertyMetadata(null, OnDataChanged));

    public ProtocolsPieChartControl(Binding header) : base(header)
    {
      Protocols = new Dictionary<NotifyClass, double>();
      SlotProtocols = new ObservableCollection<ValueArgumentProtocol>();

      // BaseChartControl subscribes to theme changes only while the control is loaded.
    }

    public Dictionary<NotifyClass, double> Protocols { get; set; }

    public ObservableCollection<ValueArgumentProtocol> SlotProtocols
    {
      get { return (ObservableCollection<ValueArgumentProtocol>)GetValue(SlotProtocolsProperty); }
      set { SetValue(SlotProtocolsProperty, value); }
    }

    private static void OnDataChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
    }

    /// <summary>
    /// Does nothing if either collection is null. Otherwise SlotProtocols is refilled in the
    /// dictionary's order, so changes to Protocols appear only after this call.
    /// </summary>
    public void UpdatePoints()
    {
      if (SlotProtocols == null || Protocols == null)
      {
        return;
      }

      SlotProtocols.Clear();
      foreach (KeyValuePair<NotifyClass, double> parse in Protocols)
      {
        SlotProtocols.Add(new ValueArgumentProtocol(parse.Key, parse.Value));
      }
      EmptuItems = !SlotProtocols.Any();
    }

    /// <summary>
    /// Ends with UpdatePoints, which finds no entries and marks the chart as empty.
    /// </summary>
    public void Clear()
    {
      SlotProtocols.Clear();
      Protocols.Clear();
      UpdatePoints();
    }

    protected override void CurrentCultureChanged(DependencyPropertyChangedEventArgs e)
    {
      UpdatePoints();
    }

    protected override void InstanceOnThemeChanged()
    {
      UpdatePoints();
    }
  }
}
