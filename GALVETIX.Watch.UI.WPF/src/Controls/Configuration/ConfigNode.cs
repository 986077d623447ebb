/*
 * A configuration tree node that wraps a ConfigBase. It keeps a copy of the config as it was when
 * assigned, and uses that copy to work out the node's visible states. Init sets Name and IconType
 * from the concrete config type. UpdateComputedProperties compares the current config with the
 * copy and turns the lock, delete, enabled, new and changed flags into an ordered ViewStates list.
 * Every edit made through this node goes through OnConfigChanged, which clears Saved and raises
 * ConfigChangedEvent. SetField and OnPropertyChanged send INotifyPropertyChanged notifications for
 * the node's own fields.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Tree.WPF.ViewModel;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Tree.Model.Collections;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration
{
    /// <summary>
    /// Узел дерева конфигурации
    /// В этот узел завернуты данные о конфигурации
    /// </summary>
	public class ConfigNode : INotifyPropertyChanged, ITreeElement, ISerializeXml
    {
        /// <summary>
        /// Иконка
        /// </summary>
        IconType m_iconType;
        /// <summary>
        /// Only Init sets this value. SetField raises PropertyChanged only when the icon actually
        /// changes.
        /// </summary>
        public IconType IconType
        {
            get { return m_iconType; }
            private set
            {
                SetField(ref m_iconType, value);
            }
        }

        /// <summary>
        /// The list is cleared and rebuilt by UpdateComputedProperties. The order of entries
        /// matters, because ViewState shows only the first one.
        /// </summary>
        public ObservableCollection<ConfigViewState> ViewStates { get; } = new ObservableCollection<ConfigViewState>();

        public ObservableList<ActionInfo> Actions { get; } = new ObservableList<ActionInfo>();

        /// <summary>
        /// Актуальное состояние
        /// </summary>
        public ConfigViewState? ViewState
        {
            // This is the first entry of ViewStates, or null when the list is empty. It raises no
            // notification of its own; UpdateComputedProperties raises PropertyChanged for it.
            get
            {
                if (ViewStates.Count > 0)
                {
                    return ViewStates.First();
                }
                return null;
            }
        }

        /// <summary>
        /// Новый объект?
        /// </summary>
        bool m_isNew;
        public bool IsNew
        {
            get { return m_isNew; }
            // Marking a node as new forces the original copy to be enabled.
            // UpdateComputedProperties therefore sees origEnabled as true, and the new node is
            // reported through Added or DisabledInDraft rather than EnabledInDraft.
            set
            {
                // Устанавливаем чекбокс для включенности При нажатии на галку новый, так, чтобы нельзя было отключить.
                if (value && m_origCfg != null)
                {
                    m_origCfg.IsEnabled = true;
                }
                SetField(ref m_isNew, value);
            }
        }

        /// <summary>
        /// This returns null when there is no Config. Setting null, or setting the current value,
        /// does nothing. A real change updates the view states before raising the events, so
        /// handlers already see the new ViewState.
        /// </summary>
        public bool? IsEnabled
        {
            get
            {
                return Config?.IsEnabled;
            }
            set
            {
                if (Config != null && value != null)
                {
                    if (Config.IsEnabled != value)
                    {
                        Config.IsEnabled = value.Value;
                        UpdateComputedProperties();
                        OnConfigChanged("IsEnabled");
                        OnPropertyChanged("IsEnabled");
                    }
                }
            }
        }

        /// <summary>
        /// Writes go directly to Config. Only a real change rebuilds the view states and raises
        /// ConfigChangedEvent and PropertyChanged.
        /// </summary>
        public bool MarkedAsDeleted
        {
            get { return Config.MarkedAsDeleted; }
            set
            {
                if (Config.MarkedAsDeleted != value)
                {
                    Config.MarkedAsDeleted = value;
                    UpdateComputedProperties();
                    OnConfigChanged("MarkedAsDeleted");
                    OnPropertyChanged("MarkedAsDeleted");
                }
            }
        }

        /// <summary>
        /// Описание редактирующего пользователя
        /// </summary>
        string m_lockedDescription;
        public string LockedDescription
        {
            get { return m_lockedDescription; }
            set
            {
                SetField(ref m_lockedDescription, value);
            }
        }

        /// <summary>
        /// Настройки могут быть сохранены
        /// </summary>
        bool m_saved;
        /// <summary>
        /// OnConfigChanged sets this to false on each edit. Nothing in this class sets it to true.
        /// </summary>
        public bool Saved
        {
            get { return m_saved; }
            set
            {
                SetField(ref m_saved, value);
            }
        }

        ConfigBase m_config;
        /// <summary>
        /// Конфигурация
        /// </summary>
        public ConfigBase Config
        {
            get
            {
                return m_config;
            }
            // Each assignment also replaces the original copy with the result of ConfigBase.Copy,
            // so changes are measured from this point. The setter raises no PropertyChanged.
            protected set
            {
                m_config = value;
                m_origCfg = (value == null) ? null : ConfigBase.Copy<ConfigBase>(value);
            }
        }

        /// <summary>
        /// Конфигурация отключена в актуальном состоянии
        /// </summary>
        public bool DisabledInActual => m_origCfg?.IsEnabled == false;
       
        /// <summary>
        /// The baseline used by HasConfigChanges, HasConfigChangesIgnoring,
        /// UpdateComputedProperties, UndoChanges and DisabledInActual. SetOrigConfig replaces it as
        /// well.
        /// </summary>
        ConfigBase m_origCfg;

        /// <summary>
        /// Нодам можно поставить имя вместо пути, который генерируется объектом конфига
        /// </summary>
        string m_name;
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // ConfigChangedEvent fires only when the name really changes. Init therefore
                // counts as an edit whenever it sets a different name, including the first time it
                // runs in the constructor.
                if (SetField(ref m_name, value))
                {
                    OnConfigChanged(nameof(Name));
                }
            }
        }

        public event EventHandler<string> ConfigChangedEvent;

        /// <summary>
        /// Setting Saved to false raises PropertyChanged only if Saved was true. The event carries
        /// the property name, which is null when UndoChanges calls this.
        /// </summary>
        private void OnConfigChanged(string propertyName)
        {
            Saved = false;
            ConfigChangedEvent?.Invoke(this, propertyName);
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        public ConfigNode(ConfigBase config)
        {
            // Config is set first so the original copy exists before Init runs. ViewStates stays
            // empty until someone calls UpdateComputedProperties.
            Config = config;
            Init(config);
        }

        /// <summary>
        /// Обновление внешних данных(Name)
        /// </summary>
        public void Init()
        {
            Init(Config);
        }

        /// <summary>
        /// Обновление внешних данных(Name)
        /// </summary>
        public void Init(ConfigBase config)
        {
            // Cases are tested from top to bottom and the first matching type wins. A type that
            // matches more than one case gets the earlier branch, so the order of cases matters. A
            // type matched by no case leaves Name and IconType unchanged.
            switch (config)
            {
                case ConfigSwiftAgent cs:
                    Name = cs.Name;
                    IconType = IconType.SwiftAgent;
                    break;

                case ConfigCapMaxDgw cd:
                    Name = cd.Name;
                    IconType = IconType.RepeaterType1;
                    break;

                case ConfigCapMaxPeer cd:
                    Name = cd.Name;
                    IconType = IconType.Peer;
                    break;

                case ConfigCapMaxTc cd:
                    Name = cd.Name;
                    IconType = IconType.RepeaterType2;
                    break;

                case ConfigCapMaxVrc cd:
                    Name = cd.Name;
                    IconType = IconType.RepeaterType2;
                    break;

                case ConfigCapMaxElement cd:
                    Name = cd.Name;
                    IconType = IconType.RepeaterType3;
                    break;

                case ConfigCapMax cm:
                    Name = cm.Name;
                    IconType = IconType.DGM;
                    break;

                case ConfigSystemGeneric sg:
                    Name = sg.Name;
                    IconType = IconType.McgwType3;

                    // The icon starts as McgwType3, and each check below can replace it. For
                    // example, a system of type Type2System ends with McgwType2, while any type
                    // not listed keeps McgwType3.
                    if (sg.Config.SystemType == GALVETIX.Shared.Status.SystemTypes.Type1System)
                    {
                        IconType = IconType.McgwType1;
                    }
                    if (sg.Config.SystemType == GALVETIX.Shared.Status.SystemTypes.Type2System)
                    {
                        IconType = IconType.McgwType2;
                    }
                    if (sg.Config.SystemType == GALVETIX.Shared.Status.SystemTypes.Type4System)
                    {
                        IconType = IconType.McgwType4;
                    }
                    if (sg.Config.SystemType == GALVETIX.Shared.Status.SystemTypes.Type10System)
                    {
                        IconType = IconType.McgwType5;
                    }
                    break;

                case GALVETIX.Watch.Objects.Config.Base.ConfigEmpty ej:
                    Name = "Root Object";
                    IconType = IconType.RootObject;
                    break;

                // This case sets only the icon, so Name keeps whatever value it already had.
                case ConfigServerGhost es:
                    IconType = IconType.ServerHidden;
                    break;

                case ConfigHealthSystem hs:
                    Name = hs.EnterpriseName;
                    // An AppType not listed here leaves IconType unchanged.
                    switch (hs.AppType)
                    {
                        case HealthAppType.EnterprisePlus:
                            IconType = IconType.Monitoring;
                            break;
                        case HealthAppType.WatchPerformanceMonitor:
                            IconType = IconType.WatchAgent;
                            break;
                    }

                    break;

                case ConfigSlot cs:
                    // The name is built from the slot number and the id. For example, SlotId 3 and
                    // Id 12 give "Slot 3 (12)".
                    Name = $"Slot {cs.SlotId} ({cs.Id})";
                    IconType = IconType.Peer;
                    break;

                case ConfigSystemGenericPeer cs:
                    Name = cs.Name;
                    IconType = IconType.Peer;
                    break;

                case ConfigSystemGenericSite cs:
                    Name = cs.Name;
                    IconType = IconType.RepeaterType3;
                    break;
            }
        }

        /// <summary>
        /// Проверяет, найден ли элемент по строке поиска
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        public bool SearchTest(string search)
        {
            // The search is a substring match using ordinal, case-insensitive comparison. For
            // example, "slot" matches "Slot 3 (12)". A node with no name never matches.
            if (Name != null && Name.IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            return false;
        }

   

        /// <summary>
        /// Проверка были ли изменения в конфигурации
        /// </summary>
        /// <returns></returns>
        public bool HasConfigChanges()
        {
            // With no original copy, the node always counts as changed.
            if (m_origCfg == null)
            {
                return true;
            }

            return !m_origCfg.Equals(Config);           
        }

        /// <summary>
        /// Состояние конфигурации
        /// </summary>
        public void UpdateComputedProperties()
        {
            // States are chosen in priority order. A lock description wins over deletion, and
            // deletion wins over the enabled, changed and new checks below.
            ViewStates.Clear();

            if (!string.IsNullOrWhiteSpace(LockedDescription))
            {
                ViewStates.Add(ConfigViewState.Locked);
            }
            else if (Config.MarkedAsDeleted)
            {
                ViewStates.Add(ConfigViewState.Removed);
            }
            else
            {
                // перенос переменных для удобства чтения

                var curEnabled = IsEnabled ?? true;
                // This branch reads m_origCfg without checking it for null, so an original copy
                // must exist by the time it runs.
                var origEnabled = m_origCfg.IsEnabled;
                var curIsChanged = HasConfigChangesIgnoring();
                // Each branch below handles one combination of the four flags. A combination not
                // listed adds nothing. For example, a node that is enabled in both versions,
                // unchanged and not new gets an empty list, so ViewState becomes null.
                var curIsNew = IsNew;

                // Здесь перечислены все возможные состояния конфигурации
                //cur - текущая конфигурация \ orig - оригинальное состояние

                if (curEnabled && origEnabled && curIsChanged && curIsNew)
                {
                    ViewStates.Add(ConfigViewState.Added);
                }

                else if (curEnabled && origEnabled && curIsChanged && !curIsNew)
                {
                    ViewStates.Add(ConfigViewState.Modified);
                }

                else if (curEnabled && !origEnabled && curIsChanged && !curIsNew)
                {
                    ViewStates.Add(ConfigViewState.Modified);
                    ViewStates.Add(ConfigViewState.EnabledInDraft);
                }

                else if (curEnabled && origEnabled && !curIsChanged && curIsNew)
                {
                    ViewStates.Add(ConfigViewState.Added);
                }

                else if (curEnabled && !origEnabled && !curIsChanged && !curIsNew)
                {
                    // Example: a config that is disabled in the original and has only been enabled
                    // since, with no other changes, gets only EnabledInDraft.
                    ViewStates.Add(ConfigViewState.EnabledInDraft);
                }

                else if (!curEnabled && origEnabled && curIsChanged && curIsNew)
                {
                    // DisabledInDraft is added before Added so that ViewState, which takes the
                    // first entry, shows the disabled state.
                    ViewStates.Add(ConfigViewState.DisabledInDraft);

                    ViewStates.Add(ConfigViewState.Added);
                }

                else if (!curEnabled && origEnabled && curIsChanged && !curIsNew)
                {
                    ViewStates.Add(ConfigViewState.DisabledInDraft);

                    ViewStates.Add(ConfigViewState.Modified);
                }


                else if (!curEnabled && origEnabled && !curIsChanged && curIsNew)
                {
                    ViewStates.Add(ConfigViewState.DisabledInDraft);
                    ViewStates.Add(ConfigViewState.Added);
                }

                else if (!curEnabled && origEnabled && !curIsChanged && !curIsNew)
                {
                    ViewStates.Add(ConfigViewState.DisabledInDraft);
                }

                // Последний не описанный - (!curEnabled && !origEnabled && curIsChanged == true && curIsNew == false)
                else if (!curEnabled && !origEnabled && curIsChanged && !curIsNew)
                {
                    // This branch is for a config disabled in both versions with other edits. It
                    // lists DisabledInDraft first and then Modified.
                    ViewStates.Add(ConfigViewState.DisabledInDraft);
                    ViewStates.Add(ConfigViewState.Modified);
                }
            }

            // ViewState is computed from ViewStates, so it needs this explicit notification after
            // the rebuild.
            OnPropertyChanged(nameof(ViewState));

        }

        /// <summary>
        /// Установить новый оригинал
        /// </summary>
        /// <param name="cfg"></param>
        public void SetOrigConfig(ConfigBase cfg)
        {
            // The baseline is replaced here without rebuilding ViewStates, so a caller must call
            // UpdateComputedProperties to show states against the new original.
            m_origCfg = ConfigBase.Copy<ConfigBase>(cfg);
        }

       

        /// <summary>
        /// Отмена изменений
        /// </summary>
        public void UndoChanges()
        {
            // Undoing a delete only clears the deleted mark and stops there. Other edits made
            // before the delete stay until a second undo.
            if (MarkedAsDeleted)
            {
                MarkedAsDeleted = false;
                return;
            }

            if (m_origCfg != null)
            {
                // The original's values are copied into the existing Config object, so anything
                // holding a reference to Config sees them. Init then takes Name from the original.
                Config.UpdateProperties(m_origCfg);
                OnConfigChanged(null);
                Init(m_origCfg);
                UpdateComputedProperties();
            }
        }

        public void SetDefaults()
        {
            // FactoryDefault.SetDefault is applied to Config. The node is then marked unsaved and
            // its states are rebuilt against the unchanged original.
            FactoryDefault.SetDefault(Config);
            OnConfigChanged(nameof(Config));
            UpdateComputedProperties();
        }

        /// <summary>
        /// Вызывается при изменении конфигурации
        /// </summary>
        public void ConfigChanged(string propertyName = null)
        {
            // Both paths end by calling Init, which takes Name and IconType again from the current
            // Config.
            if (nameof(Name) == propertyName && Config != null)
            {
                Init();
                return;
            }
            Init();
        }

        /// <summary>
        /// Проверка были ли изменения в конфигурации, игнорируя Enabled и Deleted
        /// </summary>
        /// <returns>True if any changes</returns>
        public bool HasConfigChangesIgnoring()
        {
            // The original copy is changed for a moment so that MarkedAsDeleted and IsEnabled
            // match the current config. Equals then compares only the other values.
            if (m_origCfg == null)
            {
                return true;
            }

            var origDeleted = m_origCfg.MarkedAsDeleted;
            var origEnabled = m_origCfg.IsEnabled;

            // Only these two fields are overwritten, and their earlier values were saved just
            // above.
            m_origCfg.MarkedAsDeleted = Config.MarkedAsDeleted;
            m_origCfg.IsEnabled = Config.IsEnabled;

            var ret = m_origCfg.Equals(Config);

            // The original values are put back before returning, so the baseline stays the same
            // for later comparisons and for DisabledInActual.
            m_origCfg.MarkedAsDeleted = origDeleted;
            m_origCfg.IsEnabled = origEnabled;

            return !ret;
        }

        public string SerializeXml(string title)
        {
            // XML serialization is not supported for nodes. Both this method and DeserializeXml
            // always throw NotSupportedException.
            throw new NotSupportedException();
        }

        public void DeserializeXml(string xml)
        {
            throw new NotSupportedException();
        }
        #region property changed
        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Установить новый параметр с проверкой на то, изменилось ли значение
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default equality comparer decides whether the value changed. The return value
            // tells the caller whether it did, which is how the Name setter knows to raise
            // ConfigChangedEvent.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
