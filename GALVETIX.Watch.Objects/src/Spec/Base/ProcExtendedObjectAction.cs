/*
 * Wraps four callbacks into the two visitors ProcBase holds. a1 goes into a data-with-state
 * visitor as V1, a2 and both save actions go into a config visitor as V2, and V3 stays null.
 */
using System;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Rest.Data;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Spec.Base
{
    public class ProcExtendedObjectAction : ProcBase
    {
        public ProcExtendedObjectAction(Action<IDataWithState> a1, Action<ConfigBaseWithLLC> a2, Action<ConfigBase> saveConfigChangesToDb, Action saveConfigServerChangedToDb)
            : base(new ActionDataWithStateVisitor<IDataWithState>(a1),
                  new ActionConfigLLCVisitor<ConfigBaseWithLLC>(a2, saveConfigChangesToDb, saveConfigServerChangedToDb))
        {
        }
    }
}
