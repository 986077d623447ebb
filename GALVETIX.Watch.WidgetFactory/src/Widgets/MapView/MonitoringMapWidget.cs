/*
 * Hosts a WPF map widget that shows monitoring objects, their inbound and outbound regions, and
 * received (Rx) and transmitted (Tx) RSSI squares loaded from the first server. Once the template
 * is applied, OnApplyTemplate builds the renderers, mouse actions and Mediator handlers. After
 * that, the widget overrides add or remove map objects as the filter, the left tree or the network
 * change, and each added object also gets an RSSI collection in both RSSI renderers. LoadRssiCmd
 * fetches squares for the current filter and caches them in m_lastRssiCollection;
 * PrepareAndSetRssiRectView regroups that cache by peer, site or system whenever objects or the
 * view type change. Map settings read from XML wait in m_restored* fields until RestoreValues can
 * apply them to a live map, and region edits end in SetRegion on the owning IRegionsHolder.
 */
namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView
{
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Globalization;
  using System.Linq;
  using System.Text.RegularExpressions;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows;
  using System.Windows.Input;
  using System.Windows.Media;
  using System.Windows.Threading;
  using System.Xml;
  using Microsoft.Win32;
  using GALVETIX.Common.Helpers;
  using GALVETIX.Common.WPF.Framework.Commands;
  using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
  using GALVETIX.Common.WPF.Framework.Mediator;
  using GALVETIX.Common.WPF.Framework.Theming;
  using GALVETIX.Map.Common.Geometric;
  using GALVETIX.Map.Common.Options;
  using GALVETIX.Map.Common.Tiles;
  using GALVETIX.Map.Wpf;
  using GALVETIX.Map.Wpf.Engine;
  using GALVETIX.Map.Wpf.UI;
  using GALVETIX.Map.Wpf.UI.Controls;
  using GALVETIX.Shared.Logic.Utils;
  using GALVETIX.Time;
  using GALVETIX.Tree.Model.TreeCollection.Interfaces;
  using GALVETIX.Watch.Materials.Infrastructure;
  using GALVETIX.Watch.Materials.Infrastructure.Tasks;
  using GALVETIX.Watch.Objects;
  using GALVETIX.Watch.Objects.Commands;
  using GALVETIX.Watch.Objects.Commands.Aliasing;
  using GALVETIX.Watch.Objects.Commands.MonitoringMap;
  using GALVETIX.Watch.Objects.Config.Base;
  using GALVETIX.Watch.Objects.Config.Ranges;
  using GALVETIX.Watch.Objects.Filter;
  using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
  using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
  using GALVETIX.Watch.Objects.Rest.Data.Parts;
  using GALVETIX.Watch.Objects.Rest.Data.Visitors;
  using GALVETIX.Watch.UI.WPF.Controls;
  using GALVETIX.Watch.UI.WPF.Controls.Filter;
  using GALVETIX.Watch.UI.WPF.Controls.Settings.Console;
  using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
  using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms;
  using GALVETIX.Watch.UI.WPF.Framework;
  using GALVETIX.Watch.UI.WPF.Network;
  using GALVETIX.Watch.UI.WPF.Network.Objects;
  using GALVETIX.Watch.UI.WPF.Network.Objects.CapMax;
  using GALVETIX.Watch.UI.WPF.Network.Objects.ConnectPlus;
  using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
  using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
  using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;
  using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
  using GALVETIX.Watch.UI.WPF.Network.Objects.Site;
  using GALVETIX.Watch.UI.WPF.Network.Objects.SystemWatch;
  using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
  using GALVETIX.Watch.UI.WPF.Network.Tags;
  using GALVETIX.Watch.UI.WPF.Reports.Common;
  using GALVETIX.Watch.UI.WPF.Services;
  using GALVETIX.Watch.UI.WPF.Services.Notification;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.MouseActions;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects.Group;
  using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Renderers.RssiRenderer;
  using Properties;

  /// <summary>
  /// Commands are created in the constructor, but most of them depend on the map control, renderers
  /// and mouse actions, and those are set only in OnApplyTemplate.
  /// </summary>
  public class MonitoringMapWidget : WatchWidgetWithConnection
  {
    #region Fields

    private RssiType m_rssiType;
    private MapControl m_mapControl;
    private FlyoutControl m_infoControl;
    private FilterMapViewModel m_filterMapViewModel;
    /// <summary>
    /// Map position read by DeserializeLogic and held until RestoreValues can apply it to a live
    /// map; SerializeLogic writes these in preference to the live centre while they are still
    /// pending.
    /// </summary>
    private int? m_restoredZoom;
    private double? m_restoredLa;
    private double? m_restoredLo;
    /// <summary>
    /// Every RssiRectCollection created here takes its colours from this one provider through
    /// GetColor, for both the Rx and the Tx renderer.
    /// </summary>
    private ColorProvider m_colorProvider;
    private SetLocationMouseAction m_setLocationMouseAction;
    private InteractiveMapObjectMouseAction<IMonitoringObject> m_interactiveMapObjectMouseAction;
    private ZoomMouseAction<IMonitoringObject> m_zoomMouseAction;
    private ElementTooltipMouseAction<IMonitoringObject> m_elementTooltipMouseAction;
    private ElementContextMenuMouseAction<IMonitoringObject> m_elementContextMenuMouseAction;
    private SelectionMouseAction m_selectionMouseAction;
    private EditPolylineMouseAction<PolylineRegion, TopologyPolylineRegion> m_editPolylineMouseAction;
    private EditCircleMouseAction<CircleRegion, TopologyCircleRegion> m_editCircleMouseAction;
    private BackgroundRenderer m_backgroundRenderer;
    private ObjectsRenderer<IMapRenderableObject<IMonitoringObject>, IMonitoringObject> m_objectsRenderer;
    private RegionRenderer<IRegion> m_regionRenderer;
    private LabelRenderer m_labelRenderer;
    /// <summary>
    /// Pending display flags from DeserializeLogic. RestoreValues applies each one through its
    /// property and then resets it to null, and that null is how SerializeLogic tells a pending
    /// value from the live one.
    /// </summary>
    private bool? m_restoredShowObjects;
    private bool? m_restoredShowGlyphLabels;
    private bool? m_restoredShowUserRegions;
    private bool? m_restoredShowRssi;
    private bool? m_restoredShowOnlyIntersections;
    private int? m_restoredRectsCountLimit;
    /// <summary>
    /// Accepts "x;y" pixel offsets, each an optional minus sign followed by digits, anchored at
    /// both ends: "-40;15" gives x = -40 and y = 15 in OnPan, while "40,15" or "a;b" is rejected by
    /// CanPan.
    /// </summary>
    private readonly Regex m_panRgx = new Regex(@"^(?<x>-?\d*);(?<y>-?\d*)$");

    #endregion

    #region MapOptions
    /// <summary>
    /// Sets how PrepareAndSetRssiRectView groups loaded squares: by the reporting peer itself, by
    /// its site, or by its system. Peer is the default.
    /// </summary>
    private RssiViewType m_rssiViewType = RssiViewType.Peer;

    public RssiViewType RssiViewType
    {
      get => m_rssiViewType;
      set
      {
        // Only a real change does anything. A LoadRssiCmd still running is cancelled before the
        // new grouping is stored.
        if (m_rssiViewType != value)
        {
          if (LoadRssiCmd.CancelCommand.CanExecute(null))
          {
            LoadRssiCmd.CancelCommand.Execute(null);
          }

          m_rssiViewType = value;
          // Only a non-empty cached side is regrouped. The cached squares are reused, so switching
          // the view needs no new server request.
          if (m_lastRssiCollection.RssiCollectionRx != null && m_lastRssiCollection.RssiCollectionRx.Count > 0)
          {
            PrepareAndSetRssiRectView(RssiRenderer, m_colorProvider, m_lastRssiCollection.RssiCollectionRx, RssiViewType, SymbolSize);
          }

          if (m_lastRssiCollection.RssiCollectionTx != null && m_lastRssiCollection.RssiCollectionTx.Count > 0)
          {
            PrepareAndSetRssiRectView(RssiRendererTx, m_colorProvider, m_lastRssiCollection.RssiCollectionTx, RssiViewType, SymbolSize);
          }

          OnPropertyChanged(nameof(RssiViewType));
        }
      }
    }

    public static int MinSymbolSize { get; } = 2;

    public static int MaxSymbolSize { get; } = 5000;

    /// <summary>
    /// SymbolSize starts at MinSymbolSize, 2; its setter stores any value without checking it
    /// against MinSymbolSize or MaxSymbolSize.
    /// </summary>
    private int m_symbolSize = MinSymbolSize;

    /// <summary>
    /// Needs both RSSI renderers, which InitRenders creates.
    /// </summary>
    public RssiType RssiType
    {
      get => m_rssiType;
      set
      {
        SetField(ref m_rssiType, value);
        // Rx enables only RssiRenderer, Tx only RssiRendererTx, and RxAndTx both. Any other value
        // throws after SetField has already stored it.
        switch (m_rssiType)
        {
          case RssiType.Rx:
            RssiRenderer.Enabled = true;
            RssiRendererTx.Enabled = false;
            break;
          case RssiType.Tx:
            RssiRenderer.Enabled = false;
            RssiRendererTx.Enabled = true;
            break;
          case RssiType.RxAndTx:
            RssiRenderer.Enabled = true;
            RssiRendererTx.Enabled = true;
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }

        // Picking a type also turns RSSI display on. When ShowRssi was false, its setter runs
        // RssiType = RssiType, which re-enters here, sets the renderers again and assigns ShowRssi
        // = true a second time; SetField then reports no change, so the recursion stops after one
        // extra pass.
        ShowRssi = true;
      }
    }

    /// <summary>
    /// Lists Rx and Tx only; RxAndTx is accepted by RssiType but is not among these choices.
    /// </summary>
    public List<RssiType> AllowedRssiTypes => new List<RssiType> {RssiType.Rx, RssiType.Tx};

    /// <summary>
    /// Sent with each MonitoringMapElementRequest and stamped on collections as
    /// RequestedSymbolSize. Changing it alone neither refetches nor regroups data.
    /// </summary>
    public int SymbolSize
    {
      get => m_symbolSize;
      set
      {
        if (m_symbolSize != value)
        {
          m_symbolSize = value;
          OnPropertyChanged(nameof(SymbolSize));
        }
      }
    }

    public AsyncCommand<object> LoadRssiCmd { get; set; }

    private bool CanLoadRssiCmd(object obj)
    {
      var canExecute = true;
      // When the last successful load covered a range that has already ended, a reload is allowed
      // only if the filter has changed since then, with both sides serialised to XML under the
      // same title. A range that reaches past now always allows a reload.
      if (m_lastLoadedRssiFilter != null && m_lastLoadedRssiFilter.TimeParams.Range.End <= DateTimeEx.Now)
      {
        var current = GetContextFilter().SerializeXml("title");
        var last = m_lastLoadedRssiFilter.SerializeXml("title");
        canExecute = current != last;
      }

      // Both renderers holding data re-enables the command whatever the comparison above decided.
      if (RssiRenderer.HasData && RssiRendererTx.HasData)
      {
        canExecute = true;
      }

      // A missing first server or a client in any other status fails this pattern, and IsFinished
      // keeps a second load from starting while one is running.
      var connected = FindFirstServer() is {Client: {Status: GALVETIX.Shared.Network.ClientStatus.Connected}};
      return connected && LoadRssiCmd.IsFinished && canExecute;
    }

    #region MapRect

    /// <summary>
    /// Copy of the filter used by the latest load. It is null before the first load and after a
    /// failed one. CanLoadRssiCmd, FilterParamsChanged and OnPrintCmd compare against it or report
    /// from it.
    /// </summary>
    private FilterModel m_lastLoadedRssiFilter;
    /// <summary>
    /// Cache of the latest response keyed by live objects, one dictionary for Rx and one for Tx.
    /// Either side is null before a load, while one runs, or after DefaultNetworkOnChanged empties
    /// it. PrepareAndSetRssiRectView regroups from here without asking the server again.
    /// </summary>
    private (Dictionary<IMonitoringObject, List<RssiRect>> RssiCollectionRx, Dictionary<IMonitoringObject, List<RssiRect>> RssiCollectionTx) m_lastRssiCollection;
    /// <summary>
    /// Row limit reported with a not-licensed response. UpdateInfoPanel shows it until the next
    /// load resets it to null.
    /// </summary>
    private int? m_licenseLimitation;

    private async Task<object> OnLoadRssiCmd(object obj, CancellationToken ct)
    {
      // Existing squares are wiped from both renderers first, so nothing from the previous load
      // stays on screen while the request runs or if it fails.
      foreach (var rssiRectCollection in RssiRenderer.MapObjects)
      {
        rssiRectCollection.RssiRects.Clear();
        rssiRectCollection.ClearCache();
      }

      foreach (var rssiRectCollection in RssiRendererTx.MapObjects)
      {
        rssiRectCollection.RssiRects.Clear();
        rssiRectCollection.ClearCache();
      }

      RssiRenderer.RaiseHasDataChanged();
      RssiRendererTx.RaiseHasDataChanged();

      // The cache and the limit are cleared before UpdateInfoPanel runs, so the panel takes its
      // no-data branch and clears itself.
      m_lastRssiCollection = (null, null);
      m_licenseLimitation = null;
      UpdateInfoPanel();
      RssiRenderer.HasChanges = true;
      RssiRendererTx.HasChanges = true;
      // Editing in the filter panel is ended before GetContextFilter is read and copied below.
      m_filterMapViewModel?.EndEdit();
      {
        var current = GetContextFilter();
        // The snapshot is taken before the request, so CanLoadRssiCmd and FilterParamsChanged
        // compare against the filter that was actually sent.
        m_lastLoadedRssiFilter = FilterModel.Copy(current);

        try
        {
          m_lastRssiCollection = ConvertData(await LoadData(ct));
        }
        catch (Exception ex)
        {
          // On failure the snapshot is dropped, so CanLoadRssiCmd no longer blocks a retry with
          // the same closed range, and the exception message goes to the info panel.
          m_lastLoadedRssiFilter = null;
          UpdateInfoPanel(ex);
          return Task.CompletedTask;
        }

        // Both sides are laid out with the current grouping and size. Assigning RssiType to itself
        // then re-applies the Rx/Tx enable state and also sets ShowRssi.
        PrepareAndSetRssiRectView(RssiRenderer, m_colorProvider, m_lastRssiCollection.RssiCollectionRx, RssiViewType, SymbolSize);
        PrepareAndSetRssiRectView(RssiRendererTx, m_colorProvider, m_lastRssiCollection.RssiCollectionTx, RssiViewType, SymbolSize);
        UpdateInfoPanel();
        RssiType = RssiType;
        LoadRssiCmd.RaiseCanExecuteChanged();
        ShowRssi = true;
        // The background fill is switched on once fresh data has arrived.
        ShowFillMap = true;
        RssiRenderer.HasChanges = true;
        RssiRendererTx.HasChanges = true;

        return Task.FromResult<object>(null);
      }
    }

    /// <summary>
    /// Sends the context filter and SymbolSize to the first server and returns its Rx and Tx
    /// squares keyed by WatchKey. A not-licensed response records its limit before the success
    /// check, so a limited answer that still succeeds returns data and the limit reaches the info
    /// panel. An unsuccessful response throws with the server's error text, which OnLoadRssiCmd
    /// shows.
    /// </summary>
    private async Task<(Dictionary<WatchKey, List<RssiRect>> RssiCollectionRx, Dictionary<WatchKey, List<RssiRect>> RssiCollectionTx)> LoadData(CancellationToken ct)
    {
      var request = new MonitoringMapElementRequest(GetContextFilter(), SymbolSize);
      var response = await FindFirstServer().Client.ExecuteCommandAsync<MonitoringMapElementRequest, MonitoringMapElementResponse>(request, ct);
      if (response.NotLicensed)
      {
        m_licenseLimitation = response.LicenseLimitation;
      }

      if (!response.Success)
      {
        throw new Exception(response.ErrorText);
      }

      return (response.RectsRx, response.RectsTx);
    }

    /// <summary>
    /// Resolves every WatchKey through TryGetObject into the live monitoring object and drops keys
    /// with no current object. Dictionary.Add is used, so two keys that resolve to the same object
    /// would throw ArgumentException.
    /// </summary>
    private (Dictionary<IMonitoringObject, List<RssiRect>> RssiCollectionRx, Dictionary<IMonitoringObject, List<RssiRect>> RssiCollectionTx) ConvertData((Dictionary<WatchKey, List<RssiRect>> RssiCollectionRx, Dictionary<WatchKey, List<RssiRect>> RssiCollectionTx) data)
    {
      var dict = new Dictionary<IMonitoringObject, List<RssiRect>>();
      foreach (var rectCollection in data.RssiCollectionRx)
      {
        if (TryGetObject(rectCollection.Key, out var obj))
        {
          dict.Add(obj, rectCollection.Value);
        }
      }

      var dictTX = new Dictionary<IMonitoringObject, List<RssiRect>>();
      foreach (var rectCollection in data.RssiCollectionTx)
      {
        if (TryGetObject(rectCollection.Key, out var obj))
        {
          dictTX.Add(obj, rectCollection.Value);
        }
      }

      return (dict, dictTX);
    }

    /// <summary>
    /// Rebuilds the squares a renderer draws from a cached source, grouped by rssiViewType. Each
    /// source object's squares are appended to a target collection, which is the peer itself, its
    /// site or its system. A target is emptied the first time it is met in a pass, so repeated
    /// calls do not duplicate squares. Example in Site view: peers P1 (shown) and P2 (hidden) under
    /// site S give S only P1's squares, and S is marked visible because P1 is shown.
    /// </summary>
    private void PrepareAndSetRssiRectView(RssiRenderer renderer, ColorProvider colorProvider, Dictionary<IMonitoringObject, List<RssiRect>> rssiDataSource, RssiViewType rssiViewType, int symbolSize)
    {
      // Every collection starts hidden for the current view; only the targets reached below are
      // switched back on.
      foreach (var rssiRectCollection in renderer.MapObjects)
      {
        rssiRectCollection.ShowForCurrentViewType = false;
      }

      // Records targets already emptied in this pass, so a second source that maps to the same
      // target appends instead of clearing again.
      var dict = new Dictionary<IMonitoringObject, bool>();

      foreach (var rssiData in rssiDataSource)
      {
        var o = rssiData.Key;
        // A source object with no collection in this renderer has not been added by InitMapObject,
        // so its squares are skipped.
        if (renderer.GetObjectWithData(o) == null)
        {
          continue;
        }

        IMonitoringObject systemObj = null;
        IMonitoringObject directPeerObj = null;

        // For these four device types the object is looked up again by its own Wid, giving the
        // instance the network currently holds. Other types leave directPeerObj null and therefore
        // contribute nothing in Peer view.
        if (rssiData.Key is DeviceMototrboPeer peer)
        {
          TryGetObject(peer.Data.Wid, out directPeerObj);
        }

        if (rssiData.Key is DeviceRepeater repeater)
        {
          TryGetObject(repeater.Data.Wid, out directPeerObj);
        }

        if (rssiData.Key is DeviceRepeaterVirtual repeater9)
        {
          TryGetObject(repeater9.Data.Wid, out directPeerObj);
        }

        if (rssiData.Key is DeviceRoIPGatewaySwiftAgent gwSwift)
        {
          TryGetObject(gwSwift.Data.Wid, out directPeerObj);
        }

        // System view targets the system found through the network key lookup. Site view targets
        // the site, except for the cases noted below. Peer view targets the device itself.
        switch (rssiViewType)
        {
          case RssiViewType.System:
          {
            if (TryGetSystemKey(rssiData.Key, out var key) && TryGetObject(key, out var systemSystemObj))
            {
              systemObj = systemSystemObj;
            }

            break;
          }
          case RssiViewType.Site:
          {
            if (TryGetSystemKey(rssiData.Key, out var systemKey) && TryGetObject(systemKey, out var xxx))
            {
              // IP Site, Capacity Plus and ERDM systems and SwiftAgent gateways have no sites to split by, so site view
              // groups their data by system.
              if (xxx is SystemObject {Info: {Type: WatchSystemType.IPSite or WatchSystemType.CapacityPlus or WatchSystemType.ERDM}} or DeviceRoIPGatewaySwiftAgent)
              {
                systemObj = xxx;
              }
              else
              {
                if (TryGetSiteKey(rssiData.Key, out var siteKey) && TryGetObject(siteKey, out var siteSiteObj))
                {
                  systemObj = siteSiteObj;
                }
              }
            }

            break;
          }
          case RssiViewType.Peer:
          {
            systemObj = directPeerObj;
            break;
          }
          default:
            throw new ArgumentOutOfRangeException(nameof(rssiViewType), rssiViewType, null);
        }

        if (systemObj != null)
        {
          var rssiRectCollection = renderer.GetObjectWithData(systemObj);
          if (rssiRectCollection == null)
          {
            // A target with no collection yet, such as a site or a system, gets a hidden one,
            // which is drawn only through ShowForCurrentViewType.
            rssiRectCollection = new RssiRectCollection(colorProvider.GetColor)
            {
              Object = systemObj,
              Show = false,
              ShowForCurrentViewType = false
            };
            renderer.Add(rssiRectCollection);
          }

          // Range, size and Loaded are refreshed on every hit, so a target always carries the
          // latest server range and requested size.
          rssiRectCollection.MinRssi = MinRssi;
          rssiRectCollection.MaxRssi = MaxRssi;
          rssiRectCollection.RequestedSymbolSize = symbolSize;
          rssiRectCollection.Loaded = true;

          RssiRectCollection rssiRectCollectionFrom = null;

          // A grouping target becomes visible for this view as soon as any peer that contributes
          // to it is shown. When the target is the peer itself, its own Show decides.
          if (systemObj != directPeerObj)
          {
            rssiRectCollectionFrom = renderer.GetObjectWithData(directPeerObj);
            if (rssiRectCollectionFrom is {Show: true})
            {
              rssiRectCollection.ShowForCurrentViewType = true;
            }
          }
          else
          {
            rssiRectCollection.ShowForCurrentViewType = rssiRectCollection.Show;
          }

          if (!dict.ContainsKey(systemObj))
          {
            rssiRectCollection.ClearCache();
            rssiRectCollection.RssiRects = new List<RssiRect>();
            rssiRectCollection.Loaded = true;

            dict[systemObj] = true;
          }

          // Squares from a hidden peer are left out. When no collection is found for the peer,
          // they are added.
          if (rssiRectCollectionFrom == null || rssiRectCollectionFrom.Show)
          {
            rssiRectCollection.RssiRects.AddRange(rssiData.Value);
          }
        }
      }

      // Raised once after the whole pass, so HasAnyRssiData and other listeners update once per
      // renderer.
      renderer.RaiseHasDataChanged();
    }

    /// <summary>
    /// Both key helpers ask the default network for the key set of the object's Wid. The out key is
    /// meaningful only when the method returns true, that is, when the key is not null.
    /// </summary>
    private bool TryGetSystemKey(IMonitoringObject obj, out WatchKey wid)
    {
      var keyVisitor = Envr.DefaultNetwork.FindKeys(obj.Data.Wid);
      wid = keyVisitor.SysWid;
      return wid.IsNotNull;
    }

    private bool TryGetSiteKey(IMonitoringObject obj, out WatchKey siteWid)
    {
      var keyVisitor = Envr.DefaultNetwork.FindKeys(obj.Data.Wid);
      siteWid = keyVisitor.SiteWid;
      return siteWid.IsNotNull;
    }

    /// <summary>
    /// Picks the info panel message in this order: an exception's message; nothing cached, which
    /// clears the panel; no squares in either renderer, which shows the no-data text; a license
    /// limit, which shows license text with no close button so it stays up; otherwise the panel is
    /// cleared.
    /// </summary>
    private void UpdateInfoPanel(Exception ex = null)
    {
      if (ex != null)
      {
        m_infoControl.Text = ex.Message;
        m_infoControl.ShowCloseButton = true;
        m_infoControl.ShowLink = false;
        return;
      }

      var (RssiCollectionRx, RssiCollectionTx) = m_lastRssiCollection;
      if (RssiCollectionRx == null && RssiCollectionTx == null)
      {
        m_infoControl.Clear();
        m_infoControl.ShowCloseButton = true;
        return;
      }

      (RssiCollectionRx, RssiCollectionTx) = m_lastRssiCollection;
      if (RssiCollectionRx != null || RssiCollectionTx != null)
      {
        if (RssiRenderer.MapObjects.All(x => x.RssiRects.Count == 0))
        {
          if (RssiRendererTx.MapObjects.All(x => x.RssiRects.Count == 0))
          {
            m_infoControl.Text = Properties.Resources.Map_NoDataToView;
            m_infoControl.ShowCloseButton = true;
            m_infoControl.ShowLink = false;
            return;
          }
        }

        // The license text names the first server and the limit. With no server, the buttons are
        // still hidden but the text is left as it was.
        if (m_licenseLimitation.HasValue)
        {
          m_infoControl.ShowCloseButton = false;
          m_infoControl.ShowLink = false;
          var server = FindFirstServer();
          if (server != null)
          {
            m_infoControl.Text = string.Format(Properties.Resources.Map_dataLicense, server.State.Name, m_licenseLimitation.Value);
          }
        }
        else
        {
          m_infoControl.Clear();
          m_infoControl.ShowCloseButton = true;
        }
      }
    }

    #endregion

    /// <summary>
    /// Both bounds come from the first server's client and fall back to 0 when there is no server
    /// or it has not reported a value. OnServerConnected raises their change notifications. They
    /// are copied into every prepared collection and scale the alpha of KML colours.
    /// </summary>
    public double MinRssi
    {
      get
      {
        var firstServer = FindFirstServer();
        if (firstServer != null)
        {
          if (firstServer.Client.MinRssi.HasValue)
          {
            return firstServer.Client.MinRssi.Value;
          }
        }

        return 0;
      }
    }

    public double MaxRssi
    {
      get
      {
        var firstServer = FindFirstServer();
        if (firstServer != null)
        {
          if (firstServer.Client.MaxRssi.HasValue)
          {
            return firstServer.Client.MaxRssi.Value;
          }
        }

        return 0;
      }
    }
    #endregion

    #region AbstractImplementation

    #region Properties

    private MouseActionsManager m_mouseActionsManager;

    /// <summary>
    /// Created in InitMouseActions from the map control. Its ActiveAction tells which edit mode is
    /// on, and CanEnterEditMode and the draw commands read it.
    /// </summary>
    public MouseActionsManager MouseActionsManager
    {
      get => m_mouseActionsManager;
      set
      {
        if (!ReferenceEquals(value, m_mouseActionsManager))
        {
          m_mouseActionsManager = value;
          OnPropertyChanged(nameof(MouseActionsManager));
        }
      }
    }

    private RssiRenderer m_rssiRenderer;

    /// <summary>
    /// Its private setter is used by InitRenders; the PropertyChanged subscription forwards HasData
    /// changes as HasAnyRssiData. Assigning the same instance again leaves subscriptions as they
    /// are, because SetField returns false.
    /// </summary>
    public RssiRenderer RssiRenderer
    {
      get => m_rssiRenderer;
      private set
      {
        if (SetField(ref m_rssiRenderer, value))
        {
          if (m_rssiRenderer != null)
          {
            m_rssiRenderer.PropertyChanged -= RssiRendererOnPropertyChanged;
          }

          m_rssiRenderer = value;
          m_rssiRenderer.PropertyChanged += RssiRendererOnPropertyChanged;
        }
      }
    }

    private RssiRenderer m_rssiRendererTx;

    public RssiRenderer RssiRendererTx
    {
      get => m_rssiRendererTx;
      private set
      {
        if (SetField(ref m_rssiRendererTx, value))
        {
          if (m_rssiRendererTx != null)
          {
            m_rssiRendererTx.PropertyChanged -= RssiRendererOnPropertyChanged;
          }

          m_rssiRendererTx = value;
          m_rssiRendererTx.PropertyChanged += RssiRendererOnPropertyChanged;
        }
      }
    }

    /// <summary>
    /// Returns the one renderer that matches RssiType, for export. RxAndTx has no single renderer
    /// and throws ArgumentOutOfRangeException, as does any unknown value, so exporting needs Rx or
    /// Tx selected.
    /// </summary>
    public RssiRenderer SelectedRenderer
    {
      get
      {
        switch (RssiType)
        {
          case RssiType.Rx:
            return RssiRenderer;
          case RssiType.Tx:
            return RssiRendererTx;
          case RssiType.RxAndTx:
          default:
            throw new ArgumentOutOfRangeException();
        }
      }
    }

    private void RssiRendererOnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals(nameof(RssiRenderer.HasData)))
      {
        OnPropertyChanged(nameof(HasAnyRssiData));
      }
    }

    /// <summary>
    /// True when either renderer has data; renderers that InitRenders has not yet created count as
    /// having no data.
    /// </summary>
    public bool HasAnyRssiData => (RssiRenderer != null && RssiRenderer.HasData) || (RssiRendererTx != null && RssiRendererTx.HasData);

    private RssiTooltipMouseAction m_rssiTooltipMouseAction;

    /// <summary>
    /// Exposed for binding. There is one tooltip action per renderer, and InitMouseActions creates
    /// and registers both.
    /// </summary>
    public RssiTooltipMouseAction RssiTooltipMouseAction
    {
      get => m_rssiTooltipMouseAction;
      private set
      {
        if (ReferenceEquals(m_rssiTooltipMouseAction, value))
        {
          return;
        }

        m_rssiTooltipMouseAction = value;
        OnPropertyChanged(nameof(RssiTooltipMouseAction));
      }
    }

    private RssiTooltipMouseAction m_rssiTooltipMouseActionTx;

    public RssiTooltipMouseAction RssiTooltipMouseActionTx
    {
      get => m_rssiTooltipMouseActionTx;
      private set
      {
        if (ReferenceEquals(m_rssiTooltipMouseActionTx, value))
        {
          return;
        }

        m_rssiTooltipMouseActionTx = value;
        OnPropertyChanged(nameof(RssiTooltipMouseActionTx));
      }
    }

    #endregion

    #region MapActions

    /// <summary>
    /// The shared map list from MapListControl. Its Current config supplies options to renderers,
    /// new map objects and regions.
    /// </summary>
    public MapConfigCollection MapConfigCollection => MapListControl.MapsConfig;
    private TestGeoLabelMouseAction m_testGeoLabelMouseAction;

    public TestGeoLabelMouseAction TestGeoLabelMouseAction => m_testGeoLabelMouseAction;
    private TestGeoTooltipAction m_testGeoTooltipAction;

    public TestGeoTooltipAction TestGeoTooltipAction => m_testGeoTooltipAction;

    private bool m_showInboundRegions = true;

    /// <summary>
    /// Hides or shows the inbound regions already on the map; regions created later read this flag
    /// in InitMapObject and RegionsOnCollectionChanged. The setter uses m_regionRenderer, so
    /// restored values reach it only through RestoreValues once the template exists.
    /// </summary>
    public bool ShowInboundRegions
    {
      get => m_showInboundRegions;
      set
      {
        if (m_showInboundRegions != value)
        {
          m_showInboundRegions = value;
          foreach (var region in m_regionRenderer.MapObjects.OfType<ITopologyRegion>().Where(x => x.IsInbound))
          {
            region.IsHidden = !m_showInboundRegions;
          }

          OnPropertyChanged(nameof(ShowInboundRegions));
        }
      }
    }

    private bool m_showOutboundRegions = true;

    /// <summary>
    /// Works like ShowInboundRegions, for regions whose IsInbound is false.
    /// </summary>
    public bool ShowOutboundRegions
    {
      get => m_showOutboundRegions;
      set
      {
        if (m_showOutboundRegions != value)
        {
          m_showOutboundRegions = value;
          foreach (var region in m_regionRenderer.MapObjects.OfType<ITopologyRegion>().Where(x => !x.IsInbound))
          {
            region.IsHidden = !m_showOutboundRegions;
          }

          OnPropertyChanged(nameof(ShowOutboundRegions));
        }
      }
    }

    private bool m_showObjects = true;

    /// <summary>
    /// Hides every map object and marks the objects renderer changed so it redraws.
    /// ShowAllObjectsCmd is re-evaluated because it is enabled only while objects are shown.
    /// Objects added later copy this flag in InitMapObject.
    /// </summary>
    public bool ShowObjects
    {
      get => m_showObjects;
      set
      {
        if (m_showObjects != value)
        {
          m_showObjects = value;
          if (m_objectsRenderer != null)
          {
            foreach (var topologyRenderableObject in m_objectsRenderer.MapObjects)
            {
              topologyRenderableObject.IsHidden = !m_showObjects;
            }

            m_objectsRenderer.HasChanges = true;
          }

          OnPropertyChanged(nameof(ShowObjects));
          ShowAllObjectsCmd.RaiseCanExecuteChanged();
        }
      }
    }

    private bool m_showGlyphLabels = true;

    /// <summary>
    /// Like ShowUserRegions and ShowFillMap, this only stores the field when set before
    /// InitRenders; InitRenders later reads the field when it creates the renderer.
    /// </summary>
    public bool ShowGlyphLabels
    {
      get => m_showGlyphLabels;
      set
      {
        if (m_showGlyphLabels != value)
        {
          m_showGlyphLabels = value;
          if (m_labelRenderer != null)
          {
            m_labelRenderer.Enabled = value;
          }

          OnPropertyChanged(nameof(ShowGlyphLabels));
        }
      }
    }

    private bool m_showUserRegions = true;

    public bool ShowUserRegions
    {
      get => m_showUserRegions;
      set
      {
        if (m_showUserRegions != value)
        {
          m_showUserRegions = value;
          if (m_regionRenderer != null)
          {
            m_regionRenderer.Enabled = value;
          }

          OnPropertyChanged(nameof(ShowUserRegions));
        }
      }
    }

    private bool m_showRssi = true;

    /// <summary>
    /// Turning it on re-applies RssiType, so only the renderers for the current type are enabled.
    /// Turning it off disables both. Both renderers must already exist.
    /// </summary>
    public bool ShowRssi
    {
      get => m_showRssi;
      set
      {
        if (SetField(ref m_showRssi, value))
        {
          if (m_showRssi)
          {
            RssiType = RssiType;
          }
          else
          {
            RssiRenderer.Enabled = false;
            RssiRendererTx.Enabled = false;
          }
        }
      }
    }


    private bool m_showFillMap = false;

    /// <summary>
    /// Off until the first successful load switches it on; it enables the background renderer.
    /// </summary>
    public bool ShowFillMap
    {
      get => m_showFillMap;
      set
      {
        if (m_showFillMap != value)
        {
          m_showFillMap = value;
          if (m_backgroundRenderer != null)
          {
            m_backgroundRenderer.Enabled = value;
          }

          OnPropertyChanged(nameof(ShowFillMap));
        }
      }
    }

    private bool m_showOnlyIntersections;

    /// <summary>
    /// Pushed to both renderers, with null checks so it can be set before InitRenders, which copies
    /// the field into the new renderers.
    /// </summary>
    public bool ShowOnlyIntersections
    {
      get => m_showOnlyIntersections;
      set
      {
        if (m_showOnlyIntersections != value)
        {
          m_showOnlyIntersections = value;

          if (RssiRenderer != null)
          {
            RssiRenderer.ShowOnlyIntersections = value;
          }

          if (RssiRendererTx != null)
          {
            RssiRendererTx.ShowOnlyIntersections = value;
          }

          OnPropertyChanged(nameof(ShowOnlyIntersections));
        }
      }
    }

    /// <summary>
    /// Starts at the renderer default. RectsCountLimit pushes changes to both renderers, and
    /// InitRenders copies the value into new ones.
    /// </summary>
    private int m_rectsCountLimit = RssiRenderer.RectsCountLimitDefault;

    public int RectsCountLimit
    {
      get => m_rectsCountLimit;
      set
      {
        if (value == m_rectsCountLimit)
        {
          return;
        }

        m_rectsCountLimit = value;
        if (RssiRenderer != null)
        {
          RssiRenderer.RectsCountLimit = value;
        }

        if (RssiRendererTx != null)
        {
          RssiRendererTx.RectsCountLimit = value;
        }

        OnPropertyChanged(nameof(RectsCountLimit));
      }
    }

    #endregion

    #region MapCommands

    #region QuickHelpers

    /// <summary>
    /// Помнит позиция курсора для отображения.
    /// </summary>
    private string m_cursorPosition;

    /// <summary>
    /// Holds the SetGeoPointLocationText result for the pointer's pixel position, refreshed on each
    /// MouseMove of the map control.
    /// </summary>
    public string CursorPosition
    {
      get => m_cursorPosition;
      set
      {
        if (m_cursorPosition != value)
        {
          m_cursorPosition = value;
          OnPropertyChanged(nameof(CursorPosition));
        }
      }
    }

    private RangeSetVm m_rangeSet;

    /// <summary>
    /// The server's range set, wrapped by ClientOnRssiRangesChanged and handed to both existing
    /// renderers whenever it changes.
    /// </summary>
    public RangeSetVm RangeSet
    {
      get => m_rangeSet;
      set
      {
        if (SetField(ref m_rangeSet, value))
        {
          if (RssiRenderer != null)
          {
            RssiRenderer.RangeSet = value;
          }

          if (RssiRendererTx != null)
          {
            RssiRendererTx.RangeSet = value;
          }
        }
      }
    }

    private bool m_oldStyleRssi;
    private bool? m_restoredOldStyleRssi;
    private bool? m_restoredShowInboundRegions;
    private bool? m_restoredShowOutboundRegions;

    /// <summary>
    /// Switches OldStyleRender on both renderers. InitRenders copies the field into new renderers.
    /// </summary>
    public bool OldStyleRssi
    {
      get => m_oldStyleRssi;
      set
      {
        if (SetField(ref m_oldStyleRssi, value))
        {
          if (RssiRenderer != null)
          {
            RssiRenderer.OldStyleRender = value;
          }

          if (RssiRendererTx != null)
          {
            RssiRendererTx.OldStyleRender = value;
          }
        }
      }
    }

    private DeviceServerWatch m_currentServer;

    /// <summary>
    /// Set by OnServerConnected and passed to the filter view model for its tag filter.
    /// </summary>
    public DeviceServerWatch CurrentServer
    {
      get => m_currentServer;
      set
      {
        SetField(ref m_currentServer, value);
      }
    }

    #endregion

    #region CommandsImpl

    #region ObjectsManage

    public ICommand AddObjectCmd { get; set; }

    /// <summary>
    /// Allowed only for an object already on the map whose location may be set, and never while
    /// another placement is in progress.
    /// </summary>
    private bool CanAddObjectCmd(object obj)
    {
      if (obj is IMonitoringObject monObj)
      {
        if (m_objectsRenderer.ContainsObjectWithData(monObj) && monObj.CanSetLocation() && !m_inAddMode)
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// True from OnAddObjectCmd until the set-location action raises Finished; it blocks
    /// AddObjectCmd and RemoveObjectCmd in the meantime.
    /// </summary>
    private bool m_inAddMode;

    /// <summary>
    /// Starts interactive placement. Objects are made visible so the target can be seen, and the
    /// set-location action receives the object's map representation.
    /// </summary>
    private void OnAddObjectCmd(object obj)
    {
      m_inAddMode = true;
      ShowObjects = true;
      var monObj = obj as IMonitoringObject;
      m_setLocationMouseAction.Object = (MapRenderableObject<IMonitoringObject>) m_objectsRenderer.GetObjectWithData(monObj);

      // If a filter change removes the object from the map during placement, the placement is
      // cancelled. The handler removes itself after the first change either way, and the Finished
      // handler also removes it in case no change happened.
      EventHandler<ModelItemChangedEventArgs> filterHandler = null;
      filterHandler = (sender, args) =>
      {
        if (m_objectsRenderer.GetObjectWithData(monObj) == null)
        {
          if (m_setLocationMouseAction.CancelCmd.CanExecute(null))
          {
            m_setLocationMouseAction.CancelCmd.Execute(null);
          }
        }

        GetContextFilter().GetStructureModel().Changed -= filterHandler;
      };
      GetContextFilter().GetStructureModel().Changed += filterHandler;

      EventHandler finishedHandler = null;
      finishedHandler = (sender, args) =>
      {
        m_setLocationMouseAction.Finished -= finishedHandler;
        m_inAddMode = false;

        GetContextFilter().GetStructureModel().Changed -= filterHandler;
      };
      m_setLocationMouseAction.Finished += finishedHandler;
      // Activating the action comes last, so both handlers are in place before any input reaches
      // it.
      m_mouseActionsManager.ActiveAction = m_setLocationMouseAction;
    }

    public ICommand RemoveObjectCmd { get; set; }

    /// <summary>
    /// Needs both coordinates present, no placement running, and CanSetLocation.
    /// </summary>
    private bool CanRemoveObjectCmd(object obj)
    {
      if (obj is IMonitoringObject monObj)
      {
        if (monObj.State.Latitude.HasValue && monObj.State.Longitude.HasValue && !m_inAddMode)
        {
          return monObj.CanSetLocation();
        }
      }

      return false;
    }

    /// <summary>
    /// Sends a null location through SetLocation without awaiting it, then clears the local
    /// coordinates so the UI shows the removal at once. After that, CanRemoveObjectCmd returns
    /// false for this object.
    /// </summary>
    private void OnRemoveObjectCmd(object obj)
    {
      var monObj = (IMonitoringObject) obj;
      monObj.SetLocation(null, null, CancellationToken.None);

      monObj.State.Latitude = null;
      monObj.State.Longitude = null;
    }

    #endregion

    #region Zoom

    public ICommand ZoomInCmd { get; set; }

    /// <summary>
    /// Zoom commands are enabled once the template has supplied a map control with a map.
    /// </summary>
    private bool CanZoomInCmd(object obj)
    {
      return m_mapControl?.Map != null;
    }

    private void OnZoomInCmd(object obj)
    {
      m_mapControl.Map.ZoomIn();
    }

    public ICommand ZoomOutCmd { get; set; }

    private bool CanZoomOutCmd(object obj)
    {
      return m_mapControl?.Map != null;
    }

    private void OnZoomOutCmd(object obj)
    {
      m_mapControl.Map.ZoomOut();
    }

    public ICommand DefaultZoomCmd { get; set; }

    private bool CanDefaultZoomCmd(object obj)
    {
      return m_mapControl?.Map != null;
    }

    private void OnDefaultZoomCmd(object obj)
    {
      // OnCurrentConfigPropertyChanged fixes MinZoom at 3, so this zooms fully out.
      m_mapControl.Map.Zoom = m_mapControl.Map.Environment.MinZoom;
    }

    #endregion

    #region MonitoringMapRegion

    public ICommand DrawPolylineCmd { get; set; }

    /// <summary>
    /// The boxed argument must be exactly ValueTuple&lt;bool, IMonitoringObject,
    /// IPolylineRegion&gt;. Item1 picks inbound (true) or outbound, the holder must own that
    /// collection, and the command is off while the polyline editor is already active.
    /// </summary>
    private bool CanDrawPolylineCmd(object obj)
    {
      if (obj is ValueTuple<bool, IMonitoringObject, IPolylineRegion> tuple)
      {
        if (tuple.Item2 is IRegionsHolder holder)
        {
          if (tuple.Item1 ? holder.InboundRegions != null : holder.OutboundRegions != null)
          {
            return m_mouseActionsManager?.ActiveAction != m_editPolylineMouseAction;
          }
        }
      }

      return false;
    }

    private void OnDrawPolylineCmd(object obj)
    {
      // The third element is the polyline to edit, or null to draw a new one.
      var tuple = ((bool Inbound, IMonitoringObject parentMonObj, IPolylineRegion polyline)) obj;
      // A polyline already on the map is reused and the view zooms to its bounds. GeoRect holds
      // longitude in X and latitude in Y, so each GeoPoint is built as (Y, X).
      var mapRegion = m_regionRenderer.MapObjects.OfType<TopologyPolylineRegion>().FirstOrDefault(x => x.ContainsObject(tuple.polyline));
      if (mapRegion != null)
      {
        if (mapRegion.GeoRect is Rect polyRect)
        {
          var geoPoints = new List<GeoPoint> {new GeoPoint(polyRect.TopLeft.Y, polyRect.TopLeft.X), new GeoPoint(polyRect.BottomRight.Y, polyRect.BottomRight.X)};
          m_mapControl.Map.ZoomToGeoRegion(geoPoints);
        }
      }
      else
      {
        // Otherwise a new region is created at zoom 12, centred on the parent object, from the
        // given polyline or an empty PolylineRegion. It is added to the renderer before editing
        // starts.
        var parentMapObject = (TopologyRenderableObject) m_objectsRenderer.GetObjectWithData(tuple.parentMonObj);
        if (parentMapObject.Geo != null)
        {
          m_mapControl.Map.Zoom = 12;
          m_mapControl.Map.SetPosition(parentMapObject.Geo);
        }

        mapRegion = (TopologyPolylineRegion) RegionFabric.Create(tuple.Inbound, parentMapObject, tuple.polyline ?? new PolylineRegion(), MapConfigCollection.Current, tuple.parentMonObj);
        m_regionRenderer.Add(mapRegion);

        // Cancelling removes the temporary region from the renderer. Both handlers detach
        // themselves, so each draw session subscribes its own pair.
        void CanceledHandler(object sender, EventArgs args)
        {
          m_editPolylineMouseAction.Canceled -= CanceledHandler;
          m_editPolylineMouseAction.Finished -= FinishedHandler;
          m_regionRenderer.Remove(mapRegion);
        }

        // The parent's own region is saved through the save callback given to the edit action in
        // InitMouseActions; this handler only carries the finished shape down to the children of
        // site-like parents.
        void FinishedHandler(object sender, EventArgs args)
        {
          m_editPolylineMouseAction.Canceled -= CanceledHandler;
          m_editPolylineMouseAction.Finished -= FinishedHandler;

          // For CapMax RF sites, XRC virtual devices and LE sites, each child that is a region
          // holder has its regions in that direction removed where CanRemoveRegion allows, and
          // then receives a copy of the new shape.
          var siteAndChildObjects = tuple.parentMonObj is DeviceCapMaxRfSite or DeviceXrcVirtual or SiteLEObject;
          if (siteAndChildObjects)
          {
            var children = tuple.parentMonObj.GetNode().Children;
            foreach (var child in children)
            {
              if (child.Data is IRegionsHolder siteObj)
              {
                if (tuple.Inbound)
                {
                  if (siteObj.InboundRegions.Any())
                  {
                    // ToList takes a snapshot because RemoveRegion removes items from this same
                    // collection during the loop.
                    foreach (var siteRegion in siteObj.InboundRegions.ToList())
                    {
                      if (CanRemoveRegion((true, (IMonitoringObject) siteObj, siteRegion)))
                      {
                        RemoveRegion((true, (IMonitoringObject) siteObj, siteRegion));
                      }
                    }
                  }
                }
                else
                {
                  if (siteObj.OutboundRegions.Any())
                  {
                    foreach (var siteRegion in siteObj.OutboundRegions.ToList())
                    {
                      if (CanRemoveRegion((false, (IMonitoringObject) siteObj, siteRegion)))
                      {
                        RemoveRegion((false, (IMonitoringObject) siteObj, siteRegion));
                      }
                    }
                  }
                }

                if (CanRemoveRegion(tuple))
                {
                  RemoveRegion((tuple.Inbound, tuple.parentMonObj, tuple.polyline));
                }

                // Each child receives its own Copy of the region, and the save is started without
                // awaiting.
                SetRegion(siteObj, ((Region) mapRegion.Object).Copy(), tuple.Inbound, CancellationToken.None).NoWarning();
              }
            }
          }
        }

        m_editPolylineMouseAction.Canceled += CanceledHandler;
        m_editPolylineMouseAction.Finished += FinishedHandler;
      }

      // Both branches end here: the edit action gets the region and becomes the active action, and
      // user regions are forced visible so the edit can be seen.
      m_editPolylineMouseAction.MapRegion = mapRegion;
      m_mouseActionsManager.ActiveAction = m_editPolylineMouseAction;
      ShowUserRegions = true;
    }

    public ICommand DrawCircleCmd { get; set; }

    /// <summary>
    /// Makes the same checks as CanDrawPolylineCmd, with ICircleRegion as the exact third tuple
    /// type and the circle editor.
    /// </summary>
    private bool CanDrawCircleCmd(object obj)
    {
      if (obj is ValueTuple<bool, IMonitoringObject, ICircleRegion> tuple)
      {
        if (tuple.Item2 is IRegionsHolder holder)
        {
          if (tuple.Item1 ? holder.InboundRegions != null : holder.OutboundRegions != null)
          {
            return m_mouseActionsManager?.ActiveAction != m_editCircleMouseAction;
          }
        }
      }

      return false;
    }

    private void OnDrawCircleCmd(object obj)
    {
      // The third element, named polyline here, is the circle to edit, or null for a new one.
      var tuple = ((bool Inbound, IMonitoringObject parentMonObj, ICircleRegion polyline)) obj;
      var mapRegion = m_regionRenderer.MapObjects.OfType<TopologyCircleRegion>().FirstOrDefault(x => x.ContainsObject(tuple.polyline));
      if (mapRegion != null)
      {
        if (mapRegion.GeoRect != null)
        {
          var polyRect = mapRegion.GeoRect.Value;
          var geoPoints = new List<GeoPoint> {new GeoPoint(polyRect.TopLeft.Y, polyRect.TopLeft.X), new GeoPoint(polyRect.BottomRight.Y, polyRect.BottomRight.X)};
          m_mapControl.Map.ZoomToGeoRegion(geoPoints);
        }
      }
      else
      {
        var parentMapObject = (TopologyRenderableObject) m_objectsRenderer.GetObjectWithData(tuple.parentMonObj);
        // Zoom is only raised here, never lowered: zoom 5 becomes 8, and zoom 12 stays 12.
        if (m_mapControl.Map.Zoom < 8)
        {
          m_mapControl.Map.Zoom = 8;
        }

        if (parentMapObject.Geo != null)
        {
          m_mapControl.Map.SetPosition(parentMapObject.Geo);
        }

        // A new circle is centred on the parent's coordinates, with a radius derived from the
        // current view. Without parent coordinates it keeps CircleRegion's defaults.
        if (tuple.polyline == null)
        {
          tuple.polyline = new CircleRegion();
          if (parentMapObject.Object.State.Latitude.HasValue && parentMapObject.Object.State.Longitude.HasValue)
          {
            tuple.polyline.Latitude = parentMapObject.Object.State.Latitude.Value;
            tuple.polyline.Longitude = parentMapObject.Object.State.Longitude.Value;
            tuple.polyline.Radius = EditCircleMouseAction<CircleRegion, TopologyCircleRegion>.GetDefaultRadiusFromView(new GeoPoint(tuple.polyline.Latitude, tuple.polyline.Longitude), m_mapControl);
          }
        }

        mapRegion = (TopologyCircleRegion) RegionFabric.Create(tuple.Inbound, parentMapObject, tuple.polyline, MapConfigCollection.Current, tuple.parentMonObj);
        m_regionRenderer.Add(mapRegion);

        void CanceledHandler(object sender, EventArgs args)
        {
          // Both handlers unsubscribe themselves, as in the polyline version.
          m_editCircleMouseAction.Canceled -= CanceledHandler;
          m_editCircleMouseAction.Finished -= FinishedHandler;
          m_regionRenderer.Remove(mapRegion);
        }

        // As in the polyline version, the edit action's callback saves the parent's region, and
        // this handler replaces the regions of children of site-like parents with copies.
        void FinishedHandler(object sender, EventArgs args)
        {
          m_editCircleMouseAction.Canceled -= CanceledHandler;
          m_editCircleMouseAction.Finished -= FinishedHandler;

          var siteAndChildObjects = tuple.parentMonObj is DeviceCapMaxRfSite or DeviceXrcVirtual or SiteLEObject;
          if (siteAndChildObjects)
          {
            var children = tuple.parentMonObj.GetNode().Children;
            foreach (var child in children)
            {
              if (child.Data is IRegionsHolder siteObj)
              {
                if (tuple.Inbound)
                {
                  if (siteObj.InboundRegions.Any())
                  {
                    foreach (var siteRegion in siteObj.InboundRegions.ToList())
                    {
                      if (CanRemoveRegion((true, (IMonitoringObject) siteObj, siteRegion)))
                      {
                        RemoveRegion((true, (IMonitoringObject) siteObj, siteRegion));
                      }
                    }
                  }
                }
                else
                {
                  if (siteObj.OutboundRegions.Any())
                  {
                    foreach (var siteRegion in siteObj.OutboundRegions.ToList())
                    {
                      if (CanRemoveRegion((false, (IMonitoringObject) siteObj, siteRegion)))
                      {
                        RemoveRegion((false, (IMonitoringObject) siteObj, siteRegion));
                      }
                    }
                  }
                }

                if (CanRemoveRegion(tuple))
                {
                  RemoveRegion((tuple.Inbound, tuple.parentMonObj, tuple.polyline));
                }

                SetRegion(siteObj, ((Region) mapRegion.Object).Copy(), tuple.Inbound, CancellationToken.None).NoWarning();
              }
            }
          }
        }

        m_editCircleMouseAction.Canceled += CanceledHandler;
        m_editCircleMouseAction.Finished += FinishedHandler;
      }

      m_editCircleMouseAction.MapRegion = mapRegion;
      m_mouseActionsManager.ActiveAction = m_editCircleMouseAction;
      ShowUserRegions = true;
    }

    #endregion

    public ICommand RemoveRegionCmd { get; set; }

    /// <summary>
    /// Matches only a boxed ValueTuple&lt;bool, IMonitoringObject, IRegion&gt;. The chosen
    /// direction must hold at least one region, and the holder must allow CanSetRegion.
    /// </summary>
    private bool CanRemoveRegion(object obj)
    {
      if (obj is ValueTuple<bool, IMonitoringObject, IRegion> tuple)
      {
        if (tuple.Item2 is IRegionsHolder holder)
        {
          if (tuple.Item1 ? holder.InboundRegions != null && holder.InboundRegions.Any() : holder.OutboundRegions != null && holder.OutboundRegions.Any())
          {
            return holder.CanSetRegion();
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Asks the holder to reset that direction with the region, without awaiting, and then removes
    /// the region from the local collection. That removal fires CollectionChanged, and
    /// RegionsOnCollectionChanged drops the matching map region unless it is being edited.
    /// </summary>
    private void OnRemoveRegion(object obj)
    {
      var tuple = ((bool Inbound, IMonitoringObject origMonObj, IRegion polyline)) obj;
      var holder = (IRegionsHolder) tuple.origMonObj;
      holder.SetRegion(tuple.Inbound, NotifyCollectionChangedAction.Reset, tuple.polyline, CancellationToken.None);
      if (tuple.Inbound)
      {
        holder.InboundRegions.Remove(tuple.polyline);
      }
      else
      {
        holder.OutboundRegions.Remove(tuple.polyline);
      }
    }

    public ICommand PanCmd { get; set; }

    private bool CanPan(object obj)
    {
      return m_mapControl?.Map != null && obj is string str && m_panRgx.IsMatch(str);
    }

    private void OnPan(object obj)
    {
      // The pattern is matched once per group, and the parsed values are pixel distances handed to
      // MoveMap.
      var x = int.Parse(m_panRgx.Match((string) obj).Groups["x"].Value);
      var y = int.Parse(m_panRgx.Match((string) obj).Groups["y"].Value);
      m_mapControl.Map.MoveMap(x, y);
    }

    public ICommand ShowOnMapCmd { get; set; }

    /// <summary>
    /// Needs the object on the map and both coordinates, which OnShowOnMap reads with .Value.
    /// </summary>
    private bool CanShowOnMap(object obj)
    {
      if (obj is IMonitoringObject monObj && m_objectsRenderer.ContainsObjectWithData(monObj))
      {
        if (monObj.State.Latitude.HasValue && monObj.State.Longitude.HasValue)
        {
          return true;
        }
      }

      return false;
    }

    private void OnShowOnMap(object obj)
    {
      var renderableObject = m_objectsRenderer.GetObjectWithData(o => o.Object == obj);

      // When the object belongs to a grouped marker, the view first fits every member of the
      // group. It then recentres on the object at the resulting zoom and brings it to the front.
      var parent = m_objectsRenderer.GetGroupedObjectFor(renderableObject);
      if (parent != null)
      {
        m_mapControl.Map.ZoomToGeoRegion(parent.Objects.Select(x => x.Geo).ToList());
      }

      m_mapControl.Map.SetPosition(m_mapControl.Map.Zoom, renderableObject.Object.State.Latitude.Value, renderableObject.Object.State.Longitude.Value);
      m_objectsRenderer.BringToFront(renderableObject);
    }

    public ICommand EditMapConfigCmd { get; set; }

    private bool CanEditMapConfigCmd(object obj) => true;

    /// <summary>
    /// Takes a MapConfig to edit it, or anything else to add a new one. The dialog works on a copy;
    /// only its confirm callback copies the result into the original, adds it to the collection
    /// when it is new, and makes it Current.
    /// </summary>
    private void OnEditMapConfigCmd(object obj)
    {
      MapConfig origConfig = obj as MapConfig ?? new MapConfig();
      Windows.ShowWindow(new MapConfigControl(config =>
        {
          origConfig.Update(config);
          if (!MapConfigCollection.Contains(origConfig))
          {
            MapConfigCollection.Add(origConfig);
          }

          MapConfigCollection.Current = origConfig;
        })
        {Config = new MapConfig().Update(origConfig)},
        Windows.WindowType.MAP_EDIT_MAP,
        EditMapConfigCmd,
        Window.GetWindow(this),
        null,
        null,
        obj is MapConfig ?
          new Properties.Bindings.txtEditMap2().ProvideBinding() :
          new Properties.Bindings.txtAddMap2().ProvideBinding()
      );
    }

    public ICommand ManageMapsCmd { get; set; }

    private bool CanManageMapsCmd(object obj) => true;

    /// <summary>
    /// Opens the shared options window and selects the first page whose navigation target is
    /// MapListControl.
    /// </summary>
    private void OnManageMapsCmd(object obj)
    {
      Windows.ShowWindow(OptionsControl.Instance, Windows.WindowType.OPTIONS, OptionsControl.Instance, Window.GetWindow(this));
      OptionsControl.Instance.SelectedMenuItem = OptionsControl.Instance.ItemsCollection.FirstOrDefault(x => x.NavigationTargetType == typeof(MapListControl));
    }

    public ICommand DownloadTilesCmd { get; set; }

    private bool CanDownloadTilesCmd(object obj) => true;

    /// <summary>
    /// The download area is the visible map: the geo point under pixel (0, 0) and the one under the
    /// bottom-right pixel (ActualWidth, ActualHeight). The two callbacks show the stop message and
    /// the too-many-tiles message.
    /// </summary>
    private void OnDownloadTilesCmd(object obj)
    {
      var tl = m_mapControl.Map.PointToGeo(0, 0);
      var br = m_mapControl.Map.PointToGeo(m_mapControl.ActualWidth, m_mapControl.ActualHeight);
      var downloader = new BulkDownloaderControlUi(m_mapControl.Map, tl, br, () =>
        {
          GALVETIX.Controls.MessageBoxWin.Show(string.Empty, GALVETIX.Map.Wpf.Properties.Resources.txtBulkLoad_StopDownloading, GALVETIX.Controls.NS_MessageBoxButtons.OK, GALVETIX.Controls.NS_MessageBoxIcon.Exclamation, null);
        },
        () =>
        {
          GALVETIX.Controls.MessageBoxWin.Show(string.Empty, GALVETIX.Map.Wpf.Properties.Resources.txtBulkLoad_ManyTiles, GALVETIX.Controls.NS_MessageBoxButtons.OK, GALVETIX.Controls.NS_MessageBoxIcon.Exclamation, null);
        });
      Windows.ShowWindow(downloader, Windows.WindowType.MAP_DOWNLOAD_TILES, DownloadTilesCmd, Window.GetWindow(this), (sender, args) => downloader.Window_Closing(sender, args), null, new GALVETIX.Map.Wpf.Properties.Bindings.txtBulkLoad_Title().ProvideBinding());
    }

    #endregion

    #region ExportPrintCommands

    public ICommand ExportCmd { get; set; }

    /// <summary>
    /// Enabled when either renderer holds data. The rows themselves come from SelectedRenderer,
    /// which RssiType chooses.
    /// </summary>
    private bool CanExportCmd(object obj) => RssiRenderer != null && RssiRenderer.HasData || RssiRendererTx != null && RssiRendererTx.HasData;

    /// <summary>
    /// Asks for a CSV, KML or KMZ file and writes the visible squares of SelectedRenderer. Any
    /// exception, including one from file access or from an RxAndTx selection, is shown in the info
    /// panel instead of propagating.
    /// </summary>
    public async Task<object> OnExportCmd(object obj, CancellationToken ct)
    {
      try
      {
        // The default file name is the print title with each character that is invalid in file
        // names replaced by a space.
        var diag = new SaveFileDialog
        {
          CreatePrompt = false,
          OverwritePrompt = true,
          Filter =
            "CSV (Comma-separated values)|*.csv|" +
            "KML (Keyhole Markup Language)|*.kml;*.kmz",
          FileName = System.IO.Path.GetInvalidFileNameChars().Aggregate(Properties.Resources.txtPrintMap, (current, c) => current.Replace(c, ' ')),
        };
        var parent = Window.GetWindow(this);
        // ShowDialog returns false when the user cancels, and then nothing is written.
        if (diag.ShowDialog(parent).Value)
        {
          var file = diag.FileName;
          var ext = System.IO.Path.GetExtension(file);
          if (".kml".Equals(ext))
          {
            await CreateKml(file);
          }
          else if (".kmz".Equals(ext))
          {
            // KMZ is produced by writing a KML file beside the target, appending it to the zip
            // archive at the target path, and deleting the temporary KML.
            var kmlName = System.IO.Path.ChangeExtension(file, ".kml");
            await CreateKml(kmlName);
            GALVETIX.Shared.Common.Zip.AppendToZip(file, kmlName);
            System.IO.File.Delete(kmlName);
          }
          else if (".csv".Equals(ext))
          {
            // CSV is written on a worker thread. Cancellation is checked after each row, so a
            // cancelled export leaves a file holding the rows written so far.
            await Task.Run(() =>
            {
              var row = new List<string>(4);
              using (var writer = new CsvFileWriter(file))
              {
                row.Add("Name");
                row.Add("System");
                row.Add("Site");
                row.Add("Peer");
                row.Add("Longitude");
                row.Add("Latitude");
                row.Add("Average RSSI");
                row.Add("Counts");

                writer.WriteRow(row);
                foreach ((RssiRectCollection dataGroup, RssiRect rect) in SelectedRenderer.GetPseudoVisibleRects())
                {
                  row.Clear();

                  // The name joins the non-empty System, Site and Peer with spaces and falls back
                  // to the object's name when all three are empty: System "S1" and Peer "P7" give
                  // "S1 P7".
                  var name = "";
                  if (!string.IsNullOrEmpty(dataGroup.System))
                  {
                    name += dataGroup.System;
                  }

                  if (!string.IsNullOrEmpty(dataGroup.Site))
                  {
                    name += " " + dataGroup.Site;
                  }

                  if (!string.IsNullOrEmpty(dataGroup.Peer))
                  {
                    name += " " + dataGroup.Peer;
                  }

                  if (string.IsNullOrEmpty(name))
                  {
                    name = dataGroup.Object.State.Name;
                  }

                  row.Add(name);
                  row.Add(dataGroup.System ?? " ");
                  row.Add(dataGroup.Site ?? " ");
                  row.Add(dataGroup.Peer ?? " ");
                  // Coordinates use the invariant culture with five decimals, so 12.3456789 is
                  // written as 12.34568 whatever the user's locale.
                  row.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.00000}", rect.Longitude));
                  row.Add(string.Format(CultureInfo.InvariantCulture, "{0:0.00000}", rect.Latitude));
                  row.Add(rect.AvgRssi.ToString("F3"));
                  row.Add(rect.Count.ToString());

                  writer.WriteRow(row);
                  if (ct.IsCancellationRequested)
                  {
                    return;
                  }
                }
              }
            }, ct);
          }

          // After a successful write, the user may open the file with its associated application.
          var mb = System.Windows.Forms.MessageBox.Show(GALVETIX.Watch.UI.WPF.Properties.Resources.DocCreatedOpen, string.Empty, System.Windows.Forms.MessageBoxButtons.YesNo);
          if (mb == System.Windows.Forms.DialogResult.Yes)
          {
            System.Diagnostics.Process.Start(file);
          }
        }

        return Task.FromResult<object>(null);
      }
      catch (Exception e)
      {
        UpdateInfoPanel(e);
        return Task.CompletedTask;
      }
    }

    /// <summary>
    /// Writes one Placemark per visible square of SelectedRenderer, each a square polygon with a
    /// name, a description and a style reference, followed by one Style per placemark. The square's
    /// half-side in degrees comes from the symbol size for the current map zoom and is computed
    /// once for all squares.
    /// </summary>
    private async Task CreateKml(string file)
    {
      var styles = new List<(int id, Color color)>();
      var symbolSizeInMeters = SelectedRenderer.FindSymbolSizeForCurrentZoom(m_mapControl.Map);
      double offsetDegrees = RssiRectExt.GetOffsetDegrees(symbolSizeInMeters);
      using (var xmlWriter = XmlWriter.Create(file, new XmlWriterSettings() {Async = true, NewLineOnAttributes = true, Indent = true}))
      {
        await xmlWriter.WriteStartElementAsync(null, "kml", "http://www.opengis.net/kml/2.2");
        await xmlWriter.WriteAttributeStringAsync("xmlns", "gx", null, "http://www.google.com/kml/ext/2.2");
        await xmlWriter.WriteAttributeStringAsync("xmlns", "kml", null, "http://www.opengis.net/kml/2.2");
        await xmlWriter.WriteAttributeStringAsync("xmlns", "atom", null, "http://www.w3.org/2005/Atom");
        await xmlWriter.WriteStartElementAsync(null, "Document", null);
        var i = 0;

        foreach ((RssiRectCollection dataGroup, RssiRect rect) in SelectedRenderer.GetPseudoVisibleRects())
        {
          // Style i is recorded now and written after the loop. Its colour is the group colour
          // with an alpha derived from AvgRssi between MinRssi and MaxRssi.
          styles.Add((i, RssiAlphaConverter.GetColorWithAlpha(dataGroup.Color, rect.AvgRssi, MinRssi, MaxRssi)));
          await xmlWriter.WriteStartElementAsync(null, "Placemark", null);
          await xmlWriter.WriteStartElementAsync(null, "name", null);
          var name = "";
          if (!string.IsNullOrEmpty(dataGroup.System))
          {
            name += dataGroup.System;
          }

          if (!string.IsNullOrEmpty(dataGroup.Site))
          {
            name += " " + dataGroup.Site;
          }

          if (!string.IsNullOrEmpty(dataGroup.Peer))
          {
            name += " " + dataGroup.Peer;
          }

          if (string.IsNullOrEmpty(name))
          {
            name = dataGroup.Object.State.Name;
          }

          await xmlWriter.WriteStringAsync(name);
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteStartElementAsync(null, "description", null);
          await xmlWriter.WriteStringAsync(Properties.Resources.Instance.txt_RssiTooltip_system + ": " + dataGroup.System + "\n");
          if (!string.IsNullOrEmpty(dataGroup.Site))
          {
            await xmlWriter.WriteStringAsync(Properties.Resources.Instance.txt_RssiTooltip_site + ": " + dataGroup.Site + "\n");
          }

          if (!string.IsNullOrEmpty(dataGroup.Peer))
          {
            await xmlWriter.WriteStringAsync(Properties.Resources.Instance.txt_RssiTooltip_peer + ": " + dataGroup.Peer + "\n");
          }

          await xmlWriter.WriteStringAsync($"{Properties.Resources.Instance.txt_RssiTooltip_rssi}: {rect.AvgRssi:F3}\n");
          await xmlWriter.WriteStringAsync($"{Properties.Resources.Instance.txt_RssiTooltip_counts}: {rect.Count}\n");

          var areaInMeters = RssiRectExt.GetSizeInMeters(rect.Latitude, symbolSizeInMeters);
          await xmlWriter.WriteStringAsync($"{Properties.Resources.Instance.txt_RssiTooltip_area}: {areaInMeters.Width:F0}*{areaInMeters.Height:F0}\n");
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteStartElementAsync(null, "altitudeMode", null);
          await xmlWriter.WriteStringAsync("absolute");
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteStartElementAsync(null, "styleUrl", null);
          // The style reference is a "#id" fragment pointing at the Style id written below.
          await xmlWriter.WriteStringAsync($"#{i}");
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteStartElementAsync(null, "Polygon", null);
          await xmlWriter.WriteStartElementAsync(null, "outerBoundaryIs", null);
          await xmlWriter.WriteStartElementAsync(null, "LinearRing", null);
          await xmlWriter.WriteStartElementAsync(null, "coordinates", null);
          // Five corners close the ring: lower-left, upper-left, upper-right, lower-right and
          // lower-left again, each written as longitude,latitude,altitude in the invariant
          // culture. With centre (10.0, 50.0) and offset 0.001, the first point is 9.999,49.999,0.
          await xmlWriter.WriteStringAsync(FormattableString.Invariant($"{rect.Longitude - offsetDegrees},{rect.Latitude - offsetDegrees},0 "));
          await xmlWriter.WriteStringAsync(FormattableString.Invariant($"{rect.Longitude - offsetDegrees},{rect.Latitude + offsetDegrees},0 "));
          await xmlWriter.WriteStringAsync(FormattableString.Invariant($"{rect.Longitude + offsetDegrees},{rect.Latitude + offsetDegrees},0 "));
          await xmlWriter.WriteStringAsync(FormattableString.Invariant($"{rect.Longitude + offsetDegrees},{rect.Latitude - offsetDegrees},0 "));
          await xmlWriter.WriteStringAsync(FormattableString.Invariant($"{rect.Longitude - offsetDegrees},{rect.Latitude - offsetDegrees},0"));
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteEndElementAsync();
          // These five end tags close coordinates, LinearRing, outerBoundaryIs, Polygon and
          // Placemark in that order.
          await xmlWriter.WriteEndElementAsync();
          i++;
        }

        foreach ((int id, Color color) in styles)
        {
          await xmlWriter.WriteStartElementAsync(null, "Style", null);
          await xmlWriter.WriteAttributeStringAsync(null, "id", null, $"{id}");
          await xmlWriter.WriteStartElementAsync(null, "PolyStyle", null);
          await xmlWriter.WriteStartElementAsync(null, "color", null);
          // KML colours are written as alpha, blue, green, red: a colour with A=128, R=255, G=0,
          // B=0 becomes #800000FF.
          await xmlWriter.WriteStringAsync($"#{color.A:X2}{color.B:X2}{color.G:X2}{color.R:X2}");
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteStartElementAsync(null, "outline", null);
          await xmlWriter.WriteStringAsync("0");
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteEndElementAsync();
          await xmlWriter.WriteEndElementAsync();
        }

        // This closes Document; the kml root element is closed when the writer is disposed.
        await xmlWriter.WriteEndElementAsync();
      }
    }

    public ICommand PrintCmd { get; set; }

    private bool CanPrintCmd(object o)
    {
      return m_mapControl != null;
    }

    /// <summary>
    /// Prints the live map control. The report uses the filter of the last load, so the header
    /// matches the data on screen, or the current filter if nothing has been loaded yet.
    /// </summary>
    private void OnPrintCmd(object o)
    {
      var filter = m_lastLoadedRssiFilter ?? GetContextFilter();
      var report = new WatchReportBuilder
      {
        Title = Properties.Resources.txtPrintMap,
        ReportSettings = BaseChartControl.ReportSettings,
        Filter = filter,
        ShowSubscribersSource = true,
      };

      // The scale bar is built off-screen over the map's centre and render. It is never in a
      // visual tree, so its hosting Border is measured and arranged by hand to the map's size to
      // give it a layout before it goes into the report.
      var scaleControl = new ScaleControl();
      scaleControl.BeginInit();
      scaleControl.MapCentre = m_mapControl.Map.Centre;
      scaleControl.MapRender = m_mapControl.Map;
      scaleControl.HorizontalAlignment = HorizontalAlignment.Left;
      scaleControl.VerticalAlignment = VerticalAlignment.Bottom;
      scaleControl.Margin = new Thickness(20);
      scaleControl.EndInit();

      var outerGrid = new System.Windows.Controls.Border {Width = m_mapControl.ActualWidth, Height = m_mapControl.ActualHeight, Child = scaleControl};
      outerGrid.Measure(new Size(outerGrid.Width, outerGrid.Height));
      outerGrid.Arrange(new Rect(0, 0, outerGrid.Width, outerGrid.Height));

      report.AddFe(true, null, true, null, false, m_mapControl, outerGrid);
      DevExpress.Xpf.Printing.PrintHelper.ShowPrintPreview(null, report.Report);
    }

    #endregion

    #region Checks

    public AsyncCommand<object> ShowAllObjectsCmd { get; set; }

    /// <summary>
    /// Enabled only while objects are shown and at least one of them has a geo position.
    /// </summary>
    private bool CanShowAllObjectsCmd(object o)
    {
      if (ShowObjects)
      {
        return m_objectsRenderer.MapObjects.Any(x => x.Geo != null);
      }

      return false;
    }

    private Task<object> OnShowAllObjectsCmd(object o, CancellationToken ct)
    {
      // Fits the view to every shown object that has a geo position.
      m_mapControl.Map.ZoomToGeoRegion(m_objectsRenderer.MapObjects.Where(x => !x.IsHidden && x.Geo != null).Select(x => x.Geo).ToList());
      return Task.FromResult<object>(null);
    }

    #endregion

    #endregion

    #endregion

    #region Initialization

    /// <summary>
    /// Builds every command and the colour provider; map parts come later, in OnApplyTemplate. The
    /// network Changed subscription made here is removed in OnWidgetDeleted.
    /// </summary>
    public MonitoringMapWidget()
    {
      WidgetRepository.Default.Items.Add(this);
      AddObjectCmd = CommandHelper.Instance.NewCmd(OnAddObjectCmd, CanAddObjectCmd);
      RemoveObjectCmd = CommandHelper.Instance.NewCmd(OnRemoveObjectCmd, CanRemoveObjectCmd);
      ZoomInCmd = CommandHelper.Instance.NewCmd(OnZoomInCmd, CanZoomInCmd);
      ZoomOutCmd = CommandHelper.Instance.NewCmd(OnZoomOutCmd, CanZoomOutCmd);
      DefaultZoomCmd = CommandHelper.Instance.NewCmd(OnDefaultZoomCmd, CanDefaultZoomCmd);
      LoadRssiCmd = new AsyncCommand<object>(OnLoadRssiCmd, CanLoadRssiCmd);
      DrawPolylineCmd = CommandHelper.Instance.NewCmd(OnDrawPolylineCmd, CanDrawPolylineCmd);
      DrawCircleCmd = CommandHelper.Instance.NewCmd(OnDrawCircleCmd, CanDrawCircleCmd);
      RemoveRegionCmd = CommandHelper.Instance.NewCmd(OnRemoveRegion, CanRemoveRegion);
      PanCmd = CommandHelper.Instance.NewCmd(OnPan, CanPan);
      ShowOnMapCmd = CommandHelper.Instance.NewCmd(OnShowOnMap, CanShowOnMap);
      EditMapConfigCmd = CommandHelper.Instance.NewCmd(OnEditMapConfigCmd, CanEditMapConfigCmd);
      ManageMapsCmd = CommandHelper.Instance.NewCmd(OnManageMapsCmd, CanManageMapsCmd);
      DownloadTilesCmd = CommandHelper.Instance.NewCmd(OnDownloadTilesCmd, CanDownloadTilesCmd);
      ExportCmd = new AsyncCommand<object>(OnExportCmd, CanExportCmd);
      PrintCmd = CommandHelper.Instance.NewCmd(OnPrintCmd, CanPrintCmd);
      ShowAllObjectsCmd = new AsyncCommand<object>(OnShowAllObjectsCmd, CanShowAllObjectsCmd);
      m_colorProvider = new ColorProvider(this, default(Color));

      // On load, the hierarchy widget in the same dock container gets a read-only standard tree at
      // channel level.
      Loaded += (o, args) =>
      {
        var dockContainer = WatchWidget.FindAncestor<GALVETIX.AppFramework.UICore.Widgets.WidgetDockContainer>(this);
        WatchWidget.FindChild<DeviceExplorer.HierarchyViewWidget>(dockContainer).LoadedBlueprint =
          new TreeBlueprint("<Standard View>", GALVETIX.Watch.UI.WPF.Network.LogicTree.LogicTree.CreateLtForView(ApplicationType.ChannelLevel)) {IsReadOnly = true};
      };
      Envr.DefaultNetwork.Changed += DefaultNetworkOnChanged;
    }

    /// <summary>
    /// Creates the six renderers from the current flags and adds them to the map render. Each
    /// renderer's redraw request invalidates the map control through UI.Run at normal dispatcher
    /// priority.
    /// </summary>
    private void InitRenders(MapRender render)
    {
      EventHandler redraw = (sender, args) => UI.Run(() => m_mapControl?.InvalidateVisual(), DispatcherPriority.Normal);

      m_backgroundRenderer = new BackgroundRenderer {Enabled = ShowFillMap};
      m_backgroundRenderer.NeedRedrawEventHandler += redraw;

      // New objects, and the group objects the renderer creates, take their settings from the
      // current map config.
      m_objectsRenderer = new ObjectsRenderer<IMapRenderableObject<IMonitoringObject>, IMonitoringObject>(MapConfigCollection.Current, () => new AlarmGroupObject(MapConfigCollection.Current));
      m_objectsRenderer.NeedRedrawEventHandler += redraw;

      RssiRenderer = new RssiRenderer {Enabled = ShowRssi, ShowOnlyIntersections = ShowOnlyIntersections, RectsCountLimit = RectsCountLimit, OldStyleRender = OldStyleRssi};
      RssiRenderer.NeedRedrawEventHandler += redraw;

      RssiRendererTx = new RssiRenderer {Enabled = ShowRssi, ShowOnlyIntersections = ShowOnlyIntersections, RectsCountLimit = RectsCountLimit, OldStyleRender = OldStyleRssi};
      RssiRendererTx.NeedRedrawEventHandler += redraw;

      m_regionRenderer = new RegionRenderer<IRegion> {Enabled = ShowUserRegions};
      m_regionRenderer.NeedRedrawEventHandler += redraw;

      // The label renderer is built on the objects renderer and labels its objects.
      m_labelRenderer = new LabelRenderer(m_objectsRenderer) {Enabled = ShowGlyphLabels};
      m_labelRenderer.NeedRedrawEventHandler += redraw;

      // Renderers are handed to the map in this sequence: background, regions, RSSI Rx, RSSI Tx,
      // objects, labels.
      render.AddCustomContent(m_backgroundRenderer);
      render.AddCustomContent(m_regionRenderer);
      render.AddCustomContent(RssiRenderer);
      render.AddCustomContent(RssiRendererTx);
      render.AddCustomContent(m_objectsRenderer);
      render.AddCustomContent(m_labelRenderer);
      // Only RssiRenderer is announced here. Its Tx counterpart raises its own change through
      // SetField.
      OnPropertyChanged(nameof(RssiRenderer));
    }

    /// <summary>
    /// Creates the mouse actions over the given control and renderers and registers them with a new
    /// MouseActionsManager. It must run after InitRenders, because it uses the renderers passed to
    /// it.
    /// </summary>
    private void InitMouseActions(MapControl mapControl, ObjectsRenderer<IMapRenderableObject<IMonitoringObject>, IMonitoringObject> topologyObjectsRenderer, RssiRenderer rssiRenderer, RssiRenderer rssiRendererTx, RegionRenderer<IRegion> regionRenderer)
    {
      MouseActionsManager = new MouseActionsManager(mapControl);
      m_setLocationMouseAction = new SetLocationMouseAction(mapControl, topologyObjectsRenderer);
      m_interactiveMapObjectMouseAction = new InteractiveMapObjectMouseAction<IMonitoringObject>(topologyObjectsRenderer);
      // The polyline and circle editors save through SetRegion on the region's owning holder, and
      // they may save only when that holder's CanSetRegion allows it.
      m_editPolylineMouseAction = new EditPolylineMouseAction<PolylineRegion, TopologyPolylineRegion>(regionRenderer, mapControl,
        async (region, token) =>
        {
          var topologyRegion = (ITopologyRegion) region;
          var holder = (IRegionsHolder) topologyRegion.MonitoringObject;
          await SetRegion(holder, region.Object, topologyRegion.IsInbound, token);
        },
        region => ((IRegionsHolder) ((ITopologyRegion) region).MonitoringObject).CanSetRegion());
      m_editCircleMouseAction = new EditCircleMouseAction<CircleRegion, TopologyCircleRegion>(regionRenderer, mapControl,
        async (region, token) =>
        {
          var topologyRegion = (ITopologyRegion) region;
          var holder = (IRegionsHolder) topologyRegion.MonitoringObject;
          await SetRegion(holder, region.Object, topologyRegion.IsInbound, token);
        },
        region => ((IRegionsHolder) ((ITopologyRegion) region).MonitoringObject).CanSetRegion());
      // Selection covers both objects and regions, and it receives the draw commands so it can
      // start region editing.
      m_selectionMouseAction = new SelectionMouseAction(new List<IElectiveObjectsRenderer> {m_objectsRenderer, m_regionRenderer}, MouseActionsManager, DrawCircleCmd, DrawPolylineCmd);
      m_zoomMouseAction = new ZoomMouseAction<IMonitoringObject>(mapControl.Map, topologyObjectsRenderer);
      RssiTooltipMouseAction = new RssiTooltipMouseAction(rssiRenderer, mapControl.Map);
      RssiTooltipMouseActionTx = new RssiTooltipMouseAction(rssiRendererTx, mapControl.Map);
      m_elementTooltipMouseAction = new ElementTooltipMouseAction<IMonitoringObject>(topologyObjectsRenderer, mapControl);
      m_elementContextMenuMouseAction = new ElementContextMenuMouseAction<IMonitoringObject>(topologyObjectsRenderer, mapControl);
      m_testGeoTooltipAction = new TestGeoTooltipAction(mapControl.Map);
      OnPropertyChanged(nameof(TestGeoTooltipAction));
      m_testGeoLabelMouseAction = new TestGeoLabelMouseAction(mapControl.Map, MouseActionsManager);
      OnPropertyChanged(nameof(TestGeoLabelMouseAction));

      // Selected objects are broadcast through the Mediator under this widget's
      // RightWidgetSelectionChanged key.
      m_selectionMouseAction.ObjectSelected += (sender, e) =>
      {
        Mediator.Instance.NotifyColleagues<IMonitoringObject>(GetWidgetEventKey(EventNames.RightWidgetSelectionChanged), e.Parameter);
      };

      // The cast picks the Register overload and, with it, the role: plain mouse action, tooltip
      // or context menu.
      MouseActionsManager.Register((IMouseAction) m_setLocationMouseAction);
      MouseActionsManager.Register((IMouseAction) m_interactiveMapObjectMouseAction);
      MouseActionsManager.Register((IMouseAction) m_editPolylineMouseAction);
      MouseActionsManager.Register((IMouseAction) m_selectionMouseAction);
      MouseActionsManager.Register((IMouseAction) m_zoomMouseAction);
      MouseActionsManager.Register((ITooltipMouseAction) m_rssiTooltipMouseAction);
      MouseActionsManager.Register((ITooltipMouseAction) m_rssiTooltipMouseActionTx);
      MouseActionsManager.Register((ITooltipMouseAction) m_elementTooltipMouseAction);
      MouseActionsManager.Register((IContextMenuAction) m_elementContextMenuMouseAction);
      MouseActionsManager.Register((IMouseAction) m_testGeoLabelMouseAction);
      MouseActionsManager.Register((ITooltipMouseAction) m_testGeoTooltipAction);
    }

    /// <summary>
    /// Each handler is unregistered before it is registered, so applying the template again does
    /// not add a second registration of the same method. Widget-specific events use
    /// GetWidgetEventKey; the server connection, RSSI range and radio tag events use global names.
    /// </summary>
    private void InitMediatorHandlers()
    {
      Mediator.Instance.UnregisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapSetLocation), SetLocationMediatorAction);
      Mediator.Instance.RegisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapSetLocation), SetLocationMediatorAction);

      Mediator.Instance.UnregisterHandler<IMonitoringObject, bool>(GetWidgetEventKey(EventNames.MapCanEnterEditMode), CanEnterEditMode);
      Mediator.Instance.RegisterHandler<IMonitoringObject, bool>(GetWidgetEventKey(EventNames.MapCanEnterEditMode), CanEnterEditMode);

      Mediator.Instance.UnregisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapSetColor), monObj => { });
      Mediator.Instance.RegisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapSetColor), monObj => { });

      Mediator.Instance.UnregisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapRemoveLocation), RemoveLocationMediatorAction);
      Mediator.Instance.RegisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapRemoveLocation), RemoveLocationMediatorAction);

      Mediator.Instance.UnregisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapShowOnMap), SetShowOnMap);
      Mediator.Instance.RegisterHandler<IMonitoringObject>(GetWidgetEventKey(EventNames.MapShowOnMap), SetShowOnMap);

      Mediator.Instance.UnregisterHandler<(bool, IMonitoringObject, ICircleRegion)>(GetWidgetEventKey(EventNames.MapSetCircleRegion), SetCircleRegion);
      Mediator.Instance.RegisterHandler<(bool, IMonitoringObject, ICircleRegion)>(GetWidgetEventKey(EventNames.MapSetCircleRegion), SetCircleRegion);

      Mediator.Instance.UnregisterHandler<(bool, IMonitoringObject, IPolylineRegion)>(GetWidgetEventKey(EventNames.MapSetPolylineRegion), SetPolylineRegion);
      Mediator.Instance.RegisterHandler<(bool, IMonitoringObject, IPolylineRegion)>(GetWidgetEventKey(EventNames.MapSetPolylineRegion), SetPolylineRegion);

      Mediator.Instance.UnregisterHandler<(bool, IMonitoringObject, IRegion)>(GetWidgetEventKey(EventNames.MapRemoveRegion), RemoveRegion);
      Mediator.Instance.RegisterHandler<(bool, IMonitoringObject, IRegion)>(GetWidgetEventKey(EventNames.MapRemoveRegion), RemoveRegion);

      Mediator.Instance.UnregisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);
      Mediator.Instance.RegisterHandler<IMonitoringObject>(EventNames.ServerConnected, OnServerConnected);

      Mediator.Instance.UnregisterHandler<RangeSet>(EventNames.MapRssiRangesChanged, ClientOnRssiRangesChanged);
      Mediator.Instance.RegisterHandler<RangeSet>(EventNames.MapRssiRangesChanged, ClientOnRssiRangesChanged);

      Mediator.Instance.UnregisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);
      Mediator.Instance.RegisterHandler<RadioTagsChangedEventArgs>(EventNames.RadioTagsChanged, ClientOnRadioTagsChanged);
    }

    /// <summary>
    /// Wires the widget to its template: filter panel, map control, info panel, renderers, mouse
    /// actions, Mediator handlers, map config and theme. A missing map control throws. The order
    /// matters, because InitMouseActions uses the renderers that InitRenders creates.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      var filterPresenter = Template?.FindName("filter", this) as System.Windows.Controls.ContentControl;
      // The filter panel gets a view model over the context filter, set to object structure, and
      // shares LoadRssiCmd so its load button runs the same command.
      m_filterMapViewModel = new FilterMapViewModel(GetContextFilter());
      m_filterMapViewModel.Model.StructureModelType = ApplicationType.Objects;
      m_filterMapViewModel.Model.ObjectParams.AppType = ApplicationType.Objects;
      m_filterMapViewModel.Model.ObjectParams = m_filterMapViewModel.Model.ObjectParams;
      m_filterMapViewModel.LoadRssiCmd = LoadRssiCmd;
      if (filterPresenter != null)
      {
        filterPresenter.Content = m_filterMapViewModel;
      }

      m_mapControl = Template.FindName("MapControl", this) as MapControl;
      if (m_mapControl == null)
      {
        throw new ArgumentException("Can not find map control");
      }

      m_mapControl.WATCH_HACK = true;
      m_mapControl.AllowMouseToSelect = false;
      // Zoom changes of the map centre invalidate the control so the renderers draw for the new
      // zoom.
      m_mapControl.Map.Centre.PropertyChanged += (sender, args) =>
      {
        if (args.PropertyName.Equals("Zoom"))
        {
          m_mapControl.InvalidateVisual();
        }
      };
      m_mapControl.MouseMove += (sender, args) =>
      {
        var position = args.GetPosition(m_mapControl);
        CursorPosition = m_mapControl.SetGeoPointLocationText(position.X, position.Y);
      };

      m_infoControl = Template.FindName("InfoPanel", this) as FlyoutControl;
      InitRenders(m_mapControl.Map);
      InitMouseActions(m_mapControl, m_objectsRenderer, RssiRenderer, RssiRendererTx, m_regionRenderer);
      InitMediatorHandlers();
      // Removing before subscribing keeps a single handler. Calling it with null args applies the
      // base map options and skips the property-specific branches.
      MapConfigCollection.Current.PropertyChanged -= OnCurrentConfigPropertyChanged;
      MapConfigCollection.Current.PropertyChanged += OnCurrentConfigPropertyChanged;
      OnCurrentConfigPropertyChanged(MapConfigCollection.Current, null);
      UI.Run(() => m_mapControl?.InvalidateVisual(), DispatcherPriority.Normal);

      GlobalThemeHelper.Instance.PropertyChanged -= GlobalThemeOnPropertyChanged;
      GlobalThemeHelper.Instance.PropertyChanged += GlobalThemeOnPropertyChanged;
    }

    /// <summary>
    /// On any theme property change, waits for application idle, marks each topology object changed
    /// so it redraws with the new theme, and then invalidates the map.
    /// </summary>
    private void GlobalThemeOnPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      Application.Current.Dispatcher.BeginInvoke(new Action(() =>
      {
        if (m_objectsRenderer != null)
        {
          foreach (var mapObject in m_objectsRenderer.MapObjects.OfType<TopologyRenderableObject>())
          {
            mapObject.FireChanged();
          }
        }

        UI.Run(() => m_mapControl?.InvalidateVisual(), DispatcherPriority.Normal);
      }), DispatcherPriority.ApplicationIdle);
    }

    #endregion

    #region WidgetOverrides

    /// <summary>
    /// Puts every object that passes the filter on the map and regroups RSSI data if that changed
    /// anything. It then loads subscriptions, applies pending restored values, and runs the
    /// connection handler directly when the first server is already connected.
    /// </summary>
    public override void OnShow2()
    {
      base.OnShow2();
      SubscribeEnv();
      var hasChanges = false;
      var collector = new MapMonObjVisitor();
      // The visitor collects objects as IterateFilteredObjects walks the filtered set.
      IterateFilteredObjects(() => collector);
      foreach (var monObj in collector.Objects)
      {
        if (InitMapObject(monObj))
        {
          hasChanges = true;
        }
      }

      if (hasChanges)
      {
        UpdateRssiChanges();
      }

      Envr.Data2.LoadAllSubscription();
      RestoreValues();
      var server = Envr.DefaultNetwork.FirstServer;
      if (server != null && server.State.ClientStatus == ConnectionStatus.Connected)
      {
        OnServerConnected(Envr.DefaultNetwork.FirstServer);
      }
    }

    public override void OnHide2()
    {
      base.OnHide2();
      UnsubscribeEnv();
    }

    /// <summary>
    /// Checking a tree node adds its object unless it is already on the map; unchecking it, or an
    /// indeterminate state, removes it. RSSI grouping is refreshed in both cases.
    /// </summary>
    public override void OnLeftTreeIsCheckedChanged(INode<IMonitoringObject> node)
    {
      base.OnLeftTreeIsCheckedChanged(node);
      if (node.IsChecked == true)
      {
        if (!m_objectsRenderer.ContainsObjectWithData(node.Data))
        {
          InitMapObject(node.Data);
        }
      }
      else
      {
        UnInitMapObject(node.Data);
      }

      UpdateRssiChanges();
    }

    /// <summary>
    /// Mirrors the tree selection on the map: in both the objects and the regions renderer, the
    /// first map object for the node's data is selected, or none when there is no such object.
    /// </summary>
    public override void OnLeftTreeSelectionChanged(INode<IMonitoringObject> node)
    {
      base.OnLeftTreeSelectionChanged(node);
      if (node == null)
      {
        return;
      }

      // Nothing is changed while the selection action is selecting a child object.
      if (m_selectionMouseAction != null && m_selectionMouseAction.IsChildObjectSelecting)
      {
        return;
      }

      var electives = new List<IElective> {m_objectsRenderer, m_regionRenderer};
      foreach (var elective in electives)
      {
        elective.Selected = elective.MapObjects.OfType<IMapRenderableObject<IMonitoringObject>>().FirstOrDefault(x => x.Object == node.Data);
      }
    }

    /// <summary>
    /// Undoes the registrations made in the constructor, OnApplyTemplate, SubscribeEnv and
    /// InitMouseActions.
    /// </summary>
    protected override void OnWidgetDeleted()
    {
      base.OnWidgetDeleted();
      WidgetRepository.Default.Items.Remove(this);
      Envr.DefaultNetwork.Changed -= DefaultNetworkOnChanged;
      GlobalThemeHelper.Instance.PropertyChanged -= GlobalThemeOnPropertyChanged;
      if (MapConfigCollection != null)
        MapConfigCollection.Current.PropertyChanged -= OnCurrentConfigPropertyChanged;
      UnsubscribeEnv();
      m_mouseActionsManager?.UnregisterAll();
    }

    /// <summary>
    /// Removals are processed before additions, and keys that no longer resolve to an object are
    /// skipped. RSSI views are rebuilt only when some collection was shown or hidden.
    /// </summary>
    public override void OnFilteredObjectsChanged(StructureModel model, SeKeysChangedEventArgs ea)
    {
      base.OnFilteredObjectsChanged(model, ea);
      var hasChanges = false;
      foreach (var key in ea.Removed)
      {
        if (TryGetObject(key, out var monObj) && UnInitMapObject(monObj))
        {
          hasChanges = true;
        }
      }

      foreach (var key in ea.Added)
      {
        if (TryGetObject(key, out var monObj) && InitMapObject(monObj))
        {
          hasChanges = true;
        }
      }

      if (hasChanges)
      {
        UpdateRssiChanges();
      }
    }

    /// <summary>
    /// Each old instance is taken off the map and its replacement added. Cached RSSI squares move
    /// to the new instance so a later regrouping still finds them: an Rx cache {old: R} with the
    /// pair (old, new) becomes {new: R}.
    /// </summary>
    public override void OnObjectsReplaced(List<Tuple<IMonitoringObject, IMonitoringObject>> oldNewPairs)
    {
      base.OnObjectsReplaced(oldNewPairs);
      var hasChanges = false;
      foreach (var pair in oldNewPairs)
      {
        if (UnInitMapObject(pair.Item1))
        {
          hasChanges = true;
        }

        if (InitMapObject(pair.Item2))
        {
          hasChanges = true;
        }

        var (rssiCollectionRx, rssiCollectionTx) = m_lastRssiCollection;
        if (rssiCollectionRx != null || rssiCollectionTx != null)
        {
          if (m_lastRssiCollection.RssiCollectionRx != null && m_lastRssiCollection.RssiCollectionRx.ContainsKey(pair.Item1))
          {
            m_lastRssiCollection.RssiCollectionRx[pair.Item2] = m_lastRssiCollection.RssiCollectionRx[pair.Item1];
            m_lastRssiCollection.RssiCollectionRx.Remove(pair.Item1);
          }

          if (m_lastRssiCollection.RssiCollectionTx != null && m_lastRssiCollection.RssiCollectionTx.ContainsKey(pair.Item1))
          {
            m_lastRssiCollection.RssiCollectionTx[pair.Item2] = m_lastRssiCollection.RssiCollectionTx[pair.Item1];
            m_lastRssiCollection.RssiCollectionTx.Remove(pair.Item1);
          }
        }
      }

      if (hasChanges)
      {
        UpdateRssiChanges();
      }
    }

    #endregion

    #region EnvironmentHandlers

    /// <summary>
    /// Unsubscribes first so repeated shows do not stack handlers, then subscribes to the filter
    /// parts whose changes FilterParamsChanged compares against the loaded snapshot.
    /// </summary>
    private void SubscribeEnv()
    {
      UnsubscribeEnv();
      var filter = GetContextFilter();
      if (filter != null)
      {
        filter.SubscribersSourceParams.Changed += FilterParamsChanged;
        filter.RssiLevelModel.Changed += FilterParamsChanged;
        filter.TimeParams.Changed += FilterParamsChanged;
      }
    }

    /// <summary>
    /// For each removed object, drops its RSSI collections from both renderers and its cached
    /// squares. A cache side that becomes empty is set to null, which UpdateInfoPanel treats as no
    /// data. The object is then taken off the map.
    /// </summary>
    private void DefaultNetworkOnChanged(object sender, NetworkChangedEventArgs e)
    {
      foreach (var monObj in e.Removed)
      {
        RssiRenderer?.Remove(RssiRenderer.GetObjectWithData(monObj));
        RssiRendererTx?.Remove(RssiRendererTx.GetObjectWithData(monObj));

        var (rssiCollectionRx, rssiCollectionTx) = m_lastRssiCollection;
        if (rssiCollectionRx != null || rssiCollectionTx != null)
        {
          if (m_lastRssiCollection.RssiCollectionRx != null)
          {
            m_lastRssiCollection.RssiCollectionRx.Remove(monObj);
            if (m_lastRssiCollection.RssiCollectionRx.Count == 0)
            {
              m_lastRssiCollection.RssiCollectionRx = null;
            }
          }

          if (m_lastRssiCollection.RssiCollectionTx != null)
          {
            m_lastRssiCollection.RssiCollectionTx.Remove(monObj);
            if (m_lastRssiCollection.RssiCollectionTx.Count == 0)
            {
              m_lastRssiCollection.RssiCollectionTx = null;
            }
          }
        }

        UnInitMapObject(monObj);
      }
    }

    /// <summary>
    /// After a load, compares the current filter with the loaded snapshot. PointInTime of both the
    /// date range and the preset is copied from the snapshot first, so only other differences
    /// count. A difference makes the panel show the loaded time range with a link; otherwise the
    /// normal panel is restored.
    /// </summary>
    private void FilterParamsChanged(object sender, EventArgs e)
    {
      if (m_lastLoadedRssiFilter != null)
      {
        var lastFilterXml = m_lastLoadedRssiFilter.SerializeXml("filter");
        var current = FilterModel.Copy(GetContextFilter());
        current.TimeParams.DateRange.PointInTime = m_lastLoadedRssiFilter.TimeParams.DateRange.PointInTime;
        current.TimeParams.Preset.PointInTime = m_lastLoadedRssiFilter.TimeParams.Preset.PointInTime;
        if (current.SerializeXml("filter") != lastFilterXml)
        {
          // The range's multi-line text is flattened onto one line.
          m_infoControl.Text = Properties.Resources.MonitoringMapRssiData + " " + m_lastLoadedRssiFilter.TimeParams.Range?.ToString().Replace(Environment.NewLine, " ");
          m_infoControl.ShowCloseButton = true;
          m_infoControl.ShowLink = true;
          return;
        }

        UpdateInfoPanel();
      }
    }

    private void UnsubscribeEnv()
    {
      var filter = GetContextFilter();
      if (filter != null)
      {
        filter.SubscribersSourceParams.Changed -= FilterParamsChanged;
        filter.RssiLevelModel.Changed -= FilterParamsChanged;
        filter.TimeParams.Changed -= FilterParamsChanged;
      }
    }

    /// <summary>
    /// Keeps map regions in step with the holders' region collections. A removed item drops its map
    /// region unless that region is in edit mode, so an open editor keeps its region. An added item
    /// that is already drawn is skipped; any other gets a map region for the holder whose inbound
    /// or outbound collection raised the event, hidden according to the direction flags.
    /// </summary>
    private void RegionsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      if (e.OldItems != null)
      {
        foreach (var item in e.OldItems)
        {
          m_regionRenderer.Remove(m_regionRenderer.MapObjects.FirstOrDefault(x => !x.IsInEditMode && item == x.Object));
        }
      }

      if (e.NewItems != null)
      {
        foreach (var item in e.NewItems)
        {
          if (m_regionRenderer.MapObjects.FirstOrDefault(x => item == x.Object) != null)
          {
            continue;
          }

          // The sender is compared by reference with each holder's collections to find its owner
          // and its direction.
          var inboundHolder = m_objectsRenderer.MapObjects.Where(x => x.Object is IRegionsHolder).FirstOrDefault(x => ((IRegionsHolder) x.Object).InboundRegions == sender);
          var outboundHolder = m_objectsRenderer.MapObjects.Where(x => x.Object is IRegionsHolder).FirstOrDefault(x => ((IRegionsHolder) x.Object).OutboundRegions == sender);

          if (inboundHolder != null)
          {
            var inboundRegion = RegionFabric.Create(true, (TopologyRenderableObject) inboundHolder, (IRegion) item, MapConfigCollection.Current, null);
            inboundRegion.IsHidden = !ShowInboundRegions;
            m_regionRenderer.Add(inboundRegion);
          }

          if (outboundHolder != null)
          {
            var outboundRegion = RegionFabric.Create(false, (TopologyRenderableObject) outboundHolder, (IRegion) item, MapConfigCollection.Current, null);
            outboundRegion.IsHidden = !ShowOutboundRegions;
            m_regionRenderer.Add(outboundRegion);
          }
        }
      }
    }

    private void ClientOnRssiRangesChanged(RangeSet e)
    {
      RangeSet = new RangeSetVm(e);
    }

    /// <summary>
    /// Loads the server's RSSI range set on a worker thread. It then records the server, refreshes
    /// the MinRssi and MaxRssi bindings, which read the first server's client, and gives the filter
    /// panel the server for its tag filter.
    /// </summary>
    private async void OnServerConnected(IMonitoringObject obj)
    {
      ClientOnRssiRangesChanged(await Task.Run(() => obj.Network.FirstServer.Client.LoadRssiRangeSet()));
      CurrentServer = obj.Network.FirstServer;
      OnPropertyChanged(nameof(MinRssi));
      OnPropertyChanged(nameof(MaxRssi));
      m_filterMapViewModel?.SetTagsFilter(CurrentServer);
    }

    private void ClientOnRadioTagsChanged(RadioTagsChangedEventArgs obj)
    {
      m_filterMapViewModel?.SetTagsFilter(obj.Tags);
    }

    #endregion

    #region MediatorActions

    /// <summary>
    /// Another widget may enter map edit mode only while no mouse action is active.
    /// </summary>
    private bool CanEnterEditMode(IMonitoringObject obj)
    {
      return m_mouseActionsManager?.ActiveAction == null;
    }

    /// <summary>
    /// Each Mediator request runs the matching command when the command allows it. Otherwise an
    /// error notification asks the user to select an object, or, for setting a location and drawing
    /// regions, to begin map editing.
    /// </summary>
    private void SetShowOnMap(IMonitoringObject monObj)
    {
      if (ShowOnMapCmd.CanExecute(monObj))
      {
        ShowOnMapCmd.Execute(monObj);
        return;
      }

      Notifications.Show(() => this, Properties.Resources.Error2, Properties.Resources.SelectObject);
    }

    private void SetLocationMediatorAction(IMonitoringObject monObj)
    {
      if (AddObjectCmd.CanExecute(monObj))
      {
        AddObjectCmd.Execute(monObj);
        return;
      }

      Notifications.Show(() => this, Properties.Resources.Error2, Properties.Resources.BeginEditMap);
    }

    private void RemoveLocationMediatorAction(IMonitoringObject monObj)
    {
      if (RemoveObjectCmd.CanExecute(monObj))
      {
        RemoveObjectCmd.Execute(monObj);
        return;
      }

      Notifications.Show(() => this, Properties.Resources.Error2, Properties.Resources.SelectObject);
    }

    private void RemoveRegion((bool, IMonitoringObject, IRegion) tuple)
    {
      if (RemoveRegionCmd.CanExecute(tuple))
      {
        RemoveRegionCmd.Execute(tuple);
        return;
      }

      Notifications.Show(() => this, Properties.Resources.Error2, Properties.Resources.SelectObject);
    }

    private void SetPolylineRegion((bool, IMonitoringObject, IPolylineRegion) tuple)
    {
      if (DrawPolylineCmd.CanExecute(tuple))
      {
        DrawPolylineCmd.Execute(tuple);
        return;
      }

      Notifications.Show(() => this, Properties.Resources.Error2, Properties.Resources.BeginEditMap);
    }

    private void SetCircleRegion((bool, IMonitoringObject, ICircleRegion) tuple)
    {
      if (DrawCircleCmd.CanExecute(tuple))
      {
        DrawCircleCmd.Execute(tuple);
        return;
      }

      Notifications.Show(() => this, Properties.Resources.Error2, Properties.Resources.BeginEditMap);
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Runs on every property change of the current config, and once with null args from
    /// OnApplyTemplate. Each call re-applies the config's map options, fixes minimum zoom at 3 and
    /// turns the ruler off. The named branches below handle single settings.
    /// </summary>
    private void OnCurrentConfigPropertyChanged(object sender, PropertyChangedEventArgs args)
    {
      var config = (MapConfig) sender;
      m_mapControl.Map.Environment.UpdateMapOptions(config.MapOptions);
      m_mapControl.Map.Environment.MinZoom = 3;
      m_mapControl.Map.Flags.ShowRuler = false;
      // Another map chosen in the list (Current takes its settings) is drawn at once.
      m_mapControl.Map.Invalidate();

      if (args != null && args.PropertyName.Equals("ShowGlobalGrid"))
      {
        m_mapControl.Map.Flags.ShowGlobeGrid = config.ShowGlobalGrid;
        // Once the queued invalidation has run, the label renderer's change flag is cleared.
        UI.Run(() => m_mapControl?.InvalidateVisual(), DispatcherPriority.Normal)
          .ContinueWith<bool>((task, o) => m_labelRenderer.HasChanges = false, null);
      }

      if (args != null && args.PropertyName.Equals("HideOverlappingLabels"))
      {
        m_labelRenderer.HideOverlappingLabels = config.HideOverlappingLabels;
      }

      if (args != null && args.PropertyName.Equals("MeasurementSystem"))
      {
        // Sets the app-wide UnitConverter unit as well as the map's own measurement flag. An
        // unknown value throws.
        switch (config.MeasurementSystem)
        {
          case MeasurementSystemsEnum.Metric:
            UnitConverter.CurrentUnit = UnitTypes.Metric;
            break;
          case MeasurementSystemsEnum.Imperial:
            UnitConverter.CurrentUnit = UnitTypes.Imperial;
            break;
          case MeasurementSystemsEnum.Nautical:
            UnitConverter.CurrentUnit = UnitTypes.Nautical;
            break;
          default:
            throw new ArgumentOutOfRangeException();
        }

        m_mapControl.Map.Flags.MeasurementSystem = config.MeasurementSystem;
      }
    }

    /// <summary>
    /// Replaces the holder's regions in one direction with a single region. The holder is told
    /// Reset and then Add, awaited in that order, and the local collection is cleared and refilled
    /// to match, which fires RegionsOnCollectionChanged.
    /// </summary>
    private async Task SetRegion(IRegionsHolder rHolder, IRegion region, bool isInbound, CancellationToken token)
    {
      await rHolder.SetRegion(isInbound, NotifyCollectionChangedAction.Reset, null, token);
      await rHolder.SetRegion(isInbound, NotifyCollectionChangedAction.Add, region, token);
      if (isInbound)
      {
        rHolder.InboundRegions.Clear();
        rHolder.InboundRegions.Add(region);
      }
      else
      {
        rHolder.OutboundRegions.Clear();
        rHolder.OutboundRegions.Add(region);
      }
    }

    /// <summary>
    /// Puts an object on the map and returns whether an RSSI collection became shown. It returns
    /// false without changes when the object is already drawn or already owns a map region. Region
    /// holders get their existing regions drawn and their collections watched.
    /// </summary>
    private bool InitMapObject(IMonitoringObject monObj)
    {
      if (m_objectsRenderer.ContainsObjectWithData(monObj) || m_regionRenderer.MapObjects.OfType<ITopologyRegion>().Any(x => x.MonitoringObject == monObj))
      {
        return false;
      }

      var mapObject = CreateMapObject(monObj, m_regionRenderer);
      mapObject.IsHidden = !ShowObjects;
      m_objectsRenderer.Add(mapObject);
      ShowAllObjectsCmd.RaiseCanExecuteChanged();

      if (monObj is IRegionsHolder holder)
      {
        holder.InboundRegions.CollectionChanged += RegionsOnCollectionChanged;
        holder.OutboundRegions.CollectionChanged += RegionsOnCollectionChanged;
        // Region updates for the object are subscribed on this widget; UnInitMapObject
        // unsubscribes them.
        Envr.Data2.Subscribe(monObj.Data.Wid, this, TopicType.TopicRegion);

        foreach (var region in holder.InboundRegions)
        {
          var mapRegion = RegionFabric.Create(true, mapObject, region, MapConfigCollection.Current, null);
          mapRegion.IsHidden = !ShowInboundRegions;
          m_regionRenderer.Add(mapRegion);
        }

        foreach (var region in holder.OutboundRegions)
        {
          var mapRegion = RegionFabric.Create(false, mapObject, region, MapConfigCollection.Current, null);
          mapRegion.IsHidden = !ShowOutboundRegions;
          m_regionRenderer.Add(mapRegion);
        }
      }

      // An existing collection is shown again and counts as a change only if it was hidden. A
      // missing one is created shown and counts as a change. Example: Rx present and shown with Tx
      // absent gives false | true = true.
      var rxChanged = true;
      var rxCollection = RssiRenderer.GetObjectWithData(monObj);
      if (rxCollection != null)
      {
        var wasShown = rxCollection.Show;
        rxCollection.Show = true;
        rxChanged = !wasShown;
      }
      else
      {
        RssiRenderer.Add(new RssiRectCollection(m_colorProvider.GetColor) {Object = monObj, Show = true, RequestedSymbolSize = SymbolSize, RssiRects = new List<RssiRect>()});
      }

      var txChanged = true;
      var txCollection = RssiRendererTx.GetObjectWithData(monObj);
      if (txCollection != null)
      {
        var wasShown = txCollection.Show;
        txCollection.Show = true;
        txChanged = !wasShown;
      }
      else
      {
        RssiRendererTx.Add(new RssiRectCollection(m_colorProvider.GetColor) {Object = monObj, Show = true, RequestedSymbolSize = SymbolSize, RssiRects = new List<RssiRect>()});
      }

      return rxChanged | txChanged;
    }

    /// <summary>
    /// Takes the object and its regions off the map and hides its RSSI collections instead of
    /// removing them, so cached squares are kept if the object returns. Returns true when a
    /// collection was hidden.
    /// </summary>
    private bool UnInitMapObject(IMonitoringObject monObj)
    {
      if (monObj is IRegionsHolder holder)
      {
        holder.InboundRegions.CollectionChanged -= RegionsOnCollectionChanged;
        holder.OutboundRegions.CollectionChanged -= RegionsOnCollectionChanged;
      }

      Envr.Data2.Unsubscribe(monObj.Data.Wid, this, TopicType.TopicRegion);
      m_objectsRenderer?.RemoveObjectWidthData(monObj);
      ShowAllObjectsCmd.RaiseCanExecuteChanged();
      m_regionRenderer?.RemoveObjectWidthData(monObj);

      var changed = false;
      var rxCollection = RssiRenderer?.GetObjectWithData(monObj);
      if (rxCollection != null)
      {
        rxCollection.Show = false;
        changed = true;
      }

      var txCollection = RssiRendererTx?.GetObjectWithData(monObj);
      if (txCollection != null)
      {
        txCollection.Show = false;
        changed = true;
      }

      return changed;
    }

    /// <summary>
    /// Regroups only the renderers that hold data. When both renderers have data and objects that
    /// are not yet loaded, it shows the object-without-data message with a link; otherwise it shows
    /// the normal panel. LoadRssiCmd is refreshed last.
    /// </summary>
    private void UpdateRssiChanges()
    {
      if (RssiRenderer.HasData)
      {
        PrepareAndSetRssiRectView(RssiRenderer, m_colorProvider, m_lastRssiCollection.RssiCollectionRx, RssiViewType, SymbolSize);
      }

      if (RssiRendererTx.HasData)
      {
        PrepareAndSetRssiRectView(RssiRendererTx, m_colorProvider, m_lastRssiCollection.RssiCollectionTx, RssiViewType, SymbolSize);
      }

      if (RssiRenderer.HasData && RssiRenderer.HasNotLoadedObjects && RssiRendererTx.HasData && RssiRendererTx.HasNotLoadedObjects)
      {
        m_infoControl.Text = Properties.Resources.Map_ObjectNoData;
        m_infoControl.ShowCloseButton = true;
        m_infoControl.ShowLink = true;
      }
      else
      {
        UpdateInfoPanel();
      }

      LoadRssiCmd.RaiseCanExecuteChanged();
    }

    /// <summary>
    /// Wraps the object for the current map config and keeps region selection in step with it. When
    /// the object's IsSelected changes, the region renderer's selection is cleared and the object's
    /// regions copy its IsSelected.
    /// </summary>
    private TopologyRenderableObject CreateMapObject(IMonitoringObject node, RegionRenderer<IRegion> regionRenderer)
    {
      var device = new TopologyRenderableObject(node, MapConfigCollection.Current);
      device.PropertyChanged += (sender, args) =>
      {
        if (args.PropertyName.Equals("IsSelected"))
        {
          m_regionRenderer.Selected = null;
          foreach (var region in regionRenderer.MapObjects.OfType<ITopologyRegion>().Where(x => x.MonitoringObject == device.Object))
          {
            region.IsSelected = device.IsSelected;
          }
        }
      };
      return device;
    }

    /// <summary>
    /// MinRssi, MaxRssi and UpdateInfoPanel check the result for null before using it.
    /// </summary>
    private DeviceServerWatch FindFirstServer()
    {
      return Envr.DefaultNetwork.FirstServer;
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Applies values parked by DeserializeLogic through their setters and clears each one, so it
    /// is applied only once. Without a map it does nothing and leaves them pending for the next
    /// call from OnShow2. Position is applied only when zoom, latitude and longitude are all
    /// present.
    /// </summary>
    private void RestoreValues()
    {
      if (m_mapControl?.Map == null)
      {
        return;
      }

      if (m_restoredZoom.HasValue && m_restoredLa.HasValue && m_restoredLo.HasValue)
      {
        m_mapControl.Map.SetPosition(m_restoredZoom.Value, m_restoredLa.Value, m_restoredLo.Value);
        m_restoredZoom = null;
        m_restoredLa = null;
        m_restoredLo = null;
      }

      if (m_restoredShowObjects.HasValue)
      {
        ShowObjects = m_restoredShowObjects.Value;
        m_restoredShowObjects = null;
      }

      if (m_restoredShowGlyphLabels.HasValue)
      {
        ShowGlyphLabels = m_restoredShowGlyphLabels.Value;
        m_restoredShowGlyphLabels = null;
      }

      if (m_restoredShowUserRegions.HasValue)
      {
        ShowUserRegions = m_restoredShowUserRegions.Value;
        m_restoredShowUserRegions = null;
      }

      if (m_restoredShowRssi.HasValue)
      {
        ShowRssi = m_restoredShowRssi.Value;
        m_restoredShowRssi = null;
      }

      if (m_restoredShowOnlyIntersections.HasValue)
      {
        ShowOnlyIntersections = m_restoredShowOnlyIntersections.Value;
        m_restoredShowOnlyIntersections = null;
      }

      if (m_restoredRectsCountLimit.HasValue)
      {
        RectsCountLimit = m_restoredRectsCountLimit.Value;
        m_restoredRectsCountLimit = null;
      }

      if (m_restoredOldStyleRssi.HasValue)
      {
        OldStyleRssi = m_restoredOldStyleRssi.Value;
        m_restoredOldStyleRssi = null;
      }

      if (m_restoredShowInboundRegions.HasValue)
      {
        ShowInboundRegions = m_restoredShowInboundRegions.Value;
        m_restoredShowInboundRegions = null;
      }

      if (m_restoredShowOutboundRegions.HasValue)
      {
        ShowOutboundRegions = m_restoredShowOutboundRegions.Value;
        m_restoredShowOutboundRegions = null;
      }
    }

    /// <summary>
    /// Writes map configs, position and display flags. A value still pending from DeserializeLogic
    /// wins over the live one, so saving before the map has been shown keeps what was loaded.
    /// </summary>
    public override void SerializeLogic(XmlNode propertiesNode)
    {
      base.SerializeLogic(propertiesNode);
      var element = (XmlElement) propertiesNode;
      MapConfigCollection.Serialize(element);
      Xml_Helper.AddValue(element, "Zoom", m_restoredZoom ?? m_mapControl?.Map?.Centre?.Zoom);
      Xml_Helper.AddValue(element, "Latitude", m_restoredLa ?? m_mapControl?.Map?.Centre?.Latitude);
      Xml_Helper.AddValue(element, "Longitude", m_restoredLo ?? m_mapControl?.Map?.Centre?.Longitude);
      Xml_Helper.AddValue(element, "RssiViewType", (Enum) RssiViewType);
      Xml_Helper.AddValue(element, "ShowObjects", (bool?) (m_restoredShowObjects ?? ShowObjects));
      Xml_Helper.AddValue(element, "ShowGlyphLabels", (bool?) (m_restoredShowGlyphLabels ?? ShowGlyphLabels));
      Xml_Helper.AddValue(element, "ShowUserRegions", (bool?) (m_restoredShowUserRegions ?? ShowUserRegions));
      Xml_Helper.AddValue(element, "ShowRssi", (bool?) (m_restoredShowRssi ?? ShowRssi));
      Xml_Helper.AddValue(element, "ShowOnlyIntersections", (bool?) (m_restoredShowOnlyIntersections ?? ShowOnlyIntersections));
      Xml_Helper.AddValue(element, "RectsCountLimit", (int?) (m_restoredRectsCountLimit ?? RectsCountLimit));
      Xml_Helper.AddValue(element, "OldStyleRssi", (bool?) (m_restoredOldStyleRssi ?? OldStyleRssi));
      Xml_Helper.AddValue(element, "ShowInboundRegions", (bool?) (m_restoredShowInboundRegions ?? ShowInboundRegions));
      Xml_Helper.AddValue(element, "ShowOutboundRegions", (bool?) (m_restoredShowOutboundRegions ?? ShowOutboundRegions));
    }

    /// <summary>
    /// Reads settings into pending fields, using current values as defaults for missing elements,
    /// and zoom 2 with position 0, 0 for the map. RssiViewType is set directly; the others wait for
    /// RestoreValues, which runs here only if the base deserialisation succeeds.
    /// </summary>
    public override bool DeserializeLogic(XmlNode propertiesNode)
    {
      var element = (XmlElement) propertiesNode;
      MapConfigCollection.Deserialize(element);
      m_restoredZoom = Xml_Helper.GetSimpleValueInt(element, "Zoom", 2);
      m_restoredLa = Xml_Helper.GetSimpleValueDouble(element, "Latitude", 0);
      m_restoredLo = Xml_Helper.GetSimpleValueDouble(element, "Longitude", 0);
      RssiViewType = Xml_Helper.GetValueEnum<RssiViewType>(element, "RssiViewType", RssiViewType);
      m_restoredShowObjects = Xml_Helper.GetSimpleValueBool(element, "ShowObjects", ShowObjects);
      m_restoredShowGlyphLabels = Xml_Helper.GetSimpleValueBool(element, "ShowGlyphLabels", ShowGlyphLabels);
      m_restoredShowUserRegions = Xml_Helper.GetSimpleValueBool(element, "ShowUserRegions", ShowUserRegions);
      m_restoredShowRssi = Xml_Helper.GetSimpleValueBool(element, "ShowRssi", ShowRssi);
      m_restoredShowOnlyIntersections = Xml_Helper.GetSimpleValueBool(element, "ShowOnlyIntersections", ShowOnlyIntersections);
      m_restoredRectsCountLimit = Xml_Helper.GetSimpleValueInt(element, "RectsCountLimit", RssiRenderer.RectsCountLimitDefault);
      m_restoredOldStyleRssi = Xml_Helper.GetSimpleValueBool(element, "OldStyleRssi", OldStyleRssi);
      m_restoredShowInboundRegions = Xml_Helper.GetSimpleValueBool(element, "ShowInboundRegions", ShowInboundRegions);
      m_restoredShowOutboundRegions = Xml_Helper.GetSimpleValueBool(element, "ShowOutboundRegions", ShowOutboundRegions);

      var result = base.DeserializeLogic(propertiesNode);
      if (result)
      {
        RestoreValues();
      }

      return result;
    }

    #endregion
  }
}
