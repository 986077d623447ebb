/*
 * Tag displayed as "Watch PM" with TagType.WatchPM; AssignTags attaches it to every node of data
 * type WatchPM.
 */
using GALVETIX.Tree.Model;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Parts;

namespace GALVETIX.Watch.UI.WPF.Network.Tags
{
    public class TagWatchPM : TagBase
    {
        public override string Name => "Watch PM";

        protected override TagType GetTagType()
        {
            return TagType.WatchPM;
        }
    }
}
