/*
 * Holds one named filter as a set of condition models, each a ModelItem, plus a set of rules: six
 * structure levels, source and target subscribers, general and RCM messages, time, time span, work
 * hours, quantity, screen frames, call-source options, RCM display, IM categories, statuses,
 * status events, priorities, owner users and two level models. The constructor fills every field
 * with a default, and the copy constructor, the two static copies, the XML reader and the binary
 * reader replace those defaults. GetStructureModel picks one of the six structure models by
 * StructureModelType. SetAllModels switches the conditions that GetModelItems yields off and back
 * on, keeping their earlier flags in m_filterStates. XML and binary forms write the fields in
 * fixed orders that the matching readers must follow, and equality rests on Id alone.
 */
using GALVETIX.Common;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Common;
using GALVETIX.Time;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Filter.Conditions.Models;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.FilterRules;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Messages;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.OptionsCallSource;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Quantity;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.RssiLevel;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.ShowRCM;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.TimeSpan;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.WorkHours;
using GALVETIX.Watch.Objects.IM.Filter.Categories;
using GALVETIX.Watch.Objects.IM.Filter.OwnerUsers;
using GALVETIX.Watch.Objects.IM.Filter.Priorities;
using GALVETIX.Watch.Objects.IM.Filter.StatusEvents;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using GALVETIX.Watch.Objects.NotifyMessages;
using GALVETIX.Watch.Objects.Rest.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ApplicationType = GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2.ApplicationType;

namespace GALVETIX.Watch.Objects.Filter
{
    /// <summary>
    /// Two instances are equal, and hash alike, whenever their Ids match, even if every condition
    /// differs, so lookups in sets, dictionaries or lists find a filter by Id rather than by
    /// content.
    /// </summary>
    public class FilterModel : ModelItem, IEquatable<FilterModel>
    {
        #region Private Fields

        /// <summary>
        /// Stays Guid.Empty until a constructor or reader sets it. The private setter means only
        /// construction and deserialization change it, which keeps GetHashCode stable for a built
        /// model.
        /// </summary>
        private Guid m_id = Guid.Empty;
        private string m_name = string.Empty;

        /// <summary>
        /// The six structure models are kept, reset and serialized together, whatever type is
        /// selected. GetStructureModel returns only the one named by m_structureModelType.
        /// </summary>
        private StructureModel m_objectParams = null;
        private StructureModel m_channelLevelParamsV2 = null;
        private StructureModel m_peerLevelParamsV2 = null;
        private StructureModel m_systemLevelParamsV2 = null;
        private StructureModel m_systemAndPeerLevelParams = null;
        private StructureModel m_systemCapacityMaxParams = null;
        /// <summary>
        /// While this is Unset, GetStructureModel returns a throwaway model rather than any of the
        /// six fields.
        /// </summary>
        private ApplicationType m_structureModelType = ApplicationType.Unset;
        private SubscribersParams m_subscribersSourceParams = null;
        private SubscribersParams m_subscribersTargetParams = null;
        /// <summary>
        /// The general message filter; m_rcmMessagesParams below is built for the RCM notify class
        /// only.
        /// </summary>
        private MessageTypesParams m_messageTypesParams = null;
        private MessageTypesParams m_rcmMessagesParams = null;
        private TimeParams m_timeParams = null;
        private TimeSpanParams m_timeSpanParams = null;
        private WorkHoursParams m_workHoursParams = null;
        private QuantityModel m_quantityParams = null;
        private QuantityModel m_desiredScreenFramesParams = null;
        private OptionsCallSourceParams m_optionsCallSourceParams = null;
        private ShowRcmParams m_showRcmParams = null;
        private CategoryIMParams m_categoryIMParams = null;
        private StatusEventsParams m_statusEventsParams = null;
        private StatusesParams m_statusesParams = null;
        private StatusesParams m_statusesSlaParams = null;
        /// <summary>
        /// Has no public setter. Only the constructors, the two copy helpers and the two readers
        /// replace it.
        /// </summary>
        private FilterRules m_rules = null;
        private RssiLevelModel m_rssiLevel = null;
        private RssiLevelModel m_acVoltageModel = null;
        private PrioritiesParams m_prioritiesParams = null;
        private OwnerUsersParams m_ownerUsersParams = null;

