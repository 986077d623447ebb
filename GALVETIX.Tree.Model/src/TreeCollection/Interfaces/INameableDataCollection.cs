using System.Collections.Generic;

namespace GALVETIX.Tree.Model.TreeCollection.Interfaces
{
    /// <summary>
    /// Base of a collection whose objects are also found by name; the derived collection fills
    /// the name index. A name that is not in it gives the default value.
    /// </summary>
    public abstract class INameableDataCollection<T, TObj>
    {
        protected Dictionary<string, TObj> Names { get; } = new Dictionary<string, TObj>();

        public TObj this[string name] => Names.TryGetValue(name, out var obj) ? obj : default(TObj);
    }
}
