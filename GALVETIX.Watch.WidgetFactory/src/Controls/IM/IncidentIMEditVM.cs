/*
 * Backs an incident edit form for the IncidentRecord held in Model. The constructor fills the
 * category and status choices and the per-priority SLA captions, then calls BeginEdit, which
 * copies the record into bindable properties. Each of these properties raises PropertyChanged only
 * when its value actually changes. ApplyCmd writes category, subcategory, priority and status back
 * to Model and then raises ApplyButtonClick, while CancelCmd only raises Cancel. Priority is
 * edited as four flags, read in the order Critical, High, Moderate, Low, with Low used when none
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.Objects.IM;

namespace GALVETIX.Watch.WidgetFactory.Controls.IM
{
    public class IncidentIMEditVM : INotifyPropertyChanged, IEditableObject
    {
        private IncidentCategory m_category;
        private List<IncidentCategory> m_categoryList;
        private IncidentSubCategory m_subCategory;
        private ObservableCollection<IncidentSubCategory> m_subCategoryList;
        private IncidentStatus m_status;
        private List<IncidentStatus> m_statusIm;

        #region models props

        /// <summary>
        /// The record being edited: the UI properties are copied from it on BeginEdit and
        /// CancelEdit and written to it on EndEdit and Apply.
        /// </summary>
        public IncidentRecord Model { get; set; }

        /// <summary>
        /// Setting a category rebuilds SubCategoryList with that category's subcategories and
        /// selects the first one. Security offers FailedLogin and Accounts, Application offers
        /// Database and Health, and RadioSystems offers five. Any other category leaves the list
        /// empty, and SubCategory becomes default(IncidentSubCategory).
        /// </summary>
        public IncidentCategory Category
        {
            get { return m_category; }
            set
            {
                // A repeated value is ignored only once the list exists, so the first assignment
                // builds the list even when the value equals the field's default.
                if (value == m_category && SubCategoryList != null)
                    return;

                m_category = value;
                OnPropertyChanged("Category");

                // The collection is created once and afterwards cleared and refilled in place, so
                // a bound control keeps the same instance and follows its change notifications.
                if (SubCategoryList == null)
                    SubCategoryList = new ObservableCollection<IncidentSubCategory>();
                SubCategoryList.Clear();

                if (m_category == IncidentCategory.Security)
                {
                    SubCategoryList.Add(IncidentSubCategory.FailedLogin);
                    SubCategoryList.Add(IncidentSubCategory.Accounts);
                }

                if (m_category == IncidentCategory.Application)
                {
                    SubCategoryList.Add(IncidentSubCategory.Database);
                    SubCategoryList.Add(IncidentSubCategory.Health);
                }

                if (m_category == IncidentCategory.RadioSystems)
                {
                    SubCategoryList.Add(IncidentSubCategory.Connection);
                    SubCategoryList.Add(IncidentSubCategory.Usage);
                    SubCategoryList.Add(IncidentSubCategory.Rdac);
                    SubCategoryList.Add(IncidentSubCategory.Rcm);
                    SubCategoryList.Add(IncidentSubCategory.InputOutput);
                }

                // This runs after the list is filled, so a caller that wants a different
                // subcategory must set SubCategory after Category, as FromModelToUi does.
                SubCategory = SubCategoryList.FirstOrDefault();
            }
        }
        /// <summary>
        /// Only a different list instance raises PropertyChanged; adding to or removing from the
        /// current List raises nothing.
        /// </summary>
        public List<IncidentCategory> CategoryList
        {
            get { return m_categoryList; }
            set
            {
                if (ReferenceEquals(value, m_categoryList))
                    return;

                m_categoryList = value;
                OnPropertyChanged("CategoryList");
            }
        }
        public IncidentSubCategory SubCategory
        {
            get { return m_subCategory; }
            set
            {
                if (value == m_subCategory)
                    return;

                m_subCategory = value;
                OnPropertyChanged("SubCategory");
            }
        }
        public ObservableCollection<IncidentSubCategory> SubCategoryList
        {
            get { return m_subCategoryList; }
            set
            {
                if (ReferenceEquals(value, m_subCategoryList))
                    return;

                m_subCategoryList = value;
                OnPropertyChanged("SubCategoryList");
            }
        }
        public IncidentStatus Status
        {
            get { return m_status; }
            set
            {
                if (value == m_status)
                    return;

                m_status = value;
                OnPropertyChanged("Status");
            }
        }
        public List<IncidentStatus> StatusList
        {
            get { return m_statusIm; }
            set
            {
                if (ReferenceEquals(value, m_statusIm))
                    return;

                m_statusIm = value;
                OnPropertyChanged("StatusList");
            }
        }

        /// <summary>
        /// The SLA values are filled from Model by FromModelToUi but are not written back by
        /// FromUiToModel.
        /// </summary>
        private DateTimeEx m_slaReactionTime;
        public DateTimeEx SlaReactionTime
        {
            get { return m_slaReactionTime; }
            set
            {
                if (value == m_slaReactionTime)
                    return;

                m_slaReactionTime = value;
                OnPropertyChanged("SlaReactionTime");
            }
        }

        private DateTimeEx m_slaCloseTime;
        public DateTimeEx SlaCloseTime
        {
            get { return m_slaCloseTime; }
            set
            {
                if (value == m_slaCloseTime)
                    return;

                m_slaCloseTime = value;
                OnPropertyChanged("SlaCloseTime");
            }
        }

        private bool? m_isSuccessSlaReaction;
        public bool? IsSuccessSlaReaction
        {
            get { return m_isSuccessSlaReaction; }
            set
            {
                if (value == m_isSuccessSlaReaction)
                    return;

                m_isSuccessSlaReaction = value;
                OnPropertyChanged("IsSuccessSlaReaction");
            }
        }

        private bool? m_isSuccessSlaClose;
        public bool? IsSuccessSlaClose
        {
            get { return m_isSuccessSlaClose; }
            set
            {
                if (value == m_isSuccessSlaClose)
                    return;

                m_isSuccessSlaClose = value;
                OnPropertyChanged("IsSuccessSlaClose");
            }
        }

        private DateTimeEx m_creationDateTime;
        public DateTimeEx CreationDateTime
        {
            get { return m_creationDateTime; }
            set
            {
                if (value == m_creationDateTime)
                    return;

                m_creationDateTime = value;
                OnPropertyChanged("CreationDateTime");
            }
        }

        private string m_data;
        public string Data
        {
            get { return m_data; }
            set
            {
                if (value == m_data)
                    return;

                m_data = value;
                OnPropertyChanged("Data");
            }
        }

        /// <summary>
        /// Comment is not copied to or from Model here, yet a non-blank comment on its own is
        /// enough to enable ApplyCmd.
        /// </summary>
        private string m_comment;
        public string Comment
        {
            get { return m_comment; }
            set
            {
                if (value == m_comment)
                    return;

                m_comment = value;
                OnPropertyChanged("Comment");
            }
        }

        #endregion

        #region ui fields

        /// <summary>
        /// Uses the same flag order as FromUiToModel, so CanApplyCmd compares the very value Apply
        /// would write. For example, IsPriority1 and IsPriority2 both true give High, and all flags
        /// false give Low. Low is the fallback whenever none of the first three flags is set.
        /// </summary>
        private IncidentPriority Priority
        {
            get
            {
                if (IsPriority0)
                    return IncidentPriority.Critical;

                return IsPriority1 ? IncidentPriority.High : IsPriority2 ? IncidentPriority.Moderate : IncidentPriority.Low;
            }
        }

        /// <summary>
        /// Flag for Critical. FromModelToUi sets exactly one of the four flags whenever the
        /// record's priority is one of the four values.
        /// </summary>
        private bool m_isPriority0;
        public bool IsPriority0
        {
            get { return m_isPriority0; }
            set
            {
                if (value == m_isPriority0)
                    return;

                m_isPriority0 = value;
                OnPropertyChanged("IsPriority0");
            }
        }

        private bool m_isPriority1;
        public bool IsPriority1
        {
            get { return m_isPriority1; }
            set
            {
                if (value == m_isPriority1)
                    return;

                m_isPriority1 = value;
                OnPropertyChanged("IsPriority1");
            }
        }

        private bool m_isPriority2;
        public bool IsPriority2
        {
            get { return m_isPriority2; }
            set
            {
                if (value == m_isPriority2)
                    return;

                m_isPriority2 = value;
                OnPropertyChanged("IsPriority2");
            }
        }

        private bool m_isPriority3;
        public bool IsPriority3
        {
            get { return m_isPriority3; }
            set
            {
                if (value == m_isPriority3)
                    return;

                m_isPriority3 = value;
                OnPropertyChanged("IsPriority3");
            }
        }

        /// <summary>
        /// Caption suffix for the Critical choice, set by the constructor from the SLA list. It
        /// stays null when no SLA record has that priority.
        /// </summary>
        private string m_priority0txt;
        public string Priority0Txt
        {
            get { return m_priority0txt; }
            set
            {
                if (value == m_priority0txt)
                    return;

                m_priority0txt = value;
                OnPropertyChanged("Priority0Txt");
            }
        }

        private string m_priority1txt;
        public string Priority1Txt
        {
            get { return m_priority1txt; }
            set
            {
                if (value == m_priority1txt)
                    return;

                m_priority1txt = value;
                OnPropertyChanged("Priority1Txt");
            }
        }

        private string m_priority2txt;
        public string Priority2Txt
        {
            get { return m_priority2txt; }
            set
            {
                if (value == m_priority2txt)
                    return;

                m_priority2txt = value;
                OnPropertyChanged("Priority2Txt");
            }
        }

        private string m_priority3txt;
        public string Priority3Txt
        {
            get { return m_priority3txt; }
            set
            {
                if (value == m_priority3txt)
                    return;

                m_priority3txt = value;
                OnPropertyChanged("Priority3Txt");
            }
        }

        #endregion

        /// <summary>
        /// sla must not be null, since FirstOrDefault throws on a null source. model must not be
        /// null, since BeginEdit reads its properties.
        /// </summary>
        public IncidentIMEditVM(IncidentRecord model, List<Account> users, List<SlaRecord> sla)
        {
            Model = model;

            CategoryList = new List<IncidentCategory>()
                           {
                               IncidentCategory.Security,
                               IncidentCategory.Application,
                               IncidentCategory.RadioSystems
                           };
            StatusList = new List<IncidentStatus>();
            // Enum.GetValues returns the members in order of their underlying values, so the
            // status choices follow the enum's numeric order.
            foreach (IncidentStatus item in Enum.GetValues(typeof(IncidentStatus)))
                StatusList.Add(item);

            // Only the first SLA record for each priority is used. For a record whose CaptionStr
            // is "X", the text becomes " / X".
            var sla_0 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.Critical);
            if (sla_0 != null)
                Priority0Txt = " / " + sla_0.CaptionStr;
            var sla_1 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.High);
            if (sla_1 != null)
                Priority1Txt = " / " + sla_1.CaptionStr;
            var sla_2 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.Moderate);
            if (sla_2 != null)
                Priority2Txt = " / " + sla_2.CaptionStr;
            var sla_3 = sla.FirstOrDefault(el => el.Priority == IncidentPriority.Low);
            if (sla_3 != null)
                Priority3Txt = " / " + sla_3.CaptionStr;

            // Loads the record into the bindable properties so the form opens showing its current
            // values.
            BeginEdit();
        }

        /// <summary>
        /// Category is assigned before SubCategory because the Category setter replaces SubCategory
        /// with the first item of the rebuilt list. Reversing the order would lose the record's
        /// subcategory.
        /// </summary>
        protected void FromModelToUi(IncidentRecord source)
        {
            Category = source.Category;
            SubCategory = source.SubCategory;
            Status = source.Status;

            IsSuccessSlaClose = source.IsSuccessSlaClose;
            IsSuccessSlaReaction = source.IsSuccessSlaReaction;
            SlaCloseTime = source.SlaCloseTime;
            SlaReactionTime = source.SlaReactionTime;

            // Exactly one flag ends up true when the priority is one of the four values; for
            // example, High sets only IsPriority1.
            IsPriority0 = source.Priority == IncidentPriority.Critical;
            IsPriority1 = source.Priority == IncidentPriority.High;
            IsPriority2 = source.Priority == IncidentPriority.Moderate;
            IsPriority3 = source.Priority == IncidentPriority.Low;
        }
        /// <summary>
        /// Writes only category, subcategory, priority and status. The target's SLA values,
        /// creation time, data and comment are left as they are.
        /// </summary>
        protected void FromUiToModel(IncidentRecord target)
        {
            target.Category = Category;
            target.SubCategory = SubCategory;
            // The first set flag wins, checked from Critical downward, and Low is used when none
            // of the first three is set.
            target.Priority = IsPriority0 ? IncidentPriority.Critical :
                        IsPriority1 ?   IncidentPriority.High :
                        IsPriority2 ?   IncidentPriority.Moderate :
                                        IncidentPriority.Low;

            target.Status = Status;
        }

        #region IEditableObject implementation

        public void BeginEdit()
        {
            FromModelToUi(Model);
        }
        /// <summary>
        /// Discards unapplied edits by reloading the copied properties from Model, which changes
        /// only in EndEdit or ExecuteApplyCmd.
        /// </summary>
        public void CancelEdit()
        {
            FromModelToUi(Model);
        }
        /// <summary>
        /// Writes the edits to Model without raising ApplyButtonClick.
        /// </summary>
        public void EndEdit()
        {
            FromUiToModel(Model);
        }

        #endregion

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Callers pass the property names explicitly; the attribute supplies the caller's name
        /// only when the argument is omitted.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region controls

        private ICommand m_applyCmd;
        public ICommand ApplyCmd
        {
            get
            {
                // The command is built on first access and cached, so every binding gets the same
                // command object.
                return m_applyCmd ?? (m_applyCmd =
                       CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd));
            }
        }
        /// <summary>
        /// Model is updated before ApplyButtonClick is raised, so handlers already see the applied
        /// values.
        /// </summary>
        private void ExecuteApplyCmd(object arg)
        {
            FromUiToModel(Model);
            OnApplyButtonClick();
        }
        /// <summary>
        /// Apply is enabled when an edited field differs from Model or a comment has been typed.
        /// For example, if Model.Category is Security and the user picks Application, the first
        /// test is already true.
        /// </summary>
        protected bool CanApplyCmd(object arg)
        {
            return Category != Model.Category ||
                SubCategory != Model.SubCategory ||
                Priority != Model.Priority ||
                Status != Model.Status ||
                !string.IsNullOrWhiteSpace(Comment);
        }

        private ICommand m_cancelCmd;
        public ICommand CancelCmd
        {
            get
            {
                return m_cancelCmd ?? (m_cancelCmd =
                    CommandHelper.Instance.NewCmd(ExecuteCancelCmd, CanCancelCmd));
            }
        }
        private void ExecuteCancelCmd(object arg)
        {
            OnCancel();
        }
        /// <summary>
        /// Cancel is always available.
        /// </summary>
        private bool CanCancelCmd(object arg)
        {
            return true;
        }

        /// <summary>
        /// Backing delegate for ApplyButtonClick; the explicit add and remove accessors combine
        /// handlers into it and take them out of it.
        /// </summary>
        private EventHandler m_applyButtonEventHandler;
        public event EventHandler ApplyButtonClick
        {
            add
            {
                m_applyButtonEventHandler += value;
            }
            remove
            {
                m_applyButtonEventHandler -= value;
            }
        }
        /// <summary>
        /// The delegate is copied before the null check, so it is invoked as it stood at that
        /// moment.
        /// </summary>
        protected void OnApplyButtonClick()
        {
            var evt = m_applyButtonEventHandler;
            if (evt != null)
                evt(this, EventArgs.Empty);
        }

        private EventHandler m_CancelEventHandler;
        public event EventHandler Cancel
        {
            add
            {
                m_CancelEventHandler += value;
            }
            remove
            {
                m_CancelEventHandler -= value;
            }
        }
        /// <summary>
        /// Raised by CancelCmd. The view model changes none of its own state on cancel, so any
        /// reload is left to CancelEdit.
        /// </summary>
        protected void OnCancel()
        {
            var evt = m_CancelEventHandler;
            if (evt != null)
                evt(this, EventArgs.Empty);
        }
        #endregion
    }
}
