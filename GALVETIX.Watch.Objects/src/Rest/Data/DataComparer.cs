/*
 * Supplies shared equality comparers for data objects and tree nodes: by a node's own key part, by
 * its full branch key, or by its data reference. The node comparers reach the held object through
 * Data and its keys through GetKeyPart or GetKeyFull, so two nodes compare by what they hold
 * rather than by node identity.
 */
using System.Collections.Generic;
using GALVETIX.Tree.Model.Comparers;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Materials.Infrastructure;

namespace GALVETIX.Watch.Objects.Rest.Data
{
    public static class DataComparer
    {
        public static IEqualityComparer<IData> Part { get; } = new DataObjectPartComparer();

        public static IEqualityComparer<INode<IData>> FullNode { get; } = new DataObjectFullNodeComparer();

        public static IEqualityComparer<INode<IData>> PartNode { get; } = new DataObjectpartNodeComparer();

        public static IEqualityComparer<INode<IData>> DataReference { get; } =
            new NodeDataDefaultEqualityComparer<IData>(ObjectReferenceEqualityComparer.Default);

        private class DataObjectPartComparer : IEqualityComparer<IData>
        {
            /// <summary>
            /// Neither argument may be null, since both are dereferenced directly.
            /// </summary>
            public bool Equals(IData x, IData y) => x.GetKeyPart().Equals(y.GetKeyPart());
            public int GetHashCode(IData obj) => obj.GetKeyPart().GetHashCode();
        }

        private class DataObjectFullNodeComparer : IEqualityComparer<INode<IData>>
        {
            private readonly IEqualityComparer<IData> m_dataComparer = new DataObjectPartComparer();

            public bool Equals(INode<IData> x, INode<IData> y) => x.GetKeyFull().Equals(y.GetKeyFull());
            /// <summary>
            /// Equality uses the whole branch key, but the hash uses only the node's own key part.
            /// </summary>
            public int GetHashCode(INode<IData> obj) => m_dataComparer.GetHashCode(obj.Data);
        }

        private class DataObjectpartNodeComparer : IEqualityComparer<INode<IData>>
        {
            /// <summary>
            /// Reads the static Part, which is already set because static initializers run in
            /// declaration order; if Part were declared below PartNode, this field would be null.
            /// </summary>
            private readonly IEqualityComparer<IData> m_internal = Part;

            public bool Equals(INode<IData> x, INode<IData> y) => m_internal.Equals(x.Data, y.Data);

            public int GetHashCode(INode<IData> obj) => m_internal.GetHashCode(obj.Data);
        }

    }
}