        /// <summary>
        /// Remembers the enabled flag each condition had before SetAllModels(false) turned it off.
        /// Keys are the condition objects, so a condition swapped in through a property after a
        /// disable is not the one a later restore writes to.
        /// </summary>
        private Dictionary<ModelItem, bool> m_filterStates = new Dictionary<ModelItem, bool>();
        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a filter with every condition at its default: a last-7-days time preset, a time
        /// span of 5, 24x7 work hours, 60.0 desired frames and FilterRules.Default. No field is
        /// left null, so members that dereference fields, such as ResetValues and SerializeV1, can
        /// run right after this constructor.
        /// </summary>
        public FilterModel(string name, Guid id)
        {
            // Name goes through its setter, so a null name is ignored and the field keeps
            // string.Empty.
            Id = id;
            Name = name;

            m_objectParams = new StructureModel(ApplicationType.Objects);
            m_channelLevelParamsV2 = new StructureModel(ApplicationType.ChannelLevel);
            m_systemLevelParamsV2 = new StructureModel(ApplicationType.SystemLevel);
            m_peerLevelParamsV2 = new StructureModel(ApplicationType.PeerLevel);
            m_systemAndPeerLevelParams = new StructureModel(ApplicationType.SystemAndPeerLevel);
            m_systemCapacityMaxParams = new StructureModel(ApplicationType.CapacityMax);
            m_structureModelType = ApplicationType.Unset;
            m_subscribersSourceParams = new SubscribersParams(Conditions.Models.Subscribers.ApplicationType.Source);
            m_subscribersTargetParams = new SubscribersParams(Conditions.Models.Subscribers.ApplicationType.Target);
            m_messageTypesParams = new MessageTypesParams(null, true);
            m_rcmMessagesParams = new MessageTypesParams(GALVETIX.Watch.Objects.NotifyMessages.NotifyClass.RCM, false);
            // The relative preset is anchored to DateTimeEx.Now at construction time, so two
            // models built at different moments carry different anchors.
            m_timeParams = new TimeParams(new Conditions.Models.Time.Presets.TimePresetsParams(RelativeTimePreset.Last7Days, DateTimeEx.Now));
            m_timeSpanParams = new TimeSpanParams(5);
            m_workHoursParams = new WorkHoursParams(WorkHoursType.TwentyFourXSeven);
            m_quantityParams = new QuantityModel(Conditions.Models.Quantity.ApplicationType.Default);
            // Unlike QuantityParams, this quantity model is given an explicit value of 60.0 and
            // the DesiredFrames application type.
            m_desiredScreenFramesParams = new QuantityModel(60.0, Conditions.Models.Quantity.ApplicationType.DesiredFrames);
            m_optionsCallSourceParams = new OptionsCallSourceParams();
            m_showRcmParams = new ShowRcmParams();

            // The IM category and status-event conditions both start from their classes'
            // BasicCatigories sets; the two StatusesParams differ only by the flag passed, false
            // for general statuses and true for the SLA ones.
            m_categoryIMParams = new CategoryIMParams(CategoryIMParams.BasicCatigories);
            m_statusEventsParams = new StatusEventsParams(StatusEventsParams.BasicCatigories);
            m_statusesParams = new StatusesParams(false);
            m_statusesSlaParams = new StatusesParams(true);
            m_rules = FilterRules.Default;
            m_rssiLevel = new RssiLevelModel(FilterLevelType.RssiLevel);
            m_acVoltageModel = new RssiLevelModel(FilterLevelType.AcVoltage);
            m_prioritiesParams = new PrioritiesParams();
            m_ownerUsersParams = new OwnerUsersParams();
        }

        /// <summary>
        /// UpdateProperties fills the properties that have a public setter, each condition with a
        /// copy of its own, so changing the copy's conditions leaves the source's alone. Rules has
        /// no setter and is copied here.
        /// </summary>
        public FilterModel(FilterModel source)
        {
            this.UpdateProperties(source);
            m_rules = SerializableExtensions.CreateCopy(source.m_rules);
        }

