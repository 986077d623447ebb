/*
 * Holds the incident-priority filter condition as four checkable items (Low, Moderate, High,
 * Critical) and copies it between the UI and a PrioritiesParams model. FromModelToUi derives IsAll
 * from the model's disabled flag and checks the items listed in its Priorities. FromUiToModel does
 * the reverse and rebuilds that list from the checked items. UpdateInfo works out IsAllSelected
 * and the Info marker. It raises OnValueChanged only when the checked set differs from the last
 * one it recorded in m_selected.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Filter.Priorities;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Priorities
{
    public class PrioritiesIMVm : ModelItemVm<PrioritiesParams>
    {
        private readonly PrioritiesParams m_model;

        /// <summary>
        /// Starts null, so the first UpdateInfo call always raises OnValueChanged, even when
        /// nothing is checked.
        /// </summary>
        private string m_selected;

        private ObservableCollection<CollapsedItem> m_vlues;
        public ObservableCollection<CollapsedItem> Values
        {
            get { return m_vlues; }
            set
            {
                if (m_vlues != value)
                {
                    m_vlues = value;

                    OnPropertyChanged(nameof(Values));
                }
            }
        }

        private bool m_isAll;
        public bool IsAll
        {
            get { return m_isAll; }
            set
            {
                if (m_isAll != value)
                {
                    m_isAll = value;

                    OnPropertyChanged(nameof(IsAll));
                }
            }
        }


        private bool m_isNotAll;
        public bool IsNotAll
        {
            get { return m_isNotAll; }
            set
            {
                if (m_isNotAll != value)
                {
                    m_isNotAll = value;

                    OnPropertyChanged(nameof(IsNotAll));
                }
            }
        }

        public PrioritiesIMVm(PrioritiesParams model) : base(model, () => Properties.Resources.Instance.txtPriority)
        {
            m_model = model ?? throw new InvalidOperationException(nameof(model));

            Values = new ObservableCollection<CollapsedItem>()
            {
                new CollapsedItem(IncidentPriority.Low),
                new CollapsedItem(IncidentPriority.Moderate),
                new CollapsedItem(IncidentPriority.High),
                new CollapsedItem(IncidentPriority.Critical),
            };
        }

        public void Init()
        {

        }

        protected override void FromModelToUi(PrioritiesParams source)
        {
            base.FromModelToUi(source);

            // A disabled filter lets every priority through, so IsAll is its negation and IsNotAll
            // always holds the opposite value.
            IsAll = !source.IsEnabled;
            IsNotAll = !IsAll;



            foreach (var incident in Values)
            {
                // The cast relies on each item wrapping an IncidentPriority, as the constructor
                // sets up.
                incident.Checked = source.Priorities.Contains((IncidentPriority)incident.Item);
            }
        }

        protected override void FromUiToModel(PrioritiesParams target)
        {
            base.FromUiToModel(target);

            target.IsEnabled = !IsAll;

            // A fresh list replaces the old one, so priorities unchecked in the UI do not remain
            // in the model.
            target.Priorities = new System.Collections.Generic.List<IncidentPriority>();

            foreach (var incident in Values.Where(el => el.Checked).Select(el => (IncidentPriority)el.Item))
            {
                target.Priorities.Add(incident);
            }

        }

        public override void UpdateInfo()
        {
            IsAllSelected = IsAll || Values.All(el => el.Checked);

            // Checking all four items also turns IsAll on, so a full manual selection behaves like
            // "all".
            if (Values.All(el => el.Checked))
            {
                if (!IsAll)
                {
                    IsAll = true;
                }
            }

            if (!IsAllSelected)
            {
                // An asterisk in Info marks a filter narrowed to some priorities.
                Info = "*";
            }

            // This comma-joined snapshot of the checked items is compared with m_selected to
            // detect a real change.
            var selected = string.Join(",", Values.Where(el => el.Checked).Select(el => el.Item.ToString()));
            if (m_selected != selected)
            {
                m_selected = selected;

                OnValueChanged();
            }

        }
    }
}
