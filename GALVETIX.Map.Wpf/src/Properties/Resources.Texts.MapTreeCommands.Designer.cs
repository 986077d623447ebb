namespace GALVETIX.Map.Wpf.Properties {
    /// <summary>
    ///   Класс ресурсов со строгой типизацией; предназначен для поиска локализованных строк и т.д.
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   Отображает информацию о маяке на карте
        /// </summary>
        public static string txtMap_ShowObjectPointer {
            get {
                return ResourceManager.GetString("txtMap_ShowObjectPointer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Домашняя закладка
        /// </summary>
        public static string txtMap_Home {
            get {
                return ResourceManager.GetString("txtMap_Home", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Местоположение по GoogleStreetView
        /// </summary>
        public static string txtMap_GoogleStreetView {
            get {
                return ResourceManager.GetString("txtMap_GoogleStreetView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Приложение закрыто администратором.
        /// </summary>
        public static string txtApplication_ClosedByAdministrator {
            get {
                return ResourceManager.GetString("txtApplication_ClosedByAdministrator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cвернуть все
        /// </summary>
        public static string txtTree_BtnCollapseAll {
            get {
                return ResourceManager.GetString("txtTree_BtnCollapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Развернуть все
        /// </summary>
        public static string txtTree_BtnExpandAll {
            get {
                return ResourceManager.GetString("txtTree_BtnExpandAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показать/скрыть команды
        /// </summary>
        public static string txtTree_BtnShowHideCommands {
            get {
                return ResourceManager.GetString("txtTree_BtnShowHideCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Список моделей
        /// </summary>
        public static string txtTree_ModelList {
            get {
                return ResourceManager.GetString("txtTree_ModelList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Логические группы
        /// </summary>
        public static string txtTree_ModelLogicalGroups {
            get {
                return ResourceManager.GetString("txtTree_ModelLogicalGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Радиогруппы
        /// </summary>
        public static string txtTree_ModelRadioGroups {
            get {
                return ResourceManager.GetString("txtTree_ModelRadioGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Активные группы
        /// </summary>
        public static string txtTree_ModelActiveGroups {
            get {
                return ResourceManager.GetString("txtTree_ModelActiveGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Статусы
        /// </summary>
        public static string txtTree_ModelStatuses {
            get {
                return ResourceManager.GetString("txtTree_ModelStatuses", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Без групп
        /// </summary>
        public static string txtTree_ModelUsers {
            get {
                return ResourceManager.GetString("txtTree_ModelUsers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ID
        /// </summary>
        public static string txtTree_SortID {
            get {
                return ResourceManager.GetString("txtTree_SortID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Имя
        /// </summary>
        public static string txtTree_SortName {
            get {
                return ResourceManager.GetString("txtTree_SortName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Статус
        /// </summary>
        public static string txtTree_SortStatus {
            get {
                return ResourceManager.GetString("txtTree_SortStatus", resourceCulture);
            }
        }

        /// <summary>
        ///   Поиск
        /// </summary>
        public static string txt_SearchWatermark {
            get {
                return ResourceManager.GetString("txt_SearchWatermark", resourceCulture);
            }
        }

        /// <summary>
        ///   Цвет статуса
        /// </summary>
        public static string txtMap_RadioStatusColor {
            get {
                return ResourceManager.GetString("txtMap_RadioStatusColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Создать копию карты
        /// </summary>
        public static string txtSETT_TtCreateCopyMap {
            get {
                return ResourceManager.GetString("txtSETT_TtCreateCopyMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Географическая карта
        /// </summary>
        public static string txtWgt_GeographicMap {
            get {
                return ResourceManager.GetString("txtWgt_GeographicMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Параметры профиля
        /// </summary>
        public static string txtMap_SettingsProfile {
            get {
                return ResourceManager.GetString("txtMap_SettingsProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Удаление беакона
        /// </summary>
        public static string txtMap_RemoveBeacon {
            get {
                return ResourceManager.GetString("txtMap_RemoveBeacon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Активная область
        /// </summary>
        public static string txtMap_ActiveArea {
            get {
                return ResourceManager.GetString("txtMap_ActiveArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавление объекта
        /// </summary>
        public static string txtMap_AddCustomObj {
            get {
                return ResourceManager.GetString("txtMap_AddCustomObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Расширенный вид
        /// </summary>
        public static string txtMap_AdvancedMode {
            get {
                return ResourceManager.GetString("txtMap_AdvancedMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Упрощенный вид
        /// </summary>
        public static string txtMap_BasicMode {
            get {
                return ResourceManager.GetString("txtMap_BasicMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Закладка
        /// </summary>
        public static string txtMap_Bookmark {
            get {
                return ResourceManager.GetString("txtMap_Bookmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Заголовок:
        /// </summary>
        public static string txtMap_Caption {
            get {
                return ResourceManager.GetString("txtMap_Caption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Очистить
        /// </summary>
        public static string txtMap_ClearSearchResult {
            get {
                return ResourceManager.GetString("txtMap_ClearSearchResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Цвет:
        /// </summary>
        public static string txtMap_Color {
            get {
                return ResourceManager.GetString("txtMap_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Координаты на карте
        /// </summary>
        public static string txtMap_CoordinatesOnMap {
            get {
                return ResourceManager.GetString("txtMap_CoordinatesOnMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Удаление объекта
        /// </summary>
        public static string txtMap_DeleteCustomObj {
            get {
                return ResourceManager.GetString("txtMap_DeleteCustomObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Заливка:
        /// </summary>
        public static string txtMap_FillArea {
            get {
                return ResourceManager.GetString("txtMap_FillArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Тревога:
        /// </summary>
        public static string txtMap_IsInAlarm {
            get {
                return ResourceManager.GetString("txtMap_IsInAlarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Последнее определение
        /// </summary>
        public static string txtMap_LastDetection {
            get {
                return ResourceManager.GetString("txtMap_LastDetection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Широта:
        /// </summary>
        public static string txtMap_Latitude {
            get {
                return ResourceManager.GetString("txtMap_Latitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Долгота:
        /// </summary>
        public static string txtMap_Longitude {
            get {
                return ResourceManager.GetString("txtMap_Longitude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Нет данных об изображении
        /// </summary>
        public static string txtMap_NoImageData {
            get {
                return ResourceManager.GetString("txtMap_NoImageData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Просмотр
        /// </summary>
        public static string txtMap_Preview {
            get {
                return ResourceManager.GetString("txtMap_Preview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вы действительно хотите снять выбранный маяк?
        /// </summary>
        public static string txtMap_QuestionDeleteBeacon {
            get {
                return ResourceManager.GetString("txtMap_QuestionDeleteBeacon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вы действительно хотите снять выбранный маяк с карты?
        /// </summary>
        public static string txtMap_QuestionDeleteBeaconFromMap {
            get {
                return ResourceManager.GetString("txtMap_QuestionDeleteBeaconFromMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вы действительно хотите снять выбранное устройство?
        /// </summary>
        public static string txtMap_QuestionDeleteDevice {
            get {
                return ResourceManager.GetString("txtMap_QuestionDeleteDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вы действительно хотите удалить выбранный объект?
        /// </summary>
        public static string txtMap_QuestionDeleteMapObject {
            get {
                return ResourceManager.GetString("txtMap_QuestionDeleteMapObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Рекомендуемый размер для иконок абонентов:
        /// </summary>
        public static string txtMap_RecommendForIcons {
            get {
                return ResourceManager.GetString("txtMap_RecommendForIcons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Регион:
        /// </summary>
        public static string txtMap_Region {
            get {
                return ResourceManager.GetString("txtMap_Region", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка выполнения операции. Место на карте не добавлено.
        /// </summary>
        public static string txtMap_RegisteringError {
            get {
                return ResourceManager.GetString("txtMap_RegisteringError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Маршрут
        /// </summary>
        public static string txtMap_Route {
            get {
                return ResourceManager.GetString("txtMap_Route", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Сохранить
        /// </summary>
        public static string txtMap_Save {
            get {
                return ResourceManager.GetString("txtMap_Save", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск по адресу:
        /// </summary>
        public static string txtMap_SearchByAddress {
            get {
                return ResourceManager.GetString("txtMap_SearchByAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Локализация на карте
        /// </summary>
        public static string txtMap_SearchRadioOnMap {
            get {
                return ResourceManager.GetString("txtMap_SearchRadioOnMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выбор изображения
        /// </summary>
        public static string txtMap_SelectImage {
            get {
                return ResourceManager.GetString("txtMap_SelectImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Скорость:
        /// </summary>
        public static string txtMap_Speed {
            get {
                return ResourceManager.GetString("txtMap_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Состояние:
        /// </summary>
        public static string txtMap_State {
            get {
                return ResourceManager.GetString("txtMap_State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Прозрачность:
        /// </summary>
        public static string txtMap_Transparency {
            get {
                return ResourceManager.GetString("txtMap_Transparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавление объекта на карту
        /// </summary>
        public static string txtMap_MessageAddMapObject {
            get {
                return ResourceManager.GetString("txtMap_MessageAddMapObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавление полигона на карту
        /// </summary>
        public static string txtMap_MessageAddMapPolygon {
            get {
                return ResourceManager.GetString("txtMap_MessageAddMapPolygon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавление линии на карту
        /// </summary>
        public static string txtMap_MessageAddMapWay {
            get {
                return ResourceManager.GetString("txtMap_MessageAddMapWay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Указать предпочтительные цвета
        /// </summary>
        public static string txtCommand_SpecifyStatusColors {
            get {
                return ResourceManager.GetString("txtCommand_SpecifyStatusColors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Настроить геозоны
        /// </summary>
        public static string txtCommands_ConfigureGeofencing {
            get {
                return ResourceManager.GetString("txtCommands_ConfigureGeofencing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Удалить
        /// </summary>
        public static string txtCommands_DeleteObject {
            get {
                return ResourceManager.GetString("txtCommands_DeleteObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Редактировать
        /// </summary>
        public static string txtCommands_Edit {
            get {
                return ResourceManager.GetString("txtCommands_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Скрыть все геообъекты
        /// </summary>
        public static string txtCommands_HideAllObjects {
            get {
                return ResourceManager.GetString("txtCommands_HideAllObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показать все геообъекты
        /// </summary>
        public static string txtCommands_ShowAllObjects {
            get {
                return ResourceManager.GetString("txtCommands_ShowAllObjects", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Определение маяка на карте
        /// </summary>
        public static string txtMap_CreateBeacon {
            get {
                return ResourceManager.GetString("txtMap_CreateBeacon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка выполнения операции. Регион на карте не добавлен.
        /// </summary>
        public static string txtMap_MapRegError {
            get {
                return ResourceManager.GetString("txtMap_MapRegError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   В данной области уже есть место с таким именем. Пожалуйста, выберите другое имя.
        /// </summary>
        public static string txtMap_NotUniqueName {
            get {
                return ResourceManager.GetString("txtMap_NotUniqueName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка доступа на запись. Проверьте права доступа пользователя. Для конфигурирования оборудования необходимо быть администратором.
        /// </summary>
        public static string txtHelp_NotAdminLogError {
            get {
                return ResourceManager.GetString("txtHelp_NotAdminLogError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Изменить интервалы
        /// </summary>
        public static string txtChangeGPSInterval {
            get {
                return ResourceManager.GetString("txtChangeGPSInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Блокировка помощь ВКЛ/ВЫКЛ
        /// </summary>
        public static string txtCommand_BlockingOnOff {
            get {
                return ResourceManager.GetString("txtCommand_BlockingOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Найти на Google Earth
        /// </summary>
        public static string txtCommand_FindOnGE {
            get {
                return ResourceManager.GetString("txtCommand_FindOnGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Найти на карте
        /// </summary>
        public static string txtCommand_FindOnMap {
            get {
                return ResourceManager.GetString("txtCommand_FindOnMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Google StreetView
        /// </summary>
        public static string txtCommand_GoogleSV {
            get {
                return ResourceManager.GetString("txtCommand_GoogleSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Мониторинг ВКЛ/ВЫКЛ
        /// </summary>
        public static string txtCommand_Monitoring {
            get {
                return ResourceManager.GetString("txtCommand_Monitoring", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Включить/Выключить GPS триггер
        /// </summary>
        public static string txtCommand_OnOffGPSTrigger {
            get {
                return ResourceManager.GetString("txtCommand_OnOffGPSTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Наличие в сети
        /// </summary>
        public static string txtCommand_PresenceInNetwork {
            get {
                return ResourceManager.GetString("txtCommand_PresenceInNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Индивидуальный вызов
        /// </summary>
        public static string txtCommand_PrivateCall {
            get {
                return ResourceManager.GetString("txtCommand_PrivateCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показать маршрут по истории
        /// </summary>
        public static string txtCommand_ShowRoute {
            get {
                return ResourceManager.GetString("txtCommand_ShowRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показать маршрут на Google Earth
        /// </summary>
        public static string txtCommand_ShowRouteGE {
            get {
                return ResourceManager.GetString("txtCommand_ShowRouteGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Скрыть/Показать команды
        /// </summary>
        public static string txtHideShowCommands {
            get {
                return ResourceManager.GetString("txtHideShowCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Установить интервал между посылками GPS
        /// </summary>
        public static string txtIntervalGPS {
            get {
                return ResourceManager.GetString("txtIntervalGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Сбросить настройки GPS
        /// </summary>
        public static string txtResetGPS {
            get {
                return ResourceManager.GetString("txtResetGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Сбросить настройки триггера
        /// </summary>
        public static string txtResetTrigger {
            get {
                return ResourceManager.GetString("txtResetTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Запустить посылки GPS
        /// </summary>
        public static string txtStartGPS {
            get {
                return ResourceManager.GetString("txtStartGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Остановить посылки GPS
        /// </summary>
        public static string txtStopGPS {
            get {
                return ResourceManager.GetString("txtStopGPS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Блокировка помощь ВКЛ/ВЫКЛ
        /// </summary>
        public static string txtBtnTt_BridgingOnOff {
            get {
                return ResourceManager.GetString("txtBtnTt_BridgingOnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Конфликт импорта
        /// </summary>
        public static string txtCSV_ERROR_ImportConflicts {
            get {
                return ResourceManager.GetString("txtCSV_ERROR_ImportConflicts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибки импорта
        /// </summary>
        public static string txtCSV_ERROR_ImportErrors {
            get {
                return ResourceManager.GetString("txtCSV_ERROR_ImportErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Совпадение или отклонения в импорте:
        /// 
        /// Строка: {0} -  {1}
        /// </summary>
        public static string txtCSV_ERROR_ImportPLCCollations {
            get {
                return ResourceManager.GetString("txtCSV_ERROR_ImportPLCCollations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Новая кнопка
        /// </summary>
        public static string txtExBtn_SETT_NewButton {
            get {
                return ResourceManager.GetString("txtExBtn_SETT_NewButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Клавиатура
        /// </summary>
        public static string txtExDevices_SETT_KeyboardDevice {
            get {
                return ResourceManager.GetString("txtExDevices_SETT_KeyboardDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Новое устройство
        /// </summary>
        public static string txtExDevices_SETT_NewDevice {
            get {
                return ResourceManager.GetString("txtExDevices_SETT_NewDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Файлов:
        /// </summary>
        public static string txtFilesMin {
            get {
                return ResourceManager.GetString("txtFilesMin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Профили карты
        /// </summary>
        public static string txtSETT_MapProfiles {
            get {
                return ResourceManager.GetString("txtSETT_MapProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Справка
        /// </summary>
        public static string txtTit_Help {
            get {
                return ResourceManager.GetString("txtTit_Help", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Карта
        /// </summary>
        public static string txtTit_Map {
            get {
                return ResourceManager.GetString("txtTit_Map", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Профили карты
        /// </summary>
        public static string txtMap_MapProfileTitle {
            get {
                return ResourceManager.GetString("txtMap_MapProfileTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Подтвердите удаление всех закладок
        /// </summary>
        public static string txtMap_DeleteAllBookmarks {
            get {
                return ResourceManager.GetString("txtMap_DeleteAllBookmarks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Подтвердите удаление закладки Home
        /// </summary>
        public static string txtMap_DeleteHomeBookmark {
            get {
                return ResourceManager.GetString("txtMap_DeleteHomeBookmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Профили карты
        /// </summary>
        public static string txtMap_MapProfileTitle2 {
            get {
                return ResourceManager.GetString("txtMap_MapProfileTitle2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка выполнения операции. Регион на карте не добавлен.
        /// </summary>
        public static string txtMap_RegisteringRegionError {
            get {
                return ResourceManager.GetString("txtMap_RegisteringRegionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Все теги
        /// </summary>
        public static string txtSETT_AllTags {
            get {
                return ResourceManager.GetString("txtSETT_AllTags", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Подтвердите удаление выбранной закладки
        /// </summary>
        public static string txtMap_DeleteBookmark {
            get {
                return ResourceManager.GetString("txtMap_DeleteBookmark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить камеру
        /// </summary>
        public static string txtMap_AddCamera {
            get {
                return ResourceManager.GetString("txtMap_AddCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку
        /// </summary>
        public static string txtMap_AddCustomPoint {
            get {
                return ResourceManager.GetString("txtMap_AddCustomPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку 112
        /// </summary>
        public static string txtMap_AddEmergency {
            get {
                return ResourceManager.GetString("txtMap_AddEmergency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку 101
        /// </summary>
        public static string txtMap_AddFire {
            get {
                return ResourceManager.GetString("txtMap_AddFire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку Жилье
        /// </summary>
        public static string txtMap_AddHouse {
            get {
                return ResourceManager.GetString("txtMap_AddHouse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку интереса
        /// </summary>
        public static string txtMap_AddInterestPoint {
            get {
                return ResourceManager.GetString("txtMap_AddInterestPoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку 102
        /// </summary>
        public static string txtMap_AddPolice {
            get {
                return ResourceManager.GetString("txtMap_AddPolice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить точку 103
        /// </summary>
        public static string txtMap_AddWarning {
            get {
                return ResourceManager.GetString("txtMap_AddWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Текущее значение масштаба карты
        /// </summary>
        public static string txtMap_NavigationDefZoom {
            get {
                return ResourceManager.GetString("txtMap_NavigationDefZoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Переместить карту на шаг вниз
        /// </summary>
        public static string txtMap_NavigationDown {
            get {
                return ResourceManager.GetString("txtMap_NavigationDown", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Переместить карту на шаг влево
        /// </summary>
        public static string txtMap_NavigationLeft {
            get {
                return ResourceManager.GetString("txtMap_NavigationLeft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Переместить карту на шаг вправо
        /// </summary>
        public static string txtMap_NavigationRight {
            get {
                return ResourceManager.GetString("txtMap_NavigationRight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Переместить карту на шаг вверх
        /// </summary>
        public static string txtMap_NavigationUp {
            get {
                return ResourceManager.GetString("txtMap_NavigationUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Увеличить масштаб карты
        /// </summary>
        public static string txtMap_NavigationZoomIn {
            get {
                return ResourceManager.GetString("txtMap_NavigationZoomIn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Уменьшить масштаб карты
        /// </summary>
        public static string txtMap_NavigationZoomOut {
            get {
                return ResourceManager.GetString("txtMap_NavigationZoomOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вы действительно хотите удалить выбранный маркер с карты?
        /// </summary>
        public static string txtMap_DeleteCustomMapObject {
            get {
                return ResourceManager.GetString("txtMap_DeleteCustomMapObject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Необходимо выбрать изображение размером 48х48 пикселов
        /// </summary>
        public static string txtMap_ErrorEmptyImage48 {
            get {
                return ResourceManager.GetString("txtMap_ErrorEmptyImage48", resourceCulture);
            }
        }
        
        /// <summary>
        ///   В данной области уже есть место с таким ID. Пожалуйста, выберите другой ID.
        /// </summary>
        public static string txtMap_NotUniqueID {
            get {
                return ResourceManager.GetString("txtMap_NotUniqueID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Незарегистрированные маяки
        /// </summary>
        public static string txtTree_UnregisteredBeacons {
            get {
                return ResourceManager.GetString("txtTree_UnregisteredBeacons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Групп диспетчеров
        /// </summary>
        public static string txtFilter_ShowDispatcherGroups {
            get {
                return ResourceManager.GetString("txtFilter_ShowDispatcherGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Диспетчеров
        /// </summary>
        public static string txtFilter_ShowDispatchers {
            get {
                return ResourceManager.GetString("txtFilter_ShowDispatchers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Логических групп
        /// </summary>
        public static string txtFilter_ShowLogicalGroups {
            get {
                return ResourceManager.GetString("txtFilter_ShowLogicalGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Радиогрупп
        /// </summary>
        public static string txtFilter_ShowRadioGroups {
            get {
                return ResourceManager.GetString("txtFilter_ShowRadioGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Контейнеров слоев БЗ
        /// </summary>
        public static string txtFilter_ShowIndoorLayerContainers {
            get {
                return ResourceManager.GetString("txtFilter_ShowIndoorLayerContainers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Слоев БЗ
        /// </summary>
        public static string txtFilter_ShowIndoorLayers {
            get {
                return ResourceManager.GetString("txtFilter_ShowIndoorLayers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Незарег. маяков
        /// </summary>
        public static string txtfilter_UnregisteredBeacons {
            get {
                return ResourceManager.GetString("txtfilter_UnregisteredBeacons", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Закладка
        /// </summary>
        public static string txtMap_BookmarkCreateDefault {
            get {
                return ResourceManager.GetString("txtMap_BookmarkCreateDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Введите имя закладки
        /// </summary>
        public static string txtMap_BookmarkWatermark {
            get {
                return ResourceManager.GetString("txtMap_BookmarkWatermark", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка при удалении профиля(ей) карты
        /// </summary>
        public static string txtMap_DeletingMapProfilesErr {
            get {
                return ResourceManager.GetString("txtMap_DeletingMapProfilesErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   От:
        /// </summary>
        public static string txtMap_RegionFrom {
            get {
                return ResourceManager.GetString("txtMap_RegionFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   По:
        /// </summary>
        public static string txtMap_RegionTo {
            get {
                return ResourceManager.GetString("txtMap_RegionTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Не выбран слой для регистрации
        /// </summary>
        public static string txtMap_SelectLayerErr {
            get {
                return ResourceManager.GetString("txtMap_SelectLayerErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Обозначение на карте маяка
        /// </summary>
        public static string txtMap_SetOnMapBeacon {
            get {
                return ResourceManager.GetString("txtMap_SetOnMapBeacon", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Обозначение на карте
        /// </summary>
        public static string txtMap_SetOnMapObj {
            get {
                return ResourceManager.GetString("txtMap_SetOnMapObj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка при удалении
        /// </summary>
        public static string txtSETT_DeletingErr {
            get {
                return ResourceManager.GetString("txtSETT_DeletingErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Нет доступа к папке
        /// </summary>
        public static string txtSETT_FolderAccessErr {
            get {
                return ResourceManager.GetString("txtSETT_FolderAccessErr", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Профиль карты с таким именем уже существует. Вы хотите переименовать текущий профиль?
        /// </summary>
        public static string txtSETT_SaveWithRenameQuestion {
            get {
                return ResourceManager.GetString("txtSETT_SaveWithRenameQuestion", resourceCulture);
            }
        }

        /// <summary>
        ///   Ничего не найдено
        /// </summary>
        public static string txt_NothingFound {
            get {
                return ResourceManager.GetString("txt_NothingFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Имя
        /// </summary>
        public static string txtSETT_Name {
            get {
                return ResourceManager.GetString("txtSETT_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Описание
        /// </summary>
        public static string txtSETT_Description {
            get {
                return ResourceManager.GetString("txtSETT_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Источник тайлов
        /// </summary>
        public static string txtSETT_TileSource {
            get {
                return ResourceManager.GetString("txtSETT_TileSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка выполнения операции. Маршрут на карте не добавлен.
        /// </summary>
        public static string txtMap_RegisteringRouteError {
            get {
                return ResourceManager.GetString("txtMap_RegisteringRouteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Необходимо выбрать изображение размером 32х32 пикселов
        /// </summary>
        public static string txtMap_ErrorEmptyImage {
            get {
                return ResourceManager.GetString("txtMap_ErrorEmptyImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Включить стикер PTT в списке устройств
        /// </summary>
        public static string txtSETT_EnebleStickyPTT {
            get {
                return ResourceManager.GetString("txtSETT_EnebleStickyPTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка выполнения операции
        /// </summary>
        public static string txtError_UnableExecuteOperation {
            get {
                return ResourceManager.GetString("txtError_UnableExecuteOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка!
        /// </summary>
        public static string txtLabel_Error {
            get {
                return ResourceManager.GetString("txtLabel_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Импорт/экспорт профилей
        /// </summary>
        public static string txtMap_BtnTip_ImportExportProfiles {
            get {
                return ResourceManager.GetString("txtMap_BtnTip_ImportExportProfiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Добавить устройство на карту
        /// </summary>
        public static string txtMap_MessageAddMapDevice {
            get {
                return ResourceManager.GetString("txtMap_MessageAddMapDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Найти
        /// </summary>
        public static string txtFind {
            get {
                return ResourceManager.GetString("txtFind", resourceCulture);
            }
        }
        
        /// <summary>
        ///   метров
        /// </summary>
        public static string txtMeters {
            get {
                return ResourceManager.GetString("txtMeters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ВЫКЛ
        /// </summary>
        public static string txtBtnOff {
            get {
                return ResourceManager.GetString("txtBtnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ВКЛ
        /// </summary>
        public static string txtBtnOn {
            get {
                return ResourceManager.GetString("txtBtnOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Активный активен:
        /// </summary>
        public static string txtPTT_ActiveLevel {
            get {
                return ResourceManager.GetString("txtPTT_ActiveLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Кнопка
        /// </summary>
        public static string txtPTT_AddButton {
            get {
                return ResourceManager.GetString("txtPTT_AddButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Элемент
        /// </summary>
        public static string txtPTT_AddElement {
            get {
                return ResourceManager.GetString("txtPTT_AddElement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Индикатор
        /// </summary>
        public static string txtPTT_AddIndicator {
            get {
                return ResourceManager.GetString("txtPTT_AddIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Светодиодный
        /// </summary>
        public static string txtPTT_LEDIndicator {
            get {
                return ResourceManager.GetString("txtPTT_LEDIndicator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вывод
        /// </summary>
        public static string txtPTT_Pin {
            get {
                return ResourceManager.GetString("txtPTT_Pin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Удалить элемент
        /// </summary>
        public static string txtSETT_Remove {
            get {
                return ResourceManager.GetString("txtSETT_Remove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выкл
        /// </summary>
        public static string txtBtnOff2 {
            get {
                return ResourceManager.GetString("txtBtnOff2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Вкл
        /// </summary>
        public static string txtBtnOn2 {
            get {
                return ResourceManager.GetString("txtBtnOn2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   При нажатии на бокс:
        /// </summary>
        public static string txtVR_BoxClickAction {
            get {
                return ResourceManager.GetString("txtVR_BoxClickAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Перезагрузить карту
        /// </summary>
        public static string txtMap_RedownloadAllTiles {
            get {
                return ResourceManager.GetString("txtMap_RedownloadAllTiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Загрузка тайлов
        /// </summary>
        public static string txtBulkLoad_ManyTiles {
            get {
                return ResourceManager.GetString("txtBulkLoad_ManyTiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Call
        /// </summary>
        public static string txtCall {
            get {
                return ResourceManager.GetString("txtCall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Абонент
        /// </summary>
        public static string txtMap_Abonent {
            get {
                return ResourceManager.GetString("txtMap_Abonent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Абоненты
        /// </summary>
        public static string txtMap_Abonents {
            get {
                return ResourceManager.GetString("txtMap_Abonents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Координаты
        /// </summary>
        public static string txtMap_Coordinates {
            get {
                return ResourceManager.GetString("txtMap_Coordinates", resourceCulture);
            }
        }
        
        /// <summary>
        ///   События
        /// </summary>
        public static string txtMap_Events {
            get {
                return ResourceManager.GetString("txtMap_Events", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Группировать позиции, ближе:
        /// </summary>
        public static string txtMap_GroupPoints {
            get {
                return ResourceManager.GetString("txtMap_GroupPoints", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Макс. скорость
        /// </summary>
        public static string txtMap_MaxSpeed {
            get {
                return ResourceManager.GetString("txtMap_MaxSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Маршруты
        /// </summary>
        public static string txtMap_Routes {
            get {
                return ResourceManager.GetString("txtMap_Routes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показывать события CAN
        /// </summary>
        public static string txtMap_ShowCanLogEvents {
            get {
                return ResourceManager.GetString("txtMap_ShowCanLogEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показывать события
        /// </summary>
        public static string txtMap_ShowEvents {
            get {
                return ResourceManager.GetString("txtMap_ShowEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   От:
        /// </summary>
        public static string txtMap_ShowFrom {
            get {
                return ResourceManager.GetString("txtMap_ShowFrom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Последние:
        /// </summary>
        public static string txtMap_ShowLast {
            get {
                return ResourceManager.GetString("txtMap_ShowLast", resourceCulture);
            }
        }
        
        /// <summary>
        ///   До:
        /// </summary>
        public static string txtMap_ShowTo {
            get {
                return ResourceManager.GetString("txtMap_ShowTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Устранять ошибки
        /// </summary>
        public static string txtMap_SolveErrors {
            get {
                return ResourceManager.GetString("txtMap_SolveErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Скорость (равна 0)
        /// </summary>
        public static string txtMap_SpeedValue {
            get {
                return ResourceManager.GetString("txtMap_SpeedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Статический маршрут
        /// </summary>
        public static string txtMap_StaticRoute {
            get {
                return ResourceManager.GetString("txtMap_StaticRoute", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Новый чат
        /// </summary>
        public static string txtMW_NewChat {
            get {
                return ResourceManager.GetString("txtMW_NewChat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Последние чаты
        /// </summary>
        public static string txtMW_RecentChats {
            get {
                return ResourceManager.GetString("txtMW_RecentChats", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выберите чат в списке
        /// </summary>
        public static string txtMW_SelectChatWarning {
            get {
                return ResourceManager.GetString("txtMW_SelectChatWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Цвет
        /// </summary>
        public static string txt_Color {
            get {
                return ResourceManager.GetString("txt_Color", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Дата и время
        /// </summary>
        public static string txt_DateandTime {
            get {
                return ResourceManager.GetString("txt_DateandTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   От
        /// </summary>
        public static string txt_From {
            get {
                return ResourceManager.GetString("txt_From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Показать
        /// </summary>
        public static string txt_Show {
            get {
                return ResourceManager.GetString("txt_Show", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Скорость (м/с)
        /// </summary>
        public static string txtMap_SpeedS {
            get {
                return ResourceManager.GetString("txtMap_SpeedS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Интервал:
        /// </summary>
        public static string txtMap_CustomInterval {
            get {
                return ResourceManager.GetString("txtMap_CustomInterval", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Часы:
        /// </summary>
        public static string txt_Hours {
            get {
                return ResourceManager.GetString("txt_Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Последние:
        /// </summary>
        public static string txt_Last {
            get {
                return ResourceManager.GetString("txt_Last", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Мин:
        /// </summary>
        public static string txt_Minutes {
            get {
                return ResourceManager.GetString("txt_Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Промежуток времени
        /// </summary>
        public static string txt_TimePeriod {
            get {
                return ResourceManager.GetString("txt_TimePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   К параметрам фильтра
        /// </summary>
        public static string txtMap_BackToFilter {
            get {
                return ResourceManager.GetString("txtMap_BackToFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выберите абонентов
        /// </summary>
        public static string txtMap_ChoseAbonents {
            get {
                return ResourceManager.GetString("txtMap_ChoseAbonents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Определение параметров отображения
        /// </summary>
        public static string txtMap_DefineDisplayOptions {
            get {
                return ResourceManager.GetString("txtMap_DefineDisplayOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   От
        /// </summary>
        public static string txtMap_From {
            get {
                return ResourceManager.GetString("txtMap_From", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Создать плейлист
        /// </summary>
        public static string txtMap_GeneratePlaylist {
            get {
                return ResourceManager.GetString("txtMap_GeneratePlaylist", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Импорт/Экспорт маршрутов
        /// </summary>
        public static string txtMap_ImportExportRoutes {
            get {
                return ResourceManager.GetString("txtMap_ImportExportRoutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Следующий маршрут
        /// </summary>
        public static string txtMap_NextPath {
            get {
                return ResourceManager.GetString("txtMap_NextPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Воспроизведение маршрутов
        /// </summary>
        public static string txtMap_PlayPathes {
            get {
                return ResourceManager.GetString("txtMap_PlayPathes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Предварительный просмотр маршрутов
        /// </summary>
        public static string txtMap_PreviewRoutes {
            get {
                return ResourceManager.GetString("txtMap_PreviewRoutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Предыдущий маршрут
        /// </summary>
        public static string txtMap_PreviousPath {
            get {
                return ResourceManager.GetString("txtMap_PreviousPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выбрать все
        /// </summary>
        public static string txtMap_SelectAll {
            get {
                return ResourceManager.GetString("txtMap_SelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выбрано:
        /// </summary>
        public static string txtMap_Selected {
            get {
                return ResourceManager.GetString("txtMap_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Остановить воспроизведение маршрутов
        /// </summary>
        public static string txtMap_StopPathes {
            get {
                return ResourceManager.GetString("txtMap_StopPathes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Определение параметров отображения
        /// </summary>
        public static string txtMap_TimeIntervalDefine {
            get {
                return ResourceManager.GetString("txtMap_TimeIntervalDefine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   По
        /// </summary>
        public static string txtMap_To {
            get {
                return ResourceManager.GetString("txtMap_To", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Выберите абонентов для выполнения операции
        /// </summary>
        public static string txtMap_RouteSelectedDevicesError {
            get {
                return ResourceManager.GetString("txtMap_RouteSelectedDevicesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка генерации плейлиста из файлов
        /// </summary>
        public static string txtMap_GeneratePlaylistError {
            get {
                return ResourceManager.GetString("txtMap_GeneratePlaylistError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка загрузки истории
        /// </summary>
        public static string txtMap_GetHistoryError {
            get {
                return ResourceManager.GetString("txtMap_GetHistoryError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Ошибка загрузки истории
        /// </summary>
        public static string txtMap_GetHistoryErrorText {
            get {
                return ResourceManager.GetString("txtMap_GetHistoryErrorText", resourceCulture);
            }
        }
    }
}
