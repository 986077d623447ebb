/*
 * Keeps a lookup from any object to its IEditable. Add keeps the first mapping for a key and
 * ignores later ones, Find returns null for unknown keys, and Remove of an unknown key does
 * nothing. Keys are compared with the dictionary's default equality, and a null key throws
 * ArgumentNullException.
 */
using System.Collections.Generic;
using GALVETIX.Map.Wpf.UI.GpsMonitoring;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class LinkContainer
    {
        private Dictionary<object, IEditable> m_editableMap = new Dictionary<object, IEditable>();

        public void Add<T>(T obj, IEditable editable)
        {
            if (!m_editableMap.ContainsKey(obj))
            {
                m_editableMap.Add(obj, editable);
            }
        }

        /// <summary>
        /// Ищет соответствующий индикатор к IMapObject.
        /// </summary>
        public IEditable Find<T>(T obj)
        {
            if (m_editableMap.ContainsKey(obj))
            {
                return m_editableMap[obj];
            }
            return null;
        }

        public void Remove<T>(T obj)
        {
            if (m_editableMap.ContainsKey(obj))
            {
                m_editableMap.Remove(obj);
            }
        }

        public void ClearMapObjects()
        {
            m_editableMap.Clear();
        }
    }
}
