/*
 * Tag shown as "Enterprise PM"; AssignTags gives it to EnterprisePM nodes whose first parent is
 * not CapMax.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagEnterprisePM : TagBase
    {
        public override string Name => "Enterprise PM";

        protected override TagType GetTagType()
        {
            return TagType.EnterprisePM;
        }
    }
}
