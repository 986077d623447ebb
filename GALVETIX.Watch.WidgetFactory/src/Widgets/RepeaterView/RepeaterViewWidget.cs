/*
 * A widget that lists the repeaters of a monitoring network and shows feeds in two feed list slots
 * and a live grid. OnShow queues an InitRepeater with the default network; OnHide queues an
 * UninitRepeater that clears it again. The MonitoringNetwork callback moves the Changed
 * subscription to the new network, and OnChanged appends newly listed repeaters. Changing the
 * selection disposes the current feeds and, when switching between repeaters, queues another
 * InitRepeater. The grid layout is read from XML and restored once the template supplies the grid.
 */
using GALVETIX.Watch.WidgetFactory.Controls.LiveGrid;
using GALVETIX.Watch.WidgetFactory.Properties;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using DevExpress.Mvvm.Native;
using GALVETIX.Watch.WidgetFactory.Controls.FeedListBox;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.UI.WPF.Network.Services.Messaging;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView;
using GALVETIX.Watch.WidgetFactory.Widgets.Commands.Repeater;
using GALVETIX.Common;

namespace GALVETIX.Watch.WidgetFactory.Widgets.RepeaterView
{
  public class RepeaterViewWidget : WatchWidget
  {
    private IDisposable m_unsubscriber;

    FeedListBoxControl m_slot1;
    FeedListBoxControl m_slot2;
    LiveGridControl m_grid;
    /// <summary>
    /// Holds the saved grid layout from DeserializeProperties until OnApplyTemplate can apply it to
    /// the grid.
    /// </summary>
    XmlElement m_gridLayout;

    public FeedListBoxControl Slot1
    {
      get { return m_slot1; }
    }

    public FeedListBoxControl Slot2
    {
      get { return m_slot2; }
    }

    #region SelectedItem

    public DeviceRepeater SelectedItem
    {
      get { return (DeviceRepeater)GetValue(SelectedItemProperty); }
      set { SetValue(SelectedItemProperty, value); }
    }

    public static readonly DependencyProperty SelectedItemProperty =
        DependencyProperty.Register("SelectedItem", typeof(DeviceRepeater), typeof(RepeaterViewWidget),
            new PropertyMetadata(OnSelectedItemChanged));

    /// <summary>
    /// DataObject reads SelectedItem, so its change is raised here after the instance handler runs.
    /// </summary>
    private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      RepeaterViewWidget widget = d as RepeaterViewWidget;
      widget?.OnSelectedItemChanged(e.OldValue as DeviceRepeater, e.NewValue as DeviceRepeater);
      RepeaterViewWidget widget0 = d as RepeaterViewWidget;
      if (widget0 == null)
      {
        return;
      }
      widget0.OnPropertyChanged("DataObject");
    }

    private void OnSelectedItemChanged(DeviceRepeater oldValue, DeviceRepeater newValue)
    {
      // A null selection, as set by UninitRepeater, queues nothing and leaves the feeds alone.
      if (newValue == null)
      {
        return;
      }
      m_unsubscriber?.Dispose();

      // Only a switch from one repeater to another queues a reload. That command passes no
      // network, keeps the current one and reselects newValue. newValue is already the current
      // value, so the callback does not fire again.
      if (null != oldValue)
      {
        Envr.Queue.Enqueue(new InitRepeater(this, newValue));
      }
      // destroy old feed collections
      Feeds?.ForEach(x => x.Dispose());
    }

    #endregion SelectedItem
    #region Items

    public ObservableCollection<DeviceRepeater> Items
    {
      get { return (ObservableCollection<DeviceRepeater>)GetValue(ItemsProperty); }
      set { SetValue(ItemsProperty, value); }
    }

    public RepeaterViewWidgetViewTypes ViewType
    {
      get { return (RepeaterViewWidgetViewTypes)GetValue(ViewTypeProperty); }
      set { SetValue(ViewTypeProperty, value); }
    }

    //------------------------------------------------------------------
    public MonitoringNetwork MonitoringNetwork
    {
      get { return (MonitoringNetwork)GetValue(MonitoringNetworkProperty); }
      set { SetValue(MonitoringNetworkProperty, value); }
    }

    public static readonly DependencyProperty MonitoringNetworkProperty =
                                                                             DependencyProperty.Register("MonitoringNetwork", typeof(MonitoringNetwork),
                                                                             typeof(RepeaterViewWidget), new PropertyMetadata(MonitoringNetworkChanged));

    /// <summary>
    /// Called when monitoring network is changed
    /// </summary>
    /// <param name="s"></param>
    /// <param name="a"></param>
    private static void MonitoringNetworkChanged(DependencyObject s, DependencyPropertyChangedEventArgs a)
    {
      var x = (RepeaterViewWidget)s;
      x.MonitoringNetworkChanged2(s, a);
    }

    /// <summary>
    /// internal
    /// </summary>
    /// <param name="s"></param>
    /// <param name="a"></param>
    private void MonitoringNetworkChanged2(DependencyObject s, DependencyPropertyChangedEventArgs a)
    {
      // Items is never null here because the constructor creates it before any network is set. A
      // null new value from UninitRepeater also clears it and only unsubscribes.
      var x = (RepeaterViewWidget)s;
      x.Items.Clear();
      if (a.OldValue != null)
      {
        (a.OldValue as MonitoringNetwork).Changed -= OnChanged;
      }
      if (a.NewValue != null)
      {
        (a.NewValue as MonitoringNetwork).Changed += OnChanged;
      }
    }

