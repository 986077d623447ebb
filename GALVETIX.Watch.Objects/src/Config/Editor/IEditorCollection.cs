/*
 * Editing contract for a collection of configuration items of type T, covering iteration, lookup,
 * adding, removal, defaults, enumeration and projection. Add and both DoAdd overloads take an
 * afterAction, an initAction and an initParam. The generic DoAdd also returns the created tree
 * node as an INode<Tn>.
 */
using System;
using System.Collections.Generic;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Editor
{
    public interface IEditorCollection<T>
    {
        void ForEach(Action<T> a, bool includeDisabled = false, Predicate<T> p = null);

        T FirstOrDefault(Predicate<T> p);

        bool TryFind(Predicate<T> p, out T r);

        T Add(Action<T> afterAction = null, Action<T> initAction = null, object initParam = null);

        T DoAdd(Action<T> afterAction = null, Action<T> initAction = null, object initParam = null);

        T DoAdd<Tn>(out INode<Tn> node, Action<T> afterAction = null, Action<T> initAction = null, object initParam = null);

        /// <summary>
        /// Returns the reason an add is refused through error; ValidationErrorCode.None is that
        /// code's zero value.
        /// </summary>
        bool CanAdd(out ValidationErrorCode error);

        bool IsValid(ConfigBase value, out ValidationResult result);

        void Remove(Predicate<T> p = null);

        Action<T> OnRemove { get; set; }

        void SetDefaults(T obj);

        List<T> Enum(bool includeDisabled = false);

        List<T2> Project<T2>(Func<T, T2> conv, Predicate<T> p = null);
    }
}