        /// <summary>
        /// Every field starts null and is filled only by the binary reader. Deserialize reads the
        /// fields only when the stream's version is 1, otherwise they stay null.
        /// </summary>
        public FilterModel(BinaryReader reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Инициализация из строки, сформированной методом Serialize
        /// </summary>
        public FilterModel(string xml)
        {
            DeserializeXml(xml);
        }

        /// <summary>
        /// Same result as the copy constructor; it gives callers a static, named way to clone.
        /// </summary>
        public static FilterModel Copy(FilterModel source)
        {
            return new FilterModel(source);
        }

        /// <summary>
        /// Despite the name, only the time params are copied with CreateCopy. Every other condition
        /// is shared by reference with the source, so editing one of them through the copy also
        /// changes the source.
        /// </summary>
        public static FilterModel CopyDeepOnlyTimeParameters(FilterModel source)
        {
            // The constructor call first builds a full set of defaults, which the initializer then
            // overwrites field by field. Name still passes through the null-ignoring setter.
            // m_filterStates is not carried over, so the copy starts with no remembered enable
            // states.
            return new FilterModel(source.Name, source.Id)
            {
                m_structureModelType = source.m_structureModelType,
                m_objectParams = source.m_objectParams,
                m_peerLevelParamsV2 = source.m_peerLevelParamsV2,
                m_channelLevelParamsV2 = source.m_channelLevelParamsV2,
                m_systemLevelParamsV2 = source.m_systemLevelParamsV2,
                m_systemAndPeerLevelParams = source.m_systemAndPeerLevelParams,
                m_systemCapacityMaxParams = source.m_systemCapacityMaxParams,

                m_subscribersSourceParams = source.m_subscribersSourceParams,
                m_subscribersTargetParams = source.m_subscribersTargetParams,
                m_messageTypesParams = source.m_messageTypesParams,
                m_rcmMessagesParams = source.m_rcmMessagesParams,
                m_timeParams = ModelItem.CreateCopy(source.m_timeParams),
                m_timeSpanParams = source.m_timeSpanParams,
                m_workHoursParams = source.m_workHoursParams,
                m_quantityParams = source.m_quantityParams,
                m_desiredScreenFramesParams = source.m_desiredScreenFramesParams,
                m_optionsCallSourceParams = source.m_optionsCallSourceParams,
                m_rules = source.m_rules,
                m_rssiLevel = source.m_rssiLevel,
                m_acVoltageModel = source.m_acVoltageModel,
                m_statusEventsParams = source.m_statusEventsParams,
                m_statusesSlaParams = source.m_statusesSlaParams,
                m_showRcmParams = source.m_showRcmParams,
                m_categoryIMParams = source.m_categoryIMParams,
                m_statusesParams = source.m_statusesParams,
                m_prioritiesParams = source.m_prioritiesParams,
                m_ownerUsersParams = source.m_ownerUsersParams
            };
        }

        /// <summary>
        /// Marks the model as a composite of other model items.
        /// </summary>
        public override ModelItemType GetObjType()
        {
            return ModelItemType.Composite;
        }

        /// <summary>
        /// Serialize writes the body only when this returns 1, and the binary reader accepts only
        /// version 1. A new number therefore needs matching branches in both before any fields are
        /// written or read.
        /// </summary>
        protected override int GetObjVersion()
        {
            return 1;
        }

        #endregion

        #region Public Properties

        public Guid Id { get { return m_id; } private set { m_id = value; } }

        /// <summary>
        /// A null assignment returns early and keeps the previous name, so Name is never null and
        /// BinaryWriter.Write(Name) in SerializeV1 always has a string.
        /// </summary>
        public string Name { get { return m_name; } set { if (value == null) { return; } m_name = value; } }

        /// <summary>
        /// Each read builds a new ModelItemComposite from the array GetModelItems produces, in its
        /// fixed order. Two reads never return the same instance.
        /// </summary>
        public ModelItemComposite Data { get { return new ModelItemComposite(GetModelItems().ToArray()); } }

        /// <summary>
        /// Maps the selected type to its stored model, e.g. StructureModelType = PeerLevel returns
        /// PeerLevelParamsV2. Unset, or any value outside the six cases, returns a new
        /// StructureModel(Unset) on every call. That object is not stored, so edits made to it are
        /// lost and never serialized.
        /// </summary>
        public StructureModel GetStructureModel()
        {
            switch (StructureModelType)
            {
                case ApplicationType.ChannelLevel:
                    return ChannelLevelParamsV2;

                case ApplicationType.Objects:
                    return ObjectParams;

                case ApplicationType.PeerLevel:
                    return PeerLevelParamsV2;

                case ApplicationType.SystemLevel:
                    return SystemLevelParamsV2;

                case ApplicationType.SystemAndPeerLevel:
                    return SystemAndPeerLevelParams;

                case ApplicationType.CapacityMax:
                    return SystemCapacityMaxParams;
                default:
                    return new StructureModel(ApplicationType.Unset);
            }
        }
        /// <summary>
        /// Changing the type only selects which of the six stored models GetStructureModel returns.
        /// None of them is created, cleared or copied here.
        /// </summary>
        public ApplicationType StructureModelType
        {
            get => m_structureModelType;
            set => m_structureModelType = value;
        }
        public StructureModel ObjectParams
        {
            get => m_objectParams;
            set => m_objectParams = value;
        }
        public StructureModel ChannelLevelParamsV2
        {
            get => m_channelLevelParamsV2;
            set => m_channelLevelParamsV2 = value;
        }
        public StructureModel PeerLevelParamsV2
        {
            get => m_peerLevelParamsV2;
            set => m_peerLevelParamsV2 = value;
        }
        public StructureModel SystemLevelParamsV2
        {
            get => m_systemLevelParamsV2;
            set => m_systemLevelParamsV2 = value;
        }
        public StructureModel SystemAndPeerLevelParams
        {
            get => m_systemAndPeerLevelParams;
            set => m_systemAndPeerLevelParams = value;
        }

        public StructureModel SystemCapacityMaxParams
        {
            get => m_systemCapacityMaxParams;
            set => m_systemCapacityMaxParams = value;
        }

        public SubscribersParams SubscribersSourceParams
        {
            get => m_subscribersSourceParams;
            set => m_subscribersSourceParams = value;
        }
        public SubscribersParams SubscribersTargetParams
        {
            get => m_subscribersTargetParams;
            set => m_subscribersTargetParams = value;
        }
        public MessageTypesParams MessagesParams
        {
            get => m_messageTypesParams;
            set => m_messageTypesParams = value;
        }
        public MessageTypesParams RcmMessagesParams
        {
            get => m_rcmMessagesParams;
            set => m_rcmMessagesParams = value;
        }
        public TimeParams TimeParams
        {
            get => m_timeParams;
            set => m_timeParams = value;
        }
        public TimeSpanParams TimeSpanParams
        {
            get => m_timeSpanParams;
            set => m_timeSpanParams = value;
        }
        public WorkHoursParams WorkHoursParams
        {
            get => m_workHoursParams;
            set => m_workHoursParams = value;
        }
        public QuantityModel QuantityParams
        {
            get => m_quantityParams;
            set => m_quantityParams = value;
        }
        public QuantityModel DesiredScreenFramesParams
        {
            get => m_desiredScreenFramesParams;
            set => m_desiredScreenFramesParams = value;
        }
        public OptionsCallSourceParams OptionsCallSourceParams
        {
            get => m_optionsCallSourceParams;
            set => m_optionsCallSourceParams = value;
        }
        public ShowRcmParams ShowRcmParams
        {
            get => m_showRcmParams;
            set => m_showRcmParams = value;
        }


        public CategoryIMParams CategoryIMParams
        {
            get => m_categoryIMParams;
            set => m_categoryIMParams = value;
        }

        public StatusesParams StatusesParams
        {
            get => m_statusesParams;
            set => m_statusesParams = value;
        }
        public StatusesParams StatusesSlaParams
        {
            get => m_statusesSlaParams;
            set => m_statusesSlaParams = value;
        }
        /// <summary>
        /// This and AcVoltageModel share the RssiLevelModel type and are told apart by the
        /// FilterLevelType each was built with.
        /// </summary>
        public RssiLevelModel RssiLevelModel
        {
            get => m_rssiLevel;
            set => m_rssiLevel = value;
        }
        public RssiLevelModel AcVoltageModel
        {
            get => m_acVoltageModel;
            set => m_acVoltageModel = value;
        }
        public StatusEventsParams StatusEventsParams
        {
            get => m_statusEventsParams;
            set => m_statusEventsParams = value;
        }
        public PrioritiesParams PrioritiesParams
        {
            get => m_prioritiesParams;
            set => m_prioritiesParams = value;
        }
        public OwnerUsersParams OwnerUsersParams
        {
            get => m_ownerUsersParams;
            set => m_ownerUsersParams = value;
        }

        /// <summary>
        /// Правила для отфильтрованных объектов
        /// </summary>
        public FilterRules Rules { get => m_rules; } //Только Получение


        #endregion


        #region Methods
        /// <summary>
        /// Sets the structure type back to Unset and resets each listed condition in place. The
        /// condition objects stay the same, so references held elsewhere see the reset values.
        /// m_filterStates is left as it is.
        /// </summary>
        public override void ResetValues()
        {
            m_structureModelType = ApplicationType.Unset;
            m_objectParams.ResetValues();
            m_channelLevelParamsV2.ResetValues();
            m_peerLevelParamsV2.ResetValues();
            m_systemLevelParamsV2.ResetValues();
            m_systemAndPeerLevelParams.ResetValues();
            m_systemCapacityMaxParams.ResetValues();

            m_subscribersSourceParams.ResetValues();
            m_subscribersTargetParams.ResetValues();
            m_messageTypesParams.ResetValues();
            m_rcmMessagesParams.ResetValues();
            m_timeParams.ResetValues();
            m_timeSpanParams.ResetValues();
            m_workHoursParams.ResetValues();
            m_quantityParams.ResetValues();
            m_desiredScreenFramesParams.ResetValues();
            m_optionsCallSourceParams.ResetValues();
            m_showRcmParams.ResetValues();
            m_categoryIMParams.ResetValues();
            m_statusesParams.ResetValues();
            m_statusesSlaParams.ResetValues();
            m_rssiLevel.ResetValues();
            m_acVoltageModel.ResetValues();
            PrioritiesParams.ResetValues();
            OwnerUsersParams.ResetValues();
        }
        /// <summary>
        /// Включить или выключить все модели
        /// </summary>
        public void SetAllModels(bool isEnabled)
        {
            if (isEnabled == false)
            {
                foreach (var model in GetModelItems())
                {
                    // The first disable records the current flag. On a repeated disable, the entry
                    // is raised to true only if the condition was switched back on in between, so
                    // an earlier true is never overwritten by false.
                    if (m_filterStates.ContainsKey(model) == false)
                        m_filterStates.Add(model, model.IsEnabled);
                    else if (model.IsEnabled)
                    { m_filterStates[model] = model.IsEnabled; }
                    model.IsEnabled = isEnabled;
                }

            }
            else { RestoreModels(m_filterStates); m_filterStates.Clear(); }

        }
        /// <summary>
        /// Appends an indented dump of a tree to s, depth first. Each node gets two spaces per
        /// level plus one extra pair, then its Data.Dump() and a newline, and its children are
        /// visited at level + 1. Starting at level 0, the root gets 2 spaces and its children 4. A
        /// null node adds nothing.
        /// </summary>
        private void CLR(INode<IData> node, int level, ref string s)
        {
            if (node != null)
            {
                for (int i = 0; i <= level; i++)
                    s += "  ";
                s += node.Data.Dump() + Environment.NewLine;
                level++;
                foreach (var child in node.Children)
                {
                    CLR(child, level, ref s);
                }
            }
        }
        /// <summary>
        /// Builds a readable summary of the filter. The time range and timeframe are always
        /// printed, and most other sections appear only when their condition differs from a default
        /// or is enabled, so an unchanged filter yields little beyond the time block.
        /// </summary>
        public string GetInfo()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Time params:");
            builder.AppendLine(TimeParams.GetRange().ToString());
            builder.AppendLine(TimeParams.GetTimeframe().ToString());
            builder.AppendLine();
            // The header is printed only when there is at least one watch key, and the loop below
            // then prints one line per key. The same pattern repeats for the peer, system,
            // system-and-peer and CapacityMax models.
            if (ChannelLevelParamsV2.WatchKeys.Any())
                builder.AppendLine("Channels Condition:");
            foreach (var key in ChannelLevelParamsV2.WatchKeys)
            {
                builder.AppendLine(key.ToString());
            }

            if (PeerLevelParamsV2.WatchKeys.Any())
                builder.AppendLine("Peers Condition:");
            foreach (var key in PeerLevelParamsV2.WatchKeys)
            {
                builder.AppendLine(key.ToString());
            }

            if (SystemLevelParamsV2.WatchKeys.Any())
                builder.AppendLine("Systems Condition:");
            foreach (var key in SystemLevelParamsV2.WatchKeys)
            {
                builder.AppendLine(key.ToString());
            }

            if (SystemAndPeerLevelParams.WatchKeys.Any())
                builder.AppendLine("Systems and Peers Condition:");
            foreach (var key in SystemAndPeerLevelParams.WatchKeys)
            {
                builder.AppendLine(key.ToString());
            }

            if (SystemCapacityMaxParams.WatchKeys.Any())
                builder.AppendLine("Systems CapacityMax:");
            foreach (var key in SystemCapacityMaxParams.WatchKeys)
            {
                builder.AppendLine(key.ToString());
            }

            if (this.SubscribersSourceParams.AppType != Conditions.Models.Subscribers.ApplicationType.Source)
            {
                builder.AppendLine("Subscribers Source Condition:");
                builder.AppendLine(SubscribersSourceParams.ToString());
            }

            if (this.SubscribersTargetParams.AppType != Conditions.Models.Subscribers.ApplicationType.Target)
            {
                builder.AppendLine("Subscribers Target Condition:");
                builder.AppendLine(SubscribersTargetParams.ToString());
            }

            // When not every message is allowed, lists each class with any included subclass. A
            // class with all subclasses included prints just its name, e.g. "    X". One with some
            // prints the name and then the included keys in parentheses, e.g. "        (a, b)".
            if (this.MessagesParams.AllowAll == false)
            {
                builder.AppendLine("Messages Condition:");
                foreach (var cls in this.MessagesParams.Classes.Where(el => el.AllSubClassesIncluded || el.AnySubClassesIncluded))
                {
                    builder.AppendLine("    " + cls.Class.ToString());
                    if (cls.AllSubClassesIncluded == false)
                    {
                        builder.AppendLine("        (" + string.Join(", ", cls.SubClasses.Select(el => el.Key.ToString())) + ")");
                    }
                }

                builder.AppendLine();
            }

            // This and the following sections are gated on IsEnabled, so a disabled condition is
            // omitted even if it holds values.
            if (this.RcmMessagesParams.IsEnabled)
            {
                builder.AppendLine("RCM Messages Condition:");
                builder.AppendLine(RcmMessagesParams.ToString());
                builder.AppendLine();
            }

            // Compares with the 5 the constructor passes to TimeSpanParams, so a span still at
            // that default is left out of the summary.
            if (TimeSpanParams.TimeSpan.TotalSeconds != 5)
            {
                builder.AppendLine("Time Span Condition:");
                builder.AppendLine(TimeSpanParams.TimeSpan.ToString());
                builder.AppendLine();
            }

            if (WorkHoursParams.IsEnabled)
            {
                builder.AppendLine("Work Hours Condition:");
                // Only the three listed work-hour types print details. Any other type prints just
                // the header and a blank line.
                switch (WorkHoursParams.Type)
                {
                    case WorkHoursType.SameEachDay:
                        builder.AppendLine(string.Format("SameEachDay {0} - {1}", WorkHoursParams.EachDayStartTime, WorkHoursParams.EachDayFinishTime));
                        break;
                    case WorkHoursType.TwentyFourXSeven:
                        builder.AppendLine("TwentyFourXSeven");
                        break;
                    case WorkHoursType.VaryByDay:
                        builder.AppendLine("VaryByDay:");
                        // Only days marked as used are listed, each with its start and finish.
                        foreach (var day in WorkHoursParams.WeekItems.Where(el => el.IsUsed))
                        {
                            builder.AppendLine(string.Format("{0} ({1} - {2})", day.DayOfWeek, day.Start, day.Finish));
                        }
                        break;
                }
                builder.AppendLine();
            }
            if (QuantityParams.IsEnabled)
            {
                builder.AppendLine("Quantity Condition:");
                // Auto mode prints a fixed sentence. Otherwise the configured Value is shown.
                builder.AppendLine(QuantityParams.IsAuto ? "All Channels Busy based on the number of allowed channels" : string.Format("All Channels Busy based on the specified level: {0}", QuantityParams.Value));
                builder.AppendLine();
            }
            if (m_desiredScreenFramesParams.IsEnabled)
            {
                builder.AppendLine("Desired Screen Frames Condition:");
                builder.AppendLine(m_desiredScreenFramesParams.ToString());
                builder.AppendLine();
            }
            if (m_optionsCallSourceParams.IsEnabled)
            {
                builder.AppendLine("Options-Call Source Condition:");
                builder.AppendLine(m_optionsCallSourceParams.ShowOnlyCallsReceivedFromRadio ? "Show only calls from subscriber radios" : "Show all calls");
                builder.AppendLine();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Unlike GetInfo, prints Id, Name and a headed block for each listed condition whatever
        /// its enabled state or value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine("Id: " + Id.ToString());
            builder.AppendLine("Name: " + Name);
            builder.AppendLine("----------Channels Condition---------");
            builder.AppendLine(ChannelLevelParamsV2.ToString());
            builder.AppendLine("----------Systems Condition---------");
            builder.AppendLine(SystemLevelParamsV2.ToString());
            builder.AppendLine("----------Peers Condition---------");
            builder.AppendLine(PeerLevelParamsV2.ToString());
            builder.AppendLine("----------System and Peer Condition---------");
            builder.AppendLine(SystemAndPeerLevelParams.ToString());
            builder.AppendLine("----------System CapacityMax---------");
            builder.AppendLine(SystemCapacityMaxParams.ToString());
            builder.AppendLine("---------Subscribers Source Condition-------");
            builder.AppendLine(SubscribersSourceParams.ToString());
            builder.AppendLine("---------Subscribers Target Condition-------");
            builder.AppendLine(SubscribersTargetParams.ToString());
            builder.AppendLine("------------Messages Condition----------");
            builder.AppendLine(MessagesParams.ToString());
            builder.AppendLine("------------RCM Messages Condition----------");
            builder.AppendLine(RcmMessagesParams.ToString());
            builder.AppendLine("------------Time Condition----------");
            builder.AppendLine(TimeParams.ToString());
            builder.AppendLine("------------Time Span Condition----------");
            builder.AppendLine(TimeSpanParams.ToString());
            builder.AppendLine("------------Work Hours Condition----------");
            builder.AppendLine(WorkHoursParams.ToString());
            builder.AppendLine("------------Quantity Condition----------");
            builder.AppendLine(QuantityParams.ToString());
            builder.AppendLine("------------Desired Screen Frames Condition----------");
            builder.AppendLine(m_desiredScreenFramesParams.ToString());
            builder.AppendLine("------------Options-Call Source Condition----------");
            builder.AppendLine(m_optionsCallSourceParams.ToString());
            return builder.ToString();
        }


        /// <summary>
        /// Returns the same text as ToString, built anew on each read.
        /// </summary>
        public string Dump
        {
            get { return ToString(); }
        }

        /// <summary>
        /// Writes each field under a fixed element name. DeserializeV1(XmlNode) looks up the same
        /// names, so renaming one here without renaming it there leaves that field at its fallback
        /// when read back.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            node.AddValue("Id", this.Id);
            node.AddValue("Name", Name);
            node.AddValue("IsEnabled", IsEnabled);
            node.AddValue("StructureType", (int)m_structureModelType);
            node.AddValue("ObjectsV2", m_objectParams);
            node.AddValue("ChannelsV2", m_channelLevelParamsV2);
            node.AddValue("SystemsV2", m_systemLevelParamsV2);
            node.AddValue("PeersV2", m_peerLevelParamsV2);
            node.AddValue("SystemsAndPeers", m_systemAndPeerLevelParams);
            node.AddValue("SystemsCapacityMax", m_systemCapacityMaxParams);
            node.AddValue("SubscribersSource", m_subscribersSourceParams);
            node.AddValue("SubscribersTarget", m_subscribersTargetParams);
            node.AddValue("MessageTypes", m_messageTypesParams);
            node.AddValue("MessagesRcm", m_rcmMessagesParams);
            node.AddValue("Time", m_timeParams);
            node.AddValue("TimeSpan", m_timeSpanParams);
            node.AddValue("WorkHours", m_workHoursParams);
            node.AddValue("Quantity", m_quantityParams);
            node.AddValue("DesiredScreenFrames", m_desiredScreenFramesParams);
            node.AddValue("MiscOptions", m_optionsCallSourceParams);
            node.AddValue("ShowRcm", m_showRcmParams);
            node.AddValue("Rules", m_rules);

            //IM----------------------------------------------------------------------------------
            node.AddValue("CategoryIM", m_categoryIMParams);
            node.AddValue("StatusesParams", m_statusesParams);
            node.AddValue("StatusesSlaParams", m_statusesSlaParams);
            node.AddValue("RssiLevelModel", m_rssiLevel);
            node.AddValue("AcVoltageModel", m_acVoltageModel);
            node.AddValue("StatusEvents", m_statusEventsParams);
            node.AddValue("PrioritiesParams", m_prioritiesParams);
            node.AddValue("OwnerUsersParams", m_ownerUsersParams);
        }

