/*
 * Base class for map mouse actions. It gives every mouse callback an empty default and wraps the
 * left and right buttons in a click filter. Down handlers record the press position relative to
 * InputElement and then call the protected down hook. Up handlers call the up hook only if the
 * pointer moved at most c_clickTolerance since that press, so drags are not treated as clicks.
 * Both are skipped while IsActive is false. Init must run first so positions are measured against
 * the right element. Setters raise PropertyChanged only on a real change, and helpers toggle map
 * panning and swap the cursor.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Map.Wpf;
using GALVETIX.Map.Wpf.Engine;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{
    public abstract class MouseAction : IMouseAction, INotifyPropertyChanged
    {
        #region Protected fields

        /// <summary>
        /// Maximum distance between press and release, in the units returned by GetPosition, for a
        /// release to still count as a click.
        /// </summary>
        public const double c_clickTolerance = 5;

        /// <summary>
        /// Assigned by Init and used as the reference element for every GetPosition call in the
        /// click filter.
        /// </summary>
        protected UIElement InputElement;

        #endregion

        #region Private fields

        /// <summary>
        /// Set on each press and never cleared, so a later release is compared with the most recent
        /// press of that button.
        /// </summary>
        private Point? m_leftClickStartPoint;
        private Point? m_rightClickStartPoint;

        private bool m_isActive = true;

        private bool m_hasPrivCursor;
        private Cursor m_privCursor;

        private bool m_isError;
        private string m_errorTitle;
        private string m_errorMessage;

        #endregion

        #region Public properties

        /// <summary>
        /// The lowest possible value is used unless a subclass overrides it.
        /// </summary>
        public virtual int Priority { get; } = Int32.MinValue;

        public virtual MouseEvents InterestedIn { get; }

        /// <summary>
        /// The setter returns early on an equal value, so listeners see PropertyChanged only when
        /// the state actually flips.
        /// </summary>
        public virtual bool IsActive
        {
            get => m_isActive;
            protected set
            {
                if (value == m_isActive)
                {
                    return;
                }

                m_isActive = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// EditModeTitle and EditModeMessage are plain auto-properties and raise no change
        /// notification.
        /// </summary>
        public virtual string EditModeTitle { get; set; }

        public virtual string EditModeMessage { get; set; }

        /// <summary>
        /// IsError, ErrorTitle and ErrorMessage share one pattern: store the value and notify only
        /// when it differs from the current one.
        /// </summary>
        public virtual bool IsError
        {
            get => m_isError;
            set
            {
                if (m_isError != value)
                {
                    m_isError = value;
                    OnPropertyChanged();
                }
            }
        }
        public virtual string ErrorTitle
        {
            get => m_errorTitle;
            set
            {
                if (m_errorTitle != value)
                {
                    m_errorTitle = value;
                    OnPropertyChanged();
                }
            }
        }

        public virtual string ErrorMessage
        {
            get => m_errorMessage;
            set
            {
                if (m_errorMessage != value)
                {
                    m_errorMessage = value;
                    OnPropertyChanged();
                }
            }
        }

        public virtual ICommand ApplyCmd { get; }

        public virtual ICommand CancelCmd { get; }

        #endregion

        #region Events

        public virtual event EventHandler Finished;

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Protected methods

        protected virtual void OnFinished(EventArgs args)
        {
            Finished?.Invoke(this, args);
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Public methods

        public virtual void Init(UIElement inputElement)
        {
            InputElement = inputElement;
        }

        public virtual void Cancel()
        {
            // The cancel command runs only if a subclass supplies one and it reports CanExecute
            // for a null parameter.
            if (CancelCmd != null && CancelCmd.CanExecute(null))
            {
                CancelCmd.Execute(null);
            }
        }

        protected virtual Task OnMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            return Task.CompletedTask;
        }

        public virtual void MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            m_leftClickStartPoint = e.GetPosition(InputElement);
            // The returned Task is not awaited, so this method returns once the hook reaches its
            // first await.
            OnMouseLeftButtonDown(sender, e);
        }

        protected virtual Task OnMouseLeftButtonUp(object sender, MouseButtonEventArgs r)
        {
            return Task.CompletedTask;
        }

        public virtual void MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var endPoint = e.GetPosition(InputElement);

            // With no recorded press, the release goes straight to the hook.
            if (m_leftClickStartPoint != null)
            {
                // Example: a press at (10, 10) and release at (13, 14) gives length 5, which is
                // not over 5, so the hook runs. A release at (14, 14) gives about 5.66, so it is
                // ignored.
                var vector = Point.Subtract(m_leftClickStartPoint.Value, endPoint);

                if (vector.Length > c_clickTolerance)
                {
                    return;
                }
            }

            OnMouseLeftButtonUp(sender, e);
        }

        public virtual void MouseMiddleButtonDown(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseMiddleButtonUp(object sender, MouseButtonEventArgs e)
        {
        }

        protected virtual Task OnMouseRightButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
        {
            return Task.CompletedTask;
        }

        public virtual void MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            m_rightClickStartPoint = e.GetPosition(InputElement);
            OnMouseRightButtonDown(sender, e);
        }

        protected virtual Task OnMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            return Task.CompletedTask;
        }

        public virtual void MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var endPoint = e.GetPosition(InputElement);

            if (m_rightClickStartPoint != null)
            {
                // Same tolerance test as the left button, using the right-press position.
                var vector = Point.Subtract(m_rightClickStartPoint.Value, endPoint);

                if (vector.Length > c_clickTolerance)
                {
                    return;
                }
            }

            OnMouseRightButtonUp(sender, e);
        }

        public virtual void MouseXButton1Down(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseXButton1Up(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseXButton2Down(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseXButton2Up(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
        }

        public virtual void MouseWheel(object sender, MouseWheelEventArgs e)
        {
        }

        public virtual void MouseMove(object sender, MouseEventArgs e)
        {
        }
        #endregion


        #region Protected methods

        /// <summary>
        /// Sets the panning flag and the move mode together so the map control sees a consistent
        /// state.
        /// </summary>
        protected static void IsMapMoveEnabled(bool value, MapControl mapControl)
        {
            mapControl.AllowMouseToMoveMap = value;
            mapControl.m_moveMode = value ? MapControl.MouseMoveMode.Move : MapControl.MouseMoveMode.None;
        }

        /// <summary>
        /// The current cursor is saved only on the first call, so repeated calls never overwrite
        /// the saved cursor with Hand.
        /// </summary>
        protected void SetHandCursor(MapControl mapControl)
        {
            if (!m_hasPrivCursor)
            {
                m_privCursor = mapControl.Cursor;
                m_hasPrivCursor = true;
                mapControl.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Restores the saved cursor and resets the flag. It is a no-op when SetHandCursor has not
        /// stored one.
        /// </summary>
        protected void ClearHandCursor(MapControl mapControl)
        {
            if (m_hasPrivCursor)
            {
                mapControl.Cursor = m_privCursor;
                m_privCursor = null;
                m_hasPrivCursor = false;
            }
        }

        #endregion
    }
}
