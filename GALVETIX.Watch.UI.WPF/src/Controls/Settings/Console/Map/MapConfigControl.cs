/*
 * Backs the dialog that edits one MapConfig, with commands for OK, Cancel, choosing the tile cache
 * folder and opening the API key page for the selected tile source. The caller supplies the OK
 * callback and must set Config before the commands run, because several of them read
 * Config.MapOptions. OK closes the hosting window and then hands Config to the callback. Cancel
 * only closes the window and never calls the callback.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Controls.Primitives;
using Path = System.IO.Path;
using DialogResult = System.Windows.Forms.DialogResult;

using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Localization;
using GALVETIX.Map.Wpf.UI.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map
{
    public class MapConfigControl : Control, INotifyPropertyChanged
    {
        #region Private Varibles

        /// <summary>
        /// Invoked with the edited Config each time OK runs.
        /// </summary>
        private readonly Action<MapConfig> m_onOk;
        private MapConfig m_config;

        public MapConfig Config
        {
            get => m_config;
            set
            {
                if(m_config != value)
                {
                    m_config = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Fixed list of tile sources offered for selection, rebuilt on each read.
        /// </summary>
        public static List<TileSourceEnum> SupportedTileSource
        {
            get
            {
                return new List<TileSourceEnum>()
                {
                    TileSourceEnum.OPEN_STREET_MAP, TileSourceEnum.MOQ, TileSourceEnum.MAX_AERIAL, TileSourceEnum.MAX_ROAD,
                    TileSourceEnum.MIN2, TileSourceEnum.MAX_DARK, TileSourceEnum.MAX_HYBRID, TileSourceEnum.MAX_LIGHT_GRAY,
                    TileSourceEnum.MAX_TOPO, TileSourceEnum.GOOGLE_AERIAL, TileSourceEnum.GOOGLE_HYBRID, TileSourceEnum.GOOGLE_MAP,
                    TileSourceEnum.GOOGLE_TERRAIN, TileSourceEnum.CYCLE_MAP, TileSourceEnum.LANDSCAPE_MAP, TileSourceEnum.OUTDOOR,
                    TileSourceEnum.TRANSPORT_MAP, TileSourceEnum.TRANSPORT_MAP_DARK, TileSourceEnum.CUSTOM
                };
            }
        }

        #endregion //Private Varibles

        #region OnApiKeyCmd

        public ICommand ApiKeyCmd { get; set; }

        private bool CanApiKeyCmd(object obj)
        {
            // Enabled only for tile sources that have a key page, meaning Bing, Thunderforest or
            // Google tiles as classified by MapOptions.
            return GetKeyAddress(Config.MapOptions.TileSource) != null;
        }

        private void OnApiKeyCmd(object obj)
        {
            // Opens the key page with the system's default handler for the address.
            string url = GetKeyAddress(Config.MapOptions.TileSource);
            ProcessStartInfo psi = new ProcessStartInfo(url);
            Process.Start(psi);
        }

        private string GetKeyAddress(TileSourceEnum tileSource)
        {
            // The groups are checked in this order; a source in none of them gets null, which
            // disables the command.
            if (MapOptions.IsBingTile(tileSource))
                return "https://msdn.microsoft.com/en-us/library/ff428642.aspx";
            else if (MapOptions.IsThunderforestTile(tileSource))
                return "http://www.thunderforest.com/docs/apikeys/";
            else if(MapOptions.IsGoogleTile(tileSource))
                return "https://developers.google.com/maps/documentation/javascript/get-api-key#key";
            return null;
        }
        #endregion //OnApiKeyCmd

        #region OnOkCmd

        public ICommand OkCmd { get; set; }

        private bool CanOkCmd( object obj )
        {
            return true;
        }

        private void OnOkCmd( object obj )
        {
            var window = Window.GetWindow( this );
            // The window is closed before the callback runs; a control with no hosting window
            // still reaches the callback.
            window?.Close();

            m_onOk( Config );
        }

        #endregion //OnOkCmd

        #region OnCancelCmd

        public ICommand CancelCmd
        {
            get; set;
        }

        private bool CanCancelCmd( object obj )
        {
            return true;
        }

        private void OnCancelCmd( object obj )
        {
            var window = Window.GetWindow( this );
            window?.Close();
        }

        #endregion //OnCancelCmd

        #region OnSlectFolderCmd

        public ICommand SelectFolderCmd { get; set; }

        private bool CanSelectFolderCmd(object obj)
        {
            return true;
        }

        private void OnSelectFolderCmd(object obj)
        {
            // Starts the folder picker at the current cache directory; a cancelled or blank result
            // leaves the directory unchanged.
            string folder = Dialogs.FolderBrowserDialog(Config.MapOptions.RootCacheDirectory, Configuration_Loca.MapCacheRootDirectory);
            if (!string.IsNullOrWhiteSpace(folder))
            {
                // This changes a property inside MapOptions, not the MapOptions reference, so
                // MapConfig itself raises no PropertyChanged here.
                Config.MapOptions.RootCacheDirectory = folder;
            }
        }

        #endregion //OnSlectFolderCmd

        #region Construct

        public MapConfigControl( Action<MapConfig> onOk )
        {
            m_onOk = onOk;

            InitCommands();
        }

        /// <summary>
        /// Each command pairs an execute handler with its enable check through the shared
        /// CommandHelper.
        /// </summary>
        private void InitCommands()
        {
            ApiKeyCmd = CommandHelper.Instance.NewCmd(OnApiKeyCmd, CanApiKeyCmd);
            OkCmd = CommandHelper.Instance.NewCmd( OnOkCmd, CanOkCmd );
            CancelCmd = CommandHelper.Instance.NewCmd( OnCancelCmd, CanCancelCmd );
            SelectFolderCmd = CommandHelper.Instance.NewCmd( OnSelectFolderCmd, CanSelectFolderCmd );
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
