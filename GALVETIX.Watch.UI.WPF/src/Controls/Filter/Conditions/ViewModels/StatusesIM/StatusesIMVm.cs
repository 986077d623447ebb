/*
 * Backs a status filter for incident lists and reports: a list of selectable FilterIMStatuses
 * items whose contents depend on whether the model is SLA and whether the filter serves a report.
 * Outside reports, one item is chosen through SelectedValue and stored as a single status. In
 * reports, several items are checked and their flags are OR-combined into the model's
 * SelectedStatus. FromModelToUi and FromUiToModel carry the selection between the StatusesParams
 * model and the items, while UpdateInfo keeps the report summary and all-selected flags current.
 * Values is built only in the constructor, so later changes to IsSla or IsReport do not rebuild
 * it.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using GALVETIX.Watch.Objects.IM.Filter.Statuses;
using GALVETIX.Watch.UI.WPF.Converters.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.StatusesIM
{
    public class StatusesIMVm : ModelItemVm<StatusesParams>
    {
        /// <summary>
        /// Turns the selected status into the Description text in Init.
        /// </summary>
        readonly FilterEnumToStringConverter m_converter = new FilterEnumToStringConverter();
        readonly StatusesParams m_model;
        /// <summary>
        /// Comma-joined names of the items checked at the last UpdateInfo; it is null at start.
        /// </summary>
        string m_selected;

        #region Fields

        private bool m_collapsed;
        private ObservableCollection<CollapsedItem> m_vlues;
        private CollapsedItem m_selectedValue;
        private bool m_isSla;
        private bool m_isReport;
        private bool m_isAll;
        private bool m_isNotAll;

        #endregion

        /// <summary>
        /// nameFactory supplies the caption, and reportFilter fixes report behaviour for the whole
        /// life of the instance.
        /// </summary>
        public StatusesIMVm(StatusesParams model, bool reportFilter, Func<string> nameFactory) : base(model, nameFactory)
        {
            // A null model raises InvalidOperationException with the parameter name as its
            // message.
            m_model = model ?? throw new InvalidOperationException(nameof(model));

            // IsSla is copied from the model once, and the list built below is chosen from it.
            IsSla = model.IsSla;
            IsReport = reportFilter;


            Values = new ObservableCollection<CollapsedItem>();
            // There are four lists in total: SLA or not, crossed with report or not. Each inner
            // else-if tests the negation of its if, so exactly one branch runs and Values is never
            // empty.
            if (IsSla)
            {
                //отчеты
                //Fixed,Completed,Cancelled,Open,Closed 
                if (!reportFilter)
                {
                    // The incident list's SLA choices are those StatusesParams.Passed tells apart.
                    Values.Add(new CollapsedItem(FilterIMStatuses.SLAAll));
                    Values.Add(new CollapsedItem(FilterIMStatuses.SLAtRisk));
                    Values.Add(new CollapsedItem(FilterIMStatuses.SLABreached));
                }
                else if (reportFilter)
                {
                    // The report SLA list offers Fixed, Completed and Closed, and FromUiToModel
                    // combines its checked items as flags.
                    Values.Add(new CollapsedItem(FilterIMStatuses.SlaFixed));
                    Values.Add(new CollapsedItem(FilterIMStatuses.SlaCompleted));
                    Values.Add(new CollapsedItem(FilterIMStatuses.SlaClosed));
                }

            }
            else //не SLA
            {
                //отчеты
                //All,Open,HighPriority,NewComment,ValueChange,Annotated,Closed,InWork
                if (!reportFilter)
                {
                    // The incident list's status choices are those StatusesParams.Passed tells apart.
                    Values.Add(new CollapsedItem(FilterIMStatuses.All));
                    Values.Add(new CollapsedItem(FilterIMStatuses.MyOpenIncidents));
                    Values.Add(new CollapsedItem(FilterIMStatuses.PendingAssignment));
                    Values.Add(new CollapsedItem(FilterIMStatuses.PendingFirstReaction));
                    Values.Add(new CollapsedItem(FilterIMStatuses.PendingResolution));
                    Values.Add(new CollapsedItem(FilterIMStatuses.Deferred));
                    Values.Add(new CollapsedItem(FilterIMStatuses.Closed));
                }
                else if (reportFilter)
                {
                    // The report status list has five items. Closed is in both non-SLA lists, so
                    // SetClosed finds it there, while the SLA lists lack it.
                    Values.Add(new CollapsedItem(FilterIMStatuses.Annotated));
                    Values.Add(new CollapsedItem(FilterIMStatuses.OpenStatus));
                    Values.Add(new CollapsedItem(FilterIMStatuses.ValueChange));
                    Values.Add(new CollapsedItem(FilterIMStatuses.Closed));
                    Values.Add(new CollapsedItem(FilterIMStatuses.VA));
                }
            }

            // Report filters start collapsed; others keep the default of false.
            if (reportFilter)
                this.Collapsed = true;

        }

        /// <summary>
        /// Selects the item holding All and sets Description from the converter. Where no item
        /// equals All, SelectedValue becomes null and Description becomes an empty string.
        /// </summary>
        public void Init()
        {
            //самый базовый статус
            this.SelectedValue = this.Values.FirstOrDefault(el => (FilterIMStatuses)el.Item == FilterIMStatuses.All);

            // The converter is called with null target type, parameter and culture, and a null
            // result also yields an empty string.
            this.Description = m_converter.Convert(this.SelectedValue?.Item, null, null, null)?.ToString()??string.Empty;
        }

        /// <summary>
        /// этим методом апдейтим выпадающий статус
        /// для фильтра РНИ
        /// </summary>
        public void SetClosed()
        {
            // Where no item equals Closed, SelectedValue becomes null. Assigning a different item
            // raises both notices through the setter.
            this.SelectedValue = this.Values.FirstOrDefault(el => (FilterIMStatuses)el.Item == FilterIMStatuses.Closed);
        }

        #region Свойства

        public bool Collapsed
        {
            get => m_collapsed;
            set
            {
                if (m_collapsed != value)
                {
                    m_collapsed = value;
                    OnPropertyChanged(nameof(Collapsed));
                }
            }
        }

        /// <summary>
        /// Значения, указанные в окне
        /// </summary>
        public ObservableCollection<CollapsedItem> Values
        {
            get => m_vlues; set
            {
                if (m_vlues != value)
                {
                    m_vlues = value;
                    OnPropertyChanged(nameof(Values));
                }
            }
        }

        /// <summary>
        /// текущее выбранное значение
        /// </summary>
        public CollapsedItem SelectedValue
        {
            get => m_selectedValue;
            set
            {
                // Items are compared by reference, so assigning the same item does nothing. A new
                // item raises the property notice and then OnValueChanged.
                if (m_selectedValue != value)
                {
                    m_selectedValue = value;
                    OnPropertyChanged(nameof(SelectedValue));
                    OnValueChanged(nameof(this.SelectedValue));
                }
            }
        }

        /// <summary>
        /// Параметр указывает, что запись из окна уровень и выбрано значение SLA
        /// </summary>
        public bool IsSla
        {
            get => m_isSla;
            set
            {
                if (m_isSla != value)
                {
                    m_isSla = value;
                    OnPropertyChanged(nameof(IsSla));
                }
            }
        }

        /// <summary>
        /// Признак того, что параметр отчета
        /// </summary>
        public bool IsReport
        {
            get => m_isReport;
            set
            {
                if (m_isReport != value)
                {
                    m_isReport = value;
                    OnPropertyChanged(nameof(IsReport));
                }
            }
        }

        /// <summary>
        /// Признак, что выбраны все статусы(только для отчетов)
        /// </summary>
        public bool IsAll
        {
            get => m_isAll;
            set
            {
                if (m_isAll != value)
                {
                    m_isAll = value;
                    OnPropertyChanged(nameof(IsAll));
                }
            }
        }

        /// <summary>
        /// Непризнак, что выбраны все статусы(только для отчетов)
        /// </summary>
        public bool IsNotAll
        {
            // Set to the negation of IsAll at the end of FromModelToUi in report mode.
            get => m_isNotAll;
            set
            {
                if (m_isNotAll != value)
                {
                    m_isNotAll = value;
                    OnPropertyChanged(nameof(IsNotAll));
                }
            }
        }
        #endregion

        /// <summary>
        /// Single mode picks exactly one item; report mode sets Checked on every item from the
        /// model's selection.
        /// </summary>
        protected override void FromModelToUi(StatusesParams source)
        {
            base.FromModelToUi(source);

            // Non-report mode selects one item whose status equals the stored status exactly.
            if (!this.IsReport)
            {
                //задается только 1 каждый раз!
                this.SelectedValue = this.Values.FirstOrDefault(el => (FilterIMStatuses)el.Item == source.SelectedStatus);
                //ошибка - значит выбираем самый базовый статус
                if (this.SelectedValue == null)
                {
                    // If the stored status is not in the current list, falls back to SLAAll for
                    // SLA or All otherwise; both lists offer their fallback, so it is never null.
                    this.SelectedValue = IsSla ? 
                        this.Values.FirstOrDefault(el => (FilterIMStatuses)el.Item == FilterIMStatuses.SLAAll):
                        this.Values.FirstOrDefault(el => (FilterIMStatuses)el.Item == FilterIMStatuses.All);
                }
            }
            else //правила для отчетов
            {
                // Report mode treats SlaOpen (for SLA) or All (otherwise) as everything: IsAll is
                // set and every item is checked.
                if ((this.IsSla && source.SelectedStatus == FilterIMStatuses.SlaOpen)
                    || (!this.IsSla && source.SelectedStatus == FilterIMStatuses.All))
                {
                    this.IsAll = true;

                    foreach (var val in this.Values)
                        val.Checked = true;

                }
                else
                {
                    this.IsAll = false;
                    foreach (var val in this.Values)
                    {
                        // An item is checked when its flag shares any bit with the stored status;
                        // for example, a stored Annotated | Closed checks those two items.
                        val.Checked = ((FilterIMStatuses)val.Item & source.SelectedStatus) != FilterIMStatuses.None;
                    }
                }

                this.IsNotAll = !this.IsAll;
            }
        }

        protected override void FromUiToModel(StatusesParams target)
        {
            base.FromUiToModel(target);

            // Non-report mode requires a non-null SelectedValue at this point.
            if (!this.IsReport)
            {
                target.SelectedStatus = (FilterIMStatuses)this.SelectedValue.Item;
            }
            else
            {
                // IsEnabled is false when everything is selected; the status is still rebuilt from
                // the checked items.
                target.IsEnabled = !this.IsAll;
                // Starting from None and OR-ing each checked item gives their union. For example,
                // Fixed and Closed checked yields SlaFixed | SlaClosed, and with none checked the
                // status stays None.
                target.SelectedStatus = FilterIMStatuses.None;

                var selected = this.Values.Where(el => el.Checked).
                    Select(el => (FilterIMStatuses)el.Item);
                foreach (var val in selected)
                    target.SelectedStatus |= val;
            }
            
        }


        #region Методы

        /// <summary>
        /// пересчитываем значения в параметрах
        /// Вызывать тут только для ОТЧЕТОВ
        /// </summary>
        public override void UpdateInfo()
        {
            // Returns at once outside report mode, leaving Info and the flags untouched.
            if (!this.IsReport)
                return;

            // IsAllSelected holds when IsAll is set or every item is checked. The next line then
            // promotes a fully checked list to IsAll.
            this.IsAllSelected = this.IsAll || this.Values.All(el => el.Checked);

            if (this.Values.All(el => el.Checked) && !this.IsAll)
                this.IsAll = true;

            // Info becomes "*" for a partial selection; when all are selected, Info is left as it
            // was.
            if (!this.IsAllSelected)
                Info = "*";

            // The key is built from the enum names of the checked items in list order, for example
            // "Annotated,Closed". With nothing checked it is empty, which still differs from the
            // initial null.
            var selected = string.Join(",", this.Values.Where(el => el.Checked).Select(el => el.Item.ToString()));
            if (m_selected != selected)
            {
                m_selected = selected;
                // The notice passes the name UpdateInfo and fires only when the key changes.
                OnValueChanged(nameof(UpdateInfo));
            }
        }

        #endregion
    }
}