        public override void OnDeserialize(XmlNode node)
        {
            // Version is taken from the base model. Both 0 and 1 go through the same V1 reader,
            // and any other value leaves the fields as they were before the call.
            int version = Version;
            if (version >= 0 && version <= 1)
            {
                DeserializeV1(node);
            }
        }

        private void DeserializeV1(XmlNode node)
        {
            Id = node.GetSimpleValueGuid("Id");
            Name = node.GetValueStr("Name");

            // A missing StructureType falls back to the current value of m_structureModelType.
            m_structureModelType = (ApplicationType)node.GetSimpleValueInt("StructureType",(int)m_structureModelType);

            // Each structure element is read with a factory that creates the model of the matching
            // application type, and the setter stores it in the matching field.
            node.TryGetXmlObject("ObjectsV2", () => new StructureModel(ApplicationType.Objects), x => m_objectParams = x);
            node.TryGetXmlObject("ChannelsV2", () => new StructureModel(ApplicationType.ChannelLevel), x => m_channelLevelParamsV2 = x);
            node.TryGetXmlObject("PeersV2", () => new StructureModel(ApplicationType.PeerLevel), x => m_peerLevelParamsV2 = x);
            node.TryGetXmlObject("SystemsV2", () => new StructureModel(ApplicationType.SystemLevel), x => m_systemLevelParamsV2 = x);
            node.TryGetXmlObject("SystemsAndPeers", () => new StructureModel(ApplicationType.SystemAndPeerLevel), x => m_systemAndPeerLevelParams = x);
            node.TryGetXmlObject("SystemsCapacityMax", () => new StructureModel(ApplicationType.CapacityMax), x => m_systemCapacityMaxParams = x);
            m_subscribersSourceParams = node.GetXmlObjectOrDefault<SubscribersParams>("SubscribersSource");
            m_subscribersTargetParams = node.GetXmlObjectOrDefault<SubscribersParams>("SubscribersTarget");

            // Starts from the same defaults the constructor uses and overlays the stored XML only
            // when the element text is not blank. A missing or empty MessageTypes keeps (null,
            // true); the RCM block below keeps (RCM, false).
            m_messageTypesParams = new MessageTypesParams(null, true);
            var data = node.GetXmlObject("MessageTypes");
            if (string.IsNullOrWhiteSpace(data) == false)
            {
                m_messageTypesParams.DeserializeXml(data);
            }

            m_rcmMessagesParams = new MessageTypesParams(NotifyClass.RCM, false);
            data = node.GetXmlObject("MessagesRcm");
            if (string.IsNullOrWhiteSpace(data) == false)
            {
                m_rcmMessagesParams.DeserializeXml(data);
            }

            m_timeParams = node.GetXmlObjectOrDefault<TimeParams>("Time");
            m_timeSpanParams = node.GetXmlObjectOrDefault<TimeSpanParams>("TimeSpan");
            m_workHoursParams = node.GetXmlObjectOrDefault<WorkHoursParams>("WorkHours");
            m_quantityParams = node.GetXmlObjectOrDefault<QuantityModel>("Quantity");
            m_desiredScreenFramesParams = node.GetXmlObjectOrDefault<QuantityModel>("DesiredScreenFrames");
            m_optionsCallSourceParams = node.GetXmlObjectOrDefault<OptionsCallSourceParams>("MiscOptions");
            m_showRcmParams = node.GetXmlObjectOrDefault<ShowRcmParams>("ShowRcm");
            // Falls back to FilterRules.Default when the Rules element is absent.
            m_rules = node.GetXmlObjectOrDefault("Rules", () => FilterRules.Default);

            m_categoryIMParams =  node.GetXmlObjectOrDefault<CategoryIMParams>("CategoryIM");
            m_statusesParams = node.GetXmlObjectOrDefault<StatusesParams>("StatusesParams");
            m_statusesSlaParams = node.GetXmlObjectOrDefault<StatusesParams>("StatusesSlaParams");
            m_rssiLevel = node.GetXmlObjectOrDefault<RssiLevelModel>("RssiLevelModel");
            m_acVoltageModel = node.GetXmlObjectOrDefault<RssiLevelModel>("AcVoltageModel");
            m_statusEventsParams = node.GetXmlObjectOrDefault<StatusEventsParams>("StatusEvents");
            m_prioritiesParams = node.GetXmlObjectOrDefault<PrioritiesParams>("PrioritiesParams");
            m_ownerUsersParams = node.GetXmlObjectOrDefault<OwnerUsersParams>("OwnerUsersParams");
        }
        #endregion



