/*
 * Base for commands that CommandManager can merge, undo, redo and cancel. Each carries a Client, a
 * target FilterModel to apply and a rollback FilterModel to restore. Execute and Undo here only
 * update InProgress, call the start or undo delegate with true, and raise the starting event.
 * Derived classes do the real work, and CommandManager moves them between its stacks only on their
 * finished or cancelled events.
 */
using System;
using GALVETIX.Watch.ClientAPI;
using GALVETIX.Watch.Objects.Filter;

namespace GALVETIX.Watch.UI.WPF.Reports.Common.Command {
    public abstract class UndoableCommand : Command {
        /// <summary>
        /// Параметры отката команды
        /// </summary>
        protected FilterModel m_rollbackParams;

        /// <summary>
        /// Параметры применения команды
        /// </summary>
        protected FilterModel m_target;

        public Client Client { get; set; }

        public bool InProgress { get; private set; }

        /// <summary>
        /// Delegate, которому передается вызов процесса выполнения команды
        /// </summary>
        protected Action<string, bool> m_commandProcessedDelegate;

        /// <summary>
        /// делегат вызываемый при начале выполнения команды
        /// </summary>
        protected Action<bool> m_commandStartDelegate;

        /// <summary>
        /// Делегат вызываемый при начале отката
        /// </summary>
        protected Action<bool> m_commandUndoDelegate;

        /// <summary>
        /// Leaves target, rollback and delegates null; Execute and Undo check each delegate before
        /// calling it.
        /// </summary>
        public UndoableCommand() { }

        public UndoableCommand(Client client, FilterModel rollback, FilterModel target, Action<bool> onCommandStartDelegate,
            Action<string, bool> onCommandProcessed, Action<bool> commandUndoDelegate) {
            Client = client;
            // Only target is required, and rollback may be null. Client is assigned before this
            // check.
            if (target == null) { throw new ArgumentNullException("target"); }
            m_target = target;
            m_rollbackParams = rollback;
            m_commandProcessedDelegate = onCommandProcessed;
            m_commandStartDelegate = onCommandStartDelegate;
            m_commandUndoDelegate = commandUndoDelegate;
        }

        private EventHandler commandUndo;
        public event EventHandler CommandUndoStarted {
            add { commandUndo += value; }
            remove { commandUndo -= value; }
        }

        /// <summary>
        /// CommandManager ignores the return value; after CanCombine returns true it calls Combine
        /// and then re-executes this command.
        /// </summary>
        public abstract bool Combine(UndoableCommand command);

        /// <summary>
        /// Called on the newest command in history, with the command being issued as the argument.
        /// </summary>
        public abstract bool CanCombine(UndoableCommand command);

        public override void Execute() {
            InProgress = true;
            if (m_commandStartDelegate != null) { m_commandStartDelegate(true); }
            FireCommandStartedEvent();
        }

        protected virtual void FireCommandUndoStartedEvent() {
            if (commandUndo != null) {
                commandUndo.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void FireCommandFinishedEvent() {
            // Cleared before the base raises the event, so handlers already see InProgress as
            // false.
            InProgress = false;
            base.FireCommandFinishedEvent();
        }

        public virtual void Undo() {
            InProgress = false;
            if (m_commandUndoDelegate != null) { m_commandUndoDelegate(true); }
            FireCommandUndoStartedEvent();
        }
    }
}
