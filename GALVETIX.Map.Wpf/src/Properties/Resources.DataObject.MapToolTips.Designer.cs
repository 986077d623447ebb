namespace GALVETIX.Map.Wpf.Properties {
    using GALVETIX.Localization;
    
    
    /// <summary>
    ///   Клас ресурсів із автоматично згенерованих рядків із поєднанням  локалізації і прив&apos;язуванням до даних
    /// </summary>
    public partial class Resources {
    
        /// <summary>
        ///   Internal classe for Resources_DO
        /// </summary>
        partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать 2D.
            /// </summary>
            public string txtMap_Select2D { get {return _txtMap_Select2D;} set {_txtMap_Select2D = value; OnPropertyChanged("txtMap_Select2D");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать 2D карту.
            /// </summary>
            public string txtMap_Select2DMap { get {return _txtMap_Select2DMap;} set {_txtMap_Select2DMap = value; OnPropertyChanged("txtMap_Select2DMap");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать 3D.
            /// </summary>
            public string txtMap_Select3D { get {return _txtMap_Select3D;} set {_txtMap_Select3D = value; OnPropertyChanged("txtMap_Select3D");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать 3D карту.
            /// </summary>
            public string txtMap_Select3DMap { get {return _txtMap_Select3DMap;} set {_txtMap_Select3DMap = value; OnPropertyChanged("txtMap_Select3DMap");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать папку с текстурами.
            /// </summary>
            public string txtMap_SelectTextureFolder { get {return _txtMap_SelectTextureFolder;} set {_txtMap_SelectTextureFolder = value; OnPropertyChanged("txtMap_SelectTextureFolder");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать показ Скрыть/Показать.
            /// </summary>
            public string txtMap_ShowHideIndex { get {return _txtMap_ShowHideIndex;} set {_txtMap_ShowHideIndex = value; OnPropertyChanged("txtMap_ShowHideIndex");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на ИМПОРТ/ЭКСПОРТ.
            /// </summary>
            public string txt_ImportExport { get {return _txt_ImportExport;} set {_txt_ImportExport = value; OnPropertyChanged("txt_ImportExport");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Редактировать контейнер для здания.
            /// </summary>
            public string txtMap_EditIndoorContainer { get {return _txtMap_EditIndoorContainer;} set {_txtMap_EditIndoorContainer = value; OnPropertyChanged("txtMap_EditIndoorContainer");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Фон.
            /// </summary>
            public string txt_Background { get {return _txt_Background;} set {_txt_Background = value; OnPropertyChanged("txt_Background");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Цвет значка.
            /// </summary>
            public string txt_ColorIcon { get {return _txt_ColorIcon;} set {_txt_ColorIcon = value; OnPropertyChanged("txt_ColorIcon");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Цвет иконки.
            /// </summary>
            public string txt_IconColor { get {return _txt_IconColor;} set {_txt_IconColor = value; OnPropertyChanged("txt_IconColor");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Скрыть все слои.
            /// </summary>
            public string txtMap_HideAllLayers { get {return _txtMap_HideAllLayers;} set {_txtMap_HideAllLayers = value; OnPropertyChanged("txtMap_HideAllLayers");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Показать в 2D карте.
            /// </summary>
            public string txtMap_Show2Dmap { get {return _txtMap_Show2Dmap;} set {_txtMap_Show2Dmap = value; OnPropertyChanged("txtMap_Show2Dmap");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Показать 3D модель.
            /// </summary>
            public string txtMap_Show3Dmodel { get {return _txtMap_Show3Dmodel;} set {_txtMap_Show3Dmodel = value; OnPropertyChanged("txtMap_Show3Dmodel");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Показать все слои.
            /// </summary>
            public string txtMap_ShowAllLayers { get {return _txtMap_ShowAllLayers;} set {_txtMap_ShowAllLayers = value; OnPropertyChanged("txtMap_ShowAllLayers");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Модель.
            /// </summary>
            public string txtTree_Model { get {return _txtTree_Model;} set {_txtTree_Model = value; OnPropertyChanged("txtTree_Model");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Сортировка.
            /// </summary>
            public string txtTree_Sort { get {return _txtTree_Sort;} set {_txtTree_Sort = value; OnPropertyChanged("txtTree_Sort");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Создать контейнер для здания.
            /// </summary>
            public string txtMap_CreateIndoor { get {return _txtMap_CreateIndoor;} set {_txtMap_CreateIndoor = value; OnPropertyChanged("txtMap_CreateIndoor");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Удалить контейнер.
            /// </summary>
            public string txtMap_DeleteContainer { get {return _txtMap_DeleteContainer;} set {_txtMap_DeleteContainer = value; OnPropertyChanged("txtMap_DeleteContainer");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Удалить слой.
            /// </summary>
            public string txtMap_DeleteIndoorLayer { get {return _txtMap_DeleteIndoorLayer;} set {_txtMap_DeleteIndoorLayer = value; OnPropertyChanged("txtMap_DeleteIndoorLayer");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Обновить 2D карту.
            /// </summary>
            public string txtMap_Download2D { get {return _txtMap_Download2D;} set {_txtMap_Download2D = value; OnPropertyChanged("txtMap_Download2D");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Обновить 3D модель.
            /// </summary>
            public string txtMap_Download3D { get {return _txtMap_Download3D;} set {_txtMap_Download3D = value; OnPropertyChanged("txtMap_Download3D");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Загрузить карты для здания.
            /// </summary>
            public string txtMap_DownloadMapsForContainer { get {return _txtMap_DownloadMapsForContainer;} set {_txtMap_DownloadMapsForContainer = value; OnPropertyChanged("txtMap_DownloadMapsForContainer");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Здание.
            /// </summary>
            public string txtMap_Indoor { get {return _txtMap_Indoor;} set {_txtMap_Indoor = value; OnPropertyChanged("txtMap_Indoor");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Кол-во точек.
            /// </summary>
            public string txtMap_PointsCount { get {return _txtMap_PointsCount;} set {_txtMap_PointsCount = value; OnPropertyChanged("txtMap_PointsCount");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Предопределенные объекты на карте.
            /// </summary>
            public string txtMap_PredefinedMapObjects { get {return _txtMap_PredefinedMapObjects;} set {_txtMap_PredefinedMapObjects = value; OnPropertyChanged("txtMap_PredefinedMapObjects");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать профиль для карты.
            /// </summary>
            public string txtMap_SelectMapProfile { get {return _txtMap_SelectMapProfile;} set {_txtMap_SelectMapProfile = value; OnPropertyChanged("txtMap_SelectMapProfile");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Специальные объекты.
            /// </summary>
            public string txtMap_SpecialObjects { get {return _txtMap_SpecialObjects;} set {_txtMap_SpecialObjects = value; OnPropertyChanged("txtMap_SpecialObjects");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Произошла ошибка при удалении контейнера..
            /// </summary>
            public string txtMap_ErrorDeletingDescription { get {return _txtMap_ErrorDeletingDescription;} set {_txtMap_ErrorDeletingDescription = value; OnPropertyChanged("txtMap_ErrorDeletingDescription");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбор карты.
            /// </summary>
            public string txtMap_MapSelectError { get {return _txtMap_MapSelectError;} set {_txtMap_MapSelectError = value; OnPropertyChanged("txtMap_MapSelectError");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Для выбранной карты уже существуют другие пользовательские изображения. Пожалуйста, удалите дополнительные карты, если вы хотите выбрать новую карту. .
            /// </summary>
            public string txtMap_MapSelectErrorDescription { get {return _txtMap_MapSelectErrorDescription;} set {_txtMap_MapSelectErrorDescription = value; OnPropertyChanged("txtMap_MapSelectErrorDescription");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Перемещайте блок радиусом{0}{1} в соответствующее положение на карте. В данное время блок находится в следующих координатах {2}{3}..
            /// </summary>
            public string txtMap_MessageAddIndoorRegion { get {return _txtMap_MessageAddIndoorRegion;} set {_txtMap_MessageAddIndoorRegion = value; OnPropertyChanged("txtMap_MessageAddIndoorRegion");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Завершить.
            /// </summary>
            public string txt_Complete { get {return _txt_Complete;} set {_txt_Complete = value; OnPropertyChanged("txt_Complete");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Отменить.
            /// </summary>
            public string txt_Discard { get {return _txt_Discard;} set {_txt_Discard = value; OnPropertyChanged("txt_Discard");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на  Введите сообщение.
            /// </summary>
            public string txtTM_EnterMessage { get {return _txtTM_EnterMessage;} set {_txtTM_EnterMessage = value; OnPropertyChanged("txtTM_EnterMessage");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Произошла ошибка при загрузки карты с WMS сервера. Убедитесь, что открытые интерфейсы сервера (API) правильно настроены..
            /// </summary>
            public string txtMap_ErrorDownloadingWMS { get {return _txtMap_ErrorDownloadingWMS;} set {_txtMap_ErrorDownloadingWMS = value; OnPropertyChanged("txtMap_ErrorDownloadingWMS");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Вероятно, URL-адрес неверен, и не содержит слой темы данных..
            /// </summary>
            public string txtMap_IncorrectURL { get {return _txtMap_IncorrectURL;} set {_txtMap_IncorrectURL = value; OnPropertyChanged("txtMap_IncorrectURL");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Установите новую карту WMS сервера в качестве карты по умолчанию вручную, указав новый адрес сервера. Вы уверены, что хотите создать новую пользовательскую карту?.
            /// </summary>
            public string txtMap_MapWMSSelectNotification { get {return _txtMap_MapWMSSelectNotification;} set {_txtMap_MapWMSSelectNotification = value; OnPropertyChanged("txtMap_MapWMSSelectNotification");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Произошла ошибка при загрузке 3Д модели, проверьте подключение к интернету.
            /// </summary>
            public string txtMap_3DMapIsNotFounded { get {return _txtMap_3DMapIsNotFounded;} set {_txtMap_3DMapIsNotFounded = value; OnPropertyChanged("txtMap_3DMapIsNotFounded");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Сохранить изменения в карте?.
            /// </summary>
            public string txtMap_EditingIndoorWarning { get {return _txtMap_EditingIndoorWarning;} set {_txtMap_EditingIndoorWarning = value; OnPropertyChanged("txtMap_EditingIndoorWarning");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Ошибка в загрузке карты.
            /// </summary>
            public string txtMap_MapError { get {return _txtMap_MapError;} set {_txtMap_MapError = value; OnPropertyChanged("txtMap_MapError");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Обновить 2D карту здания.
            /// </summary>
            public string txtCommand_Indoor_Download2D { get {return _txtCommand_Indoor_Download2D;} set {_txtCommand_Indoor_Download2D = value; OnPropertyChanged("txtCommand_Indoor_Download2D");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Обновить 3D модель здания.
            /// </summary>
            public string txtCommand_Indoor_Download3D { get {return _txtCommand_Indoor_Download3D;} set {_txtCommand_Indoor_Download3D = value; OnPropertyChanged("txtCommand_Indoor_Download3D");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Обновить все карты.
            /// </summary>
            public string txtCommand_Indoor_DownloadAll { get {return _txtCommand_Indoor_DownloadAll;} set {_txtCommand_Indoor_DownloadAll = value; OnPropertyChanged("txtCommand_Indoor_DownloadAll");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Найти свой контейнер на карте.
            /// </summary>
            public string txtCommand_Indoor_FindContOnMap { get {return _txtCommand_Indoor_FindContOnMap;} set {_txtCommand_Indoor_FindContOnMap = value; OnPropertyChanged("txtCommand_Indoor_FindContOnMap");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Найти свой слой на карте.
            /// </summary>
            public string txtCommand_Indoor_FindLayerOnMap { get {return _txtCommand_Indoor_FindLayerOnMap;} set {_txtCommand_Indoor_FindLayerOnMap = value; OnPropertyChanged("txtCommand_Indoor_FindLayerOnMap");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Скорость (км/ч).
            /// </summary>
            public string txt_ToolTip_Speed { get {return _txt_ToolTip_Speed;} set {_txt_ToolTip_Speed = value; OnPropertyChanged("txt_ToolTip_Speed");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Высота.
            /// </summary>
            public string txt_ToolTip_Altitude { get {return _txt_ToolTip_Altitude;} set {_txt_ToolTip_Altitude = value; OnPropertyChanged("txt_ToolTip_Altitude");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Широта.
            /// </summary>
            public string txt_ToolTip_Latitude { get {return _txt_ToolTip_Latitude;} set {_txt_ToolTip_Latitude = value; OnPropertyChanged("txt_ToolTip_Latitude");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Долгота.
            /// </summary>
            public string txt_ToolTip_Longitude { get {return _txt_ToolTip_Longitude;} set {_txt_ToolTip_Longitude = value; OnPropertyChanged("txt_ToolTip_Longitude");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Радиостанция.
            /// </summary>
            public string txt_ToolTip_Radio { get {return _txt_ToolTip_Radio;} set {_txt_ToolTip_Radio = value; OnPropertyChanged("txt_ToolTip_Radio");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Скорость.
            /// </summary>
            public string txt_ToolTip_SpeedType { get {return _txt_ToolTip_SpeedType;} set {_txt_ToolTip_SpeedType = value; OnPropertyChanged("txt_ToolTip_SpeedType");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на PA.
            /// </summary>
            public string txt_ToolTip_RadioState1 { get {return _txt_ToolTip_RadioState1;} set {_txt_ToolTip_RadioState1 = value; OnPropertyChanged("txt_ToolTip_RadioState1");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Power.
            /// </summary>
            public string txt_ToolTip_RadioState2 { get {return _txt_ToolTip_RadioState2;} set {_txt_ToolTip_RadioState2 = value; OnPropertyChanged("txt_ToolTip_RadioState2");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на GPS.
            /// </summary>
            public string txt_ToolTip_RadioState4 { get {return _txt_ToolTip_RadioState4;} set {_txt_ToolTip_RadioState4 = value; OnPropertyChanged("txt_ToolTip_RadioState4");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Battery.
            /// </summary>
            public string txt_ToolTip_RadioState8 { get {return _txt_ToolTip_RadioState8;} set {_txt_ToolTip_RadioState8 = value; OnPropertyChanged("txt_ToolTip_RadioState8");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на  Вы.
            /// </summary>
            public string txtMW_You { get {return _txtMW_You;} set {_txtMW_You = value; OnPropertyChanged("txtMW_You");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Найдено сообщений:.
            /// </summary>
            public string txtMW_FoundMessages { get {return _txtMW_FoundMessages;} set {_txtMW_FoundMessages = value; OnPropertyChanged("txtMW_FoundMessages");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Не найдено ни одно сообщение, удовлетворяющее запросу.
            /// </summary>
            public string txtMW_NoMessagesFound { get {return _txtMW_NoMessagesFound;} set {_txtMW_NoMessagesFound = value; OnPropertyChanged("txtMW_NoMessagesFound");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Искать:.
            /// </summary>
            public string txtMW_SearchFor { get {return _txtMW_SearchFor;} set {_txtMW_SearchFor = value; OnPropertyChanged("txtMW_SearchFor");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Искать в сообщениях:.
            /// </summary>
            public string txtMW_SearchIn { get {return _txtMW_SearchIn;} set {_txtMW_SearchIn = value; OnPropertyChanged("txtMW_SearchIn");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на GNSS укз..
            /// </summary>
            public string txt_ToolTip_GNSS { get {return _txt_ToolTip_GNSS;} set {_txt_ToolTip_GNSS = value; OnPropertyChanged("txt_ToolTip_GNSS");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Battery%.
            /// </summary>
            public string txt_ToolTip_Battery { get {return _txt_ToolTip_Battery;} set {_txt_ToolTip_Battery = value; OnPropertyChanged("txt_ToolTip_Battery");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Актив.группа.
            /// </summary>
            public string txt_ToolTip_ActiveGroup { get {return _txt_ToolTip_ActiveGroup;} set {_txt_ToolTip_ActiveGroup = value; OnPropertyChanged("txt_ToolTip_ActiveGroup");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на ID рации.
            /// </summary>
            public string txt_ToolTip_RadioID { get {return _txt_ToolTip_RadioID;} set {_txt_ToolTip_RadioID = value; OnPropertyChanged("txt_ToolTip_RadioID");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Телефония.
            /// </summary>
            public string txtTelephonyGroup { get {return _txtTelephonyGroup;} set {_txtTelephonyGroup = value; OnPropertyChanged("txtTelephonyGroup");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Тип системы.
            /// </summary>
            public string txt_ToolTip_SystemType { get {return _txt_ToolTip_SystemType;} set {_txt_ToolTip_SystemType = value; OnPropertyChanged("txt_ToolTip_SystemType");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Неизвестное устройство.
            /// </summary>
            public string txt_ToolTip_Unknown { get {return _txt_ToolTip_Unknown;} set {_txt_ToolTip_Unknown = value; OnPropertyChanged("txt_ToolTip_Unknown");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Описание.
            /// </summary>
            public string txt_ToolTip_Description { get {return _txt_ToolTip_Description;} set {_txt_ToolTip_Description = value; OnPropertyChanged("txt_ToolTip_Description");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Другое.
            /// </summary>
            public string txtTree_Other { get {return _txtTree_Other;} set {_txtTree_Other = value; OnPropertyChanged("txtTree_Other");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Настроить команды.
            /// </summary>
            public string txtSetQuickCommands { get {return _txtSetQuickCommands;} set {_txtSetQuickCommands = value; OnPropertyChanged("txtSetQuickCommands");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Добавить новую команду.
            /// </summary>
            public string txtAddNewCommand { get {return _txtAddNewCommand;} set {_txtAddNewCommand = value; OnPropertyChanged("txtAddNewCommand");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Команда.
            /// </summary>
            public string txtCommand { get {return _txtCommand;} set {_txtCommand = value; OnPropertyChanged("txtCommand");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Удалить команду.
            /// </summary>
            public string txtDeleteCommand { get {return _txtDeleteCommand;} set {_txtDeleteCommand = value; OnPropertyChanged("txtDeleteCommand");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Редактировать команду.
            /// </summary>
            public string txtEditCommand { get {return _txtEditCommand;} set {_txtEditCommand = value; OnPropertyChanged("txtEditCommand");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Имя.
            /// </summary>
            public string txtName { get {return _txtName;} set {_txtName = value; OnPropertyChanged("txtName");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Название команды.
            /// </summary>
            public string txtCommandName { get {return _txtCommandName;} set {_txtCommandName = value; OnPropertyChanged("txtCommandName");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Тип команды.
            /// </summary>
            public string txtCommandType { get {return _txtCommandType;} set {_txtCommandType = value; OnPropertyChanged("txtCommandType");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать название команды.
            /// </summary>
            public string txtSetCommandName { get {return _txtSetCommandName;} set {_txtSetCommandName = value; OnPropertyChanged("txtSetCommandName");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Вы уверены, что хотите удалить {0} команду?.
            /// </summary>
            public string txtDeleteCommandQuestion { get {return _txtDeleteCommandQuestion;} set {_txtDeleteCommandQuestion = value; OnPropertyChanged("txtDeleteCommandQuestion");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Вы уверены, что хотите удалить выбранные команды?.
            /// </summary>
            public string txtDeleteSelectedCommandsQuestion { get {return _txtDeleteSelectedCommandsQuestion;} set {_txtDeleteSelectedCommandsQuestion = value; OnPropertyChanged("txtDeleteSelectedCommandsQuestion");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Сообщение.
            /// </summary>
            public string txtMessage { get {return _txtMessage;} set {_txtMessage = value; OnPropertyChanged("txtMessage");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Обнаруженные устройства.
            /// </summary>
            public string txt_ToolTip_DetectedDevices { get {return _txt_ToolTip_DetectedDevices;} set {_txt_ToolTip_DetectedDevices = value; OnPropertyChanged("txt_ToolTip_DetectedDevices");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Последнее обнаружение.
            /// </summary>
            public string txt_ToolTip_LastDetection { get {return _txt_ToolTip_LastDetection;} set {_txt_ToolTip_LastDetection = value; OnPropertyChanged("txt_ToolTip_LastDetection");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Нет.
            /// </summary>
            public string txt_ToolTip_None { get {return _txt_ToolTip_None;} set {_txt_ToolTip_None = value; OnPropertyChanged("txt_ToolTip_None");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Количество обнаруженных устройств.
            /// </summary>
            public string txt_ToolTip_QtyOfDetectedDevices { get {return _txt_ToolTip_QtyOfDetectedDevices;} set {_txt_ToolTip_QtyOfDetectedDevices = value; OnPropertyChanged("txt_ToolTip_QtyOfDetectedDevices");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Получатель.
            /// </summary>
            public string txtRecipient { get {return _txtRecipient;} set {_txtRecipient = value; OnPropertyChanged("txtRecipient");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Неправильный формат текстового сообщения. Смотрите примеры выше и исправьте сообщение..
            /// </summary>
            public string txtErrorCommandTextMessage { get {return _txtErrorCommandTextMessage;} set {_txtErrorCommandTextMessage = value; OnPropertyChanged("txtErrorCommandTextMessage");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Отправить тревожный вызов.
            /// </summary>
            public string txtSendCallAlert { get {return _txtSendCallAlert;} set {_txtSendCallAlert = value; OnPropertyChanged("txtSendCallAlert");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Отправить пользовательское событие.
            /// </summary>
            public string txtSendCustomEvent { get {return _txtSendCustomEvent;} set {_txtSendCustomEvent = value; OnPropertyChanged("txtSendCustomEvent");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Отправить через MasterIO.
            /// </summary>
            public string txtSendMasterIOCommand { get {return _txtSendMasterIOCommand;} set {_txtSendMasterIOCommand = value; OnPropertyChanged("txtSendMasterIOCommand");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выбрать тип команды.
            /// </summary>
            public string txtSetCommandType { get {return _txtSetCommandType;} set {_txtSetCommandType = value; OnPropertyChanged("txtSetCommandType");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Объекты.
            /// </summary>
            public string txt_ToolTip_Objects { get {return _txt_ToolTip_Objects;} set {_txt_ToolTip_Objects = value; OnPropertyChanged("txt_ToolTip_Objects");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Групп.
            /// </summary>
            public string txtGroup { get {return _txtGroup;} set {_txtGroup = value; OnPropertyChanged("txtGroup");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Добавить новую группу радио.
            /// </summary>
            public string txtAddNewRadioGroup { get {return _txtAddNewRadioGroup;} set {_txtAddNewRadioGroup = value; OnPropertyChanged("txtAddNewRadioGroup");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Удалить группу радио.
            /// </summary>
            public string txtDeleteRadioGroup { get {return _txtDeleteRadioGroup;} set {_txtDeleteRadioGroup = value; OnPropertyChanged("txtDeleteRadioGroup");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Вы уверены, что хотите удалить {0} группа?.
            /// </summary>
            public string txtDeleteRadioGroupQuestion { get {return _txtDeleteRadioGroupQuestion;} set {_txtDeleteRadioGroupQuestion = value; OnPropertyChanged("txtDeleteRadioGroupQuestion");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Вы уверены, что хотите удалить выбранные группы?.
            /// </summary>
            public string txtDeleteRadioGroupsQuestion { get {return _txtDeleteRadioGroupsQuestion;} set {_txtDeleteRadioGroupsQuestion = value; OnPropertyChanged("txtDeleteRadioGroupsQuestion");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Панель быстрых команд.
            /// </summary>
            public string txtQuickCommandsPanel { get {return _txtQuickCommandsPanel;} set {_txtQuickCommandsPanel = value; OnPropertyChanged("txtQuickCommandsPanel");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Отображать все.
            /// </summary>
            public string txtShowAll { get {return _txtShowAll;} set {_txtShowAll = value; OnPropertyChanged("txtShowAll");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Отображать выборочно.
            /// </summary>
            public string txtShowSelected { get {return _txtShowSelected;} set {_txtShowSelected = value; OnPropertyChanged("txtShowSelected");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Значение не может быть пустым.
            /// </summary>
            public string txtRadioGroupNull { get {return _txtRadioGroupNull;} set {_txtRadioGroupNull = value; OnPropertyChanged("txtRadioGroupNull");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Имя радиогруппы.
            /// </summary>
            public string txtRadioGroupEmpty { get {return _txtRadioGroupEmpty;} set {_txtRadioGroupEmpty = value; OnPropertyChanged("txtRadioGroupEmpty");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на (Не задано).
            /// </summary>
            public string txtNotSet { get {return _txtNotSet;} set {_txtNotSet = value; OnPropertyChanged("txtNotSet");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на (Не задано.
            /// </summary>
            public string txtNotSetSystem { get {return _txtNotSetSystem;} set {_txtNotSetSystem = value; OnPropertyChanged("txtNotSetSystem");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на дио).
            /// </summary>
            public string txtNotSetGroup { get {return _txtNotSetGroup;} set {_txtNotSetGroup = value; OnPropertyChanged("txtNotSetGroup");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Не выбрано ни одно устройство..
            /// </summary>
            public string txtNotIsCheckDevices { get {return _txtNotIsCheckDevices;} set {_txtNotIsCheckDevices = value; OnPropertyChanged("txtNotIsCheckDevices");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на По умолчанию.
            /// </summary>
            public string txtDefault { get {return _txtDefault;} set {_txtDefault = value; OnPropertyChanged("txtDefault");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Формат времени.
            /// </summary>
            public string txtTimeFormat { get {return _txtTimeFormat;} set {_txtTimeFormat = value; OnPropertyChanged("txtTimeFormat");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Часы.
            /// </summary>
            public string txtWgtClock { get {return _txtWgtClock;} set {_txtWgtClock = value; OnPropertyChanged("txtWgtClock");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Ширина кнопок.
            /// </summary>
            public string txtButtonsWidth { get {return _txtButtonsWidth;} set {_txtButtonsWidth = value; OnPropertyChanged("txtButtonsWidth");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Высота кнопок.
            /// </summary>
            public string txtButtonsHeight { get {return _txtButtonsHeight;} set {_txtButtonsHeight = value; OnPropertyChanged("txtButtonsHeight");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выполнить.
            /// </summary>
            public string txtExecuteCommand { get {return _txtExecuteCommand;} set {_txtExecuteCommand = value; OnPropertyChanged("txtExecuteCommand");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на События.
            /// </summary>
            public string txt_ToolTip_Events { get {return _txt_ToolTip_Events;} set {_txt_ToolTip_Events = value; OnPropertyChanged("txt_ToolTip_Events");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Название радио.
            /// </summary>
            public string txt_ToolTip_RadioName { get {return _txt_ToolTip_RadioName;} set {_txt_ToolTip_RadioName = value; OnPropertyChanged("txt_ToolTip_RadioName");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Остановился.
            /// </summary>
            public string txt_ToolTip_StopTime { get {return _txt_ToolTip_StopTime;} set {_txt_ToolTip_StopTime = value; OnPropertyChanged("txt_ToolTip_StopTime");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Состояние телефона.
            /// </summary>
            public string txtPhonePatternLegendRow1 { get {return _txtPhonePatternLegendRow1;} set {_txtPhonePatternLegendRow1 = value; OnPropertyChanged("txtPhonePatternLegendRow1");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на ({state}) - состояние телефона, также могут использоваться для кастомных состояний и переменных, определенных моделью. Некоторые из поддерживаемых состояний указаны ниже. Используйте {v.VariableName}, чтобы вывести значение переменной по имени, например, {v.Battery}.
            /// </summary>
            public string txtPhonePatternLegendRow2 { get {return _txtPhonePatternLegendRow2;} set {_txtPhonePatternLegendRow2 = value; OnPropertyChanged("txtPhonePatternLegendRow2");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на 
            ///используется для получения контактной информации телефонного состояния. Поддерживаются следующие ключи в виде {k.key}.
            ///Например, {k.Name} - выводит имя контакта.
            /// </summary>
            public string txtPhonePatternLegendRow3 { get {return _txtPhonePatternLegendRow3;} set {_txtPhonePatternLegendRow3 = value; OnPropertyChanged("txtPhonePatternLegendRow3");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на используется для получения любых других DeviceInfo, которые являются частью состояния телефона. Пример: {i.Group} создаст имя группы.
            /// </summary>
            public string txtPhonePatternLegendRow4 { get {return _txtPhonePatternLegendRow4;} set {_txtPhonePatternLegendRow4 = value; OnPropertyChanged("txtPhonePatternLegendRow4");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Размер файла не должен превышать {0} Mb.
            /// </summary>
            public string txtFile_RestrictionFileSize { get {return _txtFile_RestrictionFileSize;} set {_txtFile_RestrictionFileSize = value; OnPropertyChanged("txtFile_RestrictionFileSize");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Компоновка.
            /// </summary>
            public string txt_LayoutStyle { get {return _txt_LayoutStyle;} set {_txt_LayoutStyle = value; OnPropertyChanged("txt_LayoutStyle");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Следующая страница.
            /// </summary>
            public string txt_NextPage { get {return _txt_NextPage;} set {_txt_NextPage = value; OnPropertyChanged("txt_NextPage");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Открыть документ.
            /// </summary>
            public string txt_OpenDocument { get {return _txt_OpenDocument;} set {_txt_OpenDocument = value; OnPropertyChanged("txt_OpenDocument");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Предыдущая страница.
            /// </summary>
            public string txt_PreviousPage { get {return _txt_PreviousPage;} set {_txt_PreviousPage = value; OnPropertyChanged("txt_PreviousPage");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выберите масштаб.
            /// </summary>
            public string txt_SelectZoom { get {return _txt_SelectZoom;} set {_txt_SelectZoom = value; OnPropertyChanged("txt_SelectZoom");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Только телефонные контакты.
            /// </summary>
            public string txtFilter_ShowPhoneContacts { get {return _txtFilter_ShowPhoneContacts;} set {_txtFilter_ShowPhoneContacts = value; OnPropertyChanged("txtFilter_ShowPhoneContacts");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Показать телефоны.
            /// </summary>
            public string txtFilter_ShowPhones { get {return _txtFilter_ShowPhones;} set {_txtFilter_ShowPhones = value; OnPropertyChanged("txtFilter_ShowPhones");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Телефонные контакты.
            /// </summary>
            public string txtTree_PhoneContacts { get {return _txtTree_PhoneContacts;} set {_txtTree_PhoneContacts = value; OnPropertyChanged("txtTree_PhoneContacts");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Телефонные пользователи.
            /// </summary>
            public string txtTree_PhoneUsers { get {return _txtTree_PhoneUsers;} set {_txtTree_PhoneUsers = value; OnPropertyChanged("txtTree_PhoneUsers");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Модель телефонных контактов.
            /// </summary>
            public string txtTree_ModelPhoneContacts { get {return _txtTree_ModelPhoneContacts;} set {_txtTree_ModelPhoneContacts = value; OnPropertyChanged("txtTree_ModelPhoneContacts");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Внимание! Достигнуто ограничение максимального числа узлов ({0}). Для управления узлами измените настройки.
            /// </summary>
            public string txtTree_Attention_NodesLimit { get {return _txtTree_Attention_NodesLimit;} set {_txtTree_Attention_NodesLimit = value; OnPropertyChanged("txtTree_Attention_NodesLimit");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Добавить маячок.
            /// </summary>
            public string txtMap_AddBeacon { get {return _txtMap_AddBeacon;} set {_txtMap_AddBeacon = value; OnPropertyChanged("txtMap_AddBeacon");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Статус загрузки.
            /// </summary>
            public string txtBulkDownload_DownloadStatus { get {return _txtBulkDownload_DownloadStatus;} set {_txtBulkDownload_DownloadStatus = value; OnPropertyChanged("txtBulkDownload_DownloadStatus");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Выход.
            /// </summary>
            public string txtBtn_Exit { get {return _txtBtn_Exit;} set {_txtBtn_Exit = value; OnPropertyChanged("txtBtn_Exit");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Оповещения.
            /// </summary>
            public string txt_Notifications { get {return _txt_Notifications;} set {_txt_Notifications = value; OnPropertyChanged("txt_Notifications");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Точки.
            /// </summary>
            public string txtMap_TrackPoints { get {return _txtMap_TrackPoints;} set {_txtMap_TrackPoints = value; OnPropertyChanged("txtMap_TrackPoints");} }
            
            /// <summary>
            ///   Пошук локалізованого рядка, схожого на Все.
            /// </summary>
            public string txtTree_All { get {return _txtTree_All;} set {_txtTree_All = value; OnPropertyChanged("txtTree_All");} }
        }
    }
}