        #region Бинарная де/сериализация
        /// <summary>
        /// The base data is written first, then the version-1 body. Deserialize reads in the same
        /// order, base first.
        /// </summary>
        public override void Serialize(BinaryWriter writer)
        {
            base.Serialize(writer);
            var version = GetObjVersion();
            if(version == 1)
            { 
                SerializeV1(writer); 
            }
        }

        /// <summary>
        /// The binary form has no element names, so fields are matched only by position. The binary
        /// DeserializeV1 must read them in exactly this order. ShowRcm sits between the general and
        /// RCM message models here, unlike in the XML order, and moving any write shifts every
        /// later field on read.
        /// </summary>
        private void SerializeV1(BinaryWriter writer)
        {
            // Guid.ToByteArray gives 16 bytes, which the reader takes back with ReadBytes(16).
            writer.Write(Id.ToByteArray());
            // BinaryWriter writes the string with a length prefix that ReadString uses to read it
            // back.
            writer.Write(Name);
            writer.Write((int)m_structureModelType);
            m_objectParams.Serialize(writer);
            m_channelLevelParamsV2.Serialize(writer);
            m_peerLevelParamsV2.Serialize(writer);
            m_systemLevelParamsV2.Serialize(writer);
            m_systemAndPeerLevelParams.Serialize(writer);
            m_systemCapacityMaxParams.Serialize(writer);
            m_subscribersSourceParams.Serialize(writer);
            m_subscribersTargetParams.Serialize(writer);
            //Messages
            m_messageTypesParams.Serialize(writer);
            m_showRcmParams.Serialize(writer);
            m_rcmMessagesParams.Serialize(writer);
            m_timeParams.Serialize(writer);
            m_timeSpanParams.Serialize(writer);
            m_workHoursParams.Serialize(writer);
            m_quantityParams.Serialize(writer);
            m_desiredScreenFramesParams.Serialize(writer);
            m_optionsCallSourceParams.Serialize(writer);
            m_rules.Serialize(writer);
            //IM
            m_categoryIMParams.Serialize(writer);
            m_statusesParams.Serialize(writer);
            m_statusesSlaParams.Serialize(writer);
            m_rssiLevel.Serialize(writer);
            m_acVoltageModel.Serialize(writer);
            m_statusEventsParams.Serialize(writer);
            m_prioritiesParams.Serialize(writer);
            m_ownerUsersParams.Serialize(writer);
        }

