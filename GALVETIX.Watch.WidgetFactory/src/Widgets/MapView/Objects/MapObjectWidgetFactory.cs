/*
 * Builds topology-aware map regions from region definitions and ties each one to a monitored
 * object. RegionFabric.Create picks the circle or polyline subclass from the region's runtime
 * type. Both subclasses keep a renderable map object, a monitoring object, or both, and give
 * outbound regions their own fill. They also widen hit matching so that a region counts as
 * containing its owner as well as whatever its geometry holds.
 */
using System;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects
{
   public static class RegionFabric
   {
      /// <summary>
      /// Only CircleRegion and PolylineRegion are handled; any other type, and a null region, ends
      /// in ArgumentOutOfRangeException.
      /// </summary>
      public static IMapRegion Create( Boolean isInbound, TopologyRenderableObject mapObject, IRegion region, MapConfig mapConfig, IMonitoringObject monObj = null )
      {
         if ( region is CircleRegion circleRegion )
         {
            return new TopologyCircleRegion( mapObject, circleRegion, isInbound, mapConfig, monObj );
         }
         else if ( region is PolylineRegion polylineRegion )
         {
            return new TopologyPolylineRegion( mapObject, polylineRegion, isInbound, mapConfig, monObj );
         }

         throw new ArgumentOutOfRangeException( nameof( region ) );
      }
   }

   public class TopologyCircleRegion : CircleMapRegion<CircleRegion>,
      ITopologyRegion
   {
      private readonly TopologyRenderableObject m_mapObj;
      readonly IMonitoringObject m_monObj;
      /// <summary>
      /// Prefers the object wrapped by the map object; the separately passed monitoring object is
      /// used only when the map object is null or wraps nothing.
      /// </summary>
      public IMonitoringObject MonitoringObject => m_mapObj?.Object ?? m_monObj;
      public bool IsInbound { get; }

      public TopologyCircleRegion( TopologyRenderableObject mapObj, CircleRegion obj, bool isInbound, MapConfig mapConfig, IMonitoringObject monObj = null )
         : base( obj, mapConfig )
      {
         m_mapObj = mapObj;
         m_monObj = monObj;

         // At least one owner is required so MonitoringObject has something to resolve to.
         if ( m_mapObj == null &&
              m_monObj == null )
            throw new ArgumentException( "MapObject and MonitoringObject can not be both null for ITopologyRegion" );

         IsInbound = isInbound;
         // Outbound regions swap the base fill for a partly transparent colour with alpha 0x4d out
         // of 0xff.
         if ( !IsInbound )
            NormalFillBrush = new System.Windows.Media.SolidColorBrush( System.Windows.Media.Color.FromArgb( 0x4d, 0x00, 0xff, 0x4e ) );
      }

      public override bool ContainsObject( Object obj )
      {
         // True when the base geometry claims obj, when obj is this region's map object, or when
         // obj is the resolved monitoring object; both owner checks compare references.
         if ( !base.ContainsObject( obj ) )
            if ( m_mapObj == null || m_mapObj != obj )
               if ( MonitoringObject == null || MonitoringObject != obj )
                  return false;

         return true;
      }
   }

   public class TopologyPolylineRegion : PolylineMapRegion<PolylineRegion>,
       ITopologyRegion
   {
      private readonly TopologyRenderableObject m_mapObj;
      readonly IMonitoringObject m_monObj;
      /// <summary>
      /// Resolves the owner the same way as TopologyCircleRegion: the map object's wrapped object
      /// first, then the passed monitoring object.
      /// </summary>
      public IMonitoringObject MonitoringObject => m_mapObj?.Object ?? m_monObj;
      public bool IsInbound { get; }

      public TopologyPolylineRegion( TopologyRenderableObject mapObj, PolylineRegion obj, bool isInbound, MapConfig mapConfig, IMonitoringObject monObj = null )
         : base( obj, mapConfig )
      {
         m_mapObj = mapObj;
         m_monObj = monObj;

         if ( m_mapObj == null &&
              m_monObj == null )
            throw new ArgumentException( "MapObject and MonitoringObject can not be both null for ITopologyRegion" );

         IsInbound = isInbound;
         if ( !IsInbound )
            NormalFillBrush = new System.Windows.Media.SolidColorBrush( System.Windows.Media.Color.FromArgb( 0x4d, 0x00, 0xff, 0x4e ) );
      }

      /// <summary>
      /// Same matching as the circle region: base geometry, then the map object, then the resolved
      /// monitoring object.
      /// </summary>
      public override bool ContainsObject( Object obj )
      {
         if ( !base.ContainsObject( obj ) )
            if ( m_mapObj == null || m_mapObj != obj )
               if ( MonitoringObject == null || MonitoringObject != obj )
                  return false;

         return true;
      }
   }
}
