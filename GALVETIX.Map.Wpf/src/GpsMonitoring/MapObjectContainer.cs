/*
 * Stores map objects in a SortedList keyed by draw level, with a HashSet for each level, so
 * enumeration runs from the lowest draw level upward. Add, Remove and Contains lock on a
 * per-instance object and find the level from the object's DrawLevel. GetSorted and GetUnsorted
 * flatten the levels lazily. EnumeratorWrapper is a separate flattening enumerator: it walks a
 * parent sequence and yields every child of each parent in turn, driven by a small state machine
 * in MoveNext.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    internal static class EnumeratorExtensions
    {
        /// <summary>
        /// Both overloads only construct an EnumeratorWrapper; the enumerable overload calls
        /// GetEnumerator on the source at once.
        /// </summary>
        public static IEnumerator<Child> Wrap<Child, Parent>(this IEnumerable<Parent> source,
          Func<Parent, IEnumerable<Child>> getChildCollection)
        {
            return new EnumeratorWrapper<Child, Parent>(source, getChildCollection);
        }

        public static IEnumerator<Child> Wrap<Child, Parent>(this IEnumerator<Parent> source,
         Func<Parent, IEnumerable<Child>> getChildCollection)
        {
            return new EnumeratorWrapper<Child, Parent>(source, getChildCollection);
        }
    }

    internal class EnumeratorWrapper<Child, Parent> : IEnumerator<Child>
    {
        private enum FSMState
        {
            Begin,
            End,
            CreateChildEnumerator,
            MoveChildEnumerator,
        }

        private IEnumerator<Parent> m_parentEnumerator;
        /// <summary>
        /// Stays null until the first MoveNext and again after Dispose or Reset; Current then
        /// returns default(Child).
        /// </summary>
        private IEnumerator<Child> m_childEnumerator;
        private Func<Parent, IEnumerable<Child>> m_getChildCollection;

        public EnumeratorWrapper(IEnumerable<Parent> parentCollection, Func<Parent, IEnumerable<Child>> getChildCollection)
          : this(parentCollection.GetEnumerator(), getChildCollection)
        {
        }

        public EnumeratorWrapper
          (IEnumerator<Parent> parentEnumerator, Func<Parent, IEnumerable<Child>> getChildCollection)
        {
            if (parentEnumerator == null)
            {
                throw new ArgumentNullException("parentEnumerator");
            }
            if (getChildCollection == null)
            {
                throw new ArgumentNullException("getChildCollection");
            }

            this.m_parentEnumerator = parentEnumerator;
            this.m_getChildCollection = getChildCollection;
        }

        public Child Current
        {
            get
            {
                if (m_childEnumerator == null)
                {
                    return default(Child);
                }
                return m_childEnumerator.Current;
            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        public void Dispose()
        {
            // Only the child enumerator is disposed; the parent enumerator is left as it is.
            if (m_childEnumerator != null)
            {
                m_childEnumerator.Dispose();
                m_childEnumerator = null;
            }
        }

        public bool MoveNext()
        {
            // Each call starts in Begin and loops until End. Example: parent A has no children and
            // parent B has x and y, so the calls return x, then y, then false. A's empty
            // enumerator sends the machine straight back to CreateChildEnumerator.
            FSMState state = FSMState.Begin;
            // Holds the child's MoveNext result. It stays false when the parent runs out, and that
            // is what ends the enumeration.
            bool schouldBeEnd = false;

            while (state != FSMState.End)
            {
                switch (state)
                {
                    case FSMState.Begin:
                        if (m_childEnumerator == null)
                        {
                            state = FSMState.CreateChildEnumerator;
                        }
                        else
                        {
                            state = FSMState.MoveChildEnumerator;
                        }
                        break;

                    case FSMState.CreateChildEnumerator:
                        if (m_parentEnumerator.MoveNext())
                        {
                            var childEnumerable =
                              m_getChildCollection(m_parentEnumerator.Current);
                            m_childEnumerator = childEnumerable.GetEnumerator();

                            state = FSMState.MoveChildEnumerator;
                        }
                        else
                        {
                            // Later calls reach this state again through the exhausted last child,
                            // so they keep returning false.
                            state = FSMState.End;
                        }
                        break;

                    case FSMState.MoveChildEnumerator:
                        schouldBeEnd = m_childEnumerator.MoveNext();
                        if (schouldBeEnd == false)
                        {
                            state = FSMState.CreateChildEnumerator;
                        }
                        else
                        {
                            state = FSMState.End;
                        }
                        break;
                }
            }
            return schouldBeEnd;
        }

        public void Reset()
        {
            // The current child enumerator is dropped without Dispose before the parent restarts.
            m_childEnumerator = null;
            m_parentEnumerator.Reset();
        }
    }

    /// <summary>
    /// Класс контейнера объектов, сгруппированных по уровню отрисовки.
    /// </summary>
    public class MapObjectContainer : SortedList<double, HashSet<MapObject>>
    {
        /// <summary>
        /// Метод добавления объекта в контейнер
        /// </summary>
        public void Add(MapObject item)
        {
            // A level gets its set on first use; adding an object that is already in its level's
            // set leaves the set unchanged.
            lock (m_lock)
            {
                if (!ContainsKey(item.DrawLevel))
                {
                    base.Add(item.DrawLevel, new HashSet<MapObject>());
                }
                base[item.DrawLevel].Add(item);
            }
        }

        /// <summary>
        /// Метод удаления объекта из контейнера
        /// </summary>
        /// <returns>Объект удален из контейнера</returns>
        public bool Remove(MapObject item)
        {
            lock (m_lock)
            {
                // The lookup uses the object's current DrawLevel, so an object whose DrawLevel
                // changed after Add is not found at its old level. It returns false when the level
                // has no set. A level's set stays in the list even after it becomes empty.
                return ContainsKey(item.DrawLevel) && base[item.DrawLevel].Remove(item);
            }
        }

        /// <summary>
        /// Проверка содержит ли контейнер объект
        /// </summary>
        /// <returns>Объект содержится в контейнере</returns>
        public bool Contains(MapObject item)
        {
            lock (m_lock)
            {
                if (ContainsKey(item.DrawLevel))
                {
                    return base[item.DrawLevel].Contains(item);
                }
                return false;
            }
        }

        /// <summary>
        /// Within each level objects come out by Longitude, then Latitude, and the levels keep
        /// their ascending order.
        /// </summary>
        public IEnumerable<MapObject> GetSorted()
        {
            using (var mapObjectsList = GetEnumerator())
            {
                while (mapObjectsList.MoveNext())
                {
                    var sortedMapObjects = mapObjectsList.Current.Value.OrderBy(mo => mo.Longitude).
                        ThenBy(mo => mo.Latitude);
                    foreach (var mapObject in sortedMapObjects)
                    {
                        yield return mapObject;
                    }
                }
            }
        }

        /// <summary>
        /// Order within a level is the HashSet's order. Neither enumeration takes m_lock and both
        /// are lazy, so adding or removing during a foreach changes the collection under the
        /// running enumerator, which throws.
        /// </summary>
        public IEnumerable<MapObject> GetUnsorted()
        {
            using (var mapObjectsList = GetEnumerator())
            {
                while (mapObjectsList.MoveNext())
                {
                    foreach (var mapObject in mapObjectsList.Current.Value)
                    {
                        yield return mapObject;
                    }
                }
            }
        }

        /// <summary>
        /// Guards Add, Remove and Contains of this one container only.
        /// </summary>
        private object m_lock = new object();
    }
}
