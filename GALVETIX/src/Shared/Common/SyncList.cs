/*
 * A list whose operations all run under a lock taken through LockManager on SyncObject, and which
 * reports changes through CollectionChanged. Each single-item change follows the same two-step
 * path. A protected Internal* method changes the inner list and raises the event while the lock is
 * held. Only if it returns true is the matching After* hook called, after the lock has been
 * released. Subclasses can veto a change by returning false from Internal*, or react in After*
 * without holding the lock. Reads either lock for the one call or work on a copy taken under the
 * lock, so Find, Exists and FindAll run their predicates on a snapshot.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Collections;
using GALVETIX.Lock;

namespace GALVETIX.Shared.Common
{
    /// <summary>
    /// 自动加锁的列表
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SyncList<T> : IList<T>, INotifyCollectionChanged
    {

        /// <summary>
        /// 构造函数
        /// </summary>
        public SyncList()
        {
            m_innerList = new List<T>();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="capacity"></param>
        public SyncList(int capacity)
        {
            m_innerList = new List<T>(capacity);
        }

        //同步锁
        private object m_syncObject = new object();

        /// <summary>
        /// 获取或设置同步锁。同时锁定多个SyncList对象，必须使用同一个同步对象（比如都是锁定this）
        /// </summary>
        public object SyncObject
        {
            // Handing several lists one shared object makes them lock together; each member reads
            // m_syncObject at the moment it locks, so a swap applies only to calls made after it.
            get { return m_syncObject; }
            set { m_syncObject = value; }
        }



        #region 基于锁的Add、Insert、Remove等影响CollectionChanged事件的基础操作

        /// <summary>
        /// Every public member reaches this storage only inside a LockManager.Lock block or through
        /// a copy made inside one.
        /// </summary>
        List<T> m_innerList;

        /// <summary>
        /// 获取内部集合
        /// </summary>
        protected List<T> InnerList
        {
            get { return m_innerList; }
            set { m_innerList = value; }
        }

        /// <summary>
        /// 查找满足条件的第一个项
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public T Find(Predicate<T> predicate)
        {
            // Iterates the snapshot from GetEnumerator, so predicate runs without the lock and may
            // itself change this list; a miss returns default(T), which cannot be told apart from
            // a stored item equal to default(T).
            foreach (T item in this)
            {
                if (predicate(item))
                    return item;
            }

            return default(T);
        }

        /// <summary>
        /// 查找是否存在满足条件的项
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public bool Exists(Predicate<T> predicate)
        {
            foreach (T item in this)
            {
                if (predicate(item))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// 查找所有满足条件的项
        /// </summary>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public IEnumerable<T> FindAll(Predicate<T> predicate)
        {
            // This is a deferred iterator: the snapshot is taken when enumeration starts, not when
            // FindAll is called.
            foreach (var item in this)
            {
                if (predicate(item))
                    yield return item;
            }
        }

        /// <summary>
        /// remove满足条件的所有对象
        /// </summary>
        public int RemoveAll(Predicate<T> predicate)
        {
            // Unlike Find, this scans the live list under the lock, so predicate runs while the
            // lock is held and sees items in their current positions.
            var removedItems = new List<KeyValuePair<int, T>>();
            using (LockManager.Lock(this.m_syncObject))
            {
                for (int i = 0; i < m_innerList.Count; i++)
                {
                    T item = m_innerList[i];
                    if (predicate(item))
                    {
                        if (InternalRemove(i, item))
                        {
                            removedItems.Add(new KeyValuePair<int, T>(i, item));
                            // After a removal the next item shifts into slot i, so i is stepped
                            // back to test it; removing a and b from [a, b, c] records (0, a) and
                            // then (0, b).
                            i--;
                        }
                    }
                }
            }

            // Hooks run after the lock is released, in removal order, each with the index the item
            // had at the moment it was removed.
            foreach (var pair in removedItems)
            {
                AfterRemove(pair.Key, pair.Value);
            }

            return removedItems.Count;
        }

        #region AddRange

        /// <summary>
        /// 将指定集合的元素添加到 List(Of T) 的末尾。
        /// </summary>
        public void AddRange(IEnumerable<T> items)
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                // Goes straight to the inner list, so no CollectionChanged event is raised,
                // AfterInsert is not called and subclass overrides of InternalInsert are skipped.
                m_innerList.AddRange(items);
            }
        }

        /// <summary>
        /// 将SyncList对象的数据复制为新内存的数组。
        /// </summary>
        /// <returns></returns>
        public T[] ToArray()
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                return m_innerList.ToArray();
            }
        }

        /// <summary>
        /// Sort
        /// </summary>
        /// <param name="comparison"></param>
        public void Sort(Comparison<T> comparison)
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                // Reorders in place under the lock without raising CollectionChanged.
                m_innerList.Sort(comparison);
            }
        }
        #endregion

        #region IList<T> 成员

        public int IndexOf(T item)
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                return m_innerList.IndexOf(item);
            }
        }

        public void Insert(int index, T item)
        {
            using (var tmp = LockManager.Lock(this.m_syncObject))
            {
                // An out-of-range index throws from the inner List.Insert; the using block still
                // releases the lock, and AfterInsert is not reached.
                if (!InternalInsert(index, item))
                    return;
            }

            AfterInsert(index, item);
        }

        public void RemoveAt(int index)
        {
            T item;
            using (var tmp = LockManager.Lock(this.m_syncObject))
            {
                // The item is read before removal so the event and AfterRemove can report it; an
                // invalid index throws here, before anything changes.
                item = m_innerList[index];

                if (!InternalRemove(index, item))
                    return;
            }

            AfterRemove(index, item);
        }

        public T this[int index]
        {
            get
            {
                using (LockManager.Lock(this.m_syncObject))
                {
                    return m_innerList[index];
                }
            }
            set
            {
                T oldItem;
                using (var tmp = LockManager.Lock(this.m_syncObject))
                {
                    oldItem = m_innerList[index];
                    if (!InternalUpdate(index, oldItem, value))
                        return;
                }
                // Reached only when InternalUpdate accepted the change; the hook gets both the
                // replaced and the new item.
                AfterUpdate(index, oldItem, value);
            }
        }

        #endregion

        #region InternalInsert/ Remove/ Clear/ Update

        /// <summary>
        /// 在内部插入元素的方法
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        protected virtual bool InternalInsert(int index, T item)
        {
            // The base raises the Add event with its index while the lock is held, so handlers run
            // under the lock; an override that skips the base call raises no event.
            m_innerList.Insert(index, item);
            OnCollectionChanged_Insert(index, item);
            return true;
        }

        /// <summary>
        /// 当增加元素被完成时，触发的方法
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        protected virtual void AfterInsert(int index, T item)
        {
        }

        /// <summary>
        /// 在内部移除元素的方法
        /// </summary>
        /// <param name="index"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        protected virtual bool InternalRemove(int index, T item)
        {
            // Raises Remove with the removed item and its former index; as with insert, an
            // override that does not call the base raises no event.
            m_innerList.RemoveAt(index);
            OnCollectionChanged_RemoveAt(index, item);
            return true;
        }

        /// <summary>
        /// 当移除元素被完成时，触发的方法
        /// </summary>
        /// <param name="index"></param>
        protected virtual void AfterRemove(int index, T item)
        {

        }

        /// <summary>
        /// 在内部清除元素的方法
        /// </summary>
        /// <returns></returns>
        protected virtual bool InternalClear()
        {
            // A Reset event carries no items, so listeners must re-read the whole list.
            m_innerList.Clear();
            OnCollectionChanged_Reset();
            return true;
        }

        /// <summary>
        /// 当清除元素被完成时，触发的方法
        /// </summary>
        protected virtual void AfterClear()
        {

        }

        /// <summary>
        /// 在内部修改元素的方法
        /// </summary>
        /// <param name="index"></param>
        /// <param name="oldItem"></param>
        /// <param name="newItem"></param>
        /// <returns></returns>
        protected virtual bool InternalUpdate(int index, T oldItem, T newItem)
        {
            m_innerList[index] = newItem;
            // Event arguments go new item first, then old item, then index, matching the Replace
            // constructor of NotifyCollectionChangedEventArgs.
            OnCollectionChanged_Replace(newItem, oldItem, index);
            return true;
        }

        /// <summary>
        /// 当修改元素被完成时，触发的方法
        /// </summary>
        /// <param name="index"></param>
        /// <param name="oldItem"></param>
        /// <param name="newItem"></param>
        protected virtual void AfterUpdate(int index, T oldItem, T newItem)
        {

        }

        #endregion

        #region ICollection<T> 成员

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="item"></param>
        public void Add(T item)
        {
            int index;
            using (LockManager.Lock(this.m_syncObject))
            {
                // Taking Count inside the same lock as the insert means no other thread can append
                // between choosing the index and using it.
                index = m_innerList.Count;
                if (!InternalInsert(index, item))
                    return;
            }

            AfterInsert(index, item);
        }

        /// <summary>
        /// 清除所有元素
        /// </summary>
        public void Clear()
        {
            using (var tmp = LockManager.Lock(this.m_syncObject))
            {
                // Clearing an empty list returns early, raising no Reset event and calling no
                // AfterClear.
                if (m_innerList.Count == 0)
                    return;

                if (!InternalClear())
                    return;
            }
            AfterClear();
        }

        /// <summary>
        /// 是否包含某个元素
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Contains(T item)
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                return m_innerList.Contains(item);
            }
        }

        /// <summary>
        /// 将集合中的项复制到 System.Array(必须兼容一维 System.Array)
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(T[] array, int arrayIndex)
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                m_innerList.CopyTo(array, arrayIndex);
            }
        }

        /// <summary>
        /// 获取集合的长度
        /// </summary>
        public int Count
        {
            get
            {
                using (LockManager.Lock(this.m_syncObject))
                {
                    return m_innerList.Count;
                }
            }
        }


        /// <summary>
        /// 将集合是否只读
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// 移除某个元素
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(T item)
        {
            int index;

            using (var tmp = LockManager.Lock(this.m_syncObject))
            {
                // IndexOf uses default equality and finds only the first occurrence; false is
                // returned both for a missing item and for one whose removal InternalRemove
                // refused.
                index = m_innerList.IndexOf(item);
                if (index < 0)
                    return false;

                if (!InternalRemove(index, item))
                    return false;
            }

            AfterRemove(index, item);

            return true;
        }

        #endregion

        /// <summary>
        /// 获取枚举器
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            using (LockManager.Lock(this.m_syncObject))
            {
                // Enumeration walks a copy made under the lock, so later changes neither show up
                // in it nor break it; each call costs a full copy.
                var copyList = new List<T>(m_innerList);
                return copyList.GetEnumerator();
            }
        }

        #region IEnumerable 成员

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #endregion


        #region INotifyCollectionChanged Members

        /// <summary>
        /// 当集合改变时，产生的事件
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OnCollectionChanged_Reset()
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void OnCollectionChanged_Add(object item)
        {
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item));
        }

        private void OnCollectionChanged_Insert(int index, object item)
        {
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        private void OnCollectionChanged_RemoveAt(int index, object item)
        {
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        private void OnCollectionChanged_Replace(object newItem, object oldItem, int index)
        {
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItem, oldItem, index));
        }

        private void OnCollectionChanged_Move(object changedItem, int index, int oldIndex)
        {
            NotifyCollectionChangedEventHandler eh = CollectionChanged;
            if (eh != null)
                eh(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, changedItem, index, oldIndex));
        }

        #endregion

        /// <summary>
        /// 返回列表的计数
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Count takes the lock, so this string reflects the size at that moment.
            return string.Format("Count = {0}", this.Count);
        }
    }


}
