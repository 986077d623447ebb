/*
 * Prunes watch keys from a filter's object parameters, either those absent from a data tree or
 * those of objects reported removed by a network change. Accept hands this processor to the
 * visitor. When the visitor is a cleaning action, its Visit calls Process back with the action's
 * data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Helper;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter
{
    public class CleanFilterActionImp : ActionProcessor, ICleanFilterAction
    {
        bool ICleanFilterAction.Process(CleanFilterAction obj)
        {
            // Both paths run if both inputs are set; each constructor of the action sets only one
            // of them.
            if (obj.DataTree != null)
                CleanByLogicTree(obj.Filter.ObjectParams, obj.DataTree);

            if (obj.EventArgs != null)
                CleanByEvent(obj.Filter.ObjectParams, obj.EventArgs);

            // The result is true whether or not any key was collected.
            return true;
        }

        private static void CleanByLogicTree(StructureModel model, ITree<IData> tree)
        {
            // Builds a lookup of the tree's Wids starting from the root, with keys accepted only
            // where IsNotNull holds.
            var treeWids = new KeyMapEn3<WatchKey, IData>(tree.Root, x => x.Data.Wid, key => key.IsNotNull);

            List<WatchKey> forRemove = new List<WatchKey>();
            // Any filter key not found in the tree is collected. For example, filter keys A, B and
            // C against a tree holding A and C collect B.
            foreach (var key in model.WatchKeys)
            {
                if(!treeWids.Contains(key))
                    forRemove.Add(key);
            }

            // Null goes as the first argument and the collected keys as the second, the same form
            // the event path uses.
            model.Update(null, forRemove);
        }

        private static void CleanByEvent(StructureModel model, NetworkChangedEventArgs ea)
        {
            var forRemove = new List<WatchKey>();
            // Removed items whose Wid fails IsNotNull are skipped.
            foreach (var item in ea.Removed.Where(x => x.Data.Wid.IsNotNull))
            {
                forRemove.Add(item.Data.Wid);
            }
            model.Update(null, forRemove);
        }

        public override void Accept(Func<IActionVisitor> f)
        {
            // The visitor receives a factory returning this instance, so its Visit overload
            // chooses whether to call Process.
            f.Invoke().Visit(() => this);
        }
    }
}
