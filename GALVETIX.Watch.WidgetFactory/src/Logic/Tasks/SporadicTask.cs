using System;
using System.Threading.Tasks;
using GALVETIX.Time;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
    public class SporadicTask : Task
    {
        private readonly double _budget;
        private readonly Action _action;
        private readonly int _priority;
        private readonly DateTimeEx _timeCreated;

        /// <summary>
        /// Желаемый (предварительно рассчитанный) ресурс
        /// </summary>
        public double EstimatedBudget => _budget;

        /// <summary>
        /// Действие
        /// </summary>
        public Action Action => _action;

        /// <summary>
        /// Приоритет
        /// </summary>
        public int Priority => _priority;

        /// <summary>
        /// Время постановки в очередь на выполнение
        /// </summary>
        public DateTimeEx TimeCreated => _timeCreated;

        /// <summary>
        /// The action goes to the base Task, so starting this task runs it; the same delegate is
        /// also kept for the Action property.
        /// </summary>
        public SporadicTask(Action action, double budget) : base(action)
        {
            _budget = budget;
            // Only this constructor sets the priority, so every instance has priority 0.
            _priority = 0;
            _action = action;
            _timeCreated = DateTimeEx.Now;
        }
    }
}
