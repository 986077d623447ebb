/*
 * Carries the inputs for applying a filter's user rules: either a monitoring-object tree or a
 * network change event with a tree blueprint, plus the filter and a dependency object used as the
 * notification target. Visit passes this object to the user-rule processor's Process.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using System;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule
{
    public class ExecuteUserRuleAction : ActionVisitorBase
    {
        public ITree<IMonitoringObject> Tree { get; }
        public NetworkChangedEventArgs EventArgs { get; }
        public FilterModel Filter { get; }
        public DependencyObject DependencyObj { get; }
        public TreeBlueprint Blueprint { get; }

        /// <summary>
        /// This constructor leaves Tree null, so the processor takes the event branch; Blueprint
        /// must be non-null for keys to be added.
        /// </summary>
        public ExecuteUserRuleAction(NetworkChangedEventArgs eventArgs, TreeBlueprint blueprint,
            FilterModel filter, DependencyObject dependencyObj)
        {
            EventArgs = eventArgs;
            Blueprint = blueprint;
            Filter = filter;
            DependencyObj = dependencyObj;
        }


        /// <summary>
        /// This constructor leaves EventArgs and Blueprint null, so the processor takes the tree
        /// branch.
        /// </summary>
        public ExecuteUserRuleAction(ITree<IMonitoringObject> tree, FilterModel filter, DependencyObject dependencyObj, Func<FilterModel, IDisposable> beginEnd)
        {
            Tree = tree;
            this.Filter = filter;
            DependencyObj = dependencyObj;
        }

        public override void Visit(Func<IExecuteUserRuleAction> f)
        {
            // Only processors that hand over IExecuteUserRuleAction reach this call.
            f().Process(this);
        }
    }
}
