/*
 * A bindable row for editing one call party's filter rule. It wraps a FilterConfigPart and exposes
 * Used and three permission flags. Init reads the flags from the part's criteria, edits change
 * only the row's own fields, and RefreshDataSource writes them back into the part. The flags are
 * linked: clearing AllowInSystem clears both store flags, and setting either store flag sets
 * AllowInSystem.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Shared.Status.RuleFilter;
using GALVETIX.Watch.WidgetFactory.Controls.Configuration.CallContact.ContactType;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels.Common
{
    public class PartyRuleRow : INotifyPropertyChanged
    {
        /// <summary>
        /// The filter part that the row reads at Init and writes back to in RefreshDataSource. It
        /// may be an instance the caller also holds.
        /// </summary>
        private FilterConfigPart m_filterPart;
        private CallParty m_party;
        private bool m_used;
        private string m_range;
        private bool m_allowInSystem;
        private bool m_allowStoreVoice;
        private bool m_allowStoreData;
        private ICommand m_usedCmd;

        public FilterConfigPart FilterPart
        {
            get { return m_filterPart; }
        }

        public CallParty Party
        {
            get { return m_party; }
        }

        /// <summary>
        /// Create new instance of <see cref="PartyRuleRow"/>.
        /// </summary>
        public PartyRuleRow(CallParty callParty, int priority, IEnumerable<FilterCriterion> criteria, bool used, string range)
        {
            // Init later calls UpdateRange, which replaces this Range with the party's own text.
            m_party = callParty;
            Range = range;
            // Builds a new part from the party's id and type, so the row owns it from the start.
            m_filterPart = new FilterConfigPart(callParty.Id, callParty.Type, criteria, priority, used);
            Init();
        }

        /// <summary>
        /// Wraps an existing part, and edits reach that same instance once RefreshDataSource is
        /// called.
        /// </summary>
        public PartyRuleRow(CallParty callParty, FilterConfigPart filterPart)
        {
            m_party = callParty;
            m_filterPart = filterPart;
            Init();
        }

        /// <summary>
        /// Call this before the part is saved, since the row's setters alone do not change the
        /// part.
        /// </summary>
        public void RefreshDataSource()
        {
            m_filterPart.Used = Used;
            // Syncs the range bounds with the party's current id range.
            m_filterPart.Range.Update(Party.Id.From, Party.Id.To);

            var inSystem = m_filterPart.Criteria.FirstOrDefault(x => x.Criterion == FilterCriteria.InSystem);
            if (inSystem == null)
            {
                // A missing criterion is added through Coerce with the current flag, and an
                // existing one is updated in place. After this call all three criteria are
                // present.
                m_filterPart.Coerce(m_filterPart.Criteria.Concat(new[] { new FilterCriterion(FilterCriteria.InSystem, AllowInSystem) }));
            }
            else
            {
                inSystem.IsEnabled = AllowInSystem;
            }

            var storeVoice = m_filterPart.Criteria.FirstOrDefault(x => x.Criterion == FilterCriteria.StoreVoice);
            if (storeVoice == null)
            {
                m_filterPart.Coerce(m_filterPart.Criteria.Concat(new[] { new FilterCriterion(FilterCriteria.StoreVoice, AllowStoreVoice) }));
            }
            else
            {
                storeVoice.IsEnabled = AllowStoreVoice;
            }

            var storeData = m_filterPart.Criteria.FirstOrDefault(x => x.Criterion == FilterCriteria.StoreData);
            if (storeData == null)
            {
                m_filterPart.Coerce(m_filterPart.Criteria.Concat(new[] { new FilterCriterion(FilterCriteria.StoreData, AllowStoreData) }));
            }
            else
            {
                storeData.IsEnabled = AllowStoreData;
            }
        }

        /// <summary>
        /// Initialize rule row.
        /// </summary>
        private void Init()
        {
            // The order of these reads matters because the setters are linked. If InSystem is
            // disabled but StoreVoice is enabled, setting AllowStoreVoice to true forces
            // AllowInSystem back to true.
            Used = m_filterPart.Used;

            var inSystem = m_filterPart.Criteria.FirstOrDefault(x => x.Criterion == FilterCriteria.InSystem);
            // An absent criterion counts as allowed, so a part with no criteria yields all three
            // flags true.
            AllowInSystem = inSystem == null || inSystem.IsEnabled;

            var storeVoice = m_filterPart.Criteria.FirstOrDefault(x => x.Criterion == FilterCriteria.StoreVoice);
            AllowStoreVoice = storeVoice == null || storeVoice.IsEnabled;

            var storeData = m_filterPart.Criteria.FirstOrDefault(x => x.Criterion == FilterCriteria.StoreData);
            AllowStoreData = storeData == null || storeData.IsEnabled;

            UpdateRange();
        }

        /// <summary>
        /// Call this after the party's id changes so that the displayed text and the part's range
        /// bounds stay aligned.
        /// </summary>
        public void UpdateRange()
        {
            Range = m_party.ToString();
            m_filterPart.Range.Update(Party.Id.From, Party.Id.To);
        }

        public bool Used
        {
            get { return m_used; }
            set { SetField(ref m_used, value); }
        }

        public string Range
        {
            get { return m_range; }
            set { SetField(ref m_range, value); }
        }

        public bool AllowInSystem
        {
            get { return m_allowInSystem; }
            set
            {
                // The equality guard ends the cascade. Setting a store flag sets AllowInSystem to
                // true, which clears nothing. Clearing AllowInSystem sets the store flags to
                // false, and those setters act only on true.
                if (value != m_allowInSystem)
                {
                    // The field is assigned before the cascade, so the nested setters see the new
                    // value and do not loop.
                    m_allowInSystem = value;

                    if (!m_allowInSystem)
                    {
                        AllowStoreData = false;
                        AllowStoreVoice = false;
                    }

                    OnPropertyChanged();
                }
            }
        }

        public bool AllowStoreVoice
        {
            get { return m_allowStoreVoice; }
            set
            {
                if (value != m_allowStoreVoice)
                {
                    m_allowStoreVoice = value;

                    // Storing voice requires in-system access, so this is turned on with it.
                    if (m_allowStoreVoice)
                    {
                        AllowInSystem = true;
                    }

                    OnPropertyChanged();
                }
            }
        }

        public bool AllowStoreData
        {
            get { return m_allowStoreData; }
            set
            {
                if (value != m_allowStoreData)
                {
                    m_allowStoreData = value;

                    // Storing data requires in-system access, so this is turned on with it.
                    if (m_allowStoreData)
                    {
                        AllowInSystem = true;
                    }

                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Comes straight from the part, so the row has no copy that could drift from it.
        /// </summary>
        public int Priority
        {
            get { return m_filterPart.Priority; }
        }

        public bool IsDefault
        {
            get { return m_filterPart.IsDefault; }
        }

        #region Commands
        public ICommand UsedCmd
        {
            get
            {
                // The command is created once on first access and reused afterwards.
                if (m_usedCmd == null)
                {
                    m_usedCmd = CommandHelper.Instance.NewCmd(OnUsed, CanUsed);
                }
                return m_usedCmd;
            }
        }

        /// <summary>
        /// Toggles Used on the row only. The part's Used flag changes on the next
        /// RefreshDataSource.
        /// </summary>
        protected virtual void OnUsed(object arg)
        {
            Used = !Used;
        }

        private bool CanUsed(object arg)
        {
            return true;
        }
        #endregion

        #region Notify derivered classes

        /// <summary>
        /// Occurs when the property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify that instance property was changed.
        /// </summary>
        /// <param name="propertyName">The name of the property being changed</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises PropertyChanged only when the value differs, and returns whether it did.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
