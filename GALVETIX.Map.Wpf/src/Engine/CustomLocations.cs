/*
 * Keeps user-drawn routes and streams of sent and received positions for a WPF map, draws them
 * onto the map's DrawingContext and Canvas, and moves a marker along a chosen route. AddPoint and
 * InsertPoint build up an open route in m_points, and Create or AddFigure turns points into a
 * figure stored in m_fugires and, by name, in figurePoints. Each Draw rebuilds geometry from those
 * figures, draws the open route and its handles, and then draws either the sent points or the
 * received track. Select records figure indices, Start builds the X and Y path animations for the
 * first selected figure and sizes their duration from distance and speed, and StartAnim runs them.
 * The first Draw captures the canvas and render object that most other members rely on, so Draw
 * must run before them; Exit releases both for a new session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Common.Interfaces;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Time;
using Point = System.Windows.Point;

namespace GALVETIX.Map.Wpf.Engine
{
    /// <summary>
    /// Finished figures are addressed by position in three places: m_fugires, geometry.Figures
    /// after a Draw, and the enumeration order of figurePoints. Start and ResultDistance mix these
    /// lookups, so they only agree while every figure has points and a unique name.
    /// </summary>
    public class CustomLocations : IMapCustomContent
    {
        #region Поля

        /// <summary>
        /// Outer dashed ring, 40 px. The gotoPoint storyboard spins it a full turn and fades it
        /// out.
        /// </summary>
        private readonly Ellipse ellipseFi = new Ellipse();

        /// <summary>
        /// Inner dashed ring, 32 px. The gotoPoint storyboard turns it the other way and fades it
        /// out.
        /// </summary>
        private readonly Ellipse ellipseSe = new Ellipse();

        /// <summary>
        /// Storyboard for both rings. Its Completed handler takes them off the canvas again.
        /// </summary>
        private Storyboard gotoPoint;

        /// <summary>
        /// Начальная точка позиции прямоугольника
        /// </summary>
        private GeoPoint startPointMoveRegion = new GeoPoint(0, 0);

        /// <summary>
        /// Временный список точек
        /// </summary>
        private List<GeoPoint> temp_point = new List<GeoPoint>();

        /// <summary>
        /// Список точек
        /// </summary>
        List<GeoPoint> m_points = new List<GeoPoint>();

        /// <summary>
        /// Render object captured by the first Draw together with root, and nulled by Exit.
        /// CheckSetPoint, GetPointAnim, AfterMouseMove and the zoom test in Draw read it, so they
        /// need a Draw first.
        /// </summary>
        private MapRender m_mapRender;

        /// <summary>
        /// Геометрия для множества точек
        /// </summary>
        PathGeometry geometry = new PathGeometry();

        /// <summary>
        /// Список эллипсов на карте
        /// </summary>
        List<EllipseGeometry> ellipes = new List<EllipseGeometry>();

        /// <summary>
        /// Список фигур на карте
        /// </summary>
        List<IFigure> m_fugires = new List<IFigure>();

        /// <summary>
        /// Путь для фигур
        /// </summary>
        PathFigure figure = new PathFigure();

        /// <summary>
        /// Анимация X
        /// </summary>
        DoubleAnimationUsingPath pathAnimX = new DoubleAnimationUsingPath();

        /// <summary>
        /// Анимация Y
        /// </summary>
        DoubleAnimationUsingPath pathAnimY = new DoubleAnimationUsingPath();

        /// <summary>
        /// Точки для фигур
        /// </summary>
        private Dictionary<string, List<GeoPoint>> figurePoints = new Dictionary<string, List<GeoPoint>>();

        /// <summary>
        /// Цвет заливки маршрута
        /// </summary>
        private readonly LinearGradientBrush gradientBrush = new LinearGradientBrush(Color.FromArgb(150, 250, 70, 250), Color.FromArgb(150, 250, 70, 250), new Point(0.5, 0), new Point(0.5, 1));

        /// <summary>
        /// Точка для установки координат на фигуре
        /// </summary>
        private List<int> select = new List<int>();

        /// <summary>
        /// Анимация автомобиля для проигрывания
        /// </summary>
        private Ellipse ellipseByAnim;

        /// <summary>
        /// Выбранная точка для новой фигуры
        /// </summary>
        private int IndexSelectPoint = -1;

        /// <summary>
        /// Анимация закончила воспроизводиться
        /// </summary>
        private bool animStop = true;

        /// <summary>
        /// Родительский элемент отрисовки
        /// </summary>
        private Canvas root;

        /// <summary>
        /// Перо для отрисовки множества точек
        /// </summary>
        Pen m_zoomPen;

        /// <summary>
        /// Перо для отрисовки линии маршрута
        /// </summary>
        private Pen penDrawing;

        /// <summary>
        /// Перо для отрисовки маркера отправленных\полученных точек
        /// </summary>
        private Pen m_redPen;

        /// <summary>
        /// Список всех точек в одном массиве для воспроизведения анимации
        /// </summary>
        private List<GeoPoint[]> pathPoints = new List<GeoPoint[]>();

        /// <summary>
        /// цвет для точек маршрута
        /// </summary>
        Brush m_pointColor = Brushes.Yellow;

        /// <summary>
        /// Отрисовка отправленных точек и остальных маркеров
        /// </summary>
        private bool DrawPoints;

        /// <summary>
        /// , Редактирование точек маршрута
        /// </summary>
        private bool edit = false;

        /// <summary>
        /// Нарисовать анимированную точку
        /// </summary>
        private bool move = false;

        /// <summary>
        /// Нарисовать анимированную точку впервые
        /// </summary>
        private bool firstStart = false;

        /// <summary>
        /// , Редактирование режима точек маршрута
        /// </summary>
        private bool editMode = false;

        /// <summary>
        /// Идет ли движение курсором. Нужно для отображения геометрии, присланных пользователю точек
        /// </summary>
        private bool mouseMove = false;

        /// <summary>
        /// список точек, которые присланы пользователю
        /// </summary>
        private List<GeoPoint> PointsSend = new List<GeoPoint>();

        /// <summary>
        /// список точек, которые отправлены пользователем
        /// </summary>
        private List<PointReceive> PointsReceave = new List<PointReceive>();

        /// <summary>
        /// Horizontal pan offset, start minus finish, set by SetPositionCanvas and returned by
        /// GetScale.
        /// </summary>
        private double panOffsetX = 0;

        /// <summary>
        /// Vertical pan offset, computed the same way as panOffsetX.
        /// </summary>
        private double panOffsetY = 0;

        #endregion

        #region Конструктор

        /// <summary>
        /// Builds the rings, the storyboard, three frozen pens, the two path animations and the
        /// marker ellipse. No canvas is touched here; elements reach a canvas only after Draw has
        /// supplied root.
        /// </summary>
        public CustomLocations()
        {
            ellipseFi = new Ellipse();
            ellipseFi.Width = 40;
            ellipseFi.Height = 40;
            ellipseFi.Visibility = Visibility.Visible;
            ellipseFi.Name = "FirstEl";
            ellipseFi.Fill = Brushes.Transparent;
            ellipseFi.Stroke = Brushes.Black;
            ellipseFi.StrokeThickness = 1.5;

            // Centring the transform origin makes the ring turn about its own middle rather than
            // its top-left corner.
            ellipseFi.RenderTransformOrigin = new Point(0.5, 0.5);
            // Dashes of 10 on and 6 off make the rotation of a plain circle visible.
            ellipseFi.StrokeDashArray = new DoubleCollection(new double[] { 10, 6 });
            ellipseFi.StrokeDashOffset = 0;

            ScaleTransform scaleTransform1 = new ScaleTransform();
            scaleTransform1.ScaleY = 1.0;
            scaleTransform1.ScaleX = 1.0;
            RotateTransform rotateTransform1 = new RotateTransform();
            rotateTransform1.Angle = 0;
            // Scale is added before rotate on purpose. The storyboard addresses the angle as
            // RenderTransform.Children[1], so reordering or inserting children would retarget or
            // break the spin.
            TransformGroup transform = new TransformGroup();
            transform.Children.Add(scaleTransform1);
            transform.Children.Add(rotateTransform1);
            ellipseFi.RenderTransform = transform;

            ellipseSe = new Ellipse();
            ellipseSe.Width = 32;
            ellipseSe.Visibility = Visibility.Visible;
            ellipseSe.Height = 32;
            ellipseSe.Name = "SecondEl";
            ellipseSe.Fill = Brushes.Transparent;
            ellipseSe.Stroke = Brushes.Black;
            ellipseSe.StrokeThickness = 1.5;

            ellipseSe.RenderTransformOrigin = new Point(0.5, 0.5);
            ellipseSe.StrokeDashArray = new DoubleCollection(new double[] { 6, 4 });
            RotateTransform rotate1 = new RotateTransform();
            rotateTransform1.Angle = 90;
            TransformGroup transform1 = new TransformGroup();
            transform.Children.Add(rotate1);
            ellipseSe.RenderTransform = rotate1;

            // A SpeedRatio of 1.2 plays the one-second spin in about 0.83 s. FillBehavior.Stop
            // returns angle and opacity to their base values when the storyboard ends.
            gotoPoint = new Storyboard();
            gotoPoint.AutoReverse = false;
            gotoPoint.SpeedRatio = 1.2;
            gotoPoint.FillBehavior = FillBehavior.Stop;

            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            animation.BeginTime = TimeSpan.FromSeconds(0);

            Storyboard.SetTarget(animation, ellipseFi);
            Storyboard.SetTargetProperty(animation,
                new PropertyPath("RenderTransform.Children[1].Angle"));

            // Two spline keys take the outer ring from 0 to 360 degrees over the first second.
            SplineDoubleKeyFrame key1 = new SplineDoubleKeyFrame();
            key1.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            key1.Value = 0;
            SplineDoubleKeyFrame key2 = new SplineDoubleKeyFrame();
            key2.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1));
            key2.Value = 360;

            animation.KeyFrames.Add(key1);
            animation.KeyFrames.Add(key2);
            DoubleAnimationUsingKeyFrames animation1 = new DoubleAnimationUsingKeyFrames();
            // The fade starts at 0.9 s. Its single key lies 1 s into this child timeline, so
            // opacity goes linearly from its current value to 0 between 0.9 s and 1.9 s of
            // storyboard time.
            animation1.BeginTime = TimeSpan.FromSeconds(0.9);
            Storyboard.SetTarget(animation1, ellipseFi);
            Storyboard.SetTargetProperty(animation1, new PropertyPath(UIElement.OpacityProperty));
            LinearDoubleKeyFrame key11 = new LinearDoubleKeyFrame();
            key11.KeyTime = TimeSpan.FromSeconds(1);
            key11.Value = 0;
            animation1.KeyFrames.Add(key11);

            DoubleAnimationUsingKeyFrames animationRotate = new DoubleAnimationUsingKeyFrames();
            animationRotate.BeginTime = TimeSpan.FromSeconds(0);

            Storyboard.SetTarget(animationRotate, ellipseSe);
            Storyboard.SetTargetProperty(animationRotate,
                new PropertyPath("(RenderTransform).(RotateTransform.Angle)"));
            SplineDoubleKeyFrame key3 = new SplineDoubleKeyFrame();
            key3.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            // The inner ring swings from 90 to -90 degrees, a half turn against the outer ring's
            // full turn.
            key3.Value = 90;
            SplineDoubleKeyFrame key4 = new SplineDoubleKeyFrame();
            key4.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1));
            key4.Value = -90;
            animationRotate.KeyFrames.Add(key3);
            animationRotate.KeyFrames.Add(key4);
            DoubleAnimationUsingKeyFrames animation2 = new DoubleAnimationUsingKeyFrames();
            animation2.BeginTime = TimeSpan.FromSeconds(0.9);
            Storyboard.SetTarget(animation2, ellipseSe);
            Storyboard.SetTargetProperty(animation2, new PropertyPath(UIElement.OpacityProperty));
            LinearDoubleKeyFrame key21 = new LinearDoubleKeyFrame();
            key21.KeyTime = TimeSpan.FromSeconds(1);
            key21.Value = 0;
            animation2.KeyFrames.Add(key21);

            gotoPoint.Children.Add(animation);
            gotoPoint.Children.Add(animationRotate);
            gotoPoint.Children.Add(animation1);
            gotoPoint.Children.Add(animation2);

            // Completion removes both rings from the canvas.
            gotoPoint.Completed += GotoPoint_Completed;

            // Semi-transparent blue 1 px outline for every point marker. Freezing makes the pen
            // immutable, so it can be shared across every frame.
            m_zoomPen = new Pen(new SolidColorBrush(
                Color.FromArgb(100, 0, 0, 255)), 1);
            m_zoomPen.Freeze();

            // Dark green 5 px pen for the received-track line in Draw, and the outline in
            // createBitmap.
            m_redPen = new Pen(Brushes.DarkGreen, 5);
            m_redPen.Freeze();

            // Route pen, 8 px wide. Both stops of gradientBrush have the same semi-transparent
            // colour, so routes paint as a flat translucent band.
            penDrawing = new Pen(gradientBrush, 8);
            penDrawing.Freeze();

            pathAnimX = new DoubleAnimationUsingPath();
            pathAnimX.Duration = TimeSpan.FromSeconds(10);
            pathAnimY.FillBehavior = FillBehavior.HoldEnd;
            pathAnimX.AutoReverse = false;
            // The X and Y animations later read the same path geometry, one taking its X values
            // and one its Y values. The 10 s duration and the ratios set here are only defaults;
            // Start overwrites them.
            pathAnimX.Source = PathAnimationSource.X;
            pathAnimX.DecelerationRatio = 0.2;

            pathAnimY = new DoubleAnimationUsingPath();
            pathAnimY.Duration = TimeSpan.FromSeconds(10);
            pathAnimY.FillBehavior = FillBehavior.HoldEnd;
            pathAnimY.AutoReverse = false;
            pathAnimY.Source = PathAnimationSource.Y;
            pathAnimY.DecelerationRatio = 0.2;

            // The moving marker is 10 px, black and hidden until SelectPointsOnMap(true). The name
            // "Car" keeps GetPointAnim from restyling it, and Start also registers it as
            // "TestCar".
            ellipseByAnim = new Ellipse();
            ellipseByAnim.Width = 10;
            ellipseByAnim.Height = 10;
            ellipseByAnim.Fill = Brushes.Black;
            ellipseByAnim.Visibility = Visibility.Hidden;
            ellipseByAnim.Name = "Car";
        }

        /// <summary>
        /// Runs when gotoPoint ends. It detaches both rings from the canvas if one has been
        /// captured, and marks the animation as stopped.
        /// </summary>
        private void GotoPoint_Completed(object sender, EventArgs e)
        {
            if (root != null)
            {
                root.Children.Remove(ellipseFi);
                root.Children.Remove(ellipseSe);
            }

            animStop = true;
        }

        #endregion

        #region Методы

        /// <summary>
        /// Старт
        /// </summary>
        public void StartRendering()
        {
        }

        private void RenderFrame(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Выделить фигуру по индексу
        /// </summary>
        /// <param name="index"></param>
        public void Select(int index)
        {
            // An index is accepted only below the figure count that the last Draw built, and only
            // once. Example: with 3 figures, Select(1) twice leaves select as [1]. Insertion order
            // is kept, and Start and ResultDistance use the first entry.
            if (geometry != PathGeometry.Empty && geometry.Figures.Count() > index && !select.Any(x => x == index))
            {
                select.Add(index);
            }
        }

        /// <summary>
        /// Удаление фигуры из списка выделенных
        /// </summary>
        /// <param name="index"></param>
        public void SelectDelete(int index)
        {
            // Removes every occurrence of the index. Indices that are out of range or not selected
            // are ignored.
            if (geometry != PathGeometry.Empty && geometry.Figures.Count() > index && select.Any(x => x == index))
            {
                select.RemoveAll(x => x == index);
            }
        }

        /// <summary>
        /// Raised through EndAnim when the X path animation completes, after Stop has hidden the
        /// marker.
        /// </summary>
        public event EventHandler<EventArgs> endAnimation;

        void EndAnim() => endAnimation?.Invoke(this, new EventArgs());

        /// <summary>
        /// Метод отвечающий за начало анимации
        /// </summary>
        /// <param name="speedMin"></param>
        /// <param name="speedMax"></param>
        /// <param name="turnCount"></param>
        /// <param name="mapRender"></param>
        /// <param name="distanc"></param>
        /// <returns></returns>
        public double Start(double speedMin, double speedMax, int turnCount, MapRender mapRender, double distanc)
        {
            // Does nothing and returns 0 unless there are figures and at least one of them is
            // selected.
            if (geometry.Figures.Any() && select.Count > 0)
            {
                // speedMiddle is the plain average. Example: min 40 and max 60 give 50, which
                // divides the distance to give hours.
                double AccelerationRatio = 0, DecelerationRatio = 0, speedMiddle = (speedMax + speedMin) / 2;
                if (speedMax > speedMin)
                {
                    // Speeding up gives the acceleration share max/min - 1, capped at 1, and the
                    // rest to deceleration, so the two always sum to 1 as WPF requires. Example:
                    // 40 to 60 gives 0.5 and 0.5; 40 to 100 gives 1.5, capped to 1 and 0.
                    AccelerationRatio = Math.Min(1, (double)speedMax / (double)speedMin - 1);
                    pathAnimX.AccelerationRatio = AccelerationRatio;
                    pathAnimY.AccelerationRatio = AccelerationRatio;
                    pathAnimX.DecelerationRatio = 1 - AccelerationRatio;
                    pathAnimY.DecelerationRatio = 1 - AccelerationRatio;
                }
                else if (speedMax < speedMin)
                {
                    // Slowing down mirrors the speeding-up case. Example: min 60 and max 40 give a
                    // deceleration share of 0.5 and an acceleration share of 0.5.
                    DecelerationRatio = Math.Min(1, (double)speedMin / (double)speedMax - 1);
                    pathAnimX.DecelerationRatio = DecelerationRatio;
                    pathAnimY.DecelerationRatio = DecelerationRatio;
                    pathAnimX.AccelerationRatio = 1 - DecelerationRatio;
                    pathAnimY.AccelerationRatio = 1 - DecelerationRatio;
                }
                else
                {
                    // Equal speeds give constant-speed motion along the path.
                    pathAnimX.DecelerationRatio = 0;
                    pathAnimY.DecelerationRatio = 0;
                    pathAnimX.AccelerationRatio = 0;
                    pathAnimY.AccelerationRatio = 0;
                }

                double distance = 0, result;
                // Takes the points of the first selected figure from the entry at that position in
                // figurePoints, so this relies on figurePoints staying in step with m_fugires.
                List<GeoPoint> temp = figurePoints[figurePoints.Keys.ToArray()[select.First()]];

                // Sums the great-circle lengths of consecutive segments. With fewer than two
                // points the sum stays 0, result is 0, and the method returns 0.
                for (int i = 1; i < temp.Count; i++)
                {
                    GeoPoint from = temp[i - 1];
                    GeoPoint to = temp[i];
                    distance += TilesCalculator.CalculateDistance(from.Latitude, from.Longitude, to.Latitude, to.Longitude);
                }
                distance = MapCentre.MetersToKilometers(distance);
                // A positive distanc is subtracted as distance already travelled. Example: a 12 km
                // route, distanc 2 and average speed 50 give (12 - 2) / 50 = 0.2 h, which is 12
                // minutes.
                result = distanc > 0 ? (distance - distanc) / speedMiddle : distance / speedMiddle;

                // A zero or negative result, meaning nothing is left to travel, leaves both
                // animations unchanged and falls through to return 0.
                if (result > 0)
                {
                    pathAnimX.Duration = TimeSpan.FromHours(result);
                    pathAnimY.Duration = TimeSpan.FromHours(result);

                    // Left and Top read 0 for an unset position, and 0 is taken as "not placed".
                    // In that case the route's first screen point is used; otherwise the marker
                    // resumes where Pause left it. A real coordinate of exactly 0 is therefore
                    // also treated as unset.
                    double xStart = Left != 0 ? Left : geometry.Figures[select.First()].StartPoint.X;
                    double yStart = Top != 0 ? Top : geometry.Figures[select.First()].StartPoint.Y;

                    PathGeometry path = new PathGeometry();
                    PathFigure figureTemp = new PathFigure();

                    // Every pass clears and refills the same figureTemp, so the path ends up
                    // holding the points of the last index in select.
                    foreach (int res in select)
                    {
                        PointCollection poins = new PointCollection();

                        List<GeoPoint> tempPoints = m_fugires[res].GetPoints();
                        // Skips the first turnCount + 1 points, which were already passed, because
                        // the path starts at the marker's position. Example: turnCount 0 skips
                        // point 0; turnCount 2 starts at point 3.
                        for (int i = turnCount + 1; i < tempPoints.Count; i++)
                        {
                            poins.Add(new Point()
                            {
                                X = mapRender.GeoToPoint(tempPoints[i].Latitude, tempPoints[i].Longitude).X,
                                Y = mapRender.GeoToPoint(tempPoints[i].Latitude, tempPoints[i].Longitude).Y
                            });
                        }

                        figureTemp.IsFilled = false;
                        figureTemp.IsClosed = false;
                        figureTemp.StartPoint = new Point(xStart, yStart);
                        figureTemp.Segments.Clear();
                        figureTemp.Segments.Add(new PolyLineSegment
                        {
                            Points = poins
                        });
                    }

                    path.Figures.Add(figureTemp);

                    // CreateFromGeometry gives each animation its own path object built from the
                    // same figure.
                    pathAnimX.PathGeometry = PathGeometry.CreateFromGeometry(path);
                    pathAnimY.PathGeometry = PathGeometry.CreateFromGeometry(path);
                    // The marker joins the canvas once per session, until Exit resets firstStart.
                    // It is registered under the name only if the namescope does not already hold
                    // it. root must already be captured by Draw.
                    if (!firstStart)
                    {
                        root.Children.Add(ellipseByAnim);
                        if (root.FindName("TestCar") == null) root.RegisterName("TestCar", ellipseByAnim);
                        firstStart = true;
                    }
                    // Stores the start as the marker's base canvas position, so a later Start
                    // reads it as the resume point.
                    Top = yStart;
                    Left = xStart;

                    // Returns the route length in kilometres, not the duration.
                    return distance;
                }
            }

            return 0;
        }
        /// <summary>
        /// Отчет всей анимации
        /// </summary>
        public void StartAnim()
        {
            // Start must already have set the path and the duration. Both animations share the
            // same duration and ratios, so they end together, and only the X animation's
            // completion is handled.
            move = false;

            pathAnimX.Completed += PathAnimX_Completed;
            ellipseByAnim.BeginAnimation(Canvas.LeftProperty, pathAnimX);
            ellipseByAnim.BeginAnimation(Canvas.TopProperty, pathAnimY);
        }

        /// <summary>
        /// Runs when the X path animation completes. It stops and hides the marker first and then
        /// raises endAnimation.
        /// </summary>
        private void PathAnimX_Completed(object sender, EventArgs e)
        {
            Stop();
            EndAnim();
        }

        /// <summary>
        /// Остановка анимации
        /// </summary>
        public void Stop()
        {
            // Sets the base position to 0 and then drops both animations. The marker's position
            // therefore reads 0, and the next Start begins again at the route's first point.
            ellipseByAnim.Visibility = Visibility.Hidden;
            Canvas.SetLeft(ellipseByAnim, 0);
            Canvas.SetTop(ellipseByAnim, 0);
            ellipseByAnim.BeginAnimation(Canvas.LeftProperty, null);
            ellipseByAnim.BeginAnimation(Canvas.TopProperty, null);
        }
        /// <summary>
        /// Для остановки отображения положения автомобиля 
        /// </summary>
        public void Pause()
        {
            // Left and Top return the current animated values. Copying them into the base values
            // before dropping the animations leaves the marker where it is, and the next Start
            // resumes from that spot.
            Canvas.SetLeft(ellipseByAnim, Left);
            Canvas.SetTop(ellipseByAnim, Top);
            ellipseByAnim.BeginAnimation(Canvas.LeftProperty, null);
            ellipseByAnim.BeginAnimation(Canvas.TopProperty, null);
        }
        /// <summary>
        /// Находится ли карта в режиме редактирования
        /// </summary>
        public bool IsEdit => editMode;
        /// <summary>
        /// Цвет точек
        /// </summary>
        public Brush PointColor
        {
            get => m_pointColor;
            set => m_pointColor = value;
        }

        /// <summary>
        /// Позиция машинки
        /// </summary>
        public double Top
        {
            get
            {
                // An unset Canvas.Top reads as NaN and is reported as 0. Start treats 0 as "no
                // position yet".
                if (double.IsNaN(Canvas.GetTop(ellipseByAnim)))
                {
                    return 0;
                }

                return Canvas.GetTop(ellipseByAnim);
            }
            set
            {
                if (value != double.NaN)
                {
                    Canvas.SetTop(ellipseByAnim, value);
                }
            }
        }
        /// <summary>
        /// Позиция машинки
        /// </summary>
        public double Left
        {
            get
            {
                // An unset Canvas.Left likewise reads as NaN and is reported as 0.
                if (double.IsNaN(Canvas.GetLeft(ellipseByAnim)))
                {
                    return 0;
                }

                return Canvas.GetLeft(ellipseByAnim);
            }
            set
            {
                if (value != double.NaN)
                {
                    Canvas.SetLeft(ellipseByAnim, value);
                }
            }
        }

        /// <summary>
        /// Список точек
        /// </summary>
        public List<GeoPoint> Points
        {
            // The setter replaces the list object itself. Other code holding the old list keeps
            // the old one.
            get => m_points;
            set => m_points = value;
        }

        /// <summary>
        /// обновляем позицию точки
        /// </summary>
        public void UpdatePointPosition(GeoPoint oldPoint, GeoPoint newPoint)
        {
            // Finds the first point whose latitude and longitude each lie within 0.000001 of the
            // old point, and overwrites its coordinates in place. Figures that share the same
            // GeoPoint object see the change. With no match, nothing changes.
            var index = -1;

            for (int i = 0; i < m_points.Count; i++)
            {
                GeoPoint geoPoint = m_points[i];

                if (isEqualDouble(geoPoint.Latitude, oldPoint.Latitude) &&
                    isEqualDouble(geoPoint.Longitude, oldPoint.Longitude))
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0)
            {
                m_points[index].Latitude = newPoint.Latitude;
                m_points[index].Longitude = newPoint.Longitude;
            }
        }

        /// <summary>
        /// Перемещение по точке
        /// </summary>
        public void UpdatePointPosition(Guid oldPointId, GeoPoint newPoint)
        {
            // Matches by Id instead of by coordinates. Only the first match is moved.
            var index = -1;

            for (int i = 0; i < m_points.Count; i++)
            {
                if (m_points[i].Id == oldPointId)
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0)
            {
                m_points[index].Latitude = newPoint.Latitude;
                m_points[index].Longitude = newPoint.Longitude;
            }
        }

        /// <summary>
        /// Удаление точки
        /// </summary>
        /// <param name="point"></param>
        public void RemovePoint(GeoPoint point)
        {
            // Removes only the first point within tolerance. Duplicates at the same spot stay.
            int index = -1;
            for (int i = 0; i < m_points.Count; i++)
            {
                GeoPoint geoPoint = m_points[i];

                if (isEqualDouble(geoPoint.Latitude, point.Latitude) && isEqualDouble(geoPoint.Longitude, point.Longitude))
                {
                    index = i; break;
                }
            }
            if (index >= 0)
            {
                m_points.RemoveAt(index);
            }
        }

        /// <summary>
        /// Absolute tolerance in coordinate units. Example: 55.7500004 and 55.75 compare equal,
        /// while 55.75002 and 55.75 do not.
        /// </summary>
        private bool isEqualDouble(double value1, double value2) => Math.Abs(value1 - value2) < 0.000001;

        /// <summary>
        /// Добавление точки
        /// </summary>
        /// <param name="point"></param>
        public void AddPoint(GeoPoint point)
        {
            // Appends to the open route and turns on the mode that IsEdit reports, until Create
            // closes the route.
            temp_point.Clear();
            m_points.Add(point);
            editMode = true;
        }
        /// <summary>
        /// Метод  для отрисовки точки стоп анимации
        /// </summary>
        /// <param name="indexCurrentPoint"></param>
        /// <returns></returns>
        public GeoPoint ResultDistance(int indexCurrentPoint)
        {
            // Needs a selected figure, since First throws on an empty select. A hit sets IsDefined
            // on the stored point itself and returns that same object. An index past the end
            // returns a new point with IsDefined false.
            List<GeoPoint> tempPoint = figurePoints[figurePoints.Keys.ToArray()[select.First()]];
            if (tempPoint.Count > indexCurrentPoint)
            {
                GeoPoint result = tempPoint[indexCurrentPoint];
                result.IsDefined = true;
                return result;
            }

            return new GeoPoint()
            {
                IsDefined = false,
            };
        }
        /// <summary>
        /// Сброс выделенной точки
        /// </summary>
        public void CleaerSelectPoint() => IndexSelectPoint = -1;

        /// <summary>
        ///  проверить установку точки для анимации
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public bool CheckSetPoint(GeoPoint res)
        {
            // These are tile positions at the current zoom. The result is true when the point lies
            // more than 1.5 tiles vertically or 3 tiles horizontally from the map centre. The
            // render object is captured by the first Draw call, so Draw must run before this.
            double tileX = TilesCalculator.GetTilePosX(res.Longitude, m_mapRender.Centre.Zoom);
            double tileY = TilesCalculator.GetTilePosY(res.Latitude, m_mapRender.Centre.Zoom);
            double dx = tileX - m_mapRender.Centre.GlobalTilePosX;

            var dy = Math.Abs(tileY - m_mapRender.Centre.GlobalTilePosY);
            // Example: dx of -3.2 tiles gives true, while dy 1.0 with dx 2.5 gives false.
            if (dy > 1.5 || Math.Abs(dx) > 3)
                return true;
            return false;
        }

        /// <summary>
        /// Получить точку для установки точки на фигуре по индексу
        /// </summary>
        /// <param name="index"></param>
        /// <param name="indexFigure"></param>
        /// <returns></returns>
        public GeoPoint GetPoint(int index, int indexFigure)
        {
            // A negative figure index, or a point index at or past the end, yields a new point
            // with IsDefined false. A hit returns the figure's own point object.
            if (indexFigure >= 0)
            {
                List<GeoPoint> temp = m_fugires[indexFigure].GetPoints();
                if (temp.Count() - 1 >= index)
                {
                    return temp[index];
                }
            }
            return new GeoPoint()
            {
                IsDefined = false
            };
        }

        /// <summary>
        /// Получить точку для анимации
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public GeoPoint GetPointAnim(int index)
        {
            // Passes when the index lies within either the sent or the received list. Recording it
            // in IndexSelectPoint lets Draw enlarge that marker on the next frame.
            if (PointsSend.Count() - 1 >= index || PointsReceave.Count() - 1 >= index)
            {
                IndexSelectPoint = index;
                if (m_mapRender != null && m_mapRender.Zoom >= 14)
                {
                    // At zoom 14 and above, Draw has placed one Ellipse per received point, named
                    // "Ellipse" plus its position. The chosen one turns blue at 13 px, and the
                    // others go back to their normal style: white 12 px when tagged "Event", dark
                    // orange 10 px otherwise. The marker named "Car" is left alone.
                    foreach (var res in root.Children.OfType<Ellipse>())
                    {
                        if (res.Name == $"Ellipse" + index.ToString())
                        {
                            var x = Canvas.GetLeft(res);
                            var y = Canvas.GetTop(res);
                            res.Width = 13;
                            res.Height = 13;
                            res.Fill = Brushes.Blue;
                        }
                        else
                        {
                            if (res.Name != "Car")
                            {
                                if (res.Tag != null && res.Tag.ToString().Trim() == "Event")
                                {
                                    res.Width = 12;
                                    res.Height = 12;
                                    res.Fill = Brushes.White;
                                }
                                else
                                {
                                    res.Width = 10;
                                    res.Height = 10;
                                    res.Fill = Brushes.DarkOrange;
                                }
                            }
                        }
                    }
                }
                // Only a sent point can be returned. An index that exists only among received
                // points still highlights its marker, but yields IsDefined false.
                if (PointsSend.Count() > index)
                {
                    GeoPoint result = PointsSend[index];
                    result.IsDefined = true;
                    return result;
                }

                return new GeoPoint()
                {
                    IsDefined = false,
                };
            }

            return new GeoPoint()
            {
                IsDefined = false
            };
        }

        /// <summary>
        /// Получить расстояние между посылками
        /// </summary>
        /// <returns></returns>
        public double GetSpeed(MapRender render)
        {
            // Returns the great-circle distance between the last two sent points, or 0 when there
            // are fewer than two. Example: with three points it measures from point 1 to point 2.
            if (PointsSend.Count >= 2)
            {
                var lastInd = PointsSend.Count;
                var lastPoint = PointsSend[lastInd - 2];
                var newPoint = PointsSend[lastInd - 1];

                return TilesCalculator.CalculateDistance(lastPoint.Latitude, lastPoint.Longitude, newPoint.Latitude, newPoint.Longitude);
            }
            return 0;
        }

        /// <summary>
        /// Очистка геометрии
        /// </summary>
        public void Clear()
        {
            // Empties only the built geometry. m_fugires is untouched, so the next Draw rebuilds
            // every figure.
            if(geometry != PathGeometry.Empty) geometry.Figures.Clear();
        }

        /// <summary>
        /// Очистка точек
        /// </summary>
        public void ClearPoints()
        {
            if (m_points != null)
                m_points.Clear();
        }

        /// <summary>
        /// Очистка точек и геометрии
        /// </summary>
        public void ClearAll()
        {
            // figurePoints is left as it is, so names added earlier stay registered.
            Clear();
            ClearPoints();

            m_fugires.Clear();
        }

        /// <summary>
        /// Удаление созданной фигуры из пул точек и геометрии 
        /// </summary>
        /// <param name="index"></param>
        public void Clear(int index)
        {
            // The index is checked against geometry.Figures but used on both lists. Figures are
            // removed at the same index from each list so that geometry and m_fugires stay
            // aligned; the entry at that position in figurePoints is removed too.
            if (geometry != PathGeometry.Empty && geometry.Figures.Count() > index)
            {
                geometry.Figures.Remove(geometry.Figures[index]);
                m_fugires.Remove(m_fugires[index]);
                // Example: keys A, B, C with index 1 become A, C. The dictionary is rebuilt
                // because it cannot be edited by position.
                if (figurePoints.Count > index) figurePoints = figurePoints.Where((p, i) => i != index).ToDictionary(p => p.Key, p => p.Value);
            }
        }

        /// <summary>
        /// Создание фигуры по точкам
        /// </summary>
        /// <param name="name"></param>
        public void Create(string name)
        {
            // A route needs at least two points. With fewer, nothing changes and edit mode stays
            // on.
            if (m_points.Count > 1)
            {
                Road way = new Road();
                // Figures are named by count. Example: with two figures stored, the new one is
                // "NewRoute 2".
                way.Name = $"NewRoute {m_fugires.Count}";
                // Copies the list so that clearing m_points below does not empty the figure. The
                // GeoPoint objects themselves are shared.
                List<GeoPoint> tempList = new List<GeoPoint>();
                foreach (GeoPoint pt in m_points)
                { tempList.Add(pt); };
                // A name already in figurePoints still adds the figure, but not its points.
                // Lookups by position in figurePoints then stop matching m_fugires.
                if (!figurePoints.ContainsKey(name)) figurePoints.Add(name, tempList);
                way.Set(tempList);
                m_fugires.Add(way);
                m_points.Clear();
                editMode = false;
            }
        }

        /// <summary>
        /// Режим редактирования
        /// </summary>
        public void Edit()
        {
            // Toggles only when edit is already on or the last Draw left ellipses. Turning it on
            // sets the open-route handles to radius 0 and makes Draw skip them. Turning it off
            // restores radius 6. Frozen geometries, such as the received-track circles, cannot
            // change and are skipped.
            if (ellipes != null && (edit || ellipes.Any()))
            {
                if (!edit)
                {
                    foreach (EllipseGeometry item in ellipes)
                    { if (item.IsFrozen) continue; item.RadiusX = 0; item.RadiusY = 0; }
                    edit = true;
                }
                else
                {
                    foreach (EllipseGeometry item in ellipes)
                    { if (item.IsFrozen) continue; item.RadiusX = 6; item.RadiusY = 6; }
                    edit = false;
                }
            }
        }

        /// <summary>
        /// Добавление фигуры
        /// </summary>
        /// <param name="point"></param>
        public void AddFigure(IFigure point)
        {
            // The figure's own Name is the key, and its GetPoints list is stored as it is, without
            // a copy. A duplicate name adds the figure but not its points.
            m_fugires.Add(point);
            if (!figurePoints.ContainsKey(point.Name))
                figurePoints.Add(point.Name, point.GetPoints());
        }

        /// <summary>
        /// Получить фигуру по индексу
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public IFigure GetFigurePoints(int index)
        {
            // Returns null for any index at or past the end.
            if (m_fugires != null && m_fugires.Count() > index) return m_fugires[index];
            return null;
        }

        /// <summary>
        /// Отрисовка точек
        /// </summary>
        /// <param name="sel"></param>
        public void SelectPointsOnMap(bool sel)
        {
            // Switches Draw between showing sent points (true) and the received track (false).
            DrawPoints = sel;
            if (sel)
            {
                // Finds the first canvas Ellipse whose name starts with "Ellipse", then removes it
                // and every child after it. Example: children [bubble, Car, Ellipse0, Ellipse1]
                // become [bubble, Car]. With no such child, i equals the count and nothing is
                // removed. root must be captured when sel is true.
                int i = 0;
                foreach (UIElement el in root.Children)
                {
                    if (el is Ellipse ellipse && ellipse.Name.StartsWith("Ellipse"))
                        break;
                    i++;
                }
                root.Children.RemoveRange(i, root.Children.Count - i);
                ellipseByAnim.Visibility = Visibility.Visible;
            }
            else ellipseByAnim.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Чистка после анимации и остановка
        /// </summary>
        /// <param name="stop"></param>
        public void ClearPointsReceave(bool stop)
        {
            // Hides the pulse bubble and then removes the per-point markers from the canvas. With
            // stop true, the received points are also forgotten. Otherwise they stay, and the next
            // Draw at zoom 14 or above recreates their markers.
            if (root != null)
            {
                foreach (UIElement el in root.Children)
                {
                    if (el is EventNoticeBubble eventNoticeBubble && eventNoticeBubble.Name == "PointAnim")
                    {
                        eventNoticeBubble.Visibility = Visibility.Hidden;
                        break;
                    }
                }
                int i = 0;
                foreach (Ellipse el in root.Children.OfType<Ellipse>())
                {
                    if (el.Name.StartsWith("Ellipse"))
                        break;
                    i++;
                }
                root.Children.RemoveRange(i, root.Children.Count - i);

                if (stop)
                {
                    PointsReceave.Clear();
                }
                else
                {
                    move = true;
                }
            }
        }

        /// <summary>
        /// Добавление точек анимации отображения
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="grPoint"></param>
        /// <param name="even"></param>
        public void AddPointsReceave(GeoPoint Point, TilePointInt grPoint, bool even)
        {
            // The pulse only shows for an event point while the sent-point view is off. In every
            // other case the point is stored with IsDefined false. If no canvas is captured yet,
            // IsDefined is left untouched.
            if (even && !DrawPoints)
            {
                EventNoticeBubble bubble = null;
                if (root != null)
                {
                    foreach (UIElement el in root.Children)
                    {
                        if (el is EventNoticeBubble eventNoticeBubble && eventNoticeBubble.Name == "PointAnim")
                        {
                            bubble = eventNoticeBubble;
                            break;
                        }
                    }

                    if (bubble == null)
                    {
                        // The bubble is created hidden and only once. Later calls find it again by
                        // the name "PointAnim".
                        bubble = new EventNoticeBubble()
                        {
                            DropWavesDiameter = 86,
                            DropWavesInterval = 20,
                            DropWavesAmount = 4,
                            DropWavesAnimTime = 900,
                            Width = 14,
                            HorizontalAlignment = HorizontalAlignment.Center,
                            VerticalAlignment = VerticalAlignment.Center,
                            Name = "PointAnim",
                            Visibility = Visibility.Hidden
                        };
                        root.Children.Add(bubble); 
                    }

                    // The offset depends on the previous received point. A shared latitude shifts
                    // the bubble 5 px up, a shared longitude 5 px left, and otherwise both. The
                    // first point gets no offset.
                    if (PointsReceave.Any())
                    {
                        var last = PointsReceave.Last();
                        if (Point.Latitude == last.Latitude)
                        {
                            grPoint.Y -= 5;
                        }
                        else if (Point.Longitude == last.Longitude)
                        {
                            grPoint.X -= 5;
                        }
                        else
                        {
                            grPoint.X -= 5;
                            grPoint.Y -= 5;
                        }

                    }
                    bubble.Visibility = Visibility.Visible;
                    Canvas.SetLeft(bubble, grPoint.X);
                    Canvas.SetTop(bubble, grPoint.Y);
                    bubble.Animate();
                    Point.IsDefined = true;
                }
            }
            else
                Point.IsDefined = false;

            // Each point is named by its position at insertion, so the third point is "2". Draw
            // and GetPointAnim build the canvas name "Ellipse" plus that number from it.
            PointsReceave.Add(new PointReceive(Point)
            {
                Name = PointsReceave.Count.ToString()
            });
        }

        /// <summary>
        /// Удаление анимационных точек
        /// </summary>
        public void DeletePointsReceave()
        {
            // Removes the most recent received point. Last throws on an empty list, so at least
            // one point must exist.
            PointsReceave.Remove(PointsReceave.Last());
        }

        /// <summary>
        /// Чистка списка посылок
        /// </summary>
        public void ClearPointsSend()
        {
            PointsSend.Clear();
        }

        /// <summary>
        /// Добавить пришедшую посылку
        /// </summary>
        /// <param name="point"></param>
        public void AddPointSend(GeoPoint point)
        {
            PointsSend.Add(point);
        }

        /// <summary>
        /// Удалить посылку из списка
        /// </summary>
        public void DeletePointSend()
        {
            // Removes the most recent sent point. Last throws on an empty list.
            PointsSend.Remove(PointsSend.Last());
        }

        /// <summary>
        /// Отрисовка олбъекта
        /// </summary>
        /// <param name="mapRender"></param>
        /// <param name="drawingContext"></param>
        /// <param name="obj"></param>
        public void Draw(MapRender mapRender, DrawingContext drawingContext, object obj)
        {
            // A null argument binds to the Canvas overload, which is the more specific type, so
            // this draws without supplying a canvas.
            Draw(mapRender, drawingContext, null);
        }

        /// <summary>
        /// Отрисовка элементов на карте
        /// </summary>
        /// <param name="mapRender"></param>
        /// <param name="drawingContext"></param>
        /// <param name="root"></param>
        public void Draw(MapRender mapRender, DrawingContext drawingContext, Canvas root)
        {
            // Only the first call, or the first after Exit, stores the canvas and render object.
            // Later calls ignore their root argument but still project points through the
            // mapRender they are given.
            if (this.root == null)
            {
                this.root = root;
                this.m_mapRender = mapRender;
            }

            // Geometry and the ellipse list are rebuilt on every frame, so screen positions follow
            // each pan and zoom.
            geometry.Figures.Clear();
            ellipes.Clear();

            // Every figure is projected to screen points. The first point becomes StartPoint and
            // the rest form one open polyline. A figure with no points adds no PathFigure, which
            // shifts later geometry indices against m_fugires.
            if (m_fugires.Any())
            {
                foreach (IFigure fig in m_fugires)
                {
                    PointCollection poins = new PointCollection();
                    foreach (GeoPoint tempPoint in fig.GetPoints())
                    {
                        TilePointInt res = mapRender.GeoToPoint(tempPoint.Latitude, tempPoint.Longitude);
                        poins.Add(new Point(res.X, res.Y));
                    }

                    if (poins.Any())
                    {
                        PathFigure figureTemp = new PathFigure();
                        figureTemp.IsFilled = false;
                        figureTemp.IsClosed = false;
                        figureTemp.StartPoint = poins.First();
                        poins.Remove(poins.First());
                        figureTemp.Segments.Add(new PolyLineSegment
                        {
                            Points = poins
                        });
                        geometry.Figures.Add(figureTemp);
                    }
                }

                // All finished figures are drawn in one call with the 8 px route pen and a
                // transparent fill.
                if (geometry != PathGeometry.Empty) drawingContext.DrawGeometry(Brushes.Transparent, penDrawing, geometry);
            }

            // The open route is drawn only once it has two points, using the reused field figure.
            // It is appended after the finished figures, so it sits last in geometry.Figures.
            if (m_points.Count > 1)
            {
                figure.IsFilled = false;
                figure.IsClosed = false;

                PointCollection polys = new PointCollection();
                foreach (GeoPoint tempPoint in m_points)
                {
                    TilePointInt res = mapRender.GeoToPoint(tempPoint.Latitude, tempPoint.Longitude);
                    polys.Add(new Point(res.X, res.Y));
                }

                figure.StartPoint = polys.First();
                polys.Remove(polys.First());
                figure.Segments.Clear();
                figure.Segments.Add(new PolyLineSegment
                {
                    Points = polys
                });

                geometry.Figures.Add(figure);
                if (geometry != PathGeometry.Empty) drawingContext.DrawGeometry(Brushes.Transparent, penDrawing, geometry);
            }

            // In edit mode the round handles on the open route are not drawn. Otherwise each point
            // gets a 6 px circle filled with PointColor.
            if (!edit)
            {
                foreach (GeoPoint point in m_points)
                {
                    EllipseGeometry geom = new EllipseGeometry();
                    TilePointInt res = mapRender.GeoToPoint(point.Latitude, point.Longitude);
                    geom.Center = new Point(res.X, res.Y);

                    geom.RadiusX = 6;
                    geom.RadiusY = 6;
                    ellipes.Add(geom);

                    RadialGradientBrush radialGradientBrush = new RadialGradientBrush();
                    radialGradientBrush.GradientOrigin = new Point(.25, .35);
                    radialGradientBrush.Center = new Point(.45, .35);
                    radialGradientBrush.RadiusX = .8;
                    radialGradientBrush.RadiusY = .8;
                    radialGradientBrush.Opacity = 1;

                    GradientStop gs = new GradientStop();
                    gs.Color = Color.FromArgb(255, 255, 255, 255);
                    gs.Offset = 0;
                    radialGradientBrush.GradientStops.Add(gs);
                    GradientStop gs2 = new GradientStop();
                    gs2.Color = Color.FromArgb(255, 200, 200, 255);
                    gs2.Offset = 0.25;
                    radialGradientBrush.GradientStops.Add(gs2);
                    GradientStop gs3 = new GradientStop();
                    gs2.Color = Color.FromArgb(255, 189, 189, 200);
                    gs2.Offset = 0.65;
                    radialGradientBrush.GradientStops.Add(gs3);

                    if (geom != PathGeometry.Empty) drawingContext.DrawGeometry(PointColor, m_zoomPen, geom);
                }
            }

            // The sent-point view hides the pulse bubble and draws every sent point as a dark
            // orange circle of radius 5. The point at IndexSelectPoint gets radius 6 and a blue
            // fill. This branch reads root.Children, so a canvas must have been captured.
            if (DrawPoints)
            {
                foreach (UIElement el in root.Children)
                {
                    if (el is EventNoticeBubble eventNoticeBubble && eventNoticeBubble.Name == "PointAnim")
                    {
                        eventNoticeBubble.Visibility = Visibility.Hidden;
                        break;
                    }
                }

                if (PointsSend.Any())
                {
                    var i = 0;
                    foreach (GeoPoint point in PointsSend)
                    {
                        EllipseGeometry ellipseGeom = new EllipseGeometry();
                        TilePointInt ellipse = mapRender.GeoToPoint(point.Latitude, point.Longitude);
                        ellipseGeom.Center = new Point(ellipse.X, ellipse.Y);
                        if (IndexSelectPoint == i)
                        {
                            ellipseGeom.RadiusX = 6;
                            ellipseGeom.RadiusY = 6;
                            ellipes.Add(ellipseGeom);
                            if (ellipseGeom != PathGeometry.Empty) drawingContext.DrawGeometry(Brushes.Blue, m_zoomPen, ellipseGeom);
                        }
                        else
                        {
                            ellipseGeom.RadiusX = 5;
                            ellipseGeom.RadiusY = 5;
                            ellipes.Add(ellipseGeom);
                            if (ellipseGeom != PathGeometry.Empty)
                                drawingContext.DrawGeometry(Brushes.DarkOrange, m_zoomPen, ellipseGeom);
                        }

                        i++;
                    }
                }
            }
            else
            {
                // The received track needs at least two points. The local geometry and figure hide
                // the fields, so this line never enters the figure list that Select and Clear use.
                if (PointsReceave.Count > 1)
                {
                    int i = 0;
                    PathGeometry geometry = new PathGeometry();
                    PathFigure figure = new PathFigure();
                    geometry.Figures.Clear();
                    
                    figure.IsFilled = false;
                    figure.IsClosed = false;

                    PointCollection polys = new PointCollection();
                    // At zoom 14 and above, each received point gets a canvas Ellipse as well as a
                    // drawn circle. Below 14, only the line is drawn.
                    if (m_mapRender.Zoom >= 14)
                    {
                        foreach (var tempPoint in PointsReceave)
                        {
                            TilePointInt result = mapRender.GeoToPoint(tempPoint.Latitude, tempPoint.Longitude);
                            // Keeps the unshifted screen position for the drawn circle. result is
                            // shifted below for the canvas element and the line.
                            TilePointInt ellLast = new TilePointInt
                            {
                                X = result.X,
                                Y = result.Y,
                                IsDefined = result.IsDefined
                            };
                            // Between BeforMouseMove and AfterMouseMove, canvas markers are
                            // neither created nor moved. Only the drawn circles and the line
                            // follow the map.
                            if (!mouseMove)
                            {
                                string nameEllipse = $"Ellipse{tempPoint.Name}";
                                Ellipse el = Contains(nameEllipse);
                                if (el == null)
                                {
                                    Ellipse ellipse = new Ellipse();

                                    ellipse.Name = nameEllipse;
                                    // The tooltip shows the point number and the minutes, seconds
                                    // and hundredths at the moment the element is created.
                                    ellipse.ToolTip = "Point №" + tempPoint.Name + Environment.NewLine + DateTimeEx.Now.ToString("mm:ss.ff");
                                    ellipse.Stroke = new SolidColorBrush(Color.FromArgb(100, 0, 0, 255));

                                    // The neighbour is the previous point for the last one, the
                                    // point itself for the first, and the next point otherwise.
                                    // Example with 3 points: point 0 compares with itself, shares
                                    // its latitude and moves only 5 px up; point 1 compares with
                                    // point 2, and point 2 with point 1.
                                    PointReceive vs = PointsReceave.Count == i + 1 ? PointsReceave[i - 1] : PointsReceave[i == 0 ? 0 : i + 1];
                                    if (tempPoint.Latitude == vs.Latitude)
                                    {
                                        result.Y -= 5;
                                    }
                                    else if (tempPoint.Longitude == vs.Longitude)
                                    {
                                        result.X -= 5;
                                    }
                                    else
                                    {
                                        result.X -= 5;
                                        result.Y -= 5;
                                    }

                                    // Event points become white and 12 px, tagged "Event" so that
                                    // GetPointAnim can restore this style later.
                                    if (tempPoint.HasEvent)
                                    {
                                        ellipse.Tag = "Event";
                                        ellipse.Width = 12;
                                        ellipse.Height = 12;

                                        ellipse.Fill = Brushes.White;
                                    }
                                    else
                                    {
                                        ellipse.Width = 10;
                                        ellipse.Height = 10;
                                        ellipse.Fill = Brushes.DarkOrange;
                                    }

                                    Canvas.SetTop(ellipse, result.Y);
                                    Canvas.SetLeft(ellipse, result.X);

                                    // New markers go after all existing children.
                                    // SelectPointsOnMap and ClearPointsReceave rely on this when
                                    // they cut the collection from the first "Ellipse" child
                                    // onward.
                                    root.Children.Add(ellipse);

                                    //Устанавливаем видимым
                                    ellipse.Visibility = Visibility.Visible;
                                }
                                else
                                {
                                    // An existing marker is moved on every frame with the same
                                    // offset rule, because the screen position changes with pan
                                    // and zoom. The selected one also gets a 12 px size and a
                                    // thicker orange stroke.
                                    PointReceive vs = PointsReceave.Count == i + 1 ? PointsReceave[i - 1] : PointsReceave[i == 0 ? 0 : i + 1];
                                    if (tempPoint.Latitude == vs.Latitude)
                                    {
                                        result.Y -= 5;
                                    }
                                    else if (tempPoint.Longitude == vs.Longitude)
                                    {
                                        result.X -= 5;
                                    }
                                    else
                                    {
                                        result.X -= 5;
                                        result.Y -= 5;
                                    }
                                    Canvas.SetTop(el, result.Y);
                                    Canvas.SetLeft(el, result.X);
                                    if (IndexSelectPoint == i)
                                    {
                                        el.Width = 12;
                                        el.Height = 12;
                                        el.Stroke = new SolidColorBrush(Color.FromArgb(255, 196, 127, 3));
                                        el.StrokeThickness = 2;
                                    }
                                    el.Visibility = Visibility.Visible;
                                }
                            }


                            // Circles are frozen once built, which is why Edit leaves them alone.
                            // Event points get radius 5 and a white fill, the rest radius 4.2 and
                            // a dark orange fill.
                            EllipseGeometry geom = new EllipseGeometry();
                            geom.Center = new Point(ellLast.X, ellLast.Y);

                            if (tempPoint.HasEvent)
                            {
                                geom.RadiusX = 5;
                                geom.RadiusY = 5;
                                geom.Freeze();
                                ellipes.Add(geom);
                                if (geom != PathGeometry.Empty) drawingContext.DrawGeometry(Brushes.White, m_zoomPen, geom);
                            }
                            else
                            {
                                geom.RadiusX = 4.2;
                                geom.RadiusY = 4.2;
                                geom.Freeze();
                                ellipes.Add(geom);
                                if (geom != PathGeometry.Empty) drawingContext.DrawGeometry(Brushes.DarkOrange, m_zoomPen, geom);
                            }

                            // The line vertex uses the shifted position. During a mouse move no
                            // shift is applied, so the line then runs through the projected points
                            // themselves.
                            polys.Add(new Point(result.X, result.Y));

                            i++;
                        }
                    }
                    else
                    {
                        // Below zoom 14, only line vertices are collected, with no offset.
                        foreach (var tempPoint in PointsReceave)
                        {
                            TilePointInt result = mapRender.GeoToPoint(tempPoint.Latitude, tempPoint.Longitude);
                            polys.Add(new Point(result.X, result.Y));
                        }
                        // Clearing the canvas also removes the pulse bubble, which is added back
                        // by AddPointsReceave; the animation marker is put back at once after the
                        // first Start.
                        root.Children.Clear();
                        if (firstStart && ellipseByAnim.Parent == null) root.Children.Add(ellipseByAnim);
                    }

                    //Main line Path
                    figure.StartPoint = polys.First();
                    // The first point was used as StartPoint, so it is removed and the polyline
                    // holds the remaining points.
                    polys.Remove(polys.First());
                    figure.Segments.Clear();
                    figure.Segments.Add(new PolyLineSegment
                    {
                        Points = polys
                    });

                    geometry.Figures.Add(figure);
                    // This geometry is new on every frame and is never changed after this point,
                    // so it is frozen before drawing.
                    if(geometry.CanFreeze) geometry.Freeze();
                    // The track is drawn with the dark green 5 px pen.
                    if (geometry != PathGeometry.Empty) drawingContext.DrawGeometry(Brushes.Transparent, m_redPen, geometry);
                }
            }
        }

        /// <summary>
        /// Вставка точки маршрута
        /// </summary>
        /// <param name="point"></param>
        /// <param name="insertPosition"></param>
        public void InsertPoint(GeoPoint point, int insertPosition)
        {
            // List.Insert accepts positions 0 through Count and throws outside that range.
            // Example: with 3 points, position 3 appends.
            temp_point.Clear();
            m_points.Insert(insertPosition, point);
            editMode = true;
        }
        /// <summary>
        /// Поиск элемента на карте
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Ellipse Find(string name)
        {
            // Linear scan over the canvas's Ellipse children. It returns the first with a matching
            // name, or null.
            foreach (Ellipse el in root.Children.OfType<Ellipse>())
            {
                if (el.Name == name)
                    return el;
            }
            return null;
        }

        /// <summary>
        /// Поиск элемента на карте
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private Ellipse Contains(string name)
        {
            // Same scan as Find. Draw uses it to tell whether a point's marker already exists.
            foreach (Ellipse el in root.Children.OfType<Ellipse>())
            {
                if (el.Name == name)
                    return el;
            }
            return null;
        }

        /// <summary>
        /// Получить имя
        /// </summary>
        /// <returns></returns>
        public virtual string GetName()
        {
            // Returns the fixed text "None". The method is virtual, so a derived type may supply
            // its own name.
            return "None";
        }

        private BitmapSource createBitmap()
        {
            // Draws a small red dot with the 5 px pen, centred at (2, 2), into a 5 x 5 bitmap.
            DrawingVisual drawVis = new DrawingVisual();
            DrawingContext ctx = drawVis.RenderOpen();
            ctx.DrawEllipse(Brushes.Red, m_redPen, new System.Windows.Point(2, 2), 1, 1);
            ctx.Close();

            // The DPI is read through reflection from non-public static properties of
            // SystemParameters. If either property is not found, GetProperty returns null and the
            // GetValue call throws.
            System.Reflection.PropertyInfo dpiXProperty = typeof(SystemParameters).GetProperty("DpiX", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            System.Reflection.PropertyInfo dpiYProperty = typeof(SystemParameters).GetProperty("Dpi", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            int dpiX = (int)dpiXProperty.GetValue(null, null);
            int dpiY = (int)dpiYProperty.GetValue(null, null);
            RenderTargetBitmap rtb = new RenderTargetBitmap(5, 5, dpiX, dpiY, PixelFormats.Pbgra32);
            rtb.Render(drawVis);
            // Freezing makes the bitmap read-only and usable outside the thread that created it.
            rtb.Freeze();
            return rtb;
        }

        /// <summary>
        /// Начало движения курсором
        /// </summary>
        /// <param name="geoPoint"></param>
        public void BeforMouseMove(GeoPoint geoPoint)
        {
            // Hides every per-point marker and sets mouseMove, so Draw neither shows nor moves
            // them while the map is dragged.
            if (root != null)
            {
                mouseMove = true;

                foreach (Ellipse el in root.Children.OfType<Ellipse>())
                {
                    if (el.Name.StartsWith("Ellipse"))
                        el.Visibility = Visibility.Hidden;
                }
                // The region start is filled only while it still equals (0, 0), so later moves
                // keep the first recorded position.
                if (startPointMoveRegion.Latitude == 0 && startPointMoveRegion.Longitude == 0)
                {
                    startPointMoveRegion.Latitude = geoPoint.Latitude;
                    startPointMoveRegion.Longitude = geoPoint.Longitude;
                }
            }
        }

        /// <summary>
        /// Конец движения курсором
        /// </summary>
        /// <param name="geoPoint"></param>
        public void AfterMouseMove(GeoPoint geoPoint)
        {
            // Acts only after a BeforMouseMove. Invalidate is called on the captured render
            // object, and the next Draw, with mouseMove false, shows and repositions the markers
            // again.
            if (mouseMove)
            {
                mouseMove = false;
                m_mapRender.Invalidate();
            }
        }

        /// <summary>
        /// Добавить круг в объект отображения
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="index"></param>
        public void AddPointEllipsToRoot(double x, double y, int index)
        {
            // Looks for a canvas Ellipse named "Point".
            Ellipse v = null;
            foreach (Ellipse el in root.Children.OfType<Ellipse>())
            {
                if (el.Name == "Point")
                {
                    v = el;
                    break;
                }
            }

            // The neighbour is the previous sent point for the last index and the next one
            // otherwise. Unlike Draw, index 0 compares with point 1. This needs at least two sent
            // points and an index within the list.
            GeoPoint sec = PointsSend.Count() - 1 == index
                ? PointsSend[index - 1]
                : PointsSend[index + 1];

            GeoPoint morePoint = PointsSend[index];

            // Same offset rule as Draw, applied to the local x and y: a shared latitude subtracts
            // 5 from y, a shared longitude subtracts 5 from x, and otherwise both.
            if (morePoint.Latitude == sec.Latitude)
            {
                y -= 5;
            }
            else if (morePoint.Longitude == sec.Longitude)
            {
                x -= 5;
            }
            else
            {
                x -= 5;
                y -= 5;
            }
        }

        /// <summary>
        /// Отрисовка элементов для смещения
        /// </summary>
        /// <returns></returns>
        public double[] GetScale()
        {
            // Returns [X, Y] of the last pan offset. Both are 0 until SetPositionCanvas runs.
            return new double[] { panOffsetX, panOffsetY };
        }

        /// <summary>
        /// Сместить объект на карту
        /// </summary>
        /// <param name="start"></param>
        /// <param name="finish"></param>
        public void SetPositionCanvas(Point start, Point finish)
        {
            // Example: start (100, 50) and finish (80, 70) give an offset of (20, -20).
            panOffsetX = start.X - finish.X;
            panOffsetY = start.Y - finish.Y;

            var t = root.Children.Count;
        }

        /// <summary>
        /// Выход из карты
        /// </summary>
        public void Exit()
        {
            // Resets the session data so the next map starts empty. select, IndexSelectPoint,
            // DrawPoints and the edit flags are not reset here.
            PointsSend.Clear();
            PointsReceave.Clear();
            figurePoints.Clear();

            m_points.Clear();
            m_fugires.Clear();
            geometry.Clear();
            // Detaching the marker and resetting firstStart lets the next Start add it to whatever
            // canvas the next Draw captures.
            if (root != null) root.Children.Remove(ellipseByAnim);
            firstStart = false;
            // With root and the render object cleared, the next Draw stores its own arguments
            // again.
            root = null;
            m_mapRender = null;
            temp_point.Clear();
            // figure is replaced with an empty one here. Draw uses it
            // whenever m_points has two or more points.
            figure = new PathFigure();
        }

        #endregion
    }
}
