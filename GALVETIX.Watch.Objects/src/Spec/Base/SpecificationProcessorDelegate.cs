/*
 * Signature for a step that processes a Specification at a system's tree node, using itemFactory
 * to build IData from ConfigBase.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Rest.Data;
using System;

namespace GALVETIX.Watch.Objects.Spec.Base
{
    public delegate void SpecificationProcessorDelegate(Specification sp, INode<SpecificationItem> systemNode, Func<ConfigBase, IData> itemFactory);
}