    private void OnChanged(object sender, NetworkChangedEventArgs e)
    {
      // Events with no additions are ignored, so Items is not pruned here.
      if (!e.Added.Any())
      {
        return;
      }
      var x = this;

      // Items is not cleared first; repeaters already listed are skipped.
      foreach (var t in MonitoringNetwork.Iterate<DeviceRepeater>())
      {
        if (!x.Items.Contains(t))
        {
          x.Items.Add(t);
        }
      }
      // Keeps an existing selection and picks the first repeater only when none is selected.
      x.SelectedItem = x.SelectedItem ?? x.Items.FirstOrDefault();
    }

    #endregion
    #region Feeds

    public ObservableCollection<IMessageFeed<LogRecord>> Feeds
    {
      get { return (ObservableCollection<IMessageFeed<LogRecord>>)GetValue(FeedsProperty); }
      set { SetValue(FeedsProperty, value); }
    }

    public static readonly DependencyProperty FeedsProperty =
                DependencyProperty.Register("Feeds", typeof(ObservableCollection<IMessageFeed<LogRecord>>), typeof(RepeaterViewWidget),
                    new PropertyMetadata(null));

    #endregion Feeds

    public static readonly DependencyProperty ItemsProperty =
                    DependencyProperty.Register("Items", typeof(ObservableCollection<DeviceRepeater>), typeof(RepeaterViewWidget),
                        new PropertyMetadata());

    //------------------------------------------------------------------
    public static readonly DependencyProperty ViewTypeProperty =
                  DependencyProperty.Register("ViewType", typeof(RepeaterViewWidgetViewTypes), typeof(RepeaterViewWidget),
                      new PropertyMetadata((sender, e) =>
                      {
                        // Clearing local Width and Height undoes the size pinned by the Loaded
                        // handler, so the new view type can size itself.
                        var widget = (RepeaterViewWidget)sender;
                        var control = (DependencyObject)widget;
                        control.ClearValue(HeightProperty);
                        control.ClearValue(WidthProperty);
                      }));
    //------------------------------------------------------------------

    #region Widget

    public RepeaterViewWidget()
    {
      // Items is created here so that the network callback and both repeater commands always find
      // a collection to clear.
      WidgetRepository.Default.Items.Add(this);
      Items = new ObservableCollection<DeviceRepeater>();
    }


    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // Missing template parts leave these null because of the as casts.
      m_slot1 = Template.FindName("feedList_slot0", this) as FeedListBoxControl;
      m_slot2 = Template.FindName("feedList_slot1", this) as FeedListBoxControl;

      m_grid = GetTemplateChild("liveGrid") as LiveGridControl;
      if (m_gridLayout != null)
      {
        m_grid.RestoreLayoutFromXml(m_gridLayout);
      }
    }

    public override void OnShow()
    {
      base.OnShow();
      // No selection and the default network: InitRepeater sets the network, then selects the
      // first repeater.
      Envr.Queue.Enqueue(new InitRepeater(this, null, Envr.DefaultNetwork));
    }

    public override void OnHide()
    {
      base.OnHide();
      m_unsubscriber?.Dispose();
      // UninitRepeater resets both slots, clears the selection and Items, then nulls the network,
      // which unsubscribes OnChanged through the property callback.
      Envr.Queue.Enqueue(new UninitRepeater(this));
    }

    protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate)
    {
      base.OnTemplateChanged(oldTemplate, newTemplate);
      // Width is changed from NaN to ActualWidth in Layout
      // This prevents WPF from that behaviour in this widget
      RoutedEventHandler handler = null;
      // The handler removes itself, so each template change pins the size on one Loaded event
      // only.
      handler = (sender, args) =>
      {
        Loaded -= handler;
        Width = ActualWidth;
        Height = ActualHeight;
      };
      Loaded += handler;
    }

    public override object DataObject
    {
      get
      {
        return SelectedItem;
      }
      set
      {
        // A non-null value that is not a DeviceRepeater throws InvalidCastException.
        SelectedItem = (DeviceRepeater)value;
        OnPropertyChanged("DataObject");
      }
    }

    public override void SerializeProperties(XmlNode propertiesNode)
    {
      base.SerializeProperties(propertiesNode);
      // The grid layout is written into the same node that DeserializeProperties later scans.
      m_grid.SaveLayoutToXml(propertiesNode);
    }

    public override void DeserializeProperties(XmlNode propertiesNode)
    {
      base.DeserializeProperties(propertiesNode);
      foreach (var x in propertiesNode.ChildNodes)
      {
        // The last XtraSerializer child found wins; with none, any earlier layout is kept.
        if (x is XmlElement && ((XmlElement)x).Name.Equals("XtraSerializer"))
        {
          m_gridLayout = (XmlElement)x;
        }
      }
    }

    public override void SerializeLogic(XmlNode propertiesNode)
    {
      GALVETIX.Common.Helpers.Xml_Helper.AddUpdateValue(propertiesNode, "ViewType", ViewType);
    }

    public override bool DeserializeLogic(XmlNode propertiesNode)
    {
      // The stored integer is cast to the enum, with 0 passed as the helper's default; the method
      // reports success unconditionally.
      this.ViewType = (RepeaterViewWidgetViewTypes)GALVETIX.Common.Helpers.Xml_Helper.GetSimpleValueInt(propertiesNode, "ViewType", 0);
      return true;
    }

    #endregion Widget
  }
}