        /// <summary>
        /// The base reader runs first and supplies Version. Only version 1 is handled, so a stream
        /// of another version leaves this model's fields unread.
        /// </summary>
        public override void Deserialize(BinaryReader reader)
        {
            base.Deserialize(reader);

            if (Version == 1)
            {
                DeserializeV1(reader);
            }
        }

        private void DeserializeV1(BinaryReader reader)
        {
            // Mirrors SerializeV1 step for step, building each condition from the reader at its
            // position. The first six StructureModel reads fill the object, channel, peer, system,
            // system-and-peer and CapacityMax fields in that order.
            Id = new Guid(reader.ReadBytes(16));
            Name = reader.ReadString();
            m_structureModelType = (ApplicationType)reader.ReadInt32();
            m_objectParams = new StructureModel(reader);
            m_channelLevelParamsV2 = new StructureModel(reader);
            m_peerLevelParamsV2 = new StructureModel(reader);
            m_systemLevelParamsV2 = new StructureModel(reader);
            m_systemAndPeerLevelParams = new StructureModel(reader);
            m_systemCapacityMaxParams = new StructureModel(reader);
            m_subscribersSourceParams = new SubscribersParams(reader);
            m_subscribersTargetParams = new SubscribersParams(reader);
            m_messageTypesParams = new MessageTypesParams(reader);
            m_showRcmParams = new ShowRcmParams(reader);
            m_rcmMessagesParams = new MessageTypesParams(reader);
            m_timeParams = new TimeParams(reader);
            m_timeSpanParams = new TimeSpanParams(reader);
            m_workHoursParams = new WorkHoursParams(reader);
            m_quantityParams = new QuantityModel(reader);
            m_desiredScreenFramesParams = new QuantityModel(reader);
            m_optionsCallSourceParams = new OptionsCallSourceParams(reader);
            m_rules = new FilterRules(reader);
            m_categoryIMParams = new CategoryIMParams(reader);
            m_statusesParams = new StatusesParams(reader);
            m_statusesSlaParams = new StatusesParams(reader);
            // Each RssiLevelModel is given its FilterLevelType here according to its position, the
            // first for RSSI level and the second for AC voltage.
            m_rssiLevel = new RssiLevelModel(reader, FilterLevelType.RssiLevel);
            m_acVoltageModel = new RssiLevelModel(reader, FilterLevelType.AcVoltage);
            m_statusEventsParams = new StatusEventsParams(reader);
            m_prioritiesParams = new PrioritiesParams(reader);
            m_ownerUsersParams = new OwnerUsersParams(reader);
        }
        #endregion

