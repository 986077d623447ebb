/*
 * Shared base for mouse actions that edit a map region: it holds the region under edit, exposes
 * Apply and Cancel commands and reports the outcome through the Canceled, Applied and Finished
 * events. Assigning MapRegion puts the region into edit mode, drops it from the renderer's
 * selection and makes IsActive follow whether a region is set. Apply awaits the caller's onApply
 * callback with a token that Cancel can trigger. Only after the callback completes does it leave
 * edit mode, clear the region and restore map panning. Cancel stops a pending apply, reverts the
 * region through CancelEdit and does the same cleanup.
 */
using GALVETIX.Common.WPF.Framework.Commands.AsyncCommand;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf;
using GALVETIX.Watch.Objects.Commands.MonitoringMap;
using GALVETIX.Watch.WidgetFactory.Properties;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MapObjects.Regions;
using GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.Render;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Object = System.Object;

namespace GALVETIX.Watch.WidgetFactory.Widgets.MapView.Engine.MouseActions
{

    public abstract class EditRegionMouseAction<TDataObject, TMapObject> : MouseAction
        where TDataObject : class, IRegion
        where TMapObject : MapRegion<TDataObject>
    {
        protected readonly MapControl m_mapControl;
        private readonly RegionRenderer<IRegion> m_renderer;
        private readonly Func<MapRegion<TDataObject>, CancellationToken, Task> m_onApply;
        private readonly Func<MapRegion<TDataObject>, bool> m_canApply;
        private CancellationTokenSource m_applyCancellationTokenSource;

        private TMapObject m_mapRegion;
        public TMapObject MapRegion
        {
            get { return m_mapRegion; }
            // Setting null does not take the previous region out of edit mode, so callers set
            // IsInEditMode themselves, as Apply does before clearing.
            set
            {
                m_mapRegion = value;
                if (m_mapRegion != null)
                {
                    m_mapRegion.IsInEditMode = true;
                    // The edited region is deselected in the renderer only when it is the selected
                    // one, so any other selection stays.
                    if (m_renderer.Selected == m_mapRegion)
                    {
                        m_renderer.Selected = null;
                    }
                }

                IsActive = m_mapRegion != null;
            }
        }

        public virtual event EventHandler Canceled;

        protected virtual void OnCanceled(EventArgs args)
        {
            Canceled?.Invoke(this, args);
        }

        public virtual event EventHandler Applied;

        protected virtual void OnApplied(EventArgs args)
        {
            Applied?.Invoke(this, args);
        }

        #region ApplyCmd

        public override ICommand ApplyCmd { get; }

        /// <summary>
        /// Apply is enabled only when a region is set, the optional canApply predicate accepts it
        /// (null counts as accepted) and the region's data reports itself valid.
        /// </summary>
        bool CanApplyCmd(object o) => MapRegion != null && (m_canApply == null || m_canApply(MapRegion)) && MapRegion.Object.IsValid();

        async Task<Object> OnApplyCmd(Object o, CancellationToken cancellationToken)
        {
            // A new source is created for each apply and kept in a field, so Cancel can stop this
            // call while onApply is still running.
            var cts = new CancellationTokenSource();
            m_applyCancellationTokenSource = cts;
            try
            {
                await m_onApply(MapRegion, cts.Token);
                // If Cancel ran during the await, it has already reverted and cleared the region,
                // so nothing more is touched here.
                if (cts.IsCancellationRequested)
                {
                    return null;
                }
                cts.Dispose();
                m_applyCancellationTokenSource = null;
                MapRegion.IsInEditMode = false;
                MapRegion = null;
                IsMapMoveEnabled(true, m_mapControl);
                OnApplied(EventArgs.Empty);
                OnFinished(EventArgs.Empty);
            }
            catch (OperationCanceledException) when (cts.IsCancellationRequested)
            {
                return null;
            }
            catch (Exception ex)
            {
                IsError = true;
                ErrorTitle = Resources.Error2;
                ErrorMessage = ex.ToString();
            }

            return Task.FromResult<Object>(null);
        }

        #endregion ApplyCmd

        #region CancelCmd
        public override ICommand CancelCmd { get; }

        bool CanCancelCmd(object obj) => IsActive;

        Task<Object> OnCancelCmd(object obj, CancellationToken cancellationToken)
        {
            // A pending apply is cancelled first, so its completion sees the cancellation and
            // skips its own cleanup.
            if (m_applyCancellationTokenSource != null && !m_applyCancellationTokenSource.IsCancellationRequested)
            {
                m_applyCancellationTokenSource.Cancel();
                m_applyCancellationTokenSource.Dispose();
                m_applyCancellationTokenSource = null;
            }
            // MapRegion is set here because CanCancelCmd allows the command only while IsActive,
            // which the setter ties to a non-null region.
            MapRegion.CancelEdit();
            MapRegion = null;
            IsMapMoveEnabled(true, m_mapControl);
            OnCanceled(EventArgs.Empty);
            OnFinished(EventArgs.Empty);
            return Task.FromResult<Object>(null);
        }
        #endregion CancelCmd

        public EditRegionMouseAction(
            RegionRenderer<IRegion> renderer,
            MapControl mapControl,
            Func<MapRegion<TDataObject>, CancellationToken, Task> onApply,
            Func<MapRegion<TDataObject>, bool> canApply)
        {
            m_renderer = renderer;
            m_mapControl = mapControl;
            m_onApply = onApply;
            m_canApply = canApply;
            ApplyCmd = new AsyncCommand<Object>(OnApplyCmd, CanApplyCmd);
            CancelCmd = new AsyncCommand<Object>(OnCancelCmd, CanCancelCmd);
        }
    }
}
