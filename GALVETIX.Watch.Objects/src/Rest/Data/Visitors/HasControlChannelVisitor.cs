/*
 * Sets Has to true once a CapMax item is visited; nothing here sets it back to false.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Rest.Data.Visitors
{
    public class HasControlChannelVisitor : DataVisitor
    {
        public bool Has { get; set; }

        #region Visitor Implementation

        public override void Visit(CapMax obj)
        {
            base.Visit(obj);
            Has = true;
        }
    }
    #endregion
}
