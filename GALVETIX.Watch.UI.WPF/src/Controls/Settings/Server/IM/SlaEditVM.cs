/*
 * Holds an editable copy of one SlaRecord's fields for binding and raises PropertyChanged whenever
 * a field actually changes. BeginEdit, which the constructor calls, and CancelEdit both reload the
 * fields from Model. EndEdit writes the fields back into Model. FromModelToUi can also load the
 * fields from any other record, such as a default one, without changing which record Model is, so
 * a later EndEdit stores those values into Model.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.Objects.IM.Detection;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class SlaEditVM : INotifyPropertyChanged, IEditableObject
    {
        // модель для редактирования с доступом
        // только через специальные методы
        public SlaRecord Model { get; set; }

        /// <summary>
        /// The record must not be null, since BeginEdit reads its members right away.
        /// </summary>
        public SlaEditVM(SlaRecord model)
        {
            Model = model;
            BeginEdit();
        }

        #region UISlaRecord

        private int m_id;

        public int Id
        {
            get { return m_id; }
            set
            {
                // Equal values raise no event, so reloading unchanged data does not refresh
                // bindings; the other setters follow the same rule.
                if (value != m_id)
                {
                    m_id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private IncidentPriority? m_priority;

        public IncidentPriority? Priority
        {
            get { return m_priority; }
            set
            {
                if (value != m_priority)
                {
                    m_priority = value;
                    OnPropertyChanged("Priority");
                }
            }
        }

        private string m_caption;

        public string Caption
        {
            get { return m_caption; }
            set
            {
                if (value != m_caption)
                {
                    m_caption = value;
                    OnPropertyChanged("Caption");
                }
            }
        }

        public string CaptionStr
        {
            get
            {
                // Computed on each read from Caption, and null when Caption is null.
                return Caption?.ToUpper();
            }
        }
        
        private TimeSpan m_reactionTime;

        public TimeSpan ReactionTime
        {
            get { return m_reactionTime; }
            set
            {
                if (value != m_reactionTime)
                {
                    m_reactionTime = value;
                    OnPropertyChanged("ReactionTime");
                }
            }
        }
        private TimeSpan m_closeTime;

        public TimeSpan CloseTime
        {
            get { return m_closeTime; }
            set
            {
                if (value != m_closeTime)
                {
                    m_closeTime = value;
                    OnPropertyChanged("CloseTime");
                }
            }
        }


        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setters pass their property names explicitly, so CallerMemberName is not relied on.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Implementation of IEditableObject

        public void BeginEdit()
        {
            FromModelToUi(Model);
        }

        public void CancelEdit()
        {
            // Reloading from Model drops any changes made through the setters since the last
            // EndEdit.
            FromModelToUi(Model);
        }

        public void EndEdit()
        {
            FromUiToModel(Model);
        }
        #endregion

        // из модели в представление
        public void FromModelToUi(SlaRecord source)
        {
            
            // Id is loaded for display only; FromUiToModel never writes it back.
            this.Id = source.Id;
            this.Priority = source.Priority;
            this.Caption = source.Caption;
            this.ReactionTime = source.ReactionTime;
            this.CloseTime = source.CloseTime;
        }

        // из представления в модель
        public void FromUiToModel(SlaRecord target)
        {

            // A null Priority keeps the record's current priority instead of clearing it.
            target.Priority = Priority ?? target.Priority;
            target.ReactionTime = ReactionTime;
            target.CloseTime = CloseTime;
            target.Caption = Caption;
            
        }
    }
}
