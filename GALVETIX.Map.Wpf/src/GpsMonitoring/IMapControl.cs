using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using GALVETIX.Common.WPF.Helpers.ImageCreator;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    /// <summary>
    /// State and commands the map toolbar binds to: cursor position, ruler mode, apply and cancel
    /// visibility, add-object buttons and WMS layers.
    /// </summary>
    public interface IMapControl
    {
        /// <summary>
        /// Метод для получения комманды,
        /// каждая кнопка модуля "добавить объект", привязанная к этому методу будет иметь одно и то же поведение
        /// Каждая кнопка должна иметь собственный класс ICommand! (иначе просканить их не получится)
        /// </summary>
        /// <param name="type"> тип объекта, который для которого вызвана </param>
        /// <param name="iconSetGuid">Guid набора слоёв иконок для по которому мы вычисляем, какую именно иконку отдавать</param>
        /// <returns> созданная комманда</returns>
        ICommand getAddCustomObjCommand(MapObjectImageTypeEnum type, Guid? iconSetGuid = null);

        /// <summary>
        /// Позиция по горизонтали курсора на карте. Используется для привязки виджетов на панели слоёв.
        /// </summary>
        Int32 CursorHorisontalLocation
        {
            // The horizontal cursor position is kept as an integer, apart from the text
            // CursorPosition.
            get;
            set;
        }

        /// <summary>
        /// Вкл\Выкл режим линейки
        /// </summary>
        Boolean RulerMode { get; set; }

        /// <summary>
        /// Переменная, хранящая информацию о том, можно ли отобразить кнопки "применить" и "отменить"
        /// </summary>
        Boolean IsApplyCancelVisible { get; set; }

        /// <summary>
        /// Текст общего сообщения для добавления или изменения охранной зоны
        /// </summary>
        String MessageForAddOrUpdate { get; set; }

        /// <summary>
        /// Позиция курсора
        /// </summary>
        String CursorPosition { get; set; }

        /// <summary>
        /// ФИО пользователя
        /// </summary>
        String CurrentUserName { get; set; }

        /// <summary>
        /// Коллекция добавляемых объектов
        /// </summary>
        ObservableCollection<AddCustomObjButtonViewModel> AddedCustomObjButtons { get; set; }

        /// <summary>
        /// Коллекция слоёв, видимых на карте.
        /// </summary>
        ObservableCollection<WmsIncludedLayer> WMSLayersList { get; set; }

        /// <summary>
        /// Текущий выбранный в виджет слоёв слой
        /// </summary>
        ObservableCollection<GALVETIX.Map.Common.WMS.WmsLayer> SelectedWmsWidgetLayersList {get; set;}
    }
}
