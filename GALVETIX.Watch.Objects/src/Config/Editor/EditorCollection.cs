/*
 * Presents the items of one config type T stored under a tree node as an editable collection.
 * Items live in the tree as node data of type Tn: m_c1 wraps a new item for AddChild, and m_c2
 * turns node data back into a ConfigBase that is tested or cast to T. Each read goes through
 * EnumNodes, which rescans m_parent.AllChildren, so the collection keeps no item list of its own.
 * New items come from the factory m_f, which receives the collection itself and so can look at the
 * existing items before building one.
 */
using System;
using GALVETIX.Common.Interfaces;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Base.Validations;

namespace GALVETIX.Watch.Objects.Config.Editor
{
    public class EditorCollection<Tn,T> : IEditorCollection<T> where T : ConfigBase
    {
        private readonly INode<Tn> m_parent;
        private readonly Func<IEditorCollection<T>, object, T> m_f;
        private readonly Func<int, bool> m_licenseCountCheck;
        private readonly Action<T> m_onRemove;
        private readonly Func<T, Tn> m_c1;
        private readonly Func<Tn, ConfigBase> m_c2;
        private readonly Action<T> m_onSetDefaults;
        /// <summary>
        /// Optional extra filter: when set, a child whose data is a T counts as a member only if
        /// this predicate also accepts it.
        /// </summary>
        private readonly Predicate<T> m_walkPredicate;

        public EditorCollection(
            INode<Tn> parent,
            Func<IEditorCollection<T>, object, T> f,
            Func<int, bool> licenseCountCheck,
            Action<T> onRemove,
            Func<T, Tn> c1,
            Func<Tn, ConfigBase> c2,
            Action<T> onSetDefaults = null,
            Predicate<T> walkPredicate = null)
        {
            m_parent = parent;
            m_f = f;
            m_licenseCountCheck = licenseCountCheck;
            m_onRemove = onRemove;
            m_c1 = c1;
            m_c2 = c2;
            m_onSetDefaults = onSetDefaults;
            m_walkPredicate = walkPredicate;
        }

        public void ForEach(Action<T> a, bool includeDisabled = false, Predicate<T> p = null)
        {
            foreach (var i in Enum(includeDisabled))
                if (p == null)
                    a(i);
                else if (p(i))
                    a(i);
        }

        public T FirstOrDefault(Predicate<T> p)
        {
            return Enum().FirstOrDefault(x => p(x));
        }

        public bool TryFind(Predicate<T> p, out T r)
        {
            r = FirstOrDefault(p);
            return r != null;
        }

        public T Add(Action<T> afterAction = null, Action<T> initAction = null, object initParam = null)
        {
            // Throws InvalidOperationException naming the error when CanAdd reports false;
            // otherwise this is the same as DoAdd.
            if (!CanAdd(out var error)) throw new InvalidOperationException($"Validation error {error}");
            return DoAdd(afterAction, initAction, initParam);
        }

        public T DoAdd(Action<T> afterAction = null, Action<T> initAction = null, object initParam = null)
        {
            // The order matters: initAction runs before the item is added to the tree, so Enum
            // does not yet return it, and afterAction runs once it is a child of m_parent.
            var r = m_f(this, initParam);
            r.GenerateIdIfNeeded();
            initAction?.Invoke(r);
            m_parent.AddChild(m_c1(r));
            afterAction?.Invoke(r);
            return r;
        }

        public T DoAdd<Tn2>(out INode<Tn2> node, Action<T> afterAction = null, Action<T> initAction = null,
            object initParam = null)
        {
            var r = m_f(this, initParam);
            r.GenerateIdIfNeeded();
            initAction?.Invoke(r);
            // The node returned by AddChild is cast to INode<Tn2>, which throws
            // InvalidCastException when it is not of that type.
            node = (INode<Tn2>) m_parent.AddChild(m_c1(r));
            afterAction?.Invoke(r);
            return r;
        }

        public bool CanAdd(out ValidationErrorCode error)
        {
            error = ValidationErrorCode.None;
            return true;
        }

        public bool IsValid(ConfigBase value, out ValidationResult result)
        {
            // Items marked as deleted pass with an empty result and are not checked.
            if (value.MarkedAsDeleted)
            {
                result = new ValidationResult();
                return true;
            }
            // Validation runs against every enabled config in the whole tree, reached from Root,
            // not only against the items of this collection.
            var v = m_parent.Root.AllChildren.Values.Select(x => m_c2(x)).Where(x => x.IsEnabled).ToList();
            return value.IsValid(v, out result);
        }

        public void Remove(Predicate<T> p = null)
        {
            // The matching nodes are copied to a list first, so removing them does not disturb the
            // scan of the tree's children.
            var nodes = p == null ? EnumNodes().ToList() : EnumNodes().Where(x => p((T) m_c2(x.Data))).ToList();

            foreach (var n in nodes)
            {
                n.Remove();
                // Both callbacks run after the node is removed and read the item from that node's
                // data: first the one given at construction, then the OnRemove property.
                m_onRemove?.Invoke((T) m_c2(n.Data));
                OnRemove?.Invoke((T) m_c2(n.Data));
            }
        }

        public Action<T> OnRemove { get; set; }

        public void SetDefaults(T obj)
        {
            // Without a defaults callback, the factory builds a fresh item with a null init
            // parameter and its properties are copied onto obj.
            if (m_onSetDefaults != null) 
                m_onSetDefaults(obj);
            else
                obj.UpdateProperties(m_f(this, null));
        }

        public List<T> Enum(bool includeDisabled = false)
        {
            // Disabled items are left out unless includeDisabled is true. FirstOrDefault, TryFind
            // and Project use the default, so they see enabled items only.
            return EnumNodes().Select(x => (T) m_c2(x.Data)).Where(x => includeDisabled || x.IsEnabled).ToList();
        }

        private List<INode<Tn>> EnumNodes()
        {
            var r = new List<INode<Tn>>();
            foreach (var c in m_parent.AllChildren.Nodes)
                if (m_walkPredicate == null)
                {
                    if (m_c2(c.Data) is T) r.Add(c);
                }
                else
                {
                    var a = m_c2(c.Data) as T;
                    if (a != null && m_walkPredicate(a)) r.Add(c);
                }

            return r;
        }

        public List<T2> Project<T2>(Func<T, T2> conv, Predicate<T> p = null)
        {
            var list = new List<T2>();
            foreach (var i in Enum())
                if (p == null)
                    list.Add(conv(i));
                else if (p(i))
                    list.Add(conv(i));
            return list;
        }


    }
}
