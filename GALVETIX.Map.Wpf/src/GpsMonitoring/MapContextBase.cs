/*
 * Base class for a map context that derived contexts fill in. It holds the settings and the
 * callback delegates for grouping, tooltips, context menus and renderer filling, declares abstract
 * editing commands, and raises PropertyChanged for bindings.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public abstract class MapContextBase : DependencyObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to a function that returns false, so it can be invoked before anything is
        /// assigned; the other delegates here stay null until set.
        /// </summary>
        public Func<bool> SaveEditingObjectFunction = () => false;
        public Func<IList<IContextMenuObject>, double, double, Rect, int, MapObjectGroup> CreateMapObjectGroup;
        private object m_mapViewObject;

        public delegate void FillingRenderersDelegate();

        public delegate void AddDefaultRenderers();

        public FillingRenderersDelegate FillingRenderers;

        public Action HideToolTipAction;

        public Action<List<IContextMenuObject>> ShowContextMenuAction;

        public abstract void SaveEditingCommand();

        public abstract void CancelEditingCommand();

        public abstract void CancelEditingObject();

        public virtual ICommand getAddCustomObjCommand(MapObjectImageTypeEnum type, Guid? iconSetGuid = null)
        {
            // The default command does nothing for any argument.
            return new DelegateCommand((obj) => { });
        }

        public virtual object MapViewObject => m_mapViewObject;

        public virtual MapViewSettings CurrentSettings { get; set; }

        public virtual void smObjectsSubscribe()
        { }

        public virtual void FindObjectOnMap(object currentObject)
        {

        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName supplies the calling member's name when none is passed; nothing is
            // raised when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
