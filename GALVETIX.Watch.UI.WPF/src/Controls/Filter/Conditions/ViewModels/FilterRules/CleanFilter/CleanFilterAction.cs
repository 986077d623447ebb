/*
 * A visitor that carries the inputs for pruning a filter's watch keys: either a data tree or a
 * network change event, plus the filter. When a cleaning processor hands itself over, Visit passes
 * this object to that processor's Process.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter
{
    public class CleanFilterAction : ActionVisitorBase
    {
        public ITree<IData> DataTree { get; }
        public FilterModel Filter { get; }
        public NetworkChangedEventArgs EventArgs { get; }

        /// <summary>
        /// EventArgs stays null here, so the processor uses only the tree path.
        /// </summary>
        public CleanFilterAction(ITree<IData> dataTree, FilterModel filter)
        {
            DataTree = dataTree;
            Filter = filter;
        }

        /// <summary>
        /// DataTree stays null here, so the processor uses only the event path.
        /// </summary>
        public CleanFilterAction(NetworkChangedEventArgs ea,FilterModel filter)
        {
            EventArgs = ea;
            Filter = filter;
        }

        public override void Visit(Func<ICleanFilterAction> f)
        {
            f().Process(this);
        }
    }
}
