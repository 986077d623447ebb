/*
 * Backs the map list settings view. Add and Edit open a MapConfigControl window, and Delete
 * removes a map from the static MapsConfig collection. That collection is shared by every instance
 * and must be set before any command runs. Edit works on a copy, so closing with Cancel leaves the
 * original untouched.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Services;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public class MapListControl : Control, INotifyPropertyChanged
    {
        #region Add

        /// <summary>
        /// Static, so every list control works on the same collection.
        /// </summary>
        public static MapConfigCollection MapsConfig { get; set; }

        public ICommand AddCmd { get; set; }

        private bool CanAddCmd( object obj )
        {
            return true;
        }

        private void OnAddCmd( object obj )
        {
            // The new config joins the collection only when OK is pressed.
            var curControl = new MapConfigControl(config => {
                MapsConfig.Add(config);
            }) {
                Config = new MapConfig(),
            };
            txtAddMap add = new txtAddMap();
            Windows.ShowWindow(curControl, Windows.WindowType.MAP_EDIT_MAP,
                AddCmd, Window.GetWindow(this), null, null, add.ProvideBinding());
        }

        #endregion //Add

        #region Update

        public ICommand EditCmd { get; set; }

        private bool CanEditCmd( object obj )
        {
            return obj is MapConfig;
        }

        private void OnEditCmd( object obj )
        {
            var origConfig = ( MapConfig ) obj;
            // On OK the edited copy's values are copied into the original in place, so the
            // collection keeps the same object and its change handler sees the update.
            var curControl = new MapConfigControl(config => {
                origConfig.Update(config);
            }) {
                // The dialog edits a copy, so unsaved edits never reach the original.
                Config = new MapConfig().Update(origConfig)
            };

            txtEditMap edit = new txtEditMap();
            Windows.ShowWindow(curControl, Windows.WindowType.MAP_EDIT_MAP,
                AddCmd, Window.GetWindow(this), null, null, edit.ProvideBinding());
        }

        #endregion //Update

        #region Delete

        public ICommand DeleteCmd { get; set; }

        private bool CanDeleteCmd( object obj )
        {
            MapConfig config = obj as MapConfig;
            // Disabled for objects not in the collection and for the last remaining map, matching
            // Remove's refusal to empty the collection.
            return config != null && MapsConfig.Contains(config) && MapsConfig.Count > 1;
        }

        private void OnDeleteCmd( object obj )
        {
            MapsConfig.Remove( (MapConfig)obj );
        }

        #endregion ///Delete

        #region Construct

        public MapListControl()
        {
            AddCmd = CommandHelper.Instance.NewCmd( OnAddCmd, CanAddCmd );
            EditCmd = CommandHelper.Instance.NewCmd( OnEditCmd, CanEditCmd );
            DeleteCmd = CommandHelper.Instance.NewCmd( OnDeleteCmd, CanDeleteCmd );
        }

        #endregion ///Construct

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName]string propertyName = null) => PropertyChanged?.Invoke(
            this, new PropertyChangedEventArgs(propertyName));

        #endregion //INotifyPropertyChanged
    }
}
