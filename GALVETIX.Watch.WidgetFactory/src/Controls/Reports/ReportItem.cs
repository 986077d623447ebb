/*
 * View model for one report entry in a searchable, localizable tree. It keeps the report's type,
 * its StatisticsControlTypes value and an optional Control object, and takes its name and
 * description from provider delegates. The constructor evaluates the name provider once for the
 * base class but leaves Description unset until Localize runs both providers again. SearchTest
 * matches case-insensitively against the name, the description and the control type's localized
 * description.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Shared.Monitoring;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System;
using System.Linq;
using GALVETIX.Shared;

namespace GALVETIX.Watch.WidgetFactory.Controls.Reports
{
    public class ReportItem : NamedTreeViewItemViewModel, ISupportLocalize
    {
        private string m_description;
        private Func<string> m_nameProvider;
        private Func<string> m_descriptionProvider;

        public Type ReportType { get; }
        public StatisticsControlTypes ControlType { get; }
        public string Description
        {
            get => m_description;
            set
            {
                if (!value.Equals(m_description))
                {
                    m_description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public object Control { get; set; }

        public ReportItem(Func<string> nameProvider, Func<string> description, Type type, StatisticsControlTypes controlType) : base(nameProvider())
        {
            m_nameProvider = nameProvider;
            m_descriptionProvider = description;
            ReportType = type;
            ControlType = controlType;
        }

        public string Localize()
        {
            Name = m_nameProvider();
            Description = m_descriptionProvider();
            return Name;
        }

        public override bool SearchTest(string searh)
        {
            var controlType = LocalizableDescriptionHelper.GetValue(ControlType);

            // The parts are joined without separators, so Name "Calls" with Description "Per site"
            // gives "callsper site…", and a search for "sper" matches across the seam.
            return (Name + Description + controlType).ToLower().Contains(searh.ToLower()); ;
        }
    }
}
