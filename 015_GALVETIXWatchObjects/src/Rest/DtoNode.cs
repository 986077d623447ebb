using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace GALVETIX.Watch.Objects.Rest
{
    public class DtoNode<T>
    {
        [JsonIgnore()] public DtoNode<T> Parent { get; set; }

        public T Data { get; set; }

        /// <summary>
        /// Json.NET calls this by naming convention, so empty child lists are left out of the
        /// output.
        /// </summary>
        public bool ShouldSerializeItems()
        {
            return Items.Any();
        }

        public List<DtoNode<T>> Items { get; set; } = new List<DtoNode<T>>();

        public DtoNode(T data)
        {
            Data = data;
        }

        public DtoNode<T> AddChild(T data)
        {
            var node = new DtoNode<T>(data);

            Items.Add(node);
            node.Parent = this;

            return node;
        }

        public DtoNode<T> InsertChild(T data, int index)
        {
            var node = new DtoNode<T>(data);

            Items.Insert(index, node);

            node.Parent = this;

            return node;
        }

        public void AddNode(DtoNode<T> node)
        {
            // A node can have only one parent; attaching a node that already has one throws
            // instead of moving it.
            if (node.Parent != null)
                throw new System.InvalidOperationException();

            Items.Add(node);

            node.Parent = this;
        }

        /// <summary>
        /// Counts this node plus all of its descendants, e.g. a root with two children, one of
        /// which has a child, gives 4.
        /// </summary>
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
