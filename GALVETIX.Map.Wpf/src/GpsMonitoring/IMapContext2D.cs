using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapObjects;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// Operations the GPS monitoring code uses on a 2D map: renderers, custom content, object
    /// layers, refreshes and pairs of objects with their editors.
    /// </summary>
    public interface IMapContext2D
    {
        /// <summary>
        /// Отменяет все сделанные рендеры и устанавливает дефолтные рендер и провайдер карт
        /// </summary>
        object SetDefaultMapProfile();

        /// <summary>
        /// Метод, который вызывается после нажатия на охранную зону/маршрут/уведомление
        /// </summary>
        /// <param name="mapObj">Объект для редактирования</param>
        void EditMapObjectLocation(IBaseGPSObject mapObj);

        /// <summary>
        /// Метод добавляющий дефолтные рендеры, который используется для отрисовки объектов, чекбоксы на вкладках военных и объектов/РЛС.
        /// </summary>
        void DefaultRendererAdding();

        /// <summary>
        /// Отменяет все сделанные рендеры
        /// </summary>
        void ClearRenderers();

        /// <summary>
        /// Добавляет в карту элемент
        /// </summary>
        /// <param name="content">элемент карты</param>
        void AddContent(IMapCustomContent content);

        /// <summary>
        /// Удаляет с карты определенный элемент 
        /// </summary>
        /// <param name="content">элемент карты </param>
        void RemoveContent(IMapCustomContent content);

        /// <summary>
        /// Возвращает меркаторовские координаты, рассчитанные из пиксельных координат
        /// </summary>
        object ConvertPoint(System.Windows.Point pt);

        /// <summary>
        /// Частое обновление Dependent изображений. 
        /// Имеется ресурсоемкость, но не сильная, поэтому метод можно вызывать часто.
        /// </summary>
        void RefreshMapFast();

        /// <summary>
        /// Редкий вызов Main изображений.
        /// Имеется сетевая активность, поэтому метод нужно вызывать только при необходимости реального обновления изображений.
        /// </summary>
        void RefreshMapSlow();

        /// <summary>
        /// Метод для сброса карты
        /// </summary>
        void StartEditing();

        /// <summary>
        /// Добавляет в контейнер подключения пару,
        /// </summary>
        /// <param name="obj">объект</param>
        /// <param name="editable">тип объекта</param>
        void AddToLinkContainer(object obj, IEditable editable);

        /// <summary>
        /// Добавляет объект на слой отрисовки.
        /// Если объект имеет изображение - он отрисуется по его координатам, если нет, то будет привязан к траку объекта, который его добавил.
        /// </summary>
        /// <param name="mapObject">Отображаемый объект.</param>
        void AddMapObjectToRenderer(MapObject mapObject);

        /// <summary>
        /// Удаляет объект со слоя отрисовки.
        /// </summary>
        /// <param name="mapObject">Удаляемый объект.</param>
        void RemoveMapObjectFromRenderer(MapObject mapObject);
        
        /// <summary>
        /// Возвращает конкретную (уже созданную) пару,
        /// </summary>
        /// <param name="obj">объект</param>
        IEditable GetFromLinkContainer(object obj);
    }
}