        #region Implementing of IEquatable
        /// <summary>
        /// A null argument gives false; otherwise only the Ids are compared, so names and
        /// conditions play no part.
        /// </summary>
        public bool Equals(FilterModel other)
        {
            if (other == null)
            {
                return false;
            }
            return other.Id.Equals(Id);
        }

        public override bool Equals(object obj)
        {
            var other = obj as FilterModel;
            // The as-cast yields null for null or any non-FilterModel argument, which gives false.
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            // Derived from Id alone, matching Equals, so equal models always share a hash code.
            return Id.GetHashCode();
        }
        #endregion

        #region Private Methods


        /// <summary>
        /// Yields the conditions lazily in a fixed order, reading each field at the moment of
        /// enumeration. Data and SetAllModels both use it. Only conditions yielded here are
        /// affected by SetAllModels.
        /// </summary>
        private IEnumerable<ModelItem> GetModelItems()
        {
            yield return m_objectParams;
            yield return m_channelLevelParamsV2;
            yield return m_systemLevelParamsV2;
            yield return m_peerLevelParamsV2;
            yield return m_systemAndPeerLevelParams;
            yield return m_systemCapacityMaxParams;
            yield return m_subscribersSourceParams;
            yield return m_subscribersTargetParams;
            yield return m_messageTypesParams;
            yield return m_rcmMessagesParams;
            yield return m_timeParams;
            yield return m_timeSpanParams;
            yield return m_workHoursParams;
            yield return m_quantityParams;
            yield return m_desiredScreenFramesParams;
            yield return m_optionsCallSourceParams;
            yield return m_showRcmParams;
            yield return m_rssiLevel;
            yield return m_acVoltageModel;
            yield return m_prioritiesParams;
            yield return m_ownerUsersParams;
        }
        /// <summary>
        /// Writes each recorded flag back onto its condition object. An empty map changes nothing,
        /// and clearing the map is left to the caller.
        /// </summary>
        private void RestoreModels(Dictionary<ModelItem, bool> map)
        {
            foreach (var pair in map)
            {
                pair.Key.IsEnabled = pair.Value;
            }
        }
        #endregion
    }
}
