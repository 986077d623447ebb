/*
 * Declares four toolbar items, two combo boxes, a toggle button and a plain control, that take
 * part in the toolbar through IToolBarMenuItem. CheckForVisibillity is empty in each of them. Only
 * the search button's version is virtual, so subclasses can override it, and the search button
 * also holds commands for searching and deleting a place.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Map.Wpf.GpsMonitoring;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget
{
    /// <summary>
    /// Выпадающий список добавления специального объекта
    /// в компоненте для отображения функциональных объектов.
    /// </summary>
    public class AddItemControl : ComboBox, IToolBarMenuItem
    {
        #region IToolBarMenuItem Members

        public void CheckForVisibillity(bool param)
        {
        }

        #endregion
    }

    public class SearchItemControl : System.Windows.Controls.Primitives.ToggleButton, IToolBarMenuItem
    {
        #region IToolBarMenuItem Members

        /// <summary>
        /// Commands set from outside; this class only stores them.
        /// </summary>
        public ICommand SearchPlace { get; set; }
        public ICommand DeletePlace { get; set; }

        public virtual void CheckForVisibillity(bool param)
        {
        }

        #endregion
    }

    public class MapViewsControl : ComboBox, IToolBarMenuItem
    {
        #region IToolBarMenuItem Members

        public void CheckForVisibillity(bool param)
        {
        }

        #endregion
    }

    public class Splitter : Control, IToolBarMenuItem
    {
        #region IToolBarMenuItem Members

        public void CheckForVisibillity(bool param)
        {
        }

        #endregion
    }
}
