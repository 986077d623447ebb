/*
 * Declares a store of T entities keyed by an IId type, with an insert check, insert and delete,
 * searches over entities or keys, lookup by key, and a Changed event.
 */
using System;
using System.Collections.ObjectModel;

namespace GALVETIX.Watch.Materials.Infrastructure.RepositoryBase
{
    public interface IRepository<T, TK> where TK : IId
    {
        bool CanInsert(T entity);
        void Insert(T entity);
        void Delete(T entity);
        ReadOnlyCollection<T> SearchFor(Func<T, bool> predicate);
        ReadOnlyCollection<T> SearchFor(Func<TK, bool> predicate);
        ReadOnlyCollection<T> GetAll();
        T GetById(TK key);
        event EventHandler Changed;
    }
}
