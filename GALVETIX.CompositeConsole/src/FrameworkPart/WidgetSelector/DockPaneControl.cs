/*
 * A content control that can sit pinned in a SlidePaneControl or float in its own CustomWindow,
 * switched by IsDocked. Setting IsDocked to false moves the control into a new owned window and
 * unpins the pane. Setting it back to true, or leaving application edit mode, returns the control
 * to the pane and closes the window. Closing the floating window turns edit mode off.
 * m_initialRelativeContainer and m_targetWindow record the pane and the window between these
 * steps.
 */
using System;
using System.Linq;
using System.Windows;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.AppFramework.UICore;
using System.Windows.Controls;
using GALVETIX.Controls;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;

namespace GALVETIX.CompositeConsole.FrameworkPart.WidgetSelector
{
    public class DockPaneControl : ContentControl, ISavedParametersContent
    {
        public static readonly DependencyProperty IsDockedProperty = 
                                                    DependencyProperty.Register("IsDocked", typeof (bool), typeof (DockPaneControl), new PropertyMetadata(true, IsDockedChanged));

        #region Variables
        /// <summary>
        /// Pane the control was undocked from; null while docked, and returnToDefaultState clears
        /// it after re-docking.
        /// </summary>
        private SlidePaneControl m_initialRelativeContainer;
        private Window m_targetWindow;
        #endregion

        #region Constructors
        public DockPaneControl()
        {
            // Leaving edit mode anywhere in the application re-docks the control through
            // Instance_AppEditModeChangedEvent.
            DesktopManager.Manager.AppEditModeChangedEvent += Instance_AppEditModeChangedEvent;
            if (DesktopManager.Manager.IsAppEditMode) showPane(); 
        }
        #endregion

        #region  CLR Properties
        public bool IsDocked
        {
            get { return (bool) (GetValue(IsDockedProperty)); }
            set { SetValue(IsDockedProperty, value); }
        }

        private static void IsDockedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // here e.NewValue contains the value of the property which was changed
            DockPaneControl dockedControl = d as DockPaneControl;
            if (dockedControl == null) return;

            if ((bool) e.NewValue)
            {
                // Unsubscribing before re-docking keeps the window's Closed event from switching
                // edit mode off when returnToDefaultState closes it.
                if(dockedControl.m_targetWindow!=null)
                    dockedControl.m_targetWindow.Closed -= dockedControl.Wnd_Closed;

                dockedControl.showPane();
                dockedControl.returnToDefaultState();
            }
            else
            {
                dockedControl.m_initialRelativeContainer = dockedControl.EnumerateParents().OfType<SlidePaneControl>().FirstOrDefault();
                // Undocking needs a SlidePaneControl ancestor; without one the property becomes
                // false but nothing moves.
                if (dockedControl.m_initialRelativeContainer == null) return;

                var wnd = new CustomWindow();
                wnd.SetBinding(Window.TitleProperty, new Properties.Bindings.txt_Toolbox().ProvideBinding());

                wnd.MinHeight = 600;
                wnd.MinWidth = 250;
                wnd.Width = 280;
                wnd.MaxWidth = 340;
                wnd.SizeToContent = SizeToContent.Manual;
                var initialCWnd = Window.GetWindow(dockedControl.m_initialRelativeContainer);
                // Height follows the owner window, e.g. an owner 900 high gives 800; with no owner
                // window it is 500.
                wnd.Height = initialCWnd != null ? (initialCWnd.ActualHeight - 100) : 500;

                wnd.Content = dockedControl;

                dockedControl.hidePane();
                wnd.Owner = Window.GetWindow(dockedControl.m_initialRelativeContainer);
                wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                dockedControl.m_targetWindow = wnd;
                wnd.Closed += dockedControl.Wnd_Closed;
                wnd.Show();
            }
        }

        private void Instance_AppEditModeChangedEvent()
        {
            if(!DesktopManager.Manager.IsAppEditMode)
                returnToDefaultState();
        }

        private void Wnd_Closed(object sender, EventArgs e)
        {
            // Closing the floating window by hand ends edit mode, which in turn runs
            // Instance_AppEditModeChangedEvent.
            if(DesktopManager.Manager.IsAppEditMode)
                DesktopManager.Manager.IsAppEditMode = false;
        }

        private void showPane()
        {
            if (m_initialRelativeContainer == null) return;

            m_initialRelativeContainer.IsPanePinned = true;
        }

        private void hidePane()
        {
            // Unlike showPane this has no null check; it is only called after IsDockedChanged has
            // found the pane.
            m_initialRelativeContainer.IsPanePinned = false;
        }

        private void returnToDefaultState()
        {
            // Does nothing unless the control is actually floating, i.e. both the pane and the
            // window are recorded.
            if (m_initialRelativeContainer != null && m_targetWindow != null) 
            {
                // Clearing PaneContent first makes the following assignment an actual change, so
                // the pane takes the control back.
                m_initialRelativeContainer.PaneContent = null;
                m_initialRelativeContainer.PaneContent = this;
                m_initialRelativeContainer.IsPanePinned = true;
                // The control is detached from the window before Close so it can live in the pane.
                m_targetWindow.Content = null;
                m_targetWindow.Close();
                
                // Fields are cleared before IsDocked is set, so the IsDockedChanged that follows
                // finds no window or pane and does nothing more.
                m_targetWindow = null;
                m_initialRelativeContainer = null;
                IsDocked = true;
            }
        }
        #endregion

        /// <summary>
        /// Fixed kind reported to ISavedParametersContent.
        /// </summary>
        public ControlType ControlType
        {
            get { return ControlType.DockPane; }
        }
    }
}
