/*
 * Builds the bookmark menus of MapRendererControl widgets and opens the bookmark editing window.
 * All widgets share bookmarks stored in the static MapRendererControl.BookmarkMenuItemsCollection.
 * FillBookMarksCollection turns each bookmark into three menu entries for one widget: a navigation
 * item, a delete child and a set-as-home child. Entries are matched by caption, and the home
 * bookmark is shown by giving its matching entries the home icon. CreateBookmarkWindow stores the
 * calling widget in m_mapWgt, which the SetBookmarkAsHome handler and the window-close handler use
 * later; the static constructor also reapplies icons to every widget when the theme changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Point = System.Drawing.Point;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Controls;
using GALVETIX.Map.Wpf.Infrastructure;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Map.Wpf.Properties.Bindings;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Map.Common.Geometric;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public static class BookmarkHelper
    {

        /// <summary>
        /// The last widget passed to CreateBookmarkWindow; it stays null until then, so
        /// SetBookmarkAsHome events are ignored before any window has been opened.
        /// </summary>
        private static MapRendererControl m_mapWgt;

        /// <summary>
        /// Runs once, before the class is first used; neither subscription is ever removed.
        /// </summary>
        static BookmarkHelper()
        {
            MapBookmarkControl.SetBookmarkAsHomeEvent += new MapBookmarkControl.SetBookmarkAsHomeDelegate(mapBookmarkControl_SetBookmarkAsHomeEvent);
            GlobalThemeHelper.Instance.ThemeChanged += Instance_ThemeChanged;
        }

        private static void Instance_ThemeChanged()
        {
            foreach (MapRendererControl item in MapRendererControl.MapWidgetControlCollection)
            {
                updateIcons(item);
            }
        }

        /// <summary>
        /// Fetches the icon images again from Images so that the menu items follow the current
        /// theme.
        /// </summary>
        private static void updateIcons(MapRendererControl wgt)
        {
            wgt.SaveBookmark.ImagePath = Images.GetAdd();
            wgt.DeleteAllBookmarks.ImagePath = Images.GetDelete();
            wgt.DeleteBookmark.ImagePath = Images.GetDelete();
            wgt.HomeBookmarkDelete.ImagePath = Images.GetDelete();
            if (wgt.HomeBookmark.ImagePath != null)
            {
                wgt.HomeBookmarkDelete.ImagePath = Images.GetHome();
            }
        }

        #region :Fill/Create Bookmark Menu Collection:

        /// <summary>
        /// New header items are created on every call, but BookmarkMenuItems is created only when
        /// it is null and is not cleared here, so bookmark entries are appended to whatever it
        /// already holds.
        /// </summary>
        public static void FillBookMarksCollection(MapRendererControl wgt)
        {
            if (wgt.BookmarkMenuItems == null)
            {
                wgt.BookmarkMenuItems = new System.Collections.ObjectModel.ObservableCollection<IMenuItemViewModel>();
            }
            wgt.SaveBookmark = new MenuItemViewModel(wgt.SaveBookmarkCommand);
            wgt.SaveBookmark.HierarchyType = MenuItemViewModel.HierarchyTypeEnum.Header;
            BindingOperations.SetBinding(wgt.SaveBookmark, MenuItemViewModel.HeaderProperty, new txtMap_BookmarkSave().ProvideBinding());
            wgt.SaveBookmark.ImagePath = Images.GetAdd();

            wgt.DeleteAllBookmarks = new MenuItemViewModel(deleteAllBookmarksCommand(wgt));
            BindingOperations.SetBinding(wgt.DeleteAllBookmarks, MenuItemViewModel.HeaderProperty, new txtMap_BookmarkDeleteAllBookmarks().ProvideBinding());
            wgt.DeleteAllBookmarks.ImagePath = Images.GetDelete();

            // The command of this submenu header does nothing; its CanExecute returns false while
            // the shared collection is empty, which disables the header.
            wgt.DeleteBookmark = new MenuItemViewModel(new DelegateCommand(__=>{}, canExecuteDeleteCommand));
            wgt.DeleteBookmark.HierarchyType = MenuItemViewModel.HierarchyTypeEnum.Header;
            BindingOperations.SetBinding(wgt.DeleteBookmark, MenuItemViewModel.HeaderProperty, new txtMap_BookmarkDeleteBookmark().ProvideBinding());
            wgt.DeleteBookmark.ImagePath = Images.GetDelete();

            wgt.HomeBookmarkDelete = new MenuItemViewModel(deleteHomeBookmarkCommand(wgt));
            wgt.HomeBookmarkDelete.ParentWidget = wgt;
            wgt.HomeBookmarkDelete.ImagePath = Images.GetDelete();
            BindingOperations.SetBinding(wgt.HomeBookmarkDelete, MenuItemViewModel.HeaderProperty, new txtMap_DeleteBookmarkHome().ProvideBinding());

            wgt.HomeBookmark = new MenuItemViewModel(new DelegateCommand(__ => { }, canExecuteDeleteCommand));
            wgt.HomeBookmark.HierarchyType = MenuItemViewModel.HierarchyTypeEnum.Header;
            BindingOperations.SetBinding(wgt.HomeBookmark, MenuItemViewModel.HeaderProperty, new txtMap_BookmarkHome().ProvideBinding());

            // When there are no bookmarks, the Delete and Home submenus get no children at all,
            // not even the Delete All or Delete Home entries.
            if (MapRendererControl.BookmarkMenuItemsCollection != null &&
                MapRendererControl.BookmarkMenuItemsCollection.Count > 0)
            {
                foreach (MapBookmark item in MapRendererControl.BookmarkMenuItemsCollection)
                {
                    // All three entries made for a bookmark carry its caption, and later code
                    // finds them by caption, so bookmarks with equal captions are treated as one.
                    var bookmarkCommand = new MenuItemViewModel(item.Caption, combineCommand(item, wgt));
                    var deleteBookmarkCommandItem = new MenuItemViewModel(item.Caption);
                    // The delete command is given the navigation item so it can read that item's
                    // caption; the widget's window owns the confirmation dialog.
                    deleteBookmarkCommandItem.SetCommand(deleteBookmarkCommand(bookmarkCommand, deleteBookmarkCommandItem, Window.GetWindow(wgt)));
                    wgt.BookmarkMenuItems.Add(bookmarkCommand);
                    wgt.DeleteBookmark.AddChild(deleteBookmarkCommandItem);
                    
                    var homeCommandItem = new MenuItemViewModel(item.Caption);
                    homeCommandItem.SetCommand(homeBookmarkCommand(item, wgt));
                    wgt.HomeBookmark.AddChild(homeCommandItem);
                }
                // These are added after the per-bookmark children, so they appear last in their
                // submenus.
                wgt.DeleteBookmark.AddChild(wgt.DeleteAllBookmarks);
                wgt.HomeBookmark.AddChild(wgt.HomeBookmarkDelete);
            }
        }
        #endregion

        #region :Create Bookmark Window:

        /// <summary>
        /// Converts the pixel corners (0,0) and (ActualWidth, ActualHeight) to coordinates and then
        /// to text. Example: an 800.7×600 control gives pixel corners (0,0) and (800,600), because
        /// the int cast truncates.
        /// </summary>
        public static void CreateBookmarkWindow(MapRendererControl wgt)
        {
            m_mapWgt = wgt;

            Map2DContext mapContext = m_mapWgt.Map2DContext;
            Point topLeftPoint = new Point(0, 0);
            GeoPoint latLonTL = wgt.Converter.Convert(topLeftPoint);
            GeoPoint latLonBR = wgt.Converter.Convert(new Point((int)mapContext.MapControl.ActualWidth, (int)mapContext.MapControl.ActualHeight));
            string sLatLonTL = mapContext.MapControl.Map.CoordinatesBuilder.GetText(latLonTL.Latitude, latLonTL.Longitude);
            string sLatLonBR = mapContext.MapControl.Map.CoordinatesBuilder.GetText(latLonBR.Latitude, latLonBR.Longitude);

            // If a bookmark control already exists and its Window is found, that window is
            // restored, re-owned and activated, and no new window opens. If no Window is found,
            // execution falls through and a new window is opened for the existing control.
            if (mapContext.MapBookmarkControl != null)
            {
                //тут находится одно окно
                Window childWindow =
                    mapContext.MapBookmarkControl.EnumerateParents().OfType<Window>().FirstOrDefault();
                //по крайней мере мы должны его найти но на всякий случай...
                if (childWindow != null)
                {
                    childWindow.WindowState = WindowState.Normal;
                    childWindow.Owner = Window.GetWindow(mapContext.MapControl);
                    childWindow.Activate();

                    return;
                }
            }
            else
            {
                // The new control starts from the map's current centre, its zoom and the corner
                // texts.
                mapContext.MapBookmarkControl = new MapBookmarkControl(mapContext.MapControl.Map.CurrentGeoPoint.Latitude,
                                                                        mapContext.MapControl.Map.CurrentGeoPoint.Longitude,
                                                                        mapContext.MapControl.Map.Zoom,
                                                                        sLatLonTL,
                                                                        sLatLonBR,
                                                                        false);
            }
            initAndShowWindow(mapContext, Window.GetWindow(mapContext.MapControl));
        }

        private static void initAndShowWindow(Map2DContext mapContext, Window ownerWindow)
        {
            MapBookmarkControl control = mapContext.MapBookmarkControl;
            //создаем дочернее окно
            CustomWindow customWindow = new CustomWindow(control)
            {
                MinHeight = 320,
                Height = 320,
                MaxHeight =440,
                MinWidth = 420,
                Width = 420,
                MaxWidth =520,
                SizeToContent = SizeToContent.Manual,
                Owner = ownerWindow,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ShowHelpButton = false,
                ResizeMode = ResizeMode.NoResize,
                EnableAcrylic = false,
               
            };
            // CustomWindow_Closed detaches itself on the first close and clears the control
            // registered on m_mapWgt.
            customWindow.Closed += CustomWindow_Closed;
            // The context that opened the window is cleared too, whichever widget opened a window last.
            customWindow.Closed += (s, e) => { if (mapContext.MapBookmarkControl == control) mapContext.MapBookmarkControl = null; };
            BindingOperations.SetBinding(customWindow, Window.TitleProperty, new txtMap_Bookmark().ProvideBinding());
            customWindow.Show();
        }
            #endregion
        #region Show and Set null Bookmark
        private static void CustomWindow_Closed(object sender, EventArgs e)
        {
            (sender as CustomWindow).Closed -= CustomWindow_Closed;
            // Cleared when the closing window still shows the control registered on m_mapWgt; the
            // handler added in initAndShowWindow clears the context that opened the window.
            if ((sender as CustomWindow).Content is MapBookmarkControl
                && ((MapBookmarkControl)(sender as CustomWindow).Content) == m_mapWgt.Map2DContext.MapBookmarkControl)
            {
                m_mapWgt.Map2DContext.MapBookmarkControl = null;
            }
        }
        #endregion

        /// <summary>
        /// Moves the widget's map to the bookmark's zoom, latitude and longitude.
        /// </summary>
        private static void bookmarkClick(MapBookmark bookmark, MapRendererControl mapWidget)
        {
            mapWidget.Map2DContext.SetCurrentPosition(bookmark.Zoom, bookmark.Latitude, bookmark.Longitude);
        }

        #region home bookmark
        /// <summary>
        /// First removes the home icon from entries in all three menus whose caption equals the
        /// current home caption; this step is skipped when HomeRegion is null or its caption is
        /// empty. It then sets HomeRegion and puts the icon on entries matching the new caption.
        /// Example: when home changes from "Office" to "Depot", the Office items lose the icon and
        /// the Depot items gain it.
        /// </summary>
        public static void HomeBookmarkClick(MapBookmark bookmark, MapRendererControl wgt)
        {
            if (wgt.HomeRegion != null && wgt.HomeRegion.Caption != "")
            {
                foreach (IMenuItemViewModel item in wgt.BookmarkMenuItems)
                {
                    if (item is MenuItemViewModel &&
                        wgt.HomeRegion.Caption == (item as MenuItemViewModel).Header)
                    {
                        (item as MenuItemViewModel).ImagePath = null;
                    }
                }
                foreach (var item in wgt.HomeBookmark.Children)
                {
                    if (item is MenuItemViewModel &&
                        wgt.HomeRegion.Caption == (item as MenuItemViewModel).Header)
                    {
                        (item as MenuItemViewModel).ImagePath = null;
                    }
                }
                foreach (var item in wgt.DeleteBookmark.Children)
                {
                    if (item is MenuItemViewModel && wgt.HomeRegion.Caption == (item as MenuItemViewModel).Header)
                    {
                        (item as MenuItemViewModel).ImagePath = null;
                    }
                }

            }
            wgt.HomeRegion = bookmark;
            foreach (IMenuItemViewModel item in wgt.BookmarkMenuItems)
            {
                if (item is MenuItemViewModel && bookmark.Caption == (item as MenuItemViewModel).Header)
                {
                    (item as MenuItemViewModel).ImagePath = Images.GetHome();
                }
            }
            foreach (var item in wgt.HomeBookmark.Children)
            {
                if (item is MenuItemViewModel && bookmark.Caption == (item as MenuItemViewModel).Header)
                {
                    (item as MenuItemViewModel).ImagePath = Images.GetHome();
                }
            }
            foreach (var item in wgt.DeleteBookmark.Children)
            {
                if (item is MenuItemViewModel && bookmark.Caption == (item as MenuItemViewModel).Header)
                {
                    (item as MenuItemViewModel).ImagePath = Images.GetHome();
                }
            }
        }

        /// <summary>
        /// Handles the static event raised by MapBookmarkControl; the change is applied only to
        /// m_mapWgt.
        /// </summary>
        private static void mapBookmarkControl_SetBookmarkAsHomeEvent(MapBookmark mp)
        {
            if (m_mapWgt != null && mp != null)
                HomeBookmarkClick(mp, m_mapWgt);
        }

        #endregion
        /// <summary>
        /// Ignores its argument and depends only on whether the shared bookmark collection is
        /// empty, so every widget's delete commands are enabled or disabled together.
        /// </summary>
        private static bool canExecuteDeleteCommand(object arg)
        {
            if (MapRendererControl.BookmarkMenuItemsCollection.Count == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true only when the parameter is a widget whose HomeRegion exists and has a
        /// non-empty caption.
        /// </summary>
        private static bool canExecuteDeleteHomeBookmarkCommand(object parameter)
        {
            if (parameter == null)
            {
                return false;
            }
            if ((parameter as MapRendererControl).HomeRegion == null)
            {
                return false;
            }
            if ((parameter as MapRendererControl).HomeRegion.Caption=="")
            {
                return false;
            }
            return true;
        }

        #region Commands
        /// <summary>
        /// The closure keeps this bookmark and widget, so clicking the item always navigates that
        /// widget.
        /// </summary>
        private static ICommand combineCommand(MapBookmark item, MapRendererControl wgt)
        {
            return new DelegateCommand(
                (arg) =>
                {
                    bookmarkClick(item, wgt);
                });
        }

        private static ICommand homeBookmarkCommand(MapBookmark bookmark, MapRendererControl wgt)
        {
            return new DelegateCommand(
                (arg) =>
                    {
                        HomeBookmarkClick(bookmark, wgt);
                    });
        }

        private static ICommand deleteBookmarkCommand(MenuItemViewModel bookmarkMenuItem,
                                                      IMenuItemViewModel deleteBookmarkMenuItem, Window win)
        {
            return new DelegateCommand(
                (arg) =>
                    {

                        // After Yes, only the first bookmark in the shared collection with the
                        // item's caption is removed, because of the break. Only the shared
                        // collection is changed here.
                        var result = MessageBoxWin.ShowDialog(win," ",
                         string.Format(Resources.txtMap_DeleteBookmark, bookmarkMenuItem.Header), NS_MessageBoxButtons.YesNo, NS_MessageBoxIcon.Question);

                        if (NS_MessageBoxResult.Yes==result)
                        {
                            for (int i = 0; i < MapRendererControl.BookmarkMenuItemsCollection.Count; i++)
                            {
                                MapBookmark item = MapRendererControl.BookmarkMenuItemsCollection[i];

                                if (item.Caption == bookmarkMenuItem.Header)
                                {
                                    MapRendererControl.BookmarkMenuItemsCollection.Remove(item);
                                    break;
                                }
                            }
                        }
                    }, canExecuteDeleteCommand);
        }

        private static ICommand deleteAllBookmarksCommand(MapRendererControl wgt)
        {
            return new DelegateCommand(
                (arg) =>
                    { 
                        var deleteAllResult = MessageBoxWin.ShowDialog(Window.GetWindow(wgt), " ",
                                                                    Resources.txtMap_DeleteAllBookmarks, 
                                                                    NS_MessageBoxButtons.YesNo, NS_MessageBoxIcon.Question);

                        if (NS_MessageBoxResult.Yes == deleteAllResult)
                        {
                            // Clears the shared collection, then on every widget clears its three
                            // menus, including the Delete All and Delete Home children, and resets
                            // HomeRegion to DefaultHomeRegion.
                            MapRendererControl.BookmarkMenuItemsCollection.Clear();
                            if (MapRendererControl.MapWidgetControlCollection != null &&
                                MapRendererControl.MapWidgetControlCollection.Count > 0)
                            {
                                foreach (MapRendererControl item in MapRendererControl.MapWidgetControlCollection)
                                {
                                    item.BookmarkMenuItems.Clear();
                                    item.DeleteBookmark.Clear();
                                    item.HomeBookmark.Clear();
                                    item.HomeRegion = item.DefaultHomeRegion;
                                }
                            }
                        }
                    }, canExecuteDeleteCommand);
        }

        private static ICommand deleteHomeBookmarkCommand(MapRendererControl wgt)
        {
            return new DelegateCommand(
                obj =>
                    {
                        // After Yes, the home icon is removed from entries matching the home
                        // caption, and home goes back to DefaultHomeRegion; the bookmark itself
                        // stays.
                        var result = MessageBoxWin.ShowDialog(Window.GetWindow(wgt), " ",
                                 Resources.txtMap_DeleteHomeBookmark, NS_MessageBoxButtons.YesNo, NS_MessageBoxIcon.Question);
                        if (NS_MessageBoxResult.Yes == result)
                        {
                            foreach (IMenuItemViewModel item in wgt.BookmarkMenuItems)
                            {
                                if (item is MenuItemViewModel &&
                                    wgt.HomeRegion.Caption == (item as MenuItemViewModel).Header)
                                {
                                    (item as MenuItemViewModel).ImagePath = null;
                                }
                            }
                            foreach (var item in wgt.HomeBookmark.Children)
                            {
                                if (item is MenuItemViewModel &&
                                    wgt.HomeRegion.Caption == (item as MenuItemViewModel).Header)
                                {
                                    (item as MenuItemViewModel).ImagePath = null;
                                }
                            }
                            foreach (var item in wgt.DeleteBookmark.Children)
                            {
                                if (item is MenuItemViewModel &&
                                    wgt.HomeRegion.Caption == (item as MenuItemViewModel).Header)
                                {
                                    (item as MenuItemViewModel).ImagePath = null;
                                }
                            }
                            wgt.HomeRegion = wgt.DefaultHomeRegion;
                        }
                    }, canExecuteDeleteHomeBookmarkCommand);
            
        }
            #endregion
    }
}
