/*
 * Runs one visitor past each of a fixed list of processors, in list order. Each processor hands
 * itself back to the visitor, and only the matching Visit override does anything.
 */
using System.Collections.Generic;
using System.Linq;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base
{
    public class RuleEngine
    {
        private readonly List<ActionProcessor> m_processors;

        public RuleEngine(ActionProcessor[] processors)
        {
            // The array is copied into a list, so later changes to the caller's array do not reach
            // the engine.
            m_processors = processors.ToList();
        }

        /// <summary>
        /// By default the cleaning processor is listed before the user-rule processor, so Process
        /// visits them in that order.
        /// </summary>
        public RuleEngine() : this(new ActionProcessor[]
        {
            new CleanFilterActionImp(),
            new ExecuteUserRuleActionImp2()
        }) { }


        public void Process(IActionVisitor v)
        {
            foreach (var p in m_processors)
                p.Accept(() => v);
        }
    }
}
