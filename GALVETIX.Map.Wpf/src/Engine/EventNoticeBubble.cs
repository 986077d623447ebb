/*
 * Draws expanding, fading rings around a bubble whose own diameter is taken as 24 units, and then
 * hides the control. Animate resets the shared DropWavesAnimState to 0 and starts a background
 * thread. Once per frame, on the UI dispatcher, that thread adds a fixed step to the state, and
 * each assignment through the state's setter resizes and shows or hides every ring ellipse.
 * _initDropWaveEllipses builds the ellipses and the timing values from the dependency properties,
 * and exposes them together with two margins that let the larger ring area spill past the bubble.
 * When the state reaches 1 the thread hides the control.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GALVETIX.Map.Wpf.Engine
{
    public class EventNoticeBubble : Control, INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// Diameter of the bubble itself: every ring starts at this size and grows to
        /// DropWavesDiameter, and the opacity mask is opaque out to this fraction of the ring
        /// diameter.
        /// </summary>
        private const double _myDiameter = 24;
        /// <summary>
        /// Total stagger of all rings (count × interval). It is added to DropWavesDiameter so the
        /// last ring still finishes growing by state 1.
        /// </summary>
        private double _dwlen = 0;
        /// <summary>
        /// Amount added to DropWavesAnimState per frame, equal to frame delay over animation time.
        /// With defaults this is 40 / 1500 ≈ 0.0267, so about 38 frames reach 1.
        /// </summary>
        private double _animStateChange = 0;
        /// <summary>
        /// Milliseconds slept between frames, derived from DropWavesAnimFPS. It stays 0 until the
        /// first _initDropWaveEllipses call finishes.
        /// </summary>
        private int _frameDelay = 0;
        private Thread _animThread;
        private Thickness _gridmargin;
        private Thickness _margin;
        ObservableCollection<Ellipse> _dropEllipses = new ObservableCollection<Ellipse>();
        #endregion

        #region Constructors
		/// <summary>
		/// The first init runs while _frameDelay is still 0, so its step is 0. Animate's second
		/// init then computes the real step from the delay the first call stored.
		/// </summary>
		public EventNoticeBubble() : base()
		{
            _initDropWaveEllipses();
            Animate();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs on the animation thread. The state is read back inside the dispatcher call because
        /// the dependency property may only be touched on the UI thread, and the loop ends once the
        /// value read is at least 1.
        /// </summary>
        private void _run() 
        {
            double state = 0;
            do
            {
                if (System.Windows.Application.Current != null)
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        DropWavesAnimState += _animStateChange;
                        state = DropWavesAnimState;
                    });
                Thread.Sleep(_frameDelay);
            }
            while (state < 1);

            // Hides the control after the last frame; the next Animate call makes it visible
            // again.
            this.Dispatcher.Invoke(() => {
                this.Visibility = Visibility.Hidden;
            });
        }
        
        /// <summary>
        /// Rebuilds the ring ellipses and the timing values from the current dependency property
        /// values. It is called from the constructor, from Animate and on diameter changes.
        /// </summary>
        private void _initDropWaveEllipses() 
		{
            // Uses the _frameDelay left by the previous call, because _frameDelay is only
            // recomputed further down.
            _animStateChange = (double)_frameDelay / DropWavesAnimTime;
            // With defaults this is 24 / 64 = 0.375. The mask is opaque inside that fraction of
            // the radius and transparent at the rim, so a ring fades as it grows.
            double centerRatio = _myDiameter / DropWavesDiameter;

            // A single mask is shared by all rings and sized to the full ring diameter.
            // Stretch.None with an absolute Viewbox keeps it at that size instead of scaling it to
            // each ellipse.
            DrawingBrush drawingBrush = new DrawingBrush()
            {
                Drawing = new GeometryDrawing(
                    new RadialGradientBrush(
                        new GradientStopCollection()
                        {
                            new GradientStop(Color.FromArgb(0xFF, 0x00, 0x00, 0x00), centerRatio),
                            new GradientStop(Color.FromArgb(0x00, 0x00, 0x00, 0x00), 1.0)
                        }),
                    null,
                    new EllipseGeometry(new Point(DropWavesDiameter / 2, DropWavesDiameter / 2), DropWavesDiameter / 2, DropWavesDiameter / 2)),
                TileMode = TileMode.Tile,
                Stretch = Stretch.None,
                ViewboxUnits = BrushMappingMode.Absolute,
                Viewbox = new Rect(new Point(0, 0), new Point(DropWavesDiameter, DropWavesDiameter))
            };

            // Cleared first so the collection holds exactly DropWavesAmount ellipses, which
            // _calcDropWaves checks before doing anything.
            _dropEllipses.Clear();
            for (int i = 0; i < DropWavesAmount; i++)
            {
                Ellipse dropWave = new Ellipse()
                {
                    Width                    = 0,
                    Height                   = 0,
                    VerticalAlignment        = VerticalAlignment.Center,
                    HorizontalAlignment      = HorizontalAlignment.Center,
                    Visibility               = Visibility.Hidden,
                    StrokeThickness          = DropWavesStrokeThickness,
                    Stroke                   = DropWavesStroke,
                    OpacityMask              = drawingBrush,
                    Margin                   = new Thickness(0,0,0,0),
                };
                _dropEllipses.Add(dropWave);
            }

            // With defaults, 5 rings × 5 = 25.
            _dwlen = DropWavesAmount * DropWavesInterval;
            // The cast truncates: 25 FPS gives 40 ms, and 30 FPS gives 33 ms.
            _frameDelay = (int)(1000d / (double)DropWavesAnimFPS);
            // Both margins depend on DropWavesDiameter, so listeners are told to re-read them
            // after each rebuild.
            OnPropertyChanged("DropWavesContainerMargin");
            OnPropertyChanged("ControlContainerMargin");
        }

		/// <summary>
		/// Maps the animation state t in [0,1] onto each ring's diameter. Ring i starts i intervals
		/// later, and each ring is visible only while its own growth is under way.
		/// </summary>
		private void _calcDropWaves(double t)
        {
            // Does nothing if the ellipse count differs from DropWavesAmount (for example, the
            // amount changed without a rebuild) or if t is outside [0,1].
            if (_dropEllipses.Count != DropWavesAmount || t < 0 || t > 1)
                return;


            // With defaults the offset runs from 0 to 25 + 64 = 89, so at t = 1 even the last
            // ring, delayed by 20, has passed 64.
            double offs = t * (_dwlen + DropWavesDiameter);
            for (int i = 0; i < DropWavesAmount; i++)
            {
                // Progress of ring i, delayed by i intervals. For example, t = 0.5 gives offs
                // 44.5, so ring 0 has 44.5 and ring 4 has 24.5.
                double size = offs - (i * DropWavesInterval);
                Ellipse dwave = _dropEllipses[i];
                if (size > DropWavesDiameter || size < 0)
                {
                    dwave.Visibility = Visibility.Hidden;
                    continue;
                }
                // Rescales progress 0..DropWavesDiameter to a diameter from _myDiameter to
                // DropWavesDiameter. For example, progress 44.5 gives 24 + 44.5 / 64 × 40 ≈ 51.8.
                size = _myDiameter + size / DropWavesDiameter * (DropWavesDiameter - _myDiameter);
                
                dwave.Visibility = Visibility.Visible;
                dwave.Height = dwave.Width = size;              
            }
        }
        #endregion

        #region Public Properties
        public ObservableCollection<Ellipse> DropWaveEllipses
        {
            get { return _dropEllipses; }
        }

        /// <summary>
        /// Left and top margins of minus half the size difference, -(64 - 24) / 2 = -20 with
        /// defaults, so the ring area reaches past the bubble on those sides.
        /// </summary>
        public Thickness DropWavesContainerMargin
        {
            get
            {
                _margin.Left = -(DropWavesDiameter - _myDiameter) / 2;
                _margin.Top = -(DropWavesDiameter - _myDiameter) / 2;
                return _margin;
            }
        }
        /// <summary>
        /// Right and bottom margins of the same amount, -20 with defaults, matching
        /// DropWavesContainerMargin on the other two sides.
        /// </summary>
        public Thickness ControlContainerMargin
        {
            get
            {
                _gridmargin.Right = -(DropWavesDiameter - _myDiameter) / 2;
                _gridmargin.Bottom = -(DropWavesDiameter - _myDiameter) / 2;
                return _gridmargin;
            }
        }
        # endregion

        #region Public Methods
		/// <summary>
		/// Restarts the animation from state 0: shows the control, rebuilds the ellipses from the
		/// current properties and starts a new thread that drives the state to 1.
		/// </summary>
		public void Animate()
		{
            DropWavesAnimState = 0;
            this.Visibility = Visibility.Visible;
            _initDropWaveEllipses();
            _animThread = new Thread(_run);
            // A background thread, so it does not keep the process alive if the application exits
            // mid-animation.
            _animThread.IsBackground = true;
            _animThread.Start();
        }
        # endregion

        # region Properties

        public static readonly System.Windows.DependencyProperty DropWavesAmountProperty
            = System.Windows.DependencyProperty.Register("DropWavesAmount",
            typeof(Int32), typeof(EventNoticeBubble), new PropertyMetadata(5));

        public int DropWavesAmount
        {
            get { return (Int32)GetValue(DropWavesAmountProperty); }
            set { SetValue(DropWavesAmountProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty DropWavesIntervalProperty
            = System.Windows.DependencyProperty.Register("DropWavesInterval",
            typeof(Double), typeof(EventNoticeBubble), new PropertyMetadata(5d));

        public double DropWavesInterval
        {
            get { return (double)GetValue(DropWavesIntervalProperty); }
            set { SetValue(DropWavesIntervalProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty DropWavesStrokeThicknessProperty
           = System.Windows.DependencyProperty.Register("DropWavesStrokeThickness",
           typeof(Double), typeof(EventNoticeBubble), new PropertyMetadata(2d));

        public double DropWavesStrokeThickness
        {
            get { return (double)GetValue(DropWavesStrokeThicknessProperty); }
            set { SetValue(DropWavesStrokeThicknessProperty, value); }
        }


        public static readonly DependencyProperty DropWavesStrokeProperty
            = DependencyProperty.Register("DropWavesStroke", typeof(System.Windows.Media.Brush),
            typeof(EventNoticeBubble), new PropertyMetadata(new SolidColorBrush(Color.FromRgb(0,0,0))));

        public System.Windows.Media.Brush DropWavesStroke
        {
            get { return (System.Windows.Media.Brush)GetValue(DropWavesStrokeProperty); }
            set { SetValue(DropWavesStrokeProperty, value); }
        }

        /// <summary>
        /// Marked as affecting measure, so a new diameter triggers layout. The callback also
        /// rebuilds the ellipses, whose sizes and mask depend on it.
        /// </summary>
        public static readonly DependencyProperty DropWavesDiameterProperty
            = DependencyProperty.Register("DropWavesDiameter", typeof(Double),
            typeof(EventNoticeBubble), new FrameworkPropertyMetadata(64.0, FrameworkPropertyMetadataOptions.AffectsMeasure, OnDropWavesDiameterChanged));

        private static void OnDropWavesDiameterChanged(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
			if (!(dobj is EventNoticeBubble control))
                return;

			control.DropWavesDiameter = (double)e.NewValue;
            control._initDropWaveEllipses();
        }

        public double DropWavesDiameter
        {
            get { return (double)GetValue(DropWavesDiameterProperty); }
            set { SetValue(DropWavesDiameterProperty, value); }
        }

        public static readonly DependencyProperty DropWavesAnimTimeProperty
            = DependencyProperty.Register("DropWavesAnimTime", typeof(Int32), typeof(EventNoticeBubble), new PropertyMetadata(1500));

        public int DropWavesAnimTime
        {
            get { return (int)GetValue(DropWavesAnimTimeProperty); }
            set { SetValue(DropWavesAnimTimeProperty, value); }
        }

        public static readonly DependencyProperty DropWavesAnimFPSProperty
            = DependencyProperty.Register("DropWavesAnimFPS", typeof(Int32), typeof(EventNoticeBubble), new PropertyMetadata(25));

        public double DropWavesAnimFPS
        {
            get { return (int)GetValue(DropWavesAnimFPSProperty); }
            set { SetValue(DropWavesAnimFPSProperty, (int)value); }
        }


        public static readonly DependencyProperty DropWavesAnimStateProperty
            = DependencyProperty.Register("DropWavesAnimState", typeof(Double), typeof(EventNoticeBubble), new PropertyMetadata(0.0));

        public double DropWavesAnimState
        {
            get { return (double)GetValue(DropWavesAnimStateProperty); }
            set 
            { 
                // Only assignments through this setter resize the rings and raise PropertyChanged;
                // a value set directly with SetValue or by a binding does not reach
                // _calcDropWaves.
                SetValue(DropWavesAnimStateProperty, value);
                _calcDropWaves(value);
                OnPropertyChanged("DropWavesAnimState");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged" /> event.
        /// </summary>
        private void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        #endregion

    }
}
