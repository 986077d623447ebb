/*
 * Abstract base for a map region that wraps a data object and draws it on the map through subclass
 * overrides. The constructor stores the config and the object, then calls the subclass's
 * InitFromData, then derives MinDrawSize from the glyph size and keeps it updated. Appearance
 * setters, IsHidden and Update set the Changed flag. Edit mode swaps Object for a copy so edits
 * can be rolled back by CancelEdit. Node icons are rendered once per instance and cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.UI.WPF;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
using Size = System.Drawing.Size;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions
{
    /// <summary>
    /// TDataObject must be a class implementing IRegion; its Copy result is cast back to
    /// TDataObject when edit mode starts.
    /// </summary>
    public abstract class MapRegion<TDataObject> : IMapRegion, INotifyPropertyChanged, ISelectableObject where TDataObject : class, IRegion
    {
        /// <summary>
        /// Leaves the config and Object null, keeps MinDrawSize at its default of 10 and sets up no
        /// glyph-size tracking.
        /// </summary>
        public MapRegion()
        {
        }

        private readonly MapConfig m_mapConfig;

        public MapRegion(TDataObject obj, MapConfig mapConfig)
        {
            m_mapConfig = mapConfig;
            // Object is set before InitFromData, so an override that reads Object sees the new
            // value. InitFromData runs before the subclass constructor body.
            Object = obj;
            InitFromData(obj);
            // Width times 1.5, truncated toward zero: a glyph width of 20 gives 30, and 15 gives
            // 22.5, stored as 22.
            MinDrawSize = (int) (m_mapConfig.GlyphSize.ToSize().Width * 1.5);
            // Keeps MinDrawSize in step when the glyph size changes. The handler is held weakly,
            // so the config does not keep this region alive.
            PropertyChangedEventManager.AddHandler(m_mapConfig, (sender, args) =>
            {
                if (args.PropertyName == nameof(MapConfig.GlyphSize))
                {
                    MinDrawSize = (int) (m_mapConfig.GlyphSize.ToSize().Width * 1.5);
                }
            }, nameof(MapConfig.GlyphSize));
        }

        /// <summary>
        /// Dirty flag. PropertyChanged is raised only when the value actually changes. Code in this
        /// class only ever sets it to true.
        /// </summary>
        public bool Changed
        {
            get => m_changed;
            set
            {
                if (m_changed != value)
                {
                    m_changed = value;
                    OnPropertyChanged();
                }
            }
        }

        private TDataObject m_orig;
        protected bool m_changed;
        private bool m_isInEditMode;

        /// <summary>
        /// Setting true keeps the current object in m_orig and puts a copy in Object, so edits
        /// touch only the copy. Setting false directly keeps the edited copy as Object; only
        /// CancelEdit brings back the original.
        /// </summary>
        public bool IsInEditMode
        {
            get => m_isInEditMode;
            set
            {
                if (m_isInEditMode != value)
                {
                    if (value)
                    {
                        m_orig = Object;
                        Object = (TDataObject)Object.Copy();
                    }

                    m_isInEditMode = value;
                    if (m_isInEditMode)
                    {
                        // A region being edited is never left selected.
                        IsSelected = false;
                    }

                    OnPropertyChanged();
                }
            }
        }

        private bool m_isHidden;

        /// <summary>
        /// Hiding or showing also sets Changed, so the region is treated as needing a redraw.
        /// </summary>
        public bool IsHidden
        {
            get => m_isHidden;
            set
            {
                if (m_isHidden != value)
                {
                    m_isHidden = value;
                    OnPropertyChanged();
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Plain auto-property: setting it raises no PropertyChanged and does not set Changed.
        /// </summary>
        public bool IsSelected { get; set; }

        protected GeoPoint m_geo;

        /// <summary>
        /// Replaced only by the edit-mode copy and by CancelEdit restoring the original.
        /// </summary>
        public TDataObject Object { get; private set; }

        object ISelectableObject.Object => Object;

        public virtual TilePointInt Point
        {
            get; set;
        }

        /// <summary>
        /// Every set recomputes GeoRect, even for an unchanged value, but does not set Changed.
        /// </summary>
        public virtual GeoPoint Geo
        {
            get => m_geo;
            set
            {
                m_geo = value;
                UpdateGeoRect();
            }
        }

        public abstract Rect? GeoRect { get; protected set; }

        /// <summary>
        /// Each pen and brush below works the same way. The first read creates a frozen default. A
        /// set freezes the new value when it can, which also freezes the caller's instance, then
        /// sets Changed and raises PropertyChanged.
        /// </summary>
        public Pen EditStrokePen
        {
            get
            {
                if (m_editStrokePen == null)
                {
                    // Alpha 128 of 255 gives a half-transparent blue stroke, 4 units wide.
                    m_editStrokePen = new Pen(new SolidColorBrush(Color.FromArgb(128, 0, 24, 255)), 4);
                    m_editStrokePen.Freeze();
                }

                return m_editStrokePen;
            }
            set
            {
                if (m_editStrokePen != value)
                {
                    m_editStrokePen = value;
                    if (m_editStrokePen.CanFreeze)
                    {
                        m_editStrokePen.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Pen m_editStrokePen;

        public Brush EditFillBrush
        {
            get
            {
                if (m_editFillBrush == null)
                {
                    m_editFillBrush = new SolidColorBrush(Color.FromArgb(77, 0, 156, 255));
                    m_editFillBrush.Freeze();
                }

                return m_editFillBrush;
            }
            set
            {
                if (m_editFillBrush != value)
                {
                    m_editFillBrush = value;
                    if (m_editFillBrush.CanFreeze)
                    {
                        m_editFillBrush.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Brush m_editFillBrush;

        public Pen EditHitTestPen
        {
            get
            {
                if (m_editHitTestPen == null)
                {
                    // Transparent and 10 units wide: it draws nothing visible but gives a wider
                    // stroke area than the visible pens.
                    m_editHitTestPen = new Pen(Brushes.Transparent, 10)
                    {
                    };
                    m_editHitTestPen.Freeze();
                }

                return m_editHitTestPen;
            }
            set
            {
                if (m_editHitTestPen != value)
                {
                    m_editHitTestPen = value;
                    if (m_editHitTestPen.CanFreeze)
                    {
                        m_editHitTestPen.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Pen m_editHitTestPen;

        public Pen SelectedStrokePen
        {
            get
            {
                if (m_selectedStrokePen == null)
                {
                    m_selectedStrokePen = new Pen(new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)), 2)
                    {
                        // WPF dash lengths scale with pen thickness, so 3 on and 4 off at
                        // thickness 2 gives 6-unit dashes with 8-unit gaps.
                        DashStyle = new DashStyle(new List<double>(new double[] { 3, 4 }), 0)
                    };
                    m_selectedStrokePen.Freeze();
                }

                return m_selectedStrokePen;
            }
            set
            {
                if (m_selectedStrokePen != value)
                {
                    m_selectedStrokePen = value;
                    if (m_selectedStrokePen.CanFreeze)
                    {
                        m_selectedStrokePen.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Pen m_selectedStrokePen;

        public Brush SelectedFillBrush
        {
            get
            {
                if (m_selectedFillBrush == null)
                {
                    m_selectedFillBrush = new SolidColorBrush(Color.FromArgb(77, 255, 225, 26));
                    m_selectedFillBrush.Freeze();
                }

                return m_selectedFillBrush;
            }
            set
            {
                if (m_selectedFillBrush != value)
                {
                    m_selectedFillBrush = value;
                    if (m_selectedFillBrush.CanFreeze)
                    {
                        m_selectedFillBrush.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Brush m_selectedFillBrush;

        public Pen NormalStrokePen
        {
            get
            {
                if (m_normalStrokePen == null)
                {
                    m_normalStrokePen = new Pen(new SolidColorBrush(Color.FromArgb(128, 4, 48, 59)), 2);
                    m_normalStrokePen.Freeze();
                }

                return m_normalStrokePen;
            }
            set
            {
                if (m_normalStrokePen != value)
                {
                    m_normalStrokePen = value;
                    if (m_normalStrokePen.CanFreeze)
                    {
                        m_normalStrokePen.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Pen m_normalStrokePen;

        public Brush NormalFillBrush
        {
            get
            {
                if (m_normalFillBrush == null)
                {
                    m_normalFillBrush = new SolidColorBrush(Color.FromArgb(77, 0, 156, 255));
                    m_normalFillBrush.Freeze();
                }

                return m_normalFillBrush;
            }
            set
            {
                if (m_normalFillBrush != value)
                {
                    m_normalFillBrush = value;
                    if (m_normalFillBrush.CanFreeze)
                    {
                        m_normalFillBrush.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Brush m_normalFillBrush;

        public Brush EditCenterPointBrush
        {
            get
            {
                if (m_editCenterPointBrush == null)
                {
                    m_editCenterPointBrush = Brushes.Red;
                    m_editCenterPointBrush.Freeze();
                }

                return m_editCenterPointBrush;
            }
            set
            {
                if (m_editCenterPointBrush != value)
                {
                    m_editCenterPointBrush = value;
                    if (m_editCenterPointBrush.CanFreeze)
                    {
                        m_editCenterPointBrush.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Brush m_editCenterPointBrush;

        public Brush EditPointBrush
        {
            get
            {
                if (m_editPointBrush == null)
                {
                    m_editPointBrush = Brushes.Yellow;
                    m_editPointBrush.Freeze();
                }

                return m_editPointBrush;
            }
            set
            {
                if (m_editPointBrush != value)
                {
                    m_editPointBrush = value;
                    if (m_editPointBrush.CanFreeze)
                    {
                        m_editPointBrush.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Brush m_editPointBrush;

        public Pen EditPointPen
        {
            get
            {
                if (m_editPointPen == null)
                {
                    m_editPointPen = new Pen(new SolidColorBrush(Color.FromArgb(100, 0, 0, 255)), 1);
                    m_editPointPen.Freeze();
                }

                return m_editPointPen;
            }
            set
            {
                if (m_editPointPen != value)
                {
                    m_editPointPen = value;
                    if (m_editPointPen.CanFreeze)
                    {
                        m_editPointPen.Freeze();
                    }

                    Changed = true;
                    OnPropertyChanged();
                }
            }
        }

        private Pen m_editPointPen;

        /// <summary>
        /// Stays at 10 only when the parameterless constructor is used. Otherwise it tracks 1.5
        /// times the glyph width.
        /// </summary>
        protected int MinDrawSize = 10;

        protected abstract void InitFromData(TDataObject obj);

        public abstract bool Draw(MapRender mapControl, DrawingContext drawingContext, TilePointInt point, DpiScale dpi);

        public abstract bool ContainsPoint(Point p);

        /// <summary>
        /// No tooltip is offered at this level, and the method is not virtual.
        /// </summary>
        public ToolTip GetToolTip(FrameworkElement fe)
        {
            return null;
        }

        /// <summary>
        /// No context menu is offered at this level, and the method is not virtual.
        /// </summary>
        public ContextMenu GetContextMenu(FrameworkElement fe)
        {
            return null;
        }

        /// <summary>
        /// Compares with Object's Equals. In edit mode Object is a copy, so a match with the
        /// original depends on how TDataObject implements Equals.
        /// </summary>
        public virtual bool ContainsObject(object obj)
        {
            return Object.Equals(obj);
        }

        /// <summary>
        /// Recomputes the geographic bounds first, then marks the region changed.
        /// </summary>
        public virtual void Update()
        {
            UpdateGeoRect();
            Changed = true;
        }

        protected abstract void UpdateGeoRect();

        /// <summary>
        /// Does nothing outside edit mode. The original is restored and re-initialised before the
        /// mode flag is cleared, and clearing the flag makes no new copy.
        /// </summary>
        public virtual void CancelEdit()
        {
            if (IsInEditMode)
            {
                Object = m_orig;
                InitFromData(Object);
                IsInEditMode = false;
            }
        }

        #region Icons

        private CroppedBitmap m_nodeBmp;
        protected ContentPresenter NodeCp;

        /// <summary>
        /// The bitmap is built on the first call only, so later calls ignore their dpi argument.
        /// The presenter stays in NodeCp for subclasses.
        /// </summary>
        protected CroppedBitmap GetNodeBmp(DpiScale dpi)
        {
            if (m_nodeBmp != null)
            {
                return m_nodeBmp;
            }
            var t = Icons.Icon_Watch_Map_PolygonNode;
            NodeCp = new ContentPresenter
            {
                ContentTemplate = t
            };

            m_nodeBmp = Renderer.GetBitmapCached(NodeCp, dpi);

            return m_nodeBmp;
        }

        private CroppedBitmap m_addNodeBmp;
        protected ContentPresenter AddNodeCp;

        /// <summary>
        /// Same one-time caching as GetNodeBmp: dpi is used only on the first call, and the
        /// presenter stays in AddNodeCp.
        /// </summary>
        protected CroppedBitmap GetAddNodeBmp(DpiScale dpi)
        {
            if (m_addNodeBmp != null)
            {
                return m_addNodeBmp;
            }

            var t = Icons.Icon_Watch_Map_AddPolygonNode;
            AddNodeCp = new ContentPresenter
            {
                ContentTemplate = t
            };

            m_addNodeBmp = Renderer.GetBitmapCached(AddNodeCp, dpi);

            return m_addNodeBmp;
        }

        private CroppedBitmap m_moveNodeBmp;
        protected ContentPresenter MoveNodeCp;

        /// <summary>
        /// Same one-time caching as GetNodeBmp: dpi is used only on the first call, and the
        /// presenter stays in MoveNodeCp.
        /// </summary>
        protected CroppedBitmap GetMoveNodeBmp(DpiScale dpi)
        {
            if (m_moveNodeBmp != null)
            {
                return m_moveNodeBmp;
            }

            var t = Icons.Icon_Watch_Map_MoveNode;
            MoveNodeCp = new ContentPresenter
            {
                ContentTemplate = t
            };

            m_moveNodeBmp = Renderer.GetBitmapCached(MoveNodeCp, dpi);

            return m_moveNodeBmp;
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
