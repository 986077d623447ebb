/*
 * Applies a filter's rules to watch keys and shows notifications. Accept hands this processor to
 * the visitor, whose Visit calls Process with the action's data. With the set rule on, a tree
 * action rebuilds the keys from checked leaves, and an event action adds keys for matching new
 * objects. With notifications on and a change event present, a count of new filterable objects is
 * shown.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Tags;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Services.Notification;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule
{
    public class ExecuteUserRuleActionImp2 : ActionProcessor, IExecuteUserRuleAction
    {
        public override void Accept(Func<IActionVisitor> f)
        {
            f().Visit(() => this);
        }

        bool IExecuteUserRuleAction.Process(ExecuteUserRuleAction obj)
        {
            bool appliedRule = false;
            // A change event that adds nothing ends processing at once with false.
            if (obj.EventArgs != null && obj.EventArgs.Added.Count < 1)
                return appliedRule;

            if (obj.Filter.Rules.IsSetAllowed)
            {
                if (obj.Tree != null && obj.EventArgs == null)
                {
                    // The current keys are snapshotted before being replaced.
                    var before = obj.Filter.ObjectParams.WatchKeys.ToList();


                    // Only checked leaf nodes whose data passes IsFiltrable supply keys. A checked
                    // parent contributes through its leaves.
                    var after = (from x in obj.Tree.AllChildren.Nodes 
                                where !x.HasChild 
                                where x.IsChecked.HasValue 
                                where x.IsChecked.Value 
                                where Predicates.IsFiltrable(x.Data.Data) 
                                select x.Data.Data.Wid).ToList();

                    // The new key list goes first and the snapshot second.
                    obj.Filter.ObjectParams.Update(after, before);
                }

                if (obj.Tree == null && obj.EventArgs != null && obj.Blueprint != null)
                {

                    List<WatchKey> keys = new List<WatchKey>();
                    // An added object counts only if it is filterable and its tags fit the
                    // blueprint.
                    foreach (var item in obj.EventArgs.Added.Where(x =>
                                             Predicates.IsFiltrable(x.Data) &&
                                             obj.Blueprint.ContainsTags(ObjectFactory.GetTags(x.GetDataNode()))))
                    {
                        keys.Add(item.Data.Wid);
                    }

                    // Null goes as the second argument, unlike the tree path.
                    obj.Filter.ObjectParams.Update(keys, null);

                }

                // This is set whenever the set rule is on, even if neither branch ran.
                appliedRule = true;
            }

            // Notifications need both a target object and a change event, so the tree path never
            // shows one.
            if (obj.DependencyObj != null && obj.EventArgs != null && obj.Filter.Rules.IsShowNotification)
            {
                IEnumerable<IData> allDevicesAdded = obj.EventArgs.Added.Select(x => x.Data);
                int filtredByType = allDevicesAdded.Count(x => Predicates.IsFiltrable(x));
          
                // With no filterable additions this returns false, even if the set rule already
                // ran. For example, three added objects of which none are filterable give false.
                if (filtredByType < 1) return false; 

                // The count of filterable added objects is formatted into the notification
                // message.
                Notifications.Show(() => obj.DependencyObj, Resources.Filter, String.Format(Resources.Notification_newObjDiscovered, filtredByType));
                appliedRule = true;
            }

            return appliedRule;
        }
    }
}
