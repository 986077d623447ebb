/*
 * Count totals this node plus every descendant: GetCount adds each list's size and recurses into
 * each item's Items, so a node with two leaf children gives 2 + 0 + 0 + 1 = 3.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public partial class DtoNode<T>
    {
        public int Count => GetCount(Items) + 1;
        private int GetCount(List<DtoNode<T>> items)
        {
            var cnt = items.Count;
            foreach (var node in items)
            {
                cnt += GetCount(node.Items);
            }
            return cnt;
        }
    }
}
