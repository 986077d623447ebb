/*
 * Keeps undo and redo history for UndoableCommand objects in two stacks. m_forwardStack holds
 * commands that are done, and Undo reverts its top. m_backwardStack holds undone commands, and the
 * parameterless ExecuteCommand re-runs its top. The stacks change only when a command raises
 * CommandFinished or CommandCancelled. At that point m_lastExecutionType, recorded by the latest
 * call, decides what moves, so only one command should be in flight at a time. Commands that are
 * not undoable are simply executed.
 */
using System;
using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Command {
    public class CommandManager {
        private Stack<UndoableCommand> m_forwardStack = new Stack<UndoableCommand>();
        private Stack<UndoableCommand> m_backwardStack = new Stack<UndoableCommand>();

        public enum ExecutionType {
            NewCmdExecution,
            FwdCmdExecution,
            RwdCmdExecution
        }

        private EventHandler commandStarted;
        public event EventHandler CommandStarted {
            add { commandStarted += value; }
            remove { commandStarted -= value; }
        }

        private EventHandler commandUndo;
        public event EventHandler CommandUndoStarted {
            add { commandUndo += value; }
            remove { commandUndo -= value; }
        }

        private EventHandler commandFinished;
        public event EventHandler CommandFinished {
            add { commandFinished += value; }
            remove { commandFinished -= value; }
        }

        private EventHandler commandCancelled;
        public event EventHandler CommandCancelled {
            add { commandCancelled += value; }
            remove { commandCancelled -= value; }
        }

        private ExecutionType m_lastExecutionType;
        public ExecutionType LastExecutionType {
            get { return m_lastExecutionType; }
        }

        /// <summary>
        /// True when the latest new command was merged into the top command instead of pushed; it
        /// keeps OnCommandCancelled from popping the older command.
        /// </summary>
        private bool m_commandWasCombined;

        private bool m_lastExecutionFinished;
        public bool LastExecutionFinished {
            get { return m_lastExecutionFinished; }
        }

        /// <summary>
        /// Counts m_forwardStack, which holds the commands that can be undone.
        /// </summary>
        public int BackwardCommandsCount {
            get { return m_forwardStack.Count; }
        }

        /// <summary>
        /// Counts m_backwardStack, which holds the undone commands that can be re-executed.
        /// </summary>
        public int ForwardCommandsCount {
            get { return m_backwardStack.Count; }
        }

        public void ExecuteCommand(Command cmd) {
            m_lastExecutionType = ExecutionType.NewCmdExecution;
            var undoableCommand = cmd as UndoableCommand;
            if (undoableCommand == null) {
                cmd.Execute();
                return;
            }
            // Handlers are attached only here. Redo and undo rely on the subscriptions made at a
            // command's first execution.
            undoableCommand.CommandFinished += OnCommandFinished;
            undoableCommand.CommandCancelled += OnCommandCancelled;
            if (commandStarted != null) {
                commandStarted.Invoke(this, EventArgs.Empty);
            }
            if (m_forwardStack.Count > 0) {
                // When merging, the top command absorbs the new one and is executed again. The new
                // command itself is never pushed or executed.
                if (m_forwardStack.Peek().CanCombine(undoableCommand)) {
                    m_commandWasCombined = true;
                    m_forwardStack.Peek().Combine(undoableCommand);
                    m_forwardStack.Peek().Execute();
                    return;
                } else {
                    m_commandWasCombined = false;
                    m_forwardStack.Push(undoableCommand);
                    undoableCommand.Execute();
                }
            } else {
                m_commandWasCombined = false;
                m_forwardStack.Push(undoableCommand);
                undoableCommand.Execute();
            }
        }

        public void ExecuteCommand() {
            m_lastExecutionType = ExecutionType.FwdCmdExecution;
            if (m_backwardStack.Count == 0) {
                return;
            }
            // Peek rather than Pop: the command moves to m_forwardStack only once it reports
            // finished.
            UndoableCommand command = m_backwardStack.Peek();
            if (commandStarted != null) {
                commandStarted.Invoke(this, EventArgs.Empty);
            }
            command.Execute();
        }

        public void Undo() {
            m_lastExecutionType = ExecutionType.RwdCmdExecution;
            if (m_forwardStack.Count == 0) {
                return;
            }
            // Stays on the stack until OnCommandFinished moves it to m_backwardStack.
            var command = m_forwardStack.Peek();

            if (commandUndo != null) {
                commandUndo.Invoke(this, EventArgs.Empty);
            }

            command.Undo();
        }

        public void CancelCurrentCommand() {
            switch (m_lastExecutionType) {
                case ExecutionType.NewCmdExecution:
                case ExecutionType.RwdCmdExecution:
                    // Stack.Peek throws on an empty stack, so this must be called only while a
                    // command from the matching stack is in progress.
                    m_forwardStack.Peek().Cancel();
                    break;
                case ExecutionType.FwdCmdExecution:
                    m_backwardStack.Peek().Cancel();
                    break;
            }
        }

        /// <summary>
        /// Clears both stacks without cancelling any running command or removing event handlers.
        /// </summary>
        public void Reset() {
            m_commandWasCombined = false;
            m_lastExecutionFinished = false;
            m_lastExecutionType = ExecutionType.NewCmdExecution;
            m_backwardStack.Clear();
            m_forwardStack.Clear();
        }

        private void OnCommandCancelled(object sender, EventArgs e) {
            var cmd = sender as UndoableCommand;
            if (cmd == null) { return; }

            m_lastExecutionFinished = false;

            switch (m_lastExecutionType) {
                case ExecutionType.NewCmdExecution:
                    // A cancelled new command that was pushed is removed, so it never enters
                    // history. A cancelled redo or undo leaves both stacks unchanged.
                    if (!m_commandWasCombined && m_forwardStack.Count > 0) {
                        m_forwardStack.Pop();
                    }
                    break;
                case ExecutionType.FwdCmdExecution:
                    break;
                case ExecutionType.RwdCmdExecution:
                    break;
            }

            if (commandCancelled != null) {
                commandCancelled.Invoke(this, EventArgs.Empty);
            }
        }

        private void OnCommandFinished(object sender, EventArgs e) {
            var undoableCommand = sender as UndoableCommand;
            if (undoableCommand == null) {
                return;
            }

            m_lastExecutionFinished = true;

            switch (m_lastExecutionType) {
                case ExecutionType.NewCmdExecution:
                    // A completed new command drops the redo history. For example, after executing
                    // A and B and then undoing B, m_backwardStack holds B. Executing C then clears
                    // it, leaving m_forwardStack with A and C.
                    m_backwardStack.Clear();
                    break;
                case ExecutionType.FwdCmdExecution:
                    m_backwardStack.Pop();
                    m_forwardStack.Push(undoableCommand);
                    break;
                case ExecutionType.RwdCmdExecution:
                    // Pops the top, which is taken to be the command just undone, and pushes the
                    // sender onto the redo stack.
                    m_forwardStack.Pop();
                    m_backwardStack.Push(undoableCommand);
                    break;
            }

            if (commandFinished != null) {
                commandFinished.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
