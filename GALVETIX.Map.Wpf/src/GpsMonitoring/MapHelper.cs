using System;
using System.Collections.ObjectModel;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// Shared registry of map objects and custom images. Other code announces additions, changes
    /// and removals through its events.
    /// </summary>
    public class MapHelper
    {
        private static MapHelper m_Instance;
        /// <summary>
        /// Created on first access. Every caller gets the same instance, so its events and
        /// collections are shared across the application.
        /// </summary>
        public static MapHelper Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new MapHelper();
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// Делегат для метода поиска гуида в наборе кастомных гуидов МО
        /// </summary>
        public delegate bool CheckForUsingCustomImage<in Guid>(Guid guid);

        /// <summary>
        /// Коллекция доступных mapviewsettings'ов
        /// </summary>
        public static ObservableCollection<MapViewSettings> AllMaps { get; set; } = new ObservableCollection<MapViewSettings>();        

        #region Добавление\изменение\удаление МО

        /// <summary>
        /// Для хранения добавленных (измененных) значков
        /// </summary>
        public delegate void AddOrUpdateMapObjectdelegate(IBaseGPSObject mapObject);
        /// <summary>
        /// Событие добавления (изменения) значков 
        /// </summary>
        public event AddOrUpdateMapObjectdelegate AddOrUpdateMapObject;

        /// <summary>
        /// Для хранения удаленных значков
        /// </summary>
        public delegate void RemoveMapObjectdelegate(IBaseGPSObject mapObject);
        /// <summary>
        /// Событие удаления значка
        /// </summary>
        public event RemoveMapObjectdelegate RemoveMapObject;

        /// <summary>
        /// Событие добавления\изменения значка
        /// </summary>
        /// <param name="mapObject">Значек</param>
        public void AddOrUpdateMapObjectM(IBaseGPSObject mapObject)
        {
            // Every call blocks the calling thread for 100 ms before handlers run, so announcing
            // 50 objects one by one takes at least 5 s.
            System.Threading.Thread.Sleep(100);
            // Handlers run synchronously on the caller's thread in subscription order. With no
            // subscribers, nothing happens.
            AddOrUpdateMapObject?.Invoke(mapObject);
        }
        /// <summary>
        /// Коллекция значков
        /// </summary>
        public ObservableCollection<IBaseGPSObject> MapObjects = new ObservableCollection<IBaseGPSObject>();
        #endregion

        #region Добавление\изменение\удаление CustomImage
        /// <summary>
        /// Делегат для хранения добавленных (измененных) CustomImage'ей
        /// </summary>
        public delegate void AddOrUpdateCustomImageDelegate(CustomImage mapObject);
        /// <summary>
        /// Событие добавления (изменения) CustomImage
        /// </summary>
        public event AddOrUpdateCustomImageDelegate AddOrUpdateCustomImage;

        /// <summary>
        /// Делегат для хранения удаленных CustomImage'ей
        /// </summary>
        public delegate void RemoveCustomImageDelegate(CustomImage mapObject);
        /// <summary>
        /// Событие удаления CustomImage'а
        /// </summary>
        public event RemoveCustomImageDelegate RemoveCustomImage;

        /// <summary>
        /// Событие добавления\изменения CustomImage'а
        /// </summary>
        /// <param name="mapObject">CustomImage</param>
        public void AddOrUpdateCustomImageM(CustomImage mapObject)
        {
            // Only raises the event and does not touch CustomMapObjects, so callers keep that
            // collection in step themselves.
            AddOrUpdateCustomImage?.Invoke(mapObject);
        }
        /// <summary>
        /// Событие удаления CustomImage'а
        /// </summary>
        /// <param name="mapObject">CustomImage</param>
        public void RemoveCustomImageM(CustomImage mapObject)
        {
            // Like the add path, this leaves CustomMapObjects as it is.
            RemoveCustomImage?.Invoke(mapObject);
        }

        /// <summary>
        /// Коллекция CustomImage'ей
        /// </summary>
        public ObservableCollection<CustomImage> CustomMapObjects = new ObservableCollection<CustomImage>();
        #endregion
    }
}
