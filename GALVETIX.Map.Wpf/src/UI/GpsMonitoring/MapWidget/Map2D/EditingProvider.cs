/*
 * Keeps a single shared record of the object being edited. Assigning a new one cancels the
 * previous session, and the last non-null object is remembered after editing ends.
 */
namespace GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.Map2D
{
    /// <summary>
    /// Управляет редактированием карты
    /// </summary>
    public class EditingProvider : IEditingProvider
    {
        static EditingProvider()
        {
            Instance = new EditingProvider();
        }

        public static EditingProvider Instance { get; private set; }

        EditingObject m_editingObject;
        /// <summary>
        /// Редактируемый объект
        /// </summary>
        public EditingObject EditingObject
        {
            get
            {
                return m_editingObject;
            }
            set
            {
                // Assigning another editing object for the same map object is ignored, so the
                // current session and its changes stay.
                if (m_editingObject != null && value != null && m_editingObject.m_mapObj.Equals(value.m_mapObj))
                    return;
                // The previous session is cancelled before it is replaced, including when the new
                // value is null.
                m_editingObject?.Cancel();
                m_editingObject = value;
                // Clearing with null keeps LastEditedObject pointing at the last real one.
                if (m_editingObject != null)
                    LastEditedObject = m_editingObject;
            }
        }

        /// <summary>
        /// Последний отредактированный объект
        /// </summary>
        public EditingObject LastEditedObject { get; private set; }
    }
}
