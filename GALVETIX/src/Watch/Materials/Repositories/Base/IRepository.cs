/*
 * Repository contract over entities T keyed by TK; SearchFor filters either by entity or by key
 * and returns read-only results.
 */
using System;
using System.Collections.ObjectModel;

namespace GALVETIX.Watch.Materials.Repositories.Base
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
