/*
 * Builds context menus on demand from the object under the mouse, and pushes a read-only flag down
 * the element tree, all through attached properties and static handlers. Turning
 * ObjContextMenuEnabled on hooks the open and close events of a ContextMenu, of an element's own
 * context menu, or of AdornedMenuControl popups raised inside that element. On open, the handlers
 * find a monitoring object or a configuration node, fill the menu from the matching provider and
 * hide it when nothing was produced. On close, the items drop their command, host and data and are
 * removed.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.WatchContextMenu;
using VisualHelper = GALVETIX.Common.WPF.Helpers.VisualHelper;
using GALVETIX.Controls.DevExpress.CustomControls.TextEdit;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.WidgetFactory.Widgets.Configuration;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using GALVETIX.Watch.WidgetFactory.Widgets.DiagMototrboPeersWidget;
using UI = GALVETIX.Watch.UI.WPF.Framework.UI;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.WidgetFactory.Controls;


namespace GALVETIX.Watch.WidgetFactory
{
  public abstract class Ap
  {
    /// <summary>
    /// Names the menu view type for an element directly; while it is Unset, the type comes from the
    /// nearest HierarchyViewWidget ancestor.
    /// </summary>
    public static readonly DependencyProperty WidgetTypeProperty =
      DependencyProperty.RegisterAttached("WidgetType", typeof(ContextMenuViewType), typeof 
        (Ap), new FrameworkPropertyMetadata(ContextMenuViewType.Unset, OnWidgetTypeChanged));

    private static void OnWidgetTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {}

    public static ContextMenuViewType GetWidgetType(UIElement target)
    {
      return (ContextMenuViewType)target.GetValue(WidgetTypeProperty);
    }

    public static void SetWidgetType(UIElement target, ContextMenuViewType value)
    {
      target.SetValue(WidgetTypeProperty, value);
    }

    

    public static readonly DependencyProperty ObjContextMenuEnabledProperty =
      DependencyProperty.RegisterAttached("ObjContextMenuEnabled", typeof(Boolean), typeof
        (Ap), new FrameworkPropertyMetadata(false, OnObjContextMenuEnabledChanged));

    public static Boolean GetObjContextMenuEnabled(UIElement target)
    {
      return (Boolean)target.GetValue(ObjContextMenuEnabledProperty);
    }

    public static void SetObjContextMenuEnabled(UIElement target, Boolean value)
    {
      target.SetValue(ObjContextMenuEnabledProperty, value);
    }

    /// <summary>
    /// WPF calls this only when the value actually changes, so setting true twice does not
    /// subscribe twice. A ContextMenu gets Opened and Closed hooks; any other FrameworkElement gets
    /// opening and closing hooks plus handlers for popup events that bubble up from
    /// AdornedMenuControls inside it.
    /// </summary>
    private static void OnObjContextMenuEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      var contextMenu = d as ContextMenu;
      if (contextMenu != null)
      {
        if (e.NewValue is bool && (bool)e.NewValue)
        {
          contextMenu.Opened += menu_Opened;
          contextMenu.Closed += menu_Closed;
        }
        else
        {
          contextMenu.Opened -= menu_Opened;
          contextMenu.Closed -= menu_Closed;
        }
      }
      else
      {
        var frameworkElement = d as FrameworkElement;
        if (frameworkElement != null)
        {
          if (e.NewValue is bool && (bool)e.NewValue)
          {
            // A styled empty menu is needed, because WPF raises ContextMenuOpening only when the
            // element has a menu to open.
            if (frameworkElement.ContextMenu == null)
            {
              frameworkElement.ContextMenu = new ContextMenu() { Style = Application.Current.FindResource("WatchContextMenuStyle") as Style };
            }
            frameworkElement.ContextMenuOpening += fe_ContextMenuOpening;
            frameworkElement.ContextMenuClosing += fe_ContextMenuClosing;
            frameworkElement.AddHandler(AdornedMenuControl.PopupOpenEvent, new RoutedEventHandler(OnAmcOpen));
            frameworkElement.AddHandler(AdornedMenuControl.PopupCloseEvent, new RoutedEventHandler(OnAmcClose));
          }
          else
          {
            frameworkElement.ContextMenuOpening -= fe_ContextMenuOpening;
            frameworkElement.ContextMenuClosing -= fe_ContextMenuClosing;
            frameworkElement.RemoveHandler(AdornedMenuControl.PopupOpenEvent, new RoutedEventHandler(OnAmcOpen));
            frameworkElement.RemoveHandler(AdornedMenuControl.PopupCloseEvent, new RoutedEventHandler(OnAmcClose));
          }
        }
      }
    }

    /// <summary>
    /// Sender is the element the handler was added to. A HierarchyViewWidget gets monitoring items
    /// filtered by its own view type, and a ConfigurationWidget gets configuration items. The items
    /// go into the popup's content, which must be an ItemsControl.
    /// </summary>
    private static void OnAmcOpen(object sender, RoutedEventArgs e)
    {
      var hwidget = sender as HierarchyViewWidget;
      if (hwidget != null)
      {
        IMonitoringObject obj;
        if (TryFindMonObj(e.OriginalSource as FrameworkElement, e, out obj))
        {
          var contextMenuControl = e.OriginalSource as AdornedMenuControl;
          if (contextMenuControl != null)
          {
            var contextMenu = contextMenuControl.PopupContent as ItemsControl;
            if (contextMenu != null)
            {
              CreateItems(contextMenu.Items, obj, hwidget.ContextMenuViewType, contextMenuControl);
            }
          }
        }
      }
      else
      {
        var cwidget = sender as ConfigurationWidget;
        if (cwidget != null)
        {
          ConfigNode obj;
          if (TryFindConfObj(e.OriginalSource as FrameworkElement, e, out obj))
          {
            var contextMenuControl = e.OriginalSource as AdornedMenuControl;
            if (contextMenuControl != null)
            {
              var contextMenu = contextMenuControl.PopupContent as ItemsControl;
              if (contextMenu != null)
              {
                CreateItems(contextMenu.Items, obj, cwidget);
              }
            }
          }
        }
      }
    }

    private static void OnAmcClose(object sender, RoutedEventArgs e)
    {
      // The lambda reads e.OriginalSource later, on a background post, rather than inside this
      // handler.
      GALVETIX.Watch.UI.WPF.Framework.UI.PostBackground(() =>
       {
         var contextMenuControl = e.OriginalSource as AdornedMenuControl;
         if (contextMenuControl != null)
         {
           var contextMenu = contextMenuControl.PopupContent as ItemsControl;
           if (contextMenu != null)
           {
             ClearItems(contextMenu.Items);
           }
         }
       });
    }

    /// <summary>
    /// By the time Opened fires, the menu is already showing. Both lookups run one after the other,
    /// so if both succeed, the configuration items replace the monitoring ones, because CreateItems
    /// clears the collection first.
    /// </summary>
    private static void menu_Opened(object sender, RoutedEventArgs e)
    {
      var contextMenu = sender as ContextMenu;
      if (contextMenu != null)
      {
        IMonitoringObject obj;
        ContextMenuViewType widgetType;
        if (TryFindMonObj(contextMenu, null, out obj) && TryFindWidgetType(contextMenu, out widgetType))
        {
          CreateItems(contextMenu.Items, obj, widgetType, contextMenu.PlacementTarget);
          if (contextMenu.Items.Count == 0)
          {
            // An empty menu is hidden by collapsing the popup's child and closing the popup it
            // sits in.
            e.Handled = true;
            var popup = contextMenu.Parent as Popup;
            if (popup != null)
            {
              popup.Child.Visibility = Visibility.Collapsed;
              popup.IsOpen = false;
            }
          }
        }
        ConfigNode obj2;
        ConfigurationWidget widget;
        if (TryFindConfObj(contextMenu, null, out obj2) && TryFindWidget(contextMenu, out widget))
        {
          CreateItems(contextMenu.Items, obj2, widget);
          if (contextMenu.Items.Count == 0)
          {
            e.Handled = true;
            var popup = contextMenu.Parent as Popup;
            if (popup != null)
            {
              popup.Child.Visibility = Visibility.Collapsed;
              popup.IsOpen = false;
            }
          }
        }
      }
    }

    private static void menu_Closed(object sender, RoutedEventArgs e)
    {
      var contextMenu = sender as ContextMenu;
      if (contextMenu != null)
      {
        ClearItems(contextMenu.Items);
      }
    }


    /// <summary>
    /// Unlike menu_Opened, the configuration path is tried only when the monitoring lookup fails.
    /// Marking the event handled stops WPF from showing the menu.
    /// </summary>
    private static void fe_ContextMenuOpening(object sender, ContextMenuEventArgs e)
    {
      var fe = sender as FrameworkElement;
      if (fe != null && fe.ContextMenu != null)
      {
        IMonitoringObject obj;
        ContextMenuViewType widgetType;
        if (TryFindMonObj(fe, e, out obj) && TryFindWidgetType(fe, out widgetType))
        {
          CreateItems(fe.ContextMenu.Items, obj, widgetType, fe);
          if (fe.ContextMenu.Items.Count == 0)
          {
            e.Handled = true;
          }
        }
        else
        {
          ConfigNode obj2;
          ConfigurationWidget widget;
          if (TryFindConfObj(fe, e, out obj2) && TryFindWidget(fe, out widget))
          {
            CreateItems(fe.ContextMenu.Items, obj2, widget);
            if (fe.ContextMenu.Items.Count == 0)
            {
              e.Handled = true;
            }
          }
          else
          {
            //to notify real menuitems to not to show, because widgettype based filtering is not possible
            e.Handled = true;
          }
        }
      }
    }

    private static void fe_ContextMenuClosing(object sender, ContextMenuEventArgs e)
    {
      var fe = sender as FrameworkElement;
      if (fe != null && fe.ContextMenu != null)
      {
        ClearItems(fe.ContextMenu.Items);
      }
    }


    #region helpers
    /// <summary>
    /// Always replaces the whole collection, so opening the menu again never stacks items. Each item
    /// gets the element the menu was opened on, through which its action finds its window and desktop.
    /// </summary>
    static void CreateItems(ItemCollection c, IMonitoringObject obj, ContextMenuViewType widgetType, DependencyObject host)
    {
      c.Clear();
      foreach (Control item in MonObjectContextMenuConverter.Instance.Convert(obj, widgetType))
      {
        if (item is BaseMenuDataItem md)
          md.AssociatedUIObject = host;
        c.Add(item);
      }
    }

    /// <summary>
    /// Unlike the monitoring overload, items from the configuration provider are added without a
    /// host element; the collection is still cleared first.
    /// </summary>
    static void CreateItems(ItemCollection c, ConfigNode obj, ConfigurationWidget widget)
    {
      c.Clear();
      foreach (Control item in ConfigurationViewContextMenuProvider.Instance.Get(obj, widget))
      {
        c.Add(item);
      }
    }

    /// <summary>
    /// Each menu item drops its command, host element and data context before the collection is
    /// emptied, so closed menus no longer refer to the object they were built for.
    /// </summary>
    static void ClearItems(ItemCollection c)
    {
      foreach (var item in c)
      {
        var md = item as BaseMenuDataItem;
        if (md != null)
        {
          md.Command = null;
          md.AssociatedUIObject = null;
          md.DataContext = null;
        }
      }
      c.Clear();
    }

    /// <summary>
    /// The attached WidgetType value wins. For Unset, the nearest HierarchyViewWidget ancestor
    /// supplies its type, and the method returns false when the result is still Unset.
    /// </summary>
    private static bool TryFindWidgetType(FrameworkElement fe, out ContextMenuViewType widgetType)
    {
      widgetType = ContextMenuViewType.Unset;
      var ap = fe.GetValue(Ap.WidgetTypeProperty);
      if (ap is ContextMenuViewType)
      {
        widgetType = (ContextMenuViewType)ap;
      }
      if (widgetType == ContextMenuViewType.Unset)
      {
        HierarchyViewWidget widget;
        if (fe.TryFindParent(out widget))
        {
          widgetType = widget.ContextMenuViewType;
        }
      }
      return widgetType != ContextMenuViewType.Unset;
    }

    /// <summary>
    /// Succeeds only when the element itself is a ConfigurationWidget; no ancestors are searched.
    /// </summary>
    private static bool TryFindWidget(FrameworkElement fe, out ConfigurationWidget widget)
    {
      widget = null;
      var w = fe as ConfigurationWidget;
      if (w != null)
      {
        widget = w;
      }
      return widget != null;
    }

    /// <summary>
    /// With event args, it walks up from the original source to the nearest element named
    /// PART_CONTEXTMENU_HOST or PART_LayoutPanel and reads its DataContext. If that yields nothing,
    /// it tries the element's own DataContext, then the framework's MonObj and Obj attached
    /// properties in that order. The attached values must be the concrete MonitoringObject type.
    /// </summary>
    private static bool TryFindMonObj(FrameworkElement fe, RoutedEventArgs ea, out IMonitoringObject mo)
    {
      mo = null;
      if (ea != null)
      {
        DependencyObject foundDo = null;
        if ((ea.OriginalSource as DependencyObject).TryFindParent(out foundDo, x =>
          {
            var c = x as FrameworkElement;
            return c != null && (c.Name == "PART_CONTEXTMENU_HOST" || c.Name == "PART_LayoutPanel");
          }))
        {
          IMonitoringObject found;
          if (TryGetObjFromDependencyObject(foundDo, out found))
          {
            mo = found;
            return mo != null;
          }
        }
      }
      
      //from datacontext
      IMonitoringObject found1;
      if (TryGetObjFromDataContext(fe.DataContext, out found1))
      {
        mo = found1;
      }
      else
      {
        //from attached property
        var obj = fe.GetValue(GALVETIX.Watch.UI.WPF.Framework.Ap.MonObjProperty) as MonitoringObject;
        if (obj != null)
        {
          mo = obj;
        }
        else
        {
          var obj1 = fe.GetValue(GALVETIX.Watch.UI.WPF.Framework.Ap.ObjProperty) as MonitoringObject;
          if (obj1 != null)
          {
            mo = obj1;
          }
        }
      }
      return mo != null;
    }

    /// <summary>
    /// Unlike TryFindMonObj, when event args are given only the ancestor lookup is used. The
    /// DataContext and attached-property fallbacks run only when ea is null.
    /// </summary>
    private static bool TryFindConfObj(FrameworkElement fe, RoutedEventArgs ea, out ConfigNode mo)
    {
      mo = null;
      if (ea != null)
      {
        DependencyObject foundDo = null;
        if ((ea.OriginalSource as DependencyObject).TryFindParent(out foundDo, x =>
          {
            var c = x as FrameworkElement;
            return c != null && (c.Name == "PART_CONTEXTMENU_HOST" || c.Name == "PART_LayoutPanel");
          }))
        {
          ConfigNode found;
          if (TryGetCofObjFromDependencyObject(foundDo, out found))
          {
            mo = found;
          }
        }
      }
      else
      {
        //from datacontext
        ConfigNode found1;
        if (TryGetConfObjFromDataContext(fe.DataContext, out found1))
        {
          mo = found1;
        }
        else
        {
          //from attached property
          var obj = fe.GetValue(GALVETIX.Watch.UI.WPF.Framework.Ap.MonObjProperty) as ConfigNode;
          if (obj != null)
          {
            mo = obj;
          }
          else
          {
            var obj1 = fe.GetValue(GALVETIX.Watch.UI.WPF.Framework.Ap.ObjProperty) as ConfigNode;
            if (obj1 != null)
            {
              mo = obj1;
            }
          }
        }
      }
      return mo != null;
    }

    /// <summary>
    /// A grid RowData resolves through its MonitoringObjectVm row. If the view model's
    /// MonitoringObject is null, the break leads to a null result. Tree nodes resolve to their
    /// Data.
    /// </summary>
    private static IMonitoringObject GetObjFromDataContext(object dc)
    {
      switch (dc)
      {
        case RowData rowData:
          {
            if (rowData.Row is MonitoringObjectVm monitoringObjectVm && monitoringObjectVm.MonitoringObject != null)
              return monitoringObjectVm.MonitoringObject;
            break;
          }
        case IMonitoringObject monitoringObject:
          return monitoringObject;
        case INode<IMonitoringObject> node:
          return node.Data;
      }
      return null;
    }

    private static ConfigNode GetConfObjFromDataContext(object dc)
    {
      switch (dc)
      {
      case ConfigNode conObj:
        {
          return conObj;
        }
      case INode<ConfigNode> node:
        return node.Data;
      }
      return null;
    }

    private static bool TryGetObjFromDataContext(object dc, out IMonitoringObject mo)
    {
      mo = GetObjFromDataContext(dc);
      return mo != null;
    }

    private static bool TryGetConfObjFromDataContext(object dc, out ConfigNode mo)
    {
      mo = GetConfObjFromDataContext(dc);
      return mo != null;
    }



    /// <summary>
    /// Returns false for null or for anything that is not a FrameworkElement.
    /// </summary>
    private static bool TryGetObjFromDependencyObject(DependencyObject d, out IMonitoringObject mo)
    {
      mo = null;
      var fe = d as FrameworkElement;
      return fe != null && TryGetObjFromDataContext(fe.DataContext, out mo);
    }

    private static bool TryGetCofObjFromDependencyObject(DependencyObject d, out ConfigNode mo)
    {
      mo = null;
      var fe = d as FrameworkElement;
      return fe != null && TryGetConfObjFromDataContext(fe.DataContext, out mo);
    }


    #endregion

    /// <summary>
    /// Inherits, so setting it on a container reaches every descendant, and the callback runs on
    /// each element whose inherited value changes.
    /// </summary>
    public static readonly DependencyProperty IsReadOnlyProperty =
      DependencyProperty.RegisterAttached("IsReadOnly", typeof(Boolean), typeof
        (Ap), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits, ReadOnlyPropertyChanged));

    public static Boolean GetIsReadOnly(DependencyObject o)
    {
        return (Boolean)o.GetValue(IsReadOnlyProperty);
    }

    public static void SetIsReadOnly(DependencyObject o, Boolean value)
    {
        o.SetValue(IsReadOnlyProperty, value);
    }
    /// <summary>
    /// An NSTextEdit tagged IGNORE_ReadOnly keeps its own state. A ComboBox is switched only while
    /// it is enabled, and buttons and NullableToggleButtons are disabled instead of made read-only.
    /// </summary>
    private static void ReadOnlyPropertyChanged(DependencyObject o, DependencyPropertyChangedEventArgs e)
    {

        if (o is NSTextEdit tb)
        {
            if (tb.Tag?.ToString() != "IGNORE_ReadOnly")
                tb.IsReadOnly = (Boolean)e.NewValue;
        }

        if (o is ComboBox baseEdit && baseEdit.IsEnabled)
            baseEdit.IsReadOnly = (Boolean)e.NewValue;

        if (o is Button btn)
          btn.IsEnabled = !(Boolean)e.NewValue;

        if (o is NullableToggleButton tgl)
            tgl.IsEnabled = !(Boolean)e.NewValue;
    }


  }

}
