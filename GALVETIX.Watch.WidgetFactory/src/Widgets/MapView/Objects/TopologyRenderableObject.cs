/*
 * Places a monitored network object on the map as a glyph with a label, tooltip and context menu.
 * The constructor makes several subscriptions. The object's state drives its geographic position.
 * Property changes on the object, and on the health peer data of three performance-monitor device
 * kinds, mark the glyph Changed. The map configuration drives pushpin display. The glyph control
 * is created lazily in GetContent and later resized by OnGlyphSizeChanged and the GlyphSize
 * setter, which also keep the predefined layout size in step. Changed is the shared flag that
 * every handler raises after a visible change.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Tree.Model;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Commands.Health;
using GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Mototrbo;
using GALVETIX.Watch.UI.WPF.Network.Objects.PerformanceMonitor;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.WatchContextMenu;
using GALVETIX.Watch.WidgetFactory.Controls;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.UI.WPF.Tooltips;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Map.Common.Geometric;
using System.Runtime.CompilerServices;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Objects
{
   public class TopologyRenderableObject :MapRenderableObject<IMonitoringObject>,
                                          ILabeledObject
   {
      /// <summary>
      /// The label brushes and pens come from the light theme once, shared by all instances
      /// whatever theme is active.
      /// </summary>
      private static Brush s_masterLabelBackground = GlobalThemeHelper.FindThemeCore(ThemeType.Light)[ThemeKeys.MasterLabelBrush.ToString()] as Brush;
      private static Pen s_masterLabelBorder = new Pen(GlobalThemeHelper.FindThemeCore(ThemeType.Light)[ThemeKeys.MasterBorderBrush.ToString()] as Brush, 1);
      private static Pen s_selectedLabelBorder = new Pen(GlobalThemeHelper.FindThemeCore(ThemeType.Light)[ThemeKeys.RadarSelectedBrush.ToString()] as Brush, 3);

      static TopologyRenderableObject()
      {
         // Freezing makes the shared brushes and pens read-only, so every instance can use them,
         // including from other threads.
         s_masterLabelBackground.Freeze();
         s_masterLabelBorder.Freeze();
         s_selectedLabelBorder.Freeze();
      }

      /// <summary>
      /// The context menu, glyph content and tooltip are built on demand and kept in these fields.
      /// </summary>
      MonObjContextMenu m_contextMenu;
      MonitoringObjectControl m_content;
      GlyphSize m_glyphSize;
      UIElement m_toolTip;

#region Overrides
      public GlyphSize GlyphSize
      {
         get => m_glyphSize;
         set
         {
            // The pin height is added only when content exists and shows its pin. In the
            // constructor content is still null, so the first predefined height is the bare glyph
            // height.
            if ( m_glyphSize != value )
            {
               var size = GlyphSizeExtension.ToSize(value);
               PredefinedWidth = (int) size.Width;
               PredefinedHeight = (int) ( size.Height + ( m_content != null && m_content.ShowPushpin ? m_content.PinSize : 0 ) );
               m_glyphSize = value;
               OnPropertyChanged( nameof( GlyphSize ) );
            }
         }
      }
      public String Label => Object.Name;
      /// <summary>
      /// Only a master DeviceRepeater gets the master label background; every other object gets
      /// none.
      /// </summary>
      public System.Windows.Media.Brush Background => Object is DeviceRepeater repeater && repeater.IsMaster ? s_masterLabelBackground : null;
      /// <summary>
      /// Selection outranks master styling: a selected master repeater gets the 3-pixel selected
      /// border, not the 1-pixel master border.
      /// </summary>
      public System.Windows.Media.Pen BorderPen => IsSelected ? s_selectedLabelBorder : ( Object is DeviceRepeater repeater && repeater.IsMaster ) ? s_masterLabelBorder : null;

      public TopologyRenderableObject( IMonitoringObject node, MapConfig mapConfig )
         : base( mapConfig )
      {
            // The initial position is read from the state before any subscription exists, so the
            // object is placed at construction time.
            GlyphSize = mapConfig.GlyphSize;
            Object = node;
            UpdateStateInfo( Object?.State );
            // Every state change re-runs UpdateStateInfo, so Geo follows the state's latitude and
            // longitude.
            Object.State.PropertyChanged += ( sender, args ) => { UpdateStateInfo( (StateInfo) sender ); };

            // A single handler instance is shared so it can later be detached from replaced peer
            // data by reference.
            PropertyChangedEventHandler objRelatedInfoChanged = ( sender,
                                                                args ) => { Changed = true; };
            ((INotifyPropertyChanged) Object).PropertyChanged += objRelatedInfoChanged;

            if ( Object is DeviceEnterprisePM enterprisePm &&
                 enterprisePm.Data is EnterprisePM enterprisePmData )
            {
               // When health peer data is replaced, the handler leaves the old data and moves to
               // the new. Removing it before adding keeps it from being attached twice if the same
               // data arrives again.
               enterprisePmData.HealthPeerDataChangedEvent += ( sender, tuple ) =>
                                                              {
                                                                 var (oldData, newData) = tuple;
                                                                 if ( oldData != null )
                                                                    oldData.PropertyChanged -= objRelatedInfoChanged;
                                                                 if ( newData != null )
                                                                 {
                                                                    newData.PropertyChanged -= objRelatedInfoChanged;
                                                                    newData.PropertyChanged += objRelatedInfoChanged;
                                                                 }
                                                              };
            }

            if ( Object is DeviceWatchPM watchPm &&
                 watchPm.Data is WatchPM watchPmData )
            {
               // Same peer-data handover as for EnterprisePM.
               watchPmData.HealthPeerDataChangedEvent += ( sender, tuple ) =>
                                                         {
                                                            var (oldData, newData) = tuple;
                                                            if ( oldData != null )
                                                               oldData.PropertyChanged -= objRelatedInfoChanged;
                                                            if ( newData != null )
                                                            {
                                                               newData.PropertyChanged -= objRelatedInfoChanged;
                                                               newData.PropertyChanged += objRelatedInfoChanged;
                                                            }
                                                         };
            }

            if ( Object is DeviceServerWatch serverWatch &&
                 serverWatch.Data is ServerWatch serverWatchData )
            {
               // Same peer-data handover as for EnterprisePM.
               serverWatchData.HealthPeerDataChangedEvent += ( sender, tuple ) =>
                                                             {
                                                                var (oldData, newData) = tuple;
                                                                if ( oldData != null )
                                                                   oldData.PropertyChanged -= objRelatedInfoChanged;
                                                                if ( newData != null )
                                                                {
                                                                   newData.PropertyChanged -= objRelatedInfoChanged;
                                                                   newData.PropertyChanged += objRelatedInfoChanged;
                                                                }
                                                             };
            }
            
            mapConfig.PropertyChanged += (sender,
                                                              args) =>
                                                   {
                                                         // Only the ShowPushpin setting is acted on here;
                                                         // content that does not exist yet picks the setting
                                                         // up when GetContent creates it.
                                                         if ( args.PropertyName.Equals( nameof( MapConfig.ShowPushpin ) ) )
                                                         {
                                                            if ( m_content != null &&
                                                                 m_content.ShowPushpin != mapConfig.ShowPushpin)
                                                            {
                                                               m_content.ShowPushpin = mapConfig.ShowPushpin;
                                                                  Changed = true;
                                                            }
                                                         }
                                                   };
      }

      public override UIElement GetToolTip( FrameworkElement fe,
                                            out double horizontalOffset,
                                            out double verticalOffset )
      {
         
            // A new tooltip is built on each call and kept in m_toolTip. The alarm level falls
            // back to the default SeverityType when there is no worst alarm.
            m_toolTip = new MonitoringObjectTooltip()
                          {
                                Header = Object?.State?.Name,
                                DataContext = Object,
                                Content = new ContentControl() { Style = fe.FindResource("MonObjTooltipStyle") as Style },
                                AlarmLevel = Object?.State?.WorstAlarm?.Severity ?? default( SeverityType )
            };
         
         UpdateToolTipLocation( out horizontalOffset,
                                out verticalOffset );

         return m_toolTip;
      }

      public override void UpdateToolTipLocation( out double horizontalOffset,
                                                  out double verticalOffset )
      {
         // Anchors the tooltip at the bottom centre of the glyph; for example, Rect (10, 20, 40,
         // 30) gives offsets 30 and 50.
         horizontalOffset = Rect.X + Rect.Width / 2;
         verticalOffset = Rect.Y + Rect.Height;
      }

      public override ContextMenu GetContextMenu( FrameworkElement fe )
      {
            // The menu is built once and reused on later calls.
            if ( m_contextMenu == null )
            {
               m_contextMenu = new MonObjContextMenu()
                                {
                                      DataContext = Object
                                };
               Ap.SetWidgetType( m_contextMenu, ContextMenuViewType.Map );
            }
         return m_contextMenu;
      }

      protected override FrameworkElement GetContent()
      {
         if ( m_content == null )
         {
            Size size = MapConfig.GlyphSize.ToSize();
            m_content = new MonitoringObjectControl();
            // BeginInit and EndInit group the following property settings into one initialization.
            m_content.BeginInit();
            m_content.Content = Object;
            m_content.DataContext = Object;
            m_content.Background = Brushes.White;
            m_content.BorderSize = size.Width;
            m_content.ShowPushpin = MapConfig.ShowPushpin;
            m_content.Width = size.Width;
            // The pin height is added below the glyph, and a 4-pixel allowance is used when
            // PinSize is NaN; for example, a 32×32 glyph with PinSize 12 gets Height 44.
            m_content.Height = size.Height + ( Double.IsNaN( m_content.PinSize ) ? 4 : m_content.PinSize );
            m_content.EndInit();
         }
         return m_content;
         }

      protected override void OnGlyphSizeChanged( Object sender , PropertyChangedEventArgs args)
      {
         // Setting GlyphSize first recomputes PredefinedWidth and PredefinedHeight; because
         // content may exist by now, the pin height is included there.
         GlyphSize = MapConfig.GlyphSize;
         if ( m_content != null)
            {
               var size = MapConfig.GlyphSize.ToSize();
               m_content.BorderSize = size.Width;
               m_content.Width = size.Width;
               m_content.Height = size.Height + m_content.PinSize;
         }
         Changed = true;
      }

      public override Rect GetRectForPoint( Point drawPoint, DpiScale dpi)
      {
         // With the pushpin shown, the rect moves up by half its height and keeps its size; for
         // example, Y 100 with height 40 becomes Y 80.
         var rect = base.GetRectForPoint( drawPoint, dpi);

         if ( MapConfig.ShowPushpin )
         {
            rect = new Rect( rect.X, rect.Y - rect.Height / 2, rect.Width, rect.Height );
         }

         return rect;
      }
#endregion

      /// <summary>
      /// Lets outside code raise the same Changed flag that the internal handlers set.
      /// </summary>
      public void FireChanged()
      {
         Changed = true;
      }

      private void UpdateStateInfo( StateInfo state )
      {
         // Changed is raised whenever both coordinates exist, even if the position is unchanged;
         // Geo itself is replaced only when the new point differs.
         if ( state.Latitude.HasValue && state.Longitude.HasValue )
         {
            GeoPoint newGeo = new GeoPoint(state.Latitude.Value, state.Longitude.Value);
            if ( !newGeo.Equals( Geo ) )
               Geo = newGeo;
            Changed = true;
         }
         else if ( Geo != null )
         {
            Geo = null;
            Changed = true;
         }
      }
   }
}
