/*
 * View model that wraps one StatusEvent for display in the report grid. The constructor copies the
 * event's values through the property setters. Each setter compares the new value with the stored
 * field and raises PropertyChanged only on a difference. CallerMemberName supplies the property
 * name, so each setter passes no argument.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM.Detection.StatusEvents.Base;

namespace GALVETIX.Watch.UI.WPF.Reports.ReportStatusEvents
{
    public class StatusEventVm : INotifyPropertyChanged
    {
        private Guid                      m_guid;
        private DateTimeEx                m_dateTime;
        private StatusEventTypesEnum      m_eventType;
        private string                    m_params;
        private string                    m_inMaintenanceMode;

        /// <summary>
        /// Уникальный индентификатор события
        /// </summary>
        public Guid Guid
        {
            get { return m_guid; }
            set
            {
                // Assigning an equal Guid raises no event. The same pattern is repeated in every
                // setter below.
                if(value != m_guid)
                {
                    m_guid = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Время наступления события
        /// </summary>
        public DateTimeEx DateTime
        {
            get { return m_dateTime; }
            set
            {
                if(value != m_dateTime)
                {
                    m_dateTime = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Тип события
        /// </summary>
        public StatusEventTypesEnum EventType
        {
            get { return m_eventType; }
            set
            {
                if(value != m_eventType)
                {
                    m_eventType = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Параметры события
        /// </summary>
        public string Params
        {
            get { return m_params; }
            set
            {
                // String != compares by value, so assigning identical text does not notify.
                if(value != m_params)
                {
                    m_params = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// В режиме обслуживания
        /// </summary>
        public string InMaintenanceMode
        {
            get { return m_inMaintenanceMode; }
            set
            {
                if(value != m_inMaintenanceMode)
                {
                    m_inMaintenanceMode = value;
                    OnPropertyChanged();
                }
            }
        }

        #region Конструктор

        /// <summary>
        /// Values go through the setters, but nothing can have subscribed to PropertyChanged yet,
        /// so no handlers run during construction.
        /// </summary>
        public StatusEventVm(StatusEvent statusEvent)
        {
            Guid           = statusEvent.Guid;
            DateTime       = statusEvent.DateTime;
            EventType      = statusEvent.EventType;
            // Params holds the text produced by the event's GetTextForParams, not the raw
            // parameters.
            Params         = statusEvent.GetTextForParams();
            // The boolean becomes display text: "Active" when true, an empty string otherwise.
            InMaintenanceMode = statusEvent.InMaintenanceMode ? "Active" : string.Empty;
        }
        #endregion

        #region Реализация интерфейса INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call makes raising the event a no-op when there are no
            // subscribers.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
