/*
 * Tag shown as "Enterprise PM Linked with CapMax"; AssignTags gives it to EnterprisePM nodes whose
 * first parent is CapMax.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagEnterprisePMLinkedWithCapMax : TagBase
    {
        public override string Name => "Enterprise PM Linked with CapMax";

        protected override TagType GetTagType()
        {
            return TagType.EnterprisePMLinkedWithCapMax;
        }
    }
}
