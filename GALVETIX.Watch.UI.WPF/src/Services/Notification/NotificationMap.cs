using System.Collections.Generic;
using System.Linq;
using System.Windows;

using DevExpress.Mvvm;

namespace GALVETIX.Watch.UI.WPF.Services.Notification {
    // Класс представляет собой словарь, который содержит информацию о всех нотификациях списанных с разных окон.
    public class NotificationMap {
        // Содержит зависимости ключом-качестве которых выступают DependencyObject-объекты;
        // значениями в словаре выступают коллекции из объектов, которые представляют собой нотификации
        private Dictionary<DependencyObject, List<INotification>> m_map = new Dictionary<DependencyObject, List<INotification>>();
        // Добавляет в контейнер нотификацию
        public void Add(DependencyObject obj, INotification n) {
            // если такой ключ уже есть в словаре, то значит просто добавляем еще одну запись
            if (m_map.ContainsKey(obj)) {
                // Each key is a UI object, and its list keeps notifications in the order they were
                // shown.
                m_map[obj].Add(n);
            } else {
                // если ключа в словаре нет, то необходимо создать новый и заполнить его
                m_map.Add(obj, new List<INotification> { n });
            }
        }

        // Удаляет нотификацию из контейнера
        public void TryRemove(DependencyObject obj, INotification n) {
            if (m_map.ContainsKey(obj)) {
                // Removing a notification that is not present has no effect.
                m_map[obj].Remove(n);
                // Если список пуст, то необходимо удалить ключ, т.к. некуда добавлять новые нотификации
                if (!m_map[obj].Any()) {
                    // An empty list is never left in the map, so a key always means at least one
                    // live notification.
                    m_map.Remove(obj);
                }
            }
        }

        /// <summary>
        /// Скрывает нотификации, созданные для указанного окна
        /// </summary>
        /// <param name="source">Окно на котором произошла нотификация</param>
        public void TryHide(DependencyObject source) {
            // Hide is called before the entry is cleared; a later TryRemove from the shown
            // callback then finds nothing.
            if (m_map.ContainsKey(source)) {
                // Hide all visible notifications
                m_map[source].ForEach(x => x.Hide());
                // Clear elements set
                m_map[source].Clear();
                // Remove from dictionary
                m_map.Remove(source);
            }
        }

        // Скрывает все нотификации и очищает контейнер
        public void HideAll() {
            // Reverse changes each stored list in place, which is harmless because the whole map
            // is cleared below.
            foreach (var s in m_map.Values) {
                // Т.к нотификации выстраиваются друг за другом снизу, то при наборе наибольшей скорости они будут соскальзывать, что на конечном экране будет выглядеть плохо.
                // Изменяем порядок, что они исчезали сверху вниз, тем самым мы получаем эффект аккуратности
                s.Reverse();
                foreach (var n in s) {
                    // If Hide throws here, the map is never cleared.
                    n.Hide();
                }
            }
            // Clear elements set
            m_map.Clear();
        }
    }
}
