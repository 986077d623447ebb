using System;
using System.Threading.Tasks;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
    /// <summary>
    /// A task that MainScheduler runs on its priority scheduler, with the budget it was given.
    /// </summary>
    public class PeriodicTask : Task
    {
        public double EstimatedBudget { get; }

        public PeriodicTask(Action action, double budget) : base(action)
        {
            EstimatedBudget = budget;
        }
    }
}
