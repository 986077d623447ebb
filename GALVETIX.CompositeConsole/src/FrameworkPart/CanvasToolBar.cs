/*
 * A toolbar control that points its layout and delete commands at the desktop selected in its
 * enclosing MainCustomWindow. On Loaded it takes that desktop's IConservableWidgetContainer and
 * ICommandsHolder and stores them in the two target dependency properties. It then follows later
 * desktop switches through DesktopSelectedEvent. The target property callbacks derive
 * IsConservableContainer and IsCanvasContainer, and the latter, together with the last widget
 * reported by IDroppingHelper.WgtInEditModeEvent, decides IsDeleteEnabled. Save and Load act on
 * the conservable container, Save All on the whole application, and Delete removes the selected
 * widgets. The target's commands are relocalized whenever the target or the culture changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common;
using GALVETIX.AppFramework.UICore;
using GALVETIX.Common.WPF.Interfaces;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.AppFramework.UICore.Helpers;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class CanvasToolBar : Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Derived flag: targetConservableContainerChanged sets it to true exactly when
        /// TargetConservableContainer is non-null.
        /// </summary>
        public static DependencyProperty IsConservableContainerProperty =
                                         DependencyProperty.Register("IsConservableContainer", typeof(bool), typeof(CanvasToolBar), new PropertyMetadata(false));

        public static DependencyProperty IsCanvasContainerProperty =
                                         DependencyProperty.Register("IsCanvasContainer", typeof(bool), typeof(CanvasToolBar), new PropertyMetadata(false));

        /// <summary>
        /// Set from the selected desktop in findTargetContainer and Panel_DesktopSelectedEvent; its
        /// callback keeps IsConservableContainer in step.
        /// </summary>
        public static DependencyProperty TargetConservableContainerProperty =
                                         DependencyProperty.Register("TargetConservableContainer", typeof(IConservableWidgetContainer), typeof(CanvasToolBar), new PropertyMetadata(targetConservableContainerChanged));

        /// <summary>
        /// Set alongside TargetConservableContainer; its callback updates IsCanvasContainer and
        /// localizes the holder's commands.
        /// </summary>
        public static DependencyProperty TargetContainerProperty =
                                         DependencyProperty.Register("TargetContainer", typeof(ICommandsHolder), typeof(CanvasToolBar), new PropertyMetadata(targetContainerChanged));
        /// <summary>
        /// Plain field rather than a dependency property, so changes reach bindings only through
        /// the PropertyChanged raised in IsDeleteEnabled.
        /// </summary>
        private bool m_IsDeleteEnabled;
        /// <summary>
        /// Last widget reported by IDroppingHelper.WgtInEditModeEvent; only read by
        /// changeDeleteButtonState.
        /// </summary>
        private IDropping m_selectedWidget;
        public CanvasToolBar()
        {
            Loaded += CanvasToolBar_Loaded;
            // Removing the static event handler on Unloaded stops edit-mode notifications from
            // reaching a toolbar that is off screen; findTargetContainer subscribes again on the
            // next Loaded.
            Unloaded += (s, e) => IDroppingHelper.WgtInEditModeEvent -= IDroppingHelper_WgtInEditModeEvent;
            // Save and Load share canExecuteConserveCommand, which returns true, so both stay
            // enabled even without a target; saveLayout and loadLayout then do nothing when
            // TargetConservableContainer is null.
            SaveLayoutCommand = new DelegateCommand(saveLayout, canExecuteConserveCommand);
            SaveAllLayoutCommand = new DelegateCommand(saveAllLayout);
            LoadLayoutCommand = new DelegateCommand(loadLayout, canExecuteConserveCommand);

            DeleteWidgetCommand = new DelegateCommand(ExecuteDeleteWidgetCommand, CanExecuteDeleteWidgetsCommand);
            // On a culture switch the current target's command captions are localized again, the
            // same step targetContainerChanged runs for a new target.
            Base.CultureChanged += cultureChanged;
            
        }
        private void cultureChanged(object sender, EventArgs e)
        {
            // The brace-less if guards the whole foreach, so a missing target or a null Commands
            // list skips localization.
            if(TargetContainer?.Commands != null)
            foreach (GALVETIX.Common.WPF.ViewModel.ActionInfo info in TargetContainer.Commands)
            {
                info.Localize();
            }
        }

            #region CLR Properties
        public bool IsConservableContainer
        {
            get { return (bool)GetValue(IsConservableContainerProperty); }
            set { SetValue(IsConservableContainerProperty, value); }
        }

        public bool IsCanvasContainer
        {
            get { return (bool)GetValue(IsCanvasContainerProperty); }
            set
            {
                // Only assignments made through this setter refresh IsDeleteEnabled; SetValue
                // called directly or from a binding skips the CLR wrapper, as usual in WPF.
                SetValue(IsCanvasContainerProperty, value);
                changeDeleteButtonState();
            }
        }

        private static void targetConservableContainerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            CanvasToolBar cToolBar = d as CanvasToolBar;
            if (cToolBar == null) return;

            // Because the flag is written here, bindings to IsConservableContainer see false as
            // soon as the container is cleared, for example when no desktop is selected.
            cToolBar.IsConservableContainer = e.NewValue != null;
        }

        public IConservableWidgetContainer TargetConservableContainer
        {
            get { return (IConservableWidgetContainer)GetValue(TargetConservableContainerProperty); }
            set { SetValue(TargetConservableContainerProperty, value); }
        }

        private static void targetContainerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var canvasToolbar = d as CanvasToolBar;
            // The check reads the new TargetContainer, so a null target or one whose Commands is
            // null changes nothing and IsCanvasContainer keeps its previous value.
            if (canvasToolbar?.TargetContainer?.Commands != null)
            {
                canvasToolbar.IsCanvasContainer = e.NewValue != null;
                // A ConfigurableSplitContainer counts as a target but never as a canvas, so it
                // overrides the true set just above and Delete then depends on the edit-mode
                // widget alone.
                if (canvasToolbar?.TargetContainer is ConfigurableSplitContainer)
                    canvasToolbar.IsCanvasContainer = false;

                foreach (GALVETIX.Common.WPF.ViewModel.ActionInfo info in canvasToolbar.TargetContainer.Commands)
                {
                    info.Localize();
                }
            }
        }

        public ICommandsHolder TargetContainer
        {
            get { return (ICommandsHolder)GetValue(TargetContainerProperty); }
            set { SetValue(TargetContainerProperty, value); }
        }

        public bool IsDeleteEnabled
        {
            get { return m_IsDeleteEnabled; }
            set
            {
                m_IsDeleteEnabled = value;
                OnPropertyChanged("IsDeleteEnabled");
            }
        }

        #endregion

        #region Save Layout Command

        public DelegateCommand SaveLayoutCommand { get; set; }
        public DelegateCommand SaveAllLayoutCommand { get; set; }
        public DelegateCommand LoadLayoutCommand { get; set; }
        public DelegateCommand DeleteWidgetCommand { get; set; }

        private void saveLayout(object arg)
        {
            TargetConservableContainer?.SaveLayout();
        }
        /// <summary>
        /// DateTime.MinValue lets the first Save All pass the throttle check in saveAllLayout.
        /// </summary>
        DateTime lastSaveLayoutTime = DateTime.MinValue;
        private void saveAllLayout(object arg)
        {
            // Calls within five seconds of the last accepted one are dropped, e.g. accepted at
            // t=0s, a call at t=3s sees 0 > 3-5 and returns, while one at t=6s runs and becomes
            // the new reference.
            if (lastSaveLayoutTime > DateTime.Now - TimeSpan.FromSeconds(5))
                return;

            lastSaveLayoutTime = DateTime.Now;
            ((CompositeConsoleApp)Application.Current).SaveLayout();
        }

        private void findTargetContainer()
        {
            // The nearest MainCustomWindow ancestor supplies the desktop panel; outside such a
            // window no targets are set, but the edit-mode subscription below is still made.
            var cWnd = this.EnumerateParents().OfType<MainCustomWindow>().FirstOrDefault();
            if (cWnd?.Panel != null)
            {
                var targetDesktop = cWnd.Panel.SelectedDesktop;
                TargetConservableContainer = targetDesktop?.GetRequiredContainer<IConservableWidgetContainer>();
                TargetContainer = targetDesktop?.GetRequiredContainer<ICommandsHolder>();

                // Removing before adding keeps a single subscription, since this method runs on
                // every Loaded and again after each loadLayout.
                cWnd.Panel.DesktopSelectedEvent -= Panel_DesktopSelectedEvent;
                cWnd.Panel.DesktopSelectedEvent += Panel_DesktopSelectedEvent;
            }

            // The widget last put into edit mode is remembered while the toolbar is loaded; only
            // a Widget enables Delete through it.
            IDroppingHelper.WgtInEditModeEvent -= IDroppingHelper_WgtInEditModeEvent;
            IDroppingHelper.WgtInEditModeEvent += IDroppingHelper_WgtInEditModeEvent;
        }

        /// <summary>
        /// A widget that is not a Widget, or null, still replaces the stored one, which can turn
        /// Delete off unless IsCanvasContainer is true.
        /// </summary>
        private void IDroppingHelper_WgtInEditModeEvent(IDropping widget)
        {
            m_selectedWidget = widget;
            changeDeleteButtonState();
        }

        /// <summary>
        /// A null desktop clears both targets, which in turn sets IsConservableContainer to false
        /// through its callback.
        /// </summary>
        private void Panel_DesktopSelectedEvent(Desktop desktop)
        {
            if (desktop == null)
            {
                TargetConservableContainer = null;
                TargetContainer = null;
                return;
            }
            TargetConservableContainer = desktop.GetRequiredContainer<IConservableWidgetContainer>();
            TargetContainer = desktop.GetRequiredContainer<ICommandsHolder>();
        }

        private void loadLayout(object arg)
        {
            // Without a conservable target, Load does nothing.
            if (TargetConservableContainer == null) return;

            TargetConservableContainer.LoadLayout();

            // Only a WidgetContainer exposes AllIncludedWidgets, so for other container types the
            // reloaded widgets are not forced visible and no edit state is tunnelled.
            var container = TargetConservableContainer as WidgetContainer;
            if (container != null)
            foreach (Widget widget in container.AllIncludedWidgets)
            {
                widget.IsShown = true;
            }

            // Run after loading so the target properties and the desktop and edit-mode
            // subscriptions are taken again from the selected desktop.
            findTargetContainer();

            // Pushes the application-wide edit mode down into the reloaded container so its
            // widgets match the current editing state.
            if(container!=null)
            container.TunnelEditModeState(DesktopManager.Manager.IsAppEditMode);            
        }

        private bool canExecuteConserveCommand(object obj)
        {
            return true;
        }

        private void ExecuteDeleteWidgetCommand(object arg)
        {
            DroppingPanelBase.DeleteSelectedWidgets();
        }

        private bool CanExecuteDeleteWidgetsCommand(object obj)
        {
            // Delete is allowed only in application edit mode and only while at least one widget
            // being edited is removable; this is separate from IsDeleteEnabled.
            return (Widget.CurrentEditingWidgets.Any(w => w.IsRemovable) && DesktopManager.Manager.IsAppEditMode);
        }

        #endregion

        #region Private Methods

        private void CanvasToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            findTargetContainer();
        }

        private void changeDeleteButtonState()
        {
            // True when the target is a canvas container or when the last edit-mode widget is a
            // Widget; any other IDropping, or none, leaves it to IsCanvasContainer.
            IsDeleteEnabled = (IsCanvasContainer || (m_selectedWidget as Widget) != null);
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
