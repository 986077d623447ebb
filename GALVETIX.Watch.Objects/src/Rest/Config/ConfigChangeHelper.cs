/*
 * Compares a current and a draft list of configs and gives each affected config a list of view
 * states. GetDiff first pairs items by Id through Helper.MergeLists and sorts them into state
 * sets. It then pairs enabled items by domain key, so a config re-created under a new Id counts as
 * the same config. Finally it writes the sets into one dictionary in a fixed order. IsChanged and
 * IsAnyChanged tell whether states returned by GetDiff mean a real change.
 */
using GALVETIX.Watch.Materials.Infrastructure.DataStructures;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Config.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALVETIX.Watch.Objects.Rest.Config
{
    using Helper = GALVETIX.Watch.Materials.Infrastructure.DataStructures.Helper;
   public static class ConfigChangeHelper
   {
      /// <summary>
      /// Virgin and DisabledInActual count as unchanged, and every other state counts as a change.
      /// </summary>
      public static bool IsChanged(ConfigViewState state)
      {
         switch (state)
         {
            case ConfigViewState.Virgin:
            case ConfigViewState.DisabledInActual:
               return false;
            default:
               return true;
         }
      }

      /// <summary>
      /// Stops at the first changed state. An empty sequence returns false.
      /// </summary>
      public static bool IsAnyChanged(IEnumerable<ConfigViewState> states)
      {
         foreach (var state in states)
         {
            if (ConfigChangeHelper.IsChanged(state))
            {
               return true;
            }
         }

         return false;
      }

      public static Dictionary<ConfigBase, List<ConfigViewState>> GetDiff(List<ConfigBase> currentList, List<ConfigBase> draftList)
      {
         // A config can end up in several sets, so each key maps to a list of states rather than
         // to a single state.
         Dictionary<ConfigBase, List<ConfigViewState>> dict = new Dictionary<ConfigBase, List<ConfigViewState>>();

         HashSet<ConfigBase> added = new HashSet<ConfigBase>(); 
         HashSet<ConfigBase> deleted = new HashSet<ConfigBase>(); 
         HashSet<ConfigBase> changed = new HashSet<ConfigBase>(); 
         HashSet<ConfigBase> disabledInActual = new HashSet<ConfigBase>();
         HashSet<ConfigBase> disabledInDraft = new HashSet<ConfigBase>();
         HashSet<ConfigBase> enabledInDraft = new HashSet<ConfigBase>();

         Helper.MergeLists(
            currentList,
            draftList,
            (ConfigBase c, ConfigBase d) => c.Id == d.Id,
            (ConfigBase d) => { },
            (ConfigBase x) =>
            {
               // Items the third callback receives have no Id match and are recorded as added.
               // They may also be recorded as disabled or deleted.
               added.Add(x);
               if(x.IsEnabled == false)
               {
                  disabledInDraft.Add(x);
               }
               if (x.MarkedAsDeleted == true)
               {
                  deleted.Add(x);
               }
            },
            (ConfigBase c, ConfigBase d) =>
            {
               if(d.MarkedAsDeleted)
               {
                  deleted.Add(d);
               }

               // Modified depends on ConfigBase's own Equals, so a pair with the same Id can still
               // be reported as changed.
               if (!c.Equals(d))
               {
                  changed.Add(d);
               }

               if (c.IsEnabled == false)
               {
                  disabledInActual.Add(c);
               }

               if(c.IsEnabled == true && d.IsEnabled == false)
               {
                  disabledInDraft.Add(d);
               }

               if (c.IsEnabled == false && d.IsEnabled == true)
               {
                  enabledInDraft.Add(d);
               }
            });

         // Draft keys come only from enabled items that are not marked deleted, while current keys
         // come from every enabled item.
         var draftKeys = ConfigSystemTree.GetDomainKeys(draftList, x => { return x.IsEnabled == true  && x.MarkedAsDeleted == false; }).Select(x => { return (x.Key, x.Value); }).ToList();
         Helper.MergeLists(
            ConfigSystemTree.GetDomainKeys(currentList, x => { return x.IsEnabled; }).Select(x => { return (x.Key, x.Value); }).ToList(),
            draftKeys,
            (c, d) => c.Item1.Equals(d.Item1), 
            _ => { }, 
            _ => { }, 
            (c, d) =>
            {
               // Same domain key under different Ids is treated as one config. For example, with
               // current Id 5 and draft Id 9 under key K, Id 9 leaves added, Id 5 leaves deleted,
               // and the draft item's Id is rewritten to 5.
               if(c.Item2 != d.Item2)
               {
                  added.RemoveWhere(x => x.Id == d.Item2);
                  deleted.RemoveWhere(x => x.Id == c.Item2);
                  // This changes an item inside the caller's draft list, not a copy.
                  draftList.Find(x => x.Id == d.Item2).Id = c.Item2;
               }
            });

         // The order of these calls sets the order of states inside each list. For example, an
         // item that is both disabled and added gets DisabledInDraft first, then Added.
         AddStatus(dict, disabledInDraft, ConfigViewState.DisabledInDraft);
         AddStatus(dict, added, ConfigViewState.Added);
         AddStatus(dict, deleted, ConfigViewState.Removed);
         AddStatus(dict, changed, ConfigViewState.Modified);
         AddStatus(dict, disabledInActual, ConfigViewState.DisabledInActual);
         AddStatus(dict, enabledInDraft, ConfigViewState.EnabledInDraft);


         return dict;
      }

      public static Dictionary<ConfigBase, List<ConfigViewState>> GetDiff(ConfigSystemTree current, ConfigSystemTree draft)
      {
         // Flattens both trees to every child config, then diffs them as lists.
         return GetDiff(current.Tree.AllChildren.Values.ToList(), draft.Tree.AllChildren.Values.ToList());
      }

      private static void AddStatus(Dictionary<ConfigBase, List<ConfigViewState>> dict, HashSet<ConfigBase> items, ConfigViewState status)
      {
         foreach (var item in items)
         {
            Add(dict, item, status);
         }
      }

      /// <summary>
      /// The first status creates the list, and later statuses append to it, so states are never
      /// replaced.
      /// </summary>
      private static void Add(Dictionary<ConfigBase, List<ConfigViewState>> dict, ConfigBase key, ConfigViewState value)
      {
         if (!dict.ContainsKey(key))
         {
            dict.Add(key, new List<ConfigViewState>() { value });
         }
         else
         {
            dict[key].Add(value);
         }
      }
   }
}
