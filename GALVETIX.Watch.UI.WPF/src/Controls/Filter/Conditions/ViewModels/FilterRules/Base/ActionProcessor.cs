/*
 * The processor side of a double dispatch: a processor accepts a visitor and calls back into it.
 */
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base
{
    public abstract class ActionProcessor
    {
        public abstract void Accept(Func<IActionVisitor> f);
    }
}
