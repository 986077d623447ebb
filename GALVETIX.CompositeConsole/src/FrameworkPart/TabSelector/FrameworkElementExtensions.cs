/*
 * Defers actions on a FrameworkElement until its next LayoutUpdated. Each element has its own FIFO
 * queue, held in a ConditionalWeakTable so the table does not keep the element alive.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Runtime.CompilerServices;

namespace GALVETIX.CompositeConsole.FrameworkPart.TabSelector
{
    public static class FrameworkElementExtensions
    {
        private static readonly ConditionalWeakTable<FrameworkElement, Queue<Action>> actionDictionary = new ConditionalWeakTable<FrameworkElement, Queue<Action>>();

        public static void OnLayoutUpdate(this FrameworkElement instance, Action action)
        {
            if (!actionDictionary.TryGetValue(instance, out Queue<Action> actions))
            {
                actions = new Queue<Action>();
                actions.Enqueue(action);
                actionDictionary.Add(instance, actions);
                // The handler is attached only when the queue is first created, so later calls
                // just enqueue. Each LayoutUpdated then drains whatever has been queued.
                instance.LayoutUpdated += (sender, e) => ProcessPendingActions(instance);
            }
            else
            {
                actions.Enqueue(action);
            }
        }


        internal static void ProcessPendingActions(FrameworkElement sender)
        {
            FrameworkElement element;
            if (sender is null)
            {
                return;
            }
            element = sender;

            if (!actionDictionary.TryGetValue(element, out Queue<Action> actions))
            {
                // Throws when the element has never had an action queued.
                throw new ArgumentOutOfRangeException();
            }
            // Actions run in the order they were queued. An action queued by another action during
            // the drain also runs in this same pass.
            while (actions.Count > 0)
            {
                Action action = actions.Dequeue();
                action();
            }
        }
    }
}
