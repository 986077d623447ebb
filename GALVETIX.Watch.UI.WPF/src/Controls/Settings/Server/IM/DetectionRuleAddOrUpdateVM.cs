/*
 * Edits one detection rule in a WPF dialog. It loads a DetectionRuleRecord into bindable
 * properties, lets the user choose an event type, priority, notification presets, event sub-states
 * and equipment, and writes those choices back to the record. The constructor copies the
 * monitored-object tree, skipping nodes in Error state, and projects it through three read-only
 * blueprints into three checkable view trees; BpType picks which of them the equipment tree
 * control shows. The EventType setter drives most of the form: it sets field visibility, BpType,
 * the sub-state tree and the selected tab. Init(List<Preset>) must run before Reset, Add, Edit or
 * Clone, because Reset and FromModelToUi enumerate Presets.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Tree.Model;
using Helper = GALVETIX.Tree.Model.Helper;
using GALVETIX.Tree.Model.TreeCollection;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.Objects.NotificationNew;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.XTree.Enumerator;
using GALVETIX.Watch.UI.WPF.Network.XTree.Generator;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Network.LogicTree;
using GALVETIX.Watch.UI.WPF.Network.Tags;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    /// <summary>
    /// View model behind the add/edit rule dialog. It raises PropertyChanged for each bound
    /// property and implements IEditableObject: BeginEdit and CancelEdit both reload the form from
    /// Model, and only EndEdit copies the form values into it, so cancelling drops whatever the
    /// user changed since the last load.
    /// </summary>
    public class DetectionRuleAddOrUpdateVM : INotifyPropertyChanged, IEditableObject
    {
        #region .. Fields ..

        /// <summary>
        /// Owner for the validation message box shown by ExecuteApplyCmd; when it is null the
        /// dialog opens with no owner window.
        /// </summary>
        public System.Windows.Controls.Control Control;

        /// <summary>
        /// Data trees built by NewTree in the constructor, all from the same filtered copy of the
        /// object tree, one per blueprint. They stay null when the constructor receives null data.
        /// </summary>
        private ITree<IData> m_dataBp1;
        private ITree<IData> m_dataBp2;
        private ITree<IData> m_dataBp3;

        /// <summary>
        /// Checkable view trees made from m_dataBp1..3 by GetItems. BpType selects among them: 3
        /// picks the third and 2 the second; any other value, including the initial 0, picks the
        /// first. Each tree keeps its own check states while another level is shown, but only the
        /// tree for the current BpType is read and saved.
        /// </summary>
        private ITree<NamedTreeViewItemViewModel> m_itemsBp1;
        private ITree<NamedTreeViewItemViewModel> m_itemsBp2;
        private ITree<NamedTreeViewItemViewModel> m_itemsBp3;
        /// <summary>
        /// Sub-state tree rebuilt by the EventType setter whenever the chosen type has a status
        /// event group. It holds one flat level of EventTypeTreeViewItemViewModel nodes under the
        /// root, which FromModelToUi checks from the record and FromUiToModel reads back.
        /// </summary>
        private ITree<NamedTreeViewItemViewModel> m_itemsEvent;

        /// <summary>
        /// Tree controls handed in by LoadedCommand and LoadedEventTreeCommand. Until those
        /// commands run they are null, and the BpType and EventType setters, Reset and
        /// FromModelToUi touch them only behind null checks.
        /// </summary>
        private NamedTreeControl m_tree;
        private NamedTreeControl m_treeEvent;

        /// <summary>
        /// Read-only blueprints that shape the three data trees. Each is built from
        /// LogicTree.CreateLtForIM for one ApplicationType level: system and peer level here,
        /// channel level in the second and server level in the third.
        /// </summary>
        private TreeBlueprint m_treeBlueprint1 = new TreeBlueprint(Properties.Resources.txtStandartView, LogicTree.CreateLtForIM(ApplicationType.SystemAndPeerLevel, false))
        { IsReadOnly = true };
        private TreeBlueprint m_treeBlueprint2 = new TreeBlueprint(Properties.Resources.txtStandartView, LogicTree.CreateLtForIM(ApplicationType.ChannelLevel, false))
        { IsReadOnly = true };
        private TreeBlueprint m_treeBlueprint3 = new TreeBlueprint(Properties.Resources.txtStandartView, LogicTree.CreateLtForIM(ApplicationType.ServerLevel, true))
        { IsReadOnly = true };

        /// <summary>
        /// Budget for marking view nodes expanded in GetItems and AddChildren. A node is expanded
        /// while the budget is above zero, and the budget drops by one after each node's subtree
        /// has been built. Being a field that is not restored, it is shared by all three GetItems
        /// calls in the constructor, so the second and third trees start with whatever the first
        /// one left.
        /// </summary>
        private int m_expandLevelCount = 3;

        #endregion

        #region .. Properties ..

        /// <summary>
        /// Gets or sets a source of the changes.
        /// </summary>
        public DetectionRuleRecord Model { get; set; }

        /// <summary>
        /// Gets or sets an identifier of rule.
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set
            {
                // Each setter stores the value and raises PropertyChanged only when the value
                // differs, so assigning the current value again, for example to EventType or
                // BpType, does not rerun any side effects placed after the assignment.
                if (value != m_id)
                {
                    m_id = value;
                    OnPropertyChanged();
                }
            }
        } private int m_id;

        /// <summary>
        /// Gets or sets a name of rule.
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged();
                }
            }
        } private string m_name;

        /// <summary>
        /// Gets or sets a def. type of rule.
        /// </summary>
        public DefaultDetectionRuleType? DefaultType
        {
            get { return m_defaultType; }
            set
            {
                if (value != m_defaultType)
                {
                    m_defaultType = value;
                    OnPropertyChanged();
                }
            }
        } private DefaultDetectionRuleType? m_defaultType;

        /// <summary>
        /// Gets or set a state which is rule new or not.
        /// </summary>
        public bool IsNewRule
        {
            get { return m_isNewRule; }
            set
            {
                if (value != m_isNewRule)
                {
                    m_isNewRule = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isNewRule;

        /// <summary>
        /// Gets or set a state which is rule is default or not.
        /// </summary>
        public bool IsNotDefaultRule
        {
            // True when the rule has no DefaultType. ExecuteApplyCmd requires a non-blank Name
            // only in that case.
            get { return m_isNotDefaultRule; }
            set
            {
                if (value != m_isNotDefaultRule)
                {
                    m_isNotDefaultRule = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isNotDefaultRule;

        /// <summary>
        /// Gets or sets a description of rule.
        /// </summary>
        public string Description
        {
            get { return m_description; }
            set
            {
                if (value != m_description)
                {
                    m_description = value;
                    OnPropertyChanged();
                }
            }
        } private string m_description;

        /// <summary>
        /// Gets or sets a type of bp.
        /// </summary>
        public int BpType
        {
            get { return m_bpType; }
            set
            {
                if (value != m_bpType)
                {
                    m_bpType = value;

                    // Once the equipment control is loaded, switching the level checks every node
                    // of the newly chosen tree, binds that tree to the control and expands it. The
                    // tree that was shown before keeps its checks but is neither shown nor saved
                    // while BpType points elsewhere.
                    if (m_tree != null)
                    {
                        CheckedNodes(
                            BpType == 3
                                ? m_itemsBp3
                                : BpType == 2
                                    ? m_itemsBp2
                                    : m_itemsBp1, true);

                        SetTree(m_tree, BpType == 3
                                ? m_itemsBp3
                                : BpType == 2
                                    ? m_itemsBp2
                                    : m_itemsBp1);
                        m_tree.Expand();
                    }

                    OnPropertyChanged();
                }
            }
        } private int m_bpType;

        /// <summary>
        /// Gets or sets a state which is rule is enabled or not.
        /// </summary>
        public bool IsEnabled
        {
            get { return m_isEnabled; }
            set
            {
                if (value != m_isEnabled)
                {
                    m_isEnabled = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isEnabled;

        /// <summary>
        /// Gets or sets a state of pivot item.
        /// </summary>
        public bool IsSelectedRadioSystemsTab
        {
            get { return m_isSelectedRadioSystemsTab; }
            set
            {
                if (value != m_isSelectedRadioSystemsTab)
                {
                    m_isSelectedRadioSystemsTab = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isSelectedRadioSystemsTab;

        /// <summary>
        /// Gets or sets a state of pivot item.
        /// </summary>
        public bool IsSelectedEventsTab
        {
            get { return m_isSelectedEventsTab; }
            set
            {
                if (value != m_isSelectedEventsTab)
                {
                    m_isSelectedEventsTab = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isSelectedEventsTab;

        /// <summary>
        /// Gets or sets a state of pivot item.
        /// </summary>
        public bool IsSelectedNotificationProfilesTab
        {
            get { return m_isSelectedNotificationProfilesTab; }
            set
            {
                if (value != m_isSelectedNotificationProfilesTab)
                {
                    m_isSelectedNotificationProfilesTab = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isSelectedNotificationProfilesTab;

        /// <summary>
        /// Gets or sets a list of category.
        /// </summary>
        public List<IncidentCategory> CategoryList
        {
            get { return m_categoryList; }
            set
            {
                if (value != m_categoryList)
                {
                    m_categoryList = value;
                    OnPropertyChanged();
                }
            }
        } private List<IncidentCategory> m_categoryList;

        /// <summary>
        /// Gets or sets a incident type.
        /// </summary>
        public IncidentType EventType
        {
            get { return m_eventType; }
            set
            {
                if (value != m_eventType)
                {
                    m_eventType = value;
                    OnPropertyChanged();

                    // Looks up the detector description for the new type. Everything below runs
                    // only when the lookup yields a non-null entry, so otherwise the visibility
                    // flags, BpType and tabs keep their previous values.
                    var ruleType = DetectionRuleType.MainList[m_eventType];
                    if (ruleType != null)
                    {
                        // The threshold input shows for threshold-based detectors except
                        // LowBattery. The period input shows for counter and duration detectors,
                        // and the max-count input only for counter detectors.
                        ThresholdValueVisible = ruleType.DetectorType == DetectorType.TresholdBaseDetector &&
                                                !(ruleType.Type == IncidentType.LowBattery);

                        PeriodOfEmergenceVisible = ruleType.DetectorType == DetectorType.CounterDetector ||
                                                   ruleType.DetectorType == DetectorType.DurationDetector;

                        MaxCountEmergenceVisible = ruleType.DetectorType == DetectorType.CounterDetector;
                        EquipmentVisible = ruleType.UseEquipment;

                        // Types that use equipment choose the blueprint level: 1 by default, 2 for
                        // LowBatteryInTracker and 3 for SwiftAgentInputOutputChanged. Each
                        // assignment goes through the BpType setter, so when a tree is loaded the
                        // chosen level is re-checked and rebound; for LowBatteryInTracker the tree
                        // first switches to level 1 and then to level 2. Types without equipment
                        // leave BpType unchanged.
                        if (ruleType.UseEquipment)
                        {
                            BpType = 1;

                            if (m_eventType == IncidentType.LowBatteryInTracker)
                            {
                                BpType = 2;
                            }

                            if (m_eventType == IncidentType.SwiftAgentInputOutputChanged)
                            {
                                BpType = 3;
                            }
                        }

                        StatusEventTypeVisible = ruleType.StatusEventTypeGroup != null;

                        // A fresh tree replaces the old one, so earlier sub-state checks are
                        // dropped. The nodes start unchecked, and FromModelToUi or
                        // LoadedEventTreeCommand set them afterwards. When the new type has no
                        // group, the previous tree is kept.
                        if (StatusEventTypeVisible)
                        {
                            m_itemsEvent = NodeTree<NamedTreeViewItemViewModel>.NewTree();

                            // Lists each WatchEventType value whose bits include all bits of the
                            // group value, leaving out the group value itself. Labels come from
                            // NameFullAttribute, or from the enum name when that attribute is
                            // absent. Enum.GetValues yields only named members, so GetAttribute
                            // always finds a field for them.
                            foreach (WatchEventType item in Enum.GetValues(typeof(WatchEventType)))
                            {
                                if (item.HasFlag(ruleType.StatusEventTypeGroup.Value))
                                {
                                    if (item != ruleType.StatusEventTypeGroup.Value)
                                    {
                                        var displayAttribute = GetAttribute<NameFullAttribute>(item);
                                        m_itemsEvent.AddChild(
                                            new EventTypeTreeViewItemViewModel(
                                                displayAttribute != null ? displayAttribute.Value : item.ToString(),
                                                item))
                                            .SetIsCheckedSilently(false);
                                    }
                                }
                            }
                        }

                        // VehicleMalfunction still builds the sub-state tree but hides it.
                        // FromUiToModel then stores every sub-state for this type without looking
                        // at checks.
                        if (ruleType.Type == IncidentType.VehicleMalfunction)
                        {
                            StatusEventTypeVisible = false;
                        }

                        // Rebinds the sub-state control to the current tree and expands it. When
                        // the new type has no group, this is the previous tree, or null if none
                        // has been built yet.
                        if (m_treeEvent != null)
                        {
                            SetTree(m_treeEvent, m_itemsEvent);
                            m_treeEvent.Expand();
                        }

                        // Exactly one tab ends up selected. Equipment takes precedence, then
                        // sub-states, and otherwise notification profiles.
                        IsSelectedRadioSystemsTab = EquipmentVisible;
                        IsSelectedEventsTab = !EquipmentVisible && StatusEventTypeVisible;
                        IsSelectedNotificationProfilesTab = !EquipmentVisible && !StatusEventTypeVisible;
                    }
                }
            }
        } private IncidentType m_eventType;

        /// <summary>
        /// Gets or sets a list of incident type.
        /// </summary>
        public ObservableCollection<IncidentType> EventTypeList
        {
            get { return m_eventTypeList; }
            set
            {
                if (value != m_eventTypeList)
                {
                    m_eventTypeList = value;
                    OnPropertyChanged();

                    // Keeps EventType inside the list. If the new list lacks the current type, the
                    // first entry is chosen, or default(IncidentType) when the list is empty. In
                    // the constructor the list is empty and EventType already holds its default,
                    // so this changes nothing there.
                    if (!EventTypeList.Contains(EventType))
                    {
                        EventType = EventTypeList.FirstOrDefault();
                    }
                }
            }
        } private ObservableCollection<IncidentType> m_eventTypeList;

        /// <summary>
        /// Gets or sets a state of rule category.
        /// </summary>
        public bool SecurityCategory
        {
            get { return m_securityCategory; }
            set
            {
                if (value != m_securityCategory)
                {
                    m_securityCategory = value;
                    OnPropertyChanged();

                    // Only switching to true has an effect. It refills EventTypeList in place with
                    // the security types from DetectionRuleType.MainList and selects the first
                    // one, which reruns the EventType side effects. Refilling in place does not
                    // fire the EventTypeList setter. Setting an already-true category again does
                    // not refill the list.
                    if (value)
                    {
                        EventTypeList.Clear();

                        foreach (var item in DetectionRuleType.MainList
                            .Where(el => el.Value.Category == IncidentCategory.Security)
                            .Select(el => el.Value.Type))
                        {
                            EventTypeList.Add(item);
                        }

                        EventType = EventTypeList.FirstOrDefault();
                    }
                }
            }
        } private bool m_securityCategory;

        /// <summary>
        /// Gets or sets a state of rule category.
        /// </summary>
        public bool ApplicationCategory
        {
            get { return m_applicationCategory; }
            set
            {
                if (value != m_applicationCategory)
                {
                    m_applicationCategory = value;
                    OnPropertyChanged();

                    // As with SecurityCategory, only the switch to true refills EventTypeList,
                    // here with the Application types, and selects the first of them.
                    if (value)
                    {
                        EventTypeList.Clear();

                        foreach (var item in DetectionRuleType.MainList
                            .Where(el => el.Value.Category == IncidentCategory.Application)
                            .Select(el => el.Value.Type))
                        {
                            EventTypeList.Add(item);
                        }

                        EventType = EventTypeList.FirstOrDefault();
                    }
                }
            }
        } private bool m_applicationCategory;

        /// <summary>
        /// Gets or sets a state of rule category.
        /// </summary>
        public bool RadioSystemsCategory
        {
            get { return m_radioSystemsCategory; }
            set
            {
                if (value != m_radioSystemsCategory)
                {
                    m_radioSystemsCategory = value;
                    OnPropertyChanged();

                    // As with SecurityCategory, only the switch to true refills EventTypeList,
                    // here with the RadioSystems types, and selects the first of them.
                    if (value)
                    {
                        EventTypeList.Clear();

                        foreach (var item in DetectionRuleType.MainList
                            .Where(el => el.Value.Category == IncidentCategory.RadioSystems)
                            .Select(el => el.Value.Type))
                        {
                            EventTypeList.Add(item);
                        }

                        EventType = EventTypeList.FirstOrDefault();
                    }
                }
            }
        } private bool m_radioSystemsCategory;

        /// <summary>
        /// Gets or sets a state of priority.
        /// </summary>
        public bool IsPriority0
        {
            get { return m_isPriority0; }
            set
            {
                // The four priority flags act as a radio group. FromUiToModel takes the first flag
                // set, in order 0 to 3, as the priority.
                if (value != m_isPriority0)
                {
                    m_isPriority0 = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isPriority0;

        /// <summary>
        /// Gets or sets a state of priority.
        /// </summary>
        public bool IsPriority1
        {
            get { return m_isPriority1; }
            set
            {
                if (value != m_isPriority1)
                {
                    m_isPriority1 = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isPriority1;

        /// <summary>
        /// Gets or sets a state of priority.
        /// </summary>
        public bool IsPriority2
        {
            get { return m_isPriority2; }
            set
            {
                if (value != m_isPriority2)
                {
                    m_isPriority2 = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isPriority2;

        /// <summary>
        /// Gets or sets a state of priority.
        /// </summary>
        public bool IsPriority3
        {
            get { return m_isPriority3; }
            set
            {
                if (value != m_isPriority3)
                {
                    m_isPriority3 = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isPriority3;

        /// <summary>
        /// Gets or sets a priority 0.
        /// </summary>
        public string Priority0Txt
        {
            get { return m_priority0txt; }
            set
            {
                // Caption suffixes for the priority options, filled by Init(List<SlaRecord>).
                if (value != m_priority0txt)
                {
                    m_priority0txt = value;
                    OnPropertyChanged();
                }
            }
        } private string m_priority0txt;

        /// <summary>
        /// Gets or sets a priority 1.
        /// </summary>
        public string Priority1Txt
        {
            get { return m_priority1txt; }
            set
            {
                if (value != m_priority1txt)
                {
                    m_priority1txt = value;
                    OnPropertyChanged();
                }
            }
        } private string m_priority1txt;

        /// <summary>
        /// Gets or sets a priority 2.
        /// </summary>
        public string Priority2Txt
        {
            get { return m_priority2txt; }
            set
            {
                if (value != m_priority2txt)
                {
                    m_priority2txt = value;
                    OnPropertyChanged();
                }
            }
        } private string m_priority2txt;

        /// <summary>
        /// Gets or sets a priority 3.
        /// </summary>
        public string Priority3Txt
        {
            get { return m_priority3txt; }
            set
            {
                if (value != m_priority3txt)
                {
                    m_priority3txt = value;
                    OnPropertyChanged();
                }
            }
        } private string m_priority3txt;

        /// <summary>
        /// Gets or sets a threshold value.
        /// </summary>
        public double ThresholdValue
        {
            get { return m_thresholdValue; }
            set
            {
                if (value != m_thresholdValue)
                {
                    m_thresholdValue = value;
                    OnPropertyChanged();
                }
            }
        } private double m_thresholdValue;

        /// <summary>
        /// Gets or sets a state of threshold value.
        /// </summary>
        public bool ThresholdValueVisible
        {
            get { return m_thresholdValueVisible; }
            set
            {
                if (value != m_thresholdValueVisible)
                {
                    m_thresholdValueVisible = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_thresholdValueVisible;

        /// <summary>
        /// Gets or sets a period of emergence.
        /// </summary>
        public TimeSpan PeriodOfEmergence
        {
            get { return m_periodOfEmergence; }
            set
            {
                if (value != m_periodOfEmergence)
                {
                    m_periodOfEmergence = value;
                    OnPropertyChanged();
                }
            }
        } private TimeSpan m_periodOfEmergence;

        /// <summary>
        /// Gets or sets a state of period of emergence.
        /// </summary>
        public bool PeriodOfEmergenceVisible
        {
            get { return m_periodOfEmergenceVisible; }
            set
            {
                if (value != m_periodOfEmergenceVisible)
                {
                    m_periodOfEmergenceVisible = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_periodOfEmergenceVisible;

        /// <summary>
        /// Gets or sets a max count of emergence.
        /// </summary>
        public int MaxCountEmergence
        {
            get { return m_maxCountEmergence; }
            set
            {
                if (value != m_maxCountEmergence)
                {
                    m_maxCountEmergence = value;
                    OnPropertyChanged();
                }
            }
        } private int m_maxCountEmergence;

        /// <summary>
        /// Gets or sets a state of max count of emergence.
        /// </summary>
        public bool MaxCountEmergenceVisible
        {
            get { return m_maxCountEmergenceVisible; }
            set
            {
                if (value != m_maxCountEmergenceVisible)
                {
                    m_maxCountEmergenceVisible = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_maxCountEmergenceVisible;

        /// <summary>
        /// Gets or sets a state of equipmnet.
        /// </summary>
        public bool EquipmentVisible
        {
            get { return m_equipmentVisible; }
            set
            {
                if (value != m_equipmentVisible)
                {
                    m_equipmentVisible = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_equipmentVisible;

        /// <summary>
        /// Gets or sets a state of status event type.
        /// </summary>
        public bool StatusEventTypeVisible
        {
            get { return m_statusEventTypeVisible; }
            set
            {
                if (value != m_statusEventTypeVisible)
                {
                    m_statusEventTypeVisible = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_statusEventTypeVisible;

        /// <summary>
        /// Gets or sets a state of select all tree.
        /// </summary>
        public bool IsSelectAllTree
        {
            get { return m_isSelectAllTree; }
            set
            {
                // True means all equipment is selected: FromModelToUi then checks the whole
                // current tree instead of restoring the saved Wids. Reset and FromModelToUi keep
                // IsSelectTree as its opposite.
                if (value != m_isSelectAllTree)
                {
                    m_isSelectAllTree = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isSelectAllTree;

        /// <summary>
        /// Gets or sets a state of select tree.
        /// </summary>
        public bool IsSelectTree
        {
            get { return m_isSelectTree; }
            set
            {
                if (value != m_isSelectTree)
                {
                    m_isSelectTree = value;
                    OnPropertyChanged();
                }
            }
        } private bool m_isSelectTree;

        /// <summary>
        /// Gets or sets a presets for notification.
        /// </summary>
        public ObservableCollection<Preset> Presets
        {
            get { return m_presets; }
            set
            {
                // Filled by Init(List<Preset>) with the placeholder preset first. The three preset
                // selections below are looked up in this collection by Guid.
                if (value != m_presets)
                {
                    m_presets = value;
                    OnPropertyChanged();
                }
            }
        } private ObservableCollection<Preset> m_presets;

        /// <summary>
        /// Gets or sets a creation preset.
        /// </summary>
        public Preset CreationPreset
        {
            get { return m_creationPreset; }
            set
            {
                if (value != m_creationPreset)
                {
                    m_creationPreset = value;
                    OnPropertyChanged();
                }
            }
        } private Preset m_creationPreset;

        /// <summary>
        /// Gets or sets a edit preset.
        /// </summary>
        public Preset EditPreset
        {
            get { return m_editPreset; }
            set
            {
                if (value != m_editPreset)
                {
                    m_editPreset = value;
                    OnPropertyChanged();
                }
            }
        } private Preset m_editPreset;

        /// <summary>
        /// Gets or sets a close preset.
        /// </summary>
        public Preset ClosePreset
        {
            get { return m_closePreset; }
            set
            {
                if (value != m_closePreset)
                {
                    m_closePreset = value;
                    OnPropertyChanged();
                }
            }
        } private Preset m_closePreset;

        #endregion

        #region .. Guid ..

        /// <summary>
        /// Sentinel Guid of the placeholder preset that Init inserts. Selections holding it are
        /// saved as null, and null presets in a record are shown as this placeholder.
        /// </summary>
        private Guid m_guidNotAssigned = Guid.Parse("00000000000000000000000000000001");

        #endregion

        #region .. Ctor ..

        /// <summary>
        /// Initializes a new instance of the <see cref="DetectionRuleAddOrUpdateVM"/>.
        /// </summary>
        public DetectionRuleAddOrUpdateVM(
            GALVETIX.Tree.Model.TreeCollection.Interfaces.INode<GALVETIX.Watch.UI.WPF.Network.Objects.IMonitoringObject> data)
        {
            // With null data nothing is built: Model, EventTypeList and the item trees stay null,
            // and LoadedCommand skips binding.
            if (data != null)
            {
                // Copies the monitored-object tree under a new root that holds the same root data,
                // dropping children in Error state together with their subtrees. The copy is then
                // projected through each blueprint.
                var root = Helper.NewTree(data.Data.Data);

                GenerateTree(root.Root, data);

                m_dataBp1 = NewTree(m_treeBlueprint1, root, data.Data.Data);
                m_dataBp2 = NewTree(m_treeBlueprint2, root, data.Data.Data);
                m_dataBp3 = NewTree(m_treeBlueprint3, root, data.Data.Data);

                // View trees are built in this order, and the expand budget is shared between
                // them, so the first tree gets the expanded nodes.
                m_itemsBp1 = GetItems(m_dataBp1);
                m_itemsBp2 = GetItems(m_dataBp2);
                m_itemsBp3 = GetItems(m_dataBp3);

                Model = new DetectionRuleRecord();

                // Created empty here so that the category setters can clear and refill it in place
                // later.
                EventTypeList = new ObservableCollection<IncidentType>();

                // Defaults for a new rule: it is new, not a default rule, and enabled.
                IsNewRule = true;
                IsNotDefaultRule = true;

                IsEnabled = true;
            }
        }

        #endregion

        #region .. Events ..

        /// <summary>
        /// Occurs when the "Apply" button click.
        /// </summary>
        public event EventHandler ApplyButtonClick
        {
            // Backing delegate for the Apply event; OnApplyButtonClick invokes it.
            add { m_applyButtonEventHandler += value; }
            remove { m_applyButtonEventHandler -= value; }
        } private EventHandler m_applyButtonEventHandler;

        /// <summary>
        /// Called when the "Apply" button click.
        /// </summary>
        protected void OnApplyButtonClick()
        {
            // Runs only after ExecuteApplyCmd's validation passes. Subscribers are called
            // synchronously with empty arguments.
            if (m_applyButtonEventHandler != null)
            {
                m_applyButtonEventHandler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region .. Commands ..

        #region LoadedCommand

        /// <summary>
        /// The command which called when user "LoadedControl".
        /// </summary>
        public ICommand LoadedCommand
        {
            get
            {
                // The command is created on first access and then reused. The other commands below
                // follow the same lazy pattern.
                if (c_loadedCommand == null)
                {
                    c_loadedCommand = CommandHelper.Instance.NewCmd(
                        OnLoadedCommand,
                        CanLoadedCommand);
                }

                return c_loadedCommand;
            }
        } private ICommand c_loadedCommand;

        private bool CanLoadedCommand(object obj)
        {
            return true;
        }

        private void OnLoadedCommand(object obj)
        {
            // The argument is expected to be the equipment NamedTreeControl; any other object
            // leaves m_tree null.
            var namedTreeControl = obj as NamedTreeControl;
            m_tree = namedTreeControl;

            if (m_itemsBp1 != null
                && m_itemsBp2 != null
                && m_itemsBp3 != null)
            {
                // For a new rule whose control has no tree yet, that is, on first load, all nodes
                // of the current level are checked, so a new rule selects all equipment by
                // default. An edited rule keeps the checks that FromModelToUi placed in the item
                // trees.
                if (IsNewRule)
                {
                    if (m_tree?.Tree == null)
                    {
                        CheckedNodes(
                        BpType == 3
                            ? m_itemsBp3
                            : BpType == 2
                                ? m_itemsBp2
                                : m_itemsBp1, true);
                    }
                }

                // Binds the tree for the current BpType and expands it. This runs for both new and
                // edited rules.
                SetTree(m_tree, BpType == 3
                                ? m_itemsBp3
                                : BpType == 2
                                    ? m_itemsBp2
                                    : m_itemsBp1);
                m_tree?.Expand();
            }
        }

        #endregion

        #region LoadedEventTreeCommand

        /// <summary>
        /// The command which called when user "LoadedEventTreeControl".
        /// </summary>
        public ICommand LoadedEventTreeCommand
        {
            get
            {
                if (c_loadedEventTreeCommand == null)
                {
                    c_loadedEventTreeCommand = CommandHelper.Instance.NewCmd(
                        OnLoadedEventTreeCommand,
                        CanLoadedEventTreeCommand);
                }

                return c_loadedEventTreeCommand;
            }
        } private ICommand c_loadedEventTreeCommand;

        private bool CanLoadedEventTreeCommand(object obj)
        {
            return true;
        }

        private void OnLoadedEventTreeCommand(object obj)
        {
            // The argument is expected to be the sub-state NamedTreeControl.
            var namedTreeControl = obj as NamedTreeControl;
            m_treeEvent = namedTreeControl;

            // m_itemsEvent stays null until an event type with a status group has been chosen, and
            // SetTree below is still called with it. For a new rule on first load, every sub-state
            // is checked.
            if (IsNewRule && m_itemsEvent != null)
            {
                if (m_treeEvent?.Tree == null)
                {
                    CheckedNodes(m_itemsEvent, true);
                }
            }

            SetTree(m_treeEvent, m_itemsEvent);
            m_treeEvent.Expand();
        }

        #endregion

        #region ApplyCmd

        /// <summary>
        /// The command which called when user "ApplyCmd".
        /// </summary>
        public ICommand ApplyCmd
        {
            get { return m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd)); }
        } private ICommand m_applyCmd;

        private void ExecuteApplyCmd(object arg)
        {
            // Default rules, where IsNotDefaultRule is false, skip the name check. For any other
            // rule, a null, empty or whitespace Name shows an information dialog and returns, so
            // ApplyButtonClick is not raised.
            if (IsNotDefaultRule && string.IsNullOrWhiteSpace(Name))
            {
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Control != null ? System.Windows.Window.GetWindow(Control) : null,
                    new RuleName().ProvideBinding(),
                    new Validation_EmptyRule().ProvideBinding(),
                    MessageBoxWindowType.Information);

                return;
            }

            OnApplyButtonClick();
        }

        private bool CanApplyCmd(object arg)
        {
            return true;
        }

        #endregion

        #region ExpandAllCmd

        /// <summary>
        /// The command which called when user "ExpandAllCmd".
        /// </summary>
        public ICommand ExpandAllCmd
        {
            get
            {
                if (c_expandAll == null)
                {
                    c_expandAll = CommandHelper.Instance.NewCmd(
                        OnExpandAllCmd,
                        CanExpandAllCmd);
                }

                return c_expandAll;
            }
        } private ICommand c_expandAll;

        private bool CanExpandAllCmd(object arg)
        {
            return true;
        }

        private void OnExpandAllCmd(object obj)
        {
            // The command parameter "event" targets the sub-state tree; any other string or null
            // targets the equipment tree.
            if ((string)obj == "event")
            {
                m_treeEvent?.Expand();
            }
            else
            {
                m_tree?.Expand();
            }
        }

        #endregion

        #region CollapseAllCmd

        /// <summary>
        /// The command which called when user "CollapseAllCmd".
        /// </summary>
        public ICommand CollapseAllCmd
        {
            get
            {
                if (c_collapseAll == null)
                {
                    c_collapseAll = CommandHelper.Instance.NewCmd(
                        OnCollapseAllCmd,
                        CanCollapseAllCmd);
                }

                return c_collapseAll;
            }
        } private ICommand c_collapseAll;

        private bool CanCollapseAllCmd(object arg)
        {
            return true;
        }

        private void OnCollapseAllCmd(object obj)
        {
            // Same parameter rule as ExpandAllCmd: "event" collapses the sub-state tree, and
            // anything else collapses the equipment tree.
            if ((string)obj == "event")
            {
                m_treeEvent?.Collapse();
            }
            else
            {
                m_tree?.Collapse();
            }
        }

        #endregion

        #region CheckAllCmd

        /// <summary>
        /// The command which called when user "CheckAllCmd".
        /// </summary>
        public ICommand CheckAllCmd
        {
            get
            {
                if (c_checkAll == null)
                {
                    c_checkAll = CommandHelper.Instance.NewCmd(
                        OnCheckAllCmd,
                        CanCheckAllCmd);
                }

                return c_checkAll;
            }
        } private ICommand c_checkAll;

        private bool CanCheckAllCmd(object arg)
        {
            return true;
        }

        private void OnCheckAllCmd(object obj)
        {
            // Same parameter rule: "event" checks every sub-state, and anything else checks all
            // equipment nodes.
            if ((string)obj == "event")
            {
                m_treeEvent?.CheckAllNodes();
            }
            else
            {
                m_tree?.CheckAllNodes();
            }
        }

        #endregion

        #region UncheckAllCmd

        /// <summary>
        /// The command which called when user "UncheckAllCmd".
        /// </summary>
        public ICommand UncheckAllCmd
        {
            get
            {
                if (c_uncheckAll == null)
                {
                    c_uncheckAll = CommandHelper.Instance.NewCmd(
                        OnUncheckAllCmd,
                        CanUncheckAllCmd);
                }

                return c_uncheckAll;
            }
        } private ICommand c_uncheckAll;

        private bool CanUncheckAllCmd(object arg)
        {
            return true;
        }

        private void OnUncheckAllCmd(object obj)
        {
            (obj as NamedTreeControl)?.UncheckAllNodes();

            // A NamedTreeControl argument is unchecked directly above. Because it is not the
            // string "event", the else branch then also clears m_tree.
            if (obj as string == "event")
            {
                m_treeEvent?.UncheckAllNodes();
            }
            else
            {
                m_tree?.UncheckAllNodes();
            }
        }

        #endregion

        #endregion

        #region .. Methods ..

        /// <summary>
        /// Resets data to default.
        /// </summary>
        public void Reset()
        {
            // Returns the form to new-rule defaults. Presets must already be filled by Init,
            // because the preset lookups below enumerate it.
            Model = new DetectionRuleRecord();

            IsNewRule = true;

            Name = string.Empty;

            // Selecting the radio-systems category fills EventTypeList with its types before
            // EventType is set explicitly. If RadioSystemsCategory was already true, the list is
            // not refilled.
            RadioSystemsCategory = true;
            EventType = IncidentType.ConnectionToEquipmentEstablishedOrLost;

            IsEnabled = true;

            ThresholdValue = 0;

            // A new rule starts with one occurrence, a one-minute period and a threshold of 0.
            MaxCountEmergence = 1;

            PeriodOfEmergence = new TimeSpan(0, 1, 0);

            // A new rule selects all equipment.
            IsSelectAllTree = true;
            IsSelectTree = !IsSelectAllTree;

            // IsPriority2 is set here, but the block below leaves only IsPriority0 on, so a reset
            // rule saves as Critical.
            IsPriority2 = true;

            // The creation preset defaults to the first general preset, or to null if there is
            // none. The edit and close presets default to the placeholder.
            CreationPreset = Presets.FirstOrDefault(el => el.IsGeneral == true);
            EditPreset = Presets.FirstOrDefault(el => el.Guid == m_guidNotAssigned);
            ClosePreset = Presets.FirstOrDefault(el => el.Guid == m_guidNotAssigned);

            IsPriority0 = true;
            IsPriority1 = false;
            IsPriority2 = false;
            IsPriority3 = false;

            // Checks every node in whichever controls are loaded, so a reset rule selects all
            // sub-states and all equipment.
            m_treeEvent?.CheckAllNodes();
            m_tree?.CheckAllNodes();
        }

        public void Clone(DetectionRuleRecord model)
        {
            // The record passed in becomes Model and is changed in place: Id becomes 0 and Name
            // gets "Copy" appended, so "Battery" becomes "BatteryCopy". BeginEdit then loads it
            // into the form as a new rule.
            Model = model;

            model.Id = 0;
            model.Name = Model.Name + "Copy";

            IsNewRule = true;
            IsNewRule = true;

            BeginEdit();
        }

        public void Edit(DetectionRuleRecord model)
        {
            // Edits the record in place. IsNotDefaultRule follows whether the record has a
            // DefaultType, and that decides whether Apply demands a name.
            Model = model;

            IsNewRule = false;
            IsNotDefaultRule = !model.DefaultType.HasValue;

            BeginEdit();
        }

        public void Add(DetectionRuleRecord model)
        {
            // Reset assigns a fresh DetectionRuleRecord to Model, so after Add the form and a
            // later EndEdit work on that new record rather than on the one passed in.
            Model = model;

            IsNewRule = true;

            Reset();
        }

        public void Init(List<Preset> presets)
        {
            // Copies the presets into a new collection and puts the placeholder first. A list of
            // three presets therefore yields four entries, with the placeholder at index 0.
            Presets = new ObservableCollection<Preset>();

            foreach (var item in presets)
            {
                Presets.Add(item);
            }

            Presets.Insert(0, new Preset(m_guidNotAssigned, Properties.Resources.txtNotAssigned, false, false, TimeSpan.MinValue, null, false, string.Empty));
        }

        public void Init(List<SlaRecord> sla)
        {
            // Builds the caption suffix for each priority from the first SLA record with that
            // priority; a Critical record with caption "1h" gives Priority0Txt " / 1h". A priority
            // with no record keeps its earlier text.
            var priority0 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.Critical);
            if (priority0 != null)
            {
                Priority0Txt = " / " + priority0.CaptionStr;
            }

            var priority1 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.High);
            if (priority1 != null)
            {
                Priority1Txt = " / " + priority1.CaptionStr;
            }

            var priority2 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.Moderate);
            if (priority2 != null)
            {
                Priority2Txt = " / " + priority2.CaptionStr;
            }

            var priority3 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.Low);
            if (priority3 != null)
            {
                Priority3Txt = " / " + priority3.CaptionStr;
            }
        }

        #region .. INotifyPropertyChanged ..

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the setters pass no argument.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region .. IEditableObject ..

        /// <summary>
        /// Prepares the object.
        /// </summary>
        public void BeginEdit()
        {
            // Loads Model into the form. Edit and Clone call this after replacing Model.
            FromModelToUi(Model);
        }

        /// <summary>
        /// Cancels the changes, revert UI to source model.
        /// </summary>
        public void CancelEdit()
        {
            // Model is written only by EndEdit, so reloading from it drops any edits made since
            // the last load.
            FromModelToUi(Model);
        }

        /// <summary>
        /// Ends the changes, send UI to target model.
        /// </summary>
        public void EndEdit()
        {
            // Copies the form into the same record object that Model references.
            FromUiToModel(Model);
        }

        #endregion

        /// <summary>
        /// Gets attribute for enum.
        /// </summary>
        /// <typeparam name="TAttribute">Type of attribute.</typeparam>
        /// <param name="value">Value of enum.</param>
        /// <returns>Attribute of transmitted value.</returns>
        public TAttribute GetAttribute<TAttribute>(Enum value)
            where TAttribute : Attribute
        {
            // Reads the attribute from the enum member's field through reflection. SingleOrDefault
            // returns null when the member has no such attribute and throws if it carries more
            // than one. A value with no named member makes Enum.GetName return null, which
            // GetField does not accept.
            var type = value.GetType();
            var name = Enum.GetName(type, value);

            return type.GetField(name)
                .GetCustomAttributes(false).OfType<TAttribute>()
                .SingleOrDefault();
        }

        public static ITree<IData> NewTree(TreeBlueprint blueprint, ITree<IData> tr, IData root, Predicate<INode<IData>> predicate = null)
        {
            // Builds the data tree for one blueprint in three steps. It collects the tag pairs of
            // the blueprint's logic tree, then computes TagRelations bindings over the source
            // tree, filtered by the optional predicate, and finally fills a new tree through
            // AddingEnumerator using those bindings.
            HashSet<Pair<TagBase>> tree = new PairsEnumerator<TagBase>(blueprint.Tree).Run();
            // Tags are assigned to every node of the source tree once; the callback given to
            // CachingEnumerator reads them back from this dictionary.
            Dictionary<INode<IData>, HashSet<TagBase>> tagsByNode = GetTagsFast.AssignTagsToAllNodes(tr.Root);
            TagRelations<IData> bindings = new CachingEnumerator<IData>(
                tr,
                tree, EqualityComparer<IData>.Default, predicate,
                (INode<IData> node) => { return GetTagsFast.GetTags(tagsByNode, node); }).Run();

            ITree<IData> dataComponentTree =
                Helper.NewTree(root);
            // The source tree is only read. The returned tree is new, and its root holds the root
            // argument.
            new AddingEnumerator<TagBase, IData>(blueprint.Tree, dataComponentTree, new TagCachedGenerator<IData>(bindings), true).Run();
            return dataComponentTree;
        }

        #region .. Private Methods ..

        /// <summary>
        /// Order matters. Categories are set before EventType because each category setter resets
        /// EventType to its first type. EventType is set before the tree code below because its
        /// setter decides StatusEventTypeVisible, EquipmentVisible and BpType and rebuilds
        /// m_itemsEvent.
        /// </summary>
        private void FromModelToUi(DetectionRuleRecord source)
        {
            Id = source.Id;

            RadioSystemsCategory = source.Rule?.Category == IncidentCategory.RadioSystems;
            SecurityCategory = source.Rule?.Category == IncidentCategory.Security;
            // Application is the fallback, so a record with no Rule shows as Application while
            // EventType falls back to ConnectionToEquipmentEstablishedOrLost.
            ApplicationCategory = !RadioSystemsCategory && !SecurityCategory;

            // EventType is set directly; its setter does not check whether the type is in the
            // refilled EventTypeList.
            EventType = source.Rule?.Type ?? IncidentType.ConnectionToEquipmentEstablishedOrLost;

            Name = source.Name;
            DefaultType = source.DefaultType;

            ThresholdValue = source.ThresholdValue;

            MaxCountEmergence = source.MaxCountEmergence;
            PeriodOfEmergence = source.PeriodOfEmergence;

            IsEnabled = source.IsEnabled;

            // Exactly one flag is set for Critical, High, Moderate or Low. Any other priority
            // value leaves all four false, which FromUiToModel reads back as Low.
            IsPriority0 = source.Priority == IncidentPriority.Critical;
            IsPriority1 = source.Priority == IncidentPriority.High;
            IsPriority2 = source.Priority == IncidentPriority.Moderate;
            IsPriority3 = source.Priority == IncidentPriority.Low;

            IsSelectAllTree = source.IsSelectAllTree;
            IsSelectTree = !IsSelectAllTree;

            // Clears the control, sets each sub-state node silently from whether the record's
            // SelectedStates contains it, refreshes each node's binding and then refreshes the
            // control. Saved states with no node in the tree are ignored.
            if (StatusEventTypeVisible)
            {
                m_treeEvent?.UncheckAllNodes();

                foreach (var node in m_itemsEvent.Children)
                {
                    var tmp = node.Data as EventTypeTreeViewItemViewModel;

                    node.SetIsCheckedSilently(source.SelectedStates.Contains(tmp.Data));
                    node.IsCheckedPropertyRefresh();
                }

                m_treeEvent?.Refresh(true);
            }

            if (EquipmentVisible)
            {
                // Select-all records check the whole current level and ignore the saved Wids.
                if (source.IsSelectAllTree)
                {
                    CheckedNodes(
                    BpType == 3
                        ? m_itemsBp3
                        : BpType == 2
                            ? m_itemsBp2
                            : m_itemsBp1, true);
                }
                else
                {
                    // All nodes are cleared first, so only nodes whose Wid is in the saved list
                    // end up checked.
                    CheckedNodes(
                        BpType == 3 ? m_itemsBp3 : BpType == 2 ? m_itemsBp2 : m_itemsBp1,
                        false);
                    SetChecksInTree(
                        BpType == 3 ? m_itemsBp3 : BpType == 2 ? m_itemsBp2 : m_itemsBp1,
                        source.Wids);
                }

                // Node checks above are set silently, so the control is refreshed to show them.
                m_tree?.Refresh(true);
            }

            // A record with no preset maps to the placeholder. A preset whose Guid is not in
            // Presets maps to null.
            CreationPreset = Presets.FirstOrDefault(el => el.Guid == (source.CreationPreset?.Guid ?? m_guidNotAssigned));
            EditPreset = Presets.FirstOrDefault(el => el.Guid == (source.EditPreset?.Guid ?? m_guidNotAssigned));
            ClosePreset = Presets.FirstOrDefault(el => el.Guid == (source.ClosePreset?.Guid ?? m_guidNotAssigned));
        }

        private void FromUiToModel(DetectionRuleRecord target)
        {
            // Rule is taken from the DetectionRuleType.MainList entry for the current EventType.
            target.Rule = DetectionRuleType.MainList[EventType];

            target.Name = Name;

            target.ThresholdValue = ThresholdValue;
            target.MaxCountEmergence = MaxCountEmergence;
            target.PeriodOfEmergence = PeriodOfEmergence;

            target.IsEnabled = IsEnabled;

            // The first flag set wins, in order 0 to 3, and no flag set means Low. With
            // IsPriority1 and IsPriority3 both true, the result is High.
            target.Priority = IsPriority0 
                ? IncidentPriority.Critical 
                : IsPriority1 
                    ? IncidentPriority.High 
                    : IsPriority2 
                        ? IncidentPriority.Moderate 
                        : IncidentPriority.Low;

            target.IsSelectAllTree = IsSelectAllTree;

            // Wids are rewritten only when the type uses equipment; otherwise the record keeps the
            // Wids it had. Every checked node at any depth of the current level is included, even
            // when IsSelectAllTree is true.
            if (EquipmentVisible)
            {
                target.Wids 
                    = GetKeysByChecks(
                        BpType == 3 
                            ? m_itemsBp3 
                            : BpType == 2 
                                ? m_itemsBp2 
                                : m_itemsBp1);
            }

            // SelectedStates is always cleared, so types without sub-states save an empty set.
            target.SelectedStates.Clear();

            if (StatusEventTypeVisible)
            {
                // Only nodes whose IsChecked is true count; the indeterminate state, null, is
                // skipped.
                foreach (var node in m_itemsEvent.AllChildren.Nodes.Where(el => el.IsChecked.HasValue && el.IsChecked.Value).ToList())
                {
                    target.SelectedStates.Add(((EventTypeTreeViewItemViewModel)node.Data).Data);
                }
            }

            // The EventType setter turns StatusEventTypeVisible off for VehicleMalfunction, so the
            // checked-node loop above is skipped and this loop stores every sub-state node.
            if (m_eventType == IncidentType.VehicleMalfunction)
            {
                foreach (var node in m_itemsEvent.AllChildren.Nodes.ToList())
                {
                    target.SelectedStates.Add(((EventTypeTreeViewItemViewModel)node.Data).Data);
                }
            }

            // The placeholder and null are both saved as null, which is the reverse of the lookup
            // in FromModelToUi.
            target.CreationPreset = (CreationPreset == null || CreationPreset.Guid == m_guidNotAssigned) ? null : CreationPreset;
            target.EditPreset = (EditPreset == null || EditPreset.Guid == m_guidNotAssigned) ? null : EditPreset;
            target.ClosePreset = (ClosePreset == null || ClosePreset.Guid == m_guidNotAssigned) ? null : ClosePreset;
        }

        private IEnumerable<WatchKey> GetKeysByChecks(ITree<NamedTreeViewItemViewModel> source)
        {
            // Projects the view tree to object view models; nodes whose data is not an
            // ObjectTreeViewItemViewModel get null data. The root, which GetItems never gives
            // data, receives a placeholder object before the query.
            var res = source.Translate(x => x.Data as ObjectTreeViewItemViewModel);

            if (res.Root.Data == null)
            {
                res.Root.Data = new ObjectTreeViewItemViewModel("root", new RootObject());
            }

            // Collects the Wid of every checked descendant, so a checked parent and its checked
            // children each contribute a key.
            return res.AllChildren.Nodes
                .Where(x => x.IsChecked.HasValue && x.IsChecked.Value)
                .Select(x => x.Data.Data.Wid)
                .ToList();
        }

        private void CheckedNodes(ITree<NamedTreeViewItemViewModel> tree, bool check)
        {
            // Sets the root's state silently, refreshes its binding, and then calls
            // SetIsCheckedUpAndDown to spread that state through the tree. Passing false is used
            // to clear a tree before saved keys are applied.
            tree.Root.SetIsCheckedSilently(check);
            tree.Root.IsCheckedPropertyRefresh();

            tree.Root.SetIsCheckedUpAndDown(check);
        }

        private void GenerateTree(
            INode<IData> root,
            INode<IMonitoringObject> target)
        {
            // Returns when the node on either side is null. Children whose ClientStatus is Error
            // are skipped together with their subtrees; the rest are copied in order, recursing
            // only into nodes that have children.
            if (root == null || target == null)
            {
                return;
            }

            foreach (var item in target.Children.Where(el => el.Data.State.ClientStatus != ConnectionStatus.Error))
            {
                var currentItem = root.AddChild(item.Data.Data);

                if (item.Children.Count > 0)
                {
                    GenerateTree(currentItem, item);
                }
            }
        }

        /// <summary>
        /// Sets tree control's data source.
        /// </summary>
        /// <param name="tree">Tree.</param>
        /// <param name="value">Data.</param>
        private static async void SetTree(NamedTreeControl tree, ITree<NamedTreeViewItemViewModel> value)
        {
            // Because the method is async void, the caller continues as soon as this await yields.
            // A call placed right after SetTree, such as Expand, can therefore run before the
            // control finishes taking the tree, and any exception after the await does not reach
            // the caller.
            await tree.SetTree(value);
        }

        /// <summary>
        /// Gets view items to construct tree control.
        /// </summary>
        /// <param name="data">Data.</param>
        /// <returns>View items.</returns>
        private ITree<NamedTreeViewItemViewModel> GetItems(ITree<IData> data)
        {
            // Builds one view node per data node, labelled with Dump() and starting unchecked. The
            // data tree's root gets no view node, so the top-level data nodes become children of
            // the new tree's root.
            var items = NodeTree<NamedTreeViewItemViewModel>.NewTree();

            foreach (var item in data.Children)
            {
                var result = items.AddChild(new ObjectTreeViewItemViewModel(
                   item.Data.Dump(),
                   item.Data));

                result.SetIsCheckedSilently(false);
                // With the budget at 3, a first top-level node with two leaf children is expanded
                // at 3, its children are expanded at 3 and 2, and the budget ends at 0, so the
                // next top-level node stays collapsed.
                result.IsExpanded = m_expandLevelCount > 0;

                if (item.Children.Count > 0)
                {
                    AddChildren(result, item);
                }

                m_expandLevelCount--;
            }

            return items;
        }

        private void AddChildren(
            INode<NamedTreeViewItemViewModel> tree,
            INode<IData> data)
        {
            // Uses the same node building as GetItems and recurses depth first. Since the budget
            // is decremented only after a node's children are built, the descendants see the
            // budget before the node itself is counted.
            foreach (var item in data.Children)
            {
                var result = tree.AddChild(new ObjectTreeViewItemViewModel(
                    item.Data.Dump(),
                    item.Data));

                result.SetIsCheckedSilently(false);
                result.IsExpanded = m_expandLevelCount > 0;

                if (item.Children.Count > 0)
                {
                    AddChildren(result, item);
                }

                m_expandLevelCount--;
            }
        }

        private void SetChecksInTree(ITree<NamedTreeViewItemViewModel> tree, IEnumerable<WatchKey> keys)
        {
            // A null key list leaves the tree as it is, which after CheckedNodes(false) means
            // nothing is selected.
            if (keys == null)
            {
                return;
            }

            // Indexes the tree's nodes by Wid; nodes without an object view model map to
            // WatchKey.Null.
            var map = new KeyMapEn3<WatchKey, NamedTreeViewItemViewModel>(
                tree.Root,
                x => (x.Data as ObjectTreeViewItemViewModel)?.Data.Wid ?? WatchKey.Null,
                key => true);

            INode<NamedTreeViewItemViewModel> entry;
            foreach (var key in keys)
            {
                // Keys that are absent from the tree are skipped. Each match is set silently on
                // that node only, without spreading to parents or children; FromModelToUi
                // refreshes the control afterwards.
                if (map.TryGet(key, out entry))
                {
                    entry.SetIsCheckedSilently(true);
                }
            }
        }

        #endregion

        #endregion
    }
}
