/*
 * Groups child UndoableCommands so that they run, undo, cancel and merge as one. Each added child
 * gets a flag in m_states at the same index, and the flag is set when that child reports finished
 * or cancelled. The batch raises its own finished or cancelled event only once every flag is set.
 * Execute and Undo clear the flags before starting the children in order, so the children's
 * reports count only after that reset. Cancel marks the batch as cancelling, which turns the final
 * all-reported point into a cancelled event instead of a finished one.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Command
{
    public class BatchCommand : UndoableCommand
    {
        /// <summary>
        /// Set by Cancel; when the last child reports, this decides whether the batch raises
        /// cancelled rather than finished.
        /// </summary>
        private bool m_isCancelling = false;
        private List<UndoableCommand> m_commands = new List<UndoableCommand>();
        /// <summary>
        /// One flag per child, kept in step with m_commands by index.
        /// </summary>
        private List<bool> m_states = new List<bool>();

        public BatchCommand()
        {
        }

        /// <summary>
        /// Children are only ever appended, never removed, so a child's index in m_commands always
        /// matches its flag in m_states.
        /// </summary>
        public void AddCommand(UndoableCommand command)
        {
            m_states.Add(false);
            command.CommandFinished += new EventHandler(command_CommandFinished);
            command.CommandCancelled += new EventHandler(command_CommandCancelled);
            m_commands.Add(command);
        }

        public override void Undo()
        {
            resetCommandsStates();
            FireCommandUndoStartedEvent();

            foreach (var command in m_commands)
            {
                command.Undo();
            }
        }

        public override void Execute()
        {
            resetCommandsStates();
            FireCommandStartedEvent();

            // With no children this loop does nothing, and no finished event follows the started
            // event.
            foreach (var command in m_commands)
            {
                command.Execute();
            }
        }

        public override void Cancel()
        {
            m_isCancelling = true;
            foreach (var command in m_commands)
            {
                command.Cancel();
            }
        }

        /// <summary>
        /// Merges the children pairwise by position once CanCombine has confirmed the other batch
        /// has the same type and the same count, and that every pair can combine; the children's
        /// own Combine results are not checked.
        /// </summary>
        public override bool Combine(UndoableCommand command)
        {
            if (!CanCombine(command))
            {
                return false;
            }

            var batch = command as BatchCommand;
            for (int i = 0; i < m_commands.Count; i++)
            {
                m_commands[i].Combine(batch.m_commands[i]);
            }

            return true;
        }

        /// <summary>
        /// The type comparison also rejects subclasses of BatchCommand, so the cast below always
        /// gives a batch with m_commands.
        /// </summary>
        public override bool CanCombine(UndoableCommand command)
        {
            if (GetType() != command.GetType())
            {
                return false;
            }

            var batch = command as BatchCommand;
            if (m_commands.Count != batch.m_commands.Count)
            {
                return false;
            }

            for (int i = 0; i < m_commands.Count; i++)
            {
                if (!m_commands[i].CanCombine(batch.m_commands[i]))
                {
                    return false;
                }
            }

            return true;
        }

        private void resetCommandsStates()
        {
            // A new run is not cancelled, even when an earlier Cancel got no report from the children.
            m_isCancelling = false;
            for (int i = 0; i < m_states.Count; i++)
            {
                m_states[i] = false;
            }
        }

        private void command_CommandCancelled(object sender, EventArgs e)
        {
            // IndexOf finds the child's slot; if the same child was added twice, only its first
            // slot is ever marked.
            m_states[m_commands.IndexOf(sender as UndoableCommand)] = true;

            FireCommandCancelledEvent();
        }

        private void command_CommandFinished(object sender, EventArgs e)
        {
            m_states[m_commands.IndexOf(sender as UndoableCommand)] = true;

            FireCommandFinishedEvent();
        }

        /// <summary>
        /// Lists each child's position and hash code, one per line, or "Empty" when the batch has
        /// no children.
        /// </summary>
        public override string ToString()
        {
            string st = string.Empty;
            for (int i = 0; i < m_commands.Count; i++)
            {
                st += string.Format("[{0}]: {1}", i, m_commands[i].GetHashCode()) + Environment.NewLine;
            }
            if (string.IsNullOrEmpty(st))
            {
                st = "Empty";
            }
            return st;
        }

        /// <summary>
        /// Example: with three children, the first two finishes return early on an unset flag; the
        /// third sets the last flag, and the batch fires once.
        /// </summary>
        protected override void FireCommandFinishedEvent()
        {
            for (int i = 0; i < m_states.Count; i++)
            {
                if (!m_states[i])
                {
                    return;
                }
            }
            // Finished is suppressed during a cancellation; once every child has reported, the batch reports cancelled.
            if (m_isCancelling)
            {
                FireCommandCancelledEvent();
                return;
            }
            base.FireCommandFinishedEvent();
        }

        protected override void FireCommandCancelledEvent()
        {
            // This uses the same all-reported gate as finishing, so a mix of finished and
            // cancelled children still yields a single cancelled event.
            for (int i = 0; i < m_states.Count; i++)
            {
                if (!m_states[i])
                {
                    return;
                }
            }
            base.FireCommandCancelledEvent();
            // The cancelling flag is cleared after all children have reported (or when a new run
            // starts), so partial cancels keep finishes blocked.
            m_isCancelling = false;
        }
    }
}
