/*
 * Tries to connect a set of network connections in parallel, then walks the user through the
 * failed ones, one dialog at a time. The public entry points block adding new connections and
 * gather ConnectionVisitor items. They pass these to the private Run, which starts every Connect
 * on the thread pool, waits for all of them, and turns each faulted task into a FixStep carrying
 * its error message. FixStep.Chain links the steps into a list that a new Fixer walks. The Fixer
 * reuses one connection control and awaits a TaskCompletionSource per step until the user
 * connects, skips or closes the window.
 */
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Common.WPF.Framework.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Watch.Objects.Rest.Data.Parts;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Network.Objects.Network
{
	public class NetworkConnectionFixer
    {
		/// <summary>
		/// One failed connection waiting for the user; Error is the message shown on the dialog,
		/// and Next forms the singly linked list that Fixer walks.
		/// </summary>
		private class FixStep
        {
            public ConnectionVisitor.Item State { get; }
            public string Error { get; }

            public FixStep Next { get; set; }

            public FixStep(ConnectionVisitor.Item state, string error = null)
            {
                State = state;
                Error = error;
            }

            /// <summary>
            /// Links each item to the one after it; the last keeps a null Next, which ends the
            /// Fixer loop, and a list of zero or one items gets no links.
            /// </summary>
            public static void Chain(IList<FixStep> items)
            {
                for (int a = 1; a < items.Count; a++)
                {
                    items[a - 1].Next = items[a];
                }
            }
        }

        private class Fixer
        {
            /// <summary>
            /// Counts the steps visited, including ones that show no dialog, so the title and
            /// isLast reflect position in the chain; it starts at zero for each new Fixer.
            /// </summary>
            private int m_counter;

            public async Task Run(FixStep step, int stepCount)
            {
                while (step != null)
                {
                    m_counter++;
                    // A stepCount below 1 makes every step last. Example: with 3 steps, the third
                    // pass gives m_counter 3 and isLast true, so Esc closes instead of skipping.
                    bool isLast = m_counter == stepCount || stepCount < 1;
                    // Only steps whose element is a DeviceServerWatch get a dialog; any other
                    // element is passed over but still counted.
                    if (step.State.Element is DeviceServerWatch srv)
                    {
                        // Completed by connect, skip or window close; awaiting it below holds the
                        // loop on this step.
                        var tcs = new TaskCompletionSource<int>();

                        var c = m_control;
                        // The same control serves every step, so it is reset before being filled
                        // with this step's connection.
                        c.Reset();
                        c.ConnObj = srv;
                        c.Set(step.State.Connection);

                        // An empty or whitespace message shows the dialog with no error.
                        if (!string.IsNullOrWhiteSpace(step.Error))
                        {
                            c.SetExternalError(new Error_ServerCannotConnect().ProvideBinding(), step.Error);
                        }

                        // The step finishes through the second callback; connecting is allowed
                        // only while the control reports itself valid.
                        c.ConnectCmd = Commands.CreateConnectCmd(c, (_) => tcs.TrySetResult(0), null, (_) => c.IsValid);
                        c.ConnectCmdParameter = srv;
                        c.ConnectCmdVisibility = System.Windows.Visibility.Visible;

                        // Skipping cancels any connect attempt in progress before releasing the
                        // await.
                        c.SkipCmd = NewCmd((_) =>
                         {
                             c.ConnectCmd.CancelCommand.Execute(null);
                             tcs.TrySetResult(0);
                         });
                        // Skip is offered only when there are several steps to move between.
                        c.SkipCmdVisibility = stepCount > 1 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
                        WPF.Services.Windows.ShowWindow(c, WPF.Services.Windows.WindowType.SERVER_CONNECT, WPF.Services.Windows.WindowType.SERVER_CONNECT, System.Windows.Application.Current.MainWindow, (_, e) =>
                         {
                             tcs.TrySetResult(0);
                             // Cutting the chain at the current step makes closing the window end
                             // the whole run instead of advancing to the next failure.
                             if (step != null)
                                 step.Next = null;
                         }, null, null, GetBehaviour(stepCount, isLast));

                        var w = System.Windows.Window.GetWindow(c);

                        // For multi-step runs the window title shows the position, e.g. step 2 of
                        // 4, formatted from m_counter and stepCount.
                        if (stepCount > 1)
                        {
                            if (w is GALVETIX.Controls.CustomWindow csw)
                            {
                                csw.TitleCenter = string.Format(Properties.Resources.txtConnectionXfromN, m_counter, stepCount);
                            }
                        }

                        await tcs.Task;
                    }

                    step = step.Next;
                }

                // After the last step, or at once when there were no failures, the hosting window
                // is closed; GetWindow yields null if the control was never shown, so nothing is
                // closed then.
                var mw = System.Windows.Window.GetWindow(m_control);
                m_control.ConnObj = null;
                mw?.Close();
            }

            private GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl.ConnectionControlWatch m_control = new GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl.ConnectionControlWatch();
        }

        /// <summary>
        /// With several steps, Esc skips to the next failure except on the last step, where it
        /// closes; a single step always closes on Esc.
        /// </summary>
        private static GALVETIX.Watch.UI.WPF.Framework.WindowInputBehaviour GetBehaviour(int stepCount, bool isLast)
        {
            if (stepCount > 1)
            {
                if (isLast)
                {
                    return GALVETIX.Watch.UI.WPF.Framework.WindowInputBehaviour.OnEscClose;
                }
                return GALVETIX.Watch.UI.WPF.Framework.WindowInputBehaviour.OnEscSkip;
            }

            return GALVETIX.Watch.UI.WPF.Framework.WindowInputBehaviour.OnEscClose;
        }

        public async Task RunOnNetwork(MonitoringNetwork mn, bool respectAutoStart, bool promptNewConnectionIfNoSavedConnections)
        {
            // Adding connections is blocked for the whole run and restored in finally even if a
            // step throws.
            mn.CanAddNewConnection = false;

            try
            {
                var connections = mn.GetConnections().ToList();
                // With no saved connections the user may be prompted to create one. A server is
                // added with no connection info and its dialog is shown without an error. If it
                // did not become active afterwards, it is removed again.
                if (!connections.Any() && promptNewConnectionIfNoSavedConnections)
                {
                    await mn.AddWatchServer((GALVETIX.Watch.Objects.Rest.Data.Parts.ConnectionInfo)null);
                    connections = mn.GetConnections().ToList();
                    await RunOnlyConnectionPromptOnFirst(connections);

                    var item = connections.FirstOrDefault();
                    if (item != null && !item.Element.State.IsActive)
                    {
                        mn.Remove(item.Element.Data);
                    }
                    return;
                }

                if (respectAutoStart)
                {
                    // Only connections flagged to connect on startup are attempted when auto-start
                    // is respected.
                    connections = connections.Where(x => x.Connection.ConnectOnStartup).ToList();
                }

                await Run(connections);
            }
            finally
            {
                mn.CanAddNewConnection = true;
            }
        }

        public async Task Run(IMonitoringObject obj)
        {
            obj.Network.CanAddNewConnection = false;

            try
            {
                await Run(new ConnectionVisitor().Run(obj));
            }
            finally
            {
                obj.Network.CanAddNewConnection = true;
            }
        }

        private async Task Run(IEnumerable<ConnectionVisitor.Item> items)
        {
            // All connects start at once on the thread pool; each task is paired with its item so
            // failures can be traced back.
            var connectTasks = items.Select(item => Tuple.Create(item, Task.Run(item.Connect))).ToList();

            try
            {
                // WhenAll rethrows on failure; that is swallowed because every task is inspected
                // individually below.
                await Task.WhenAll(connectTasks.Select(x => x.Item2));
            }
            catch { }

            var steps = new List<FixStep>();
            // Only faulted tasks become steps; succeeded and canceled tasks are dropped, and the
            // failures keep the original item order.
            foreach (Tuple<ConnectionVisitor.Item, Task> t in connectTasks.Where(x => x.Item2.IsFaulted))
            {
                ConnectionVisitor.Item item = t.Item1;
                Task task = t.Item2;

                steps.Add(new FixStep(item, GetMessage(task.Exception)));
            }

            FixStep.Chain(steps);
            // With no failures FirstOrDefault is null, and the Fixer shows nothing.
            await new Fixer().Run(steps.FirstOrDefault(), steps.Count);
        }

        private async Task RunOnlyConnectionPromptOnFirst(IEnumerable<ConnectionVisitor.Item> items)
        {
            var steps = new List<FixStep>();
            // Only the first item is prompted; an empty sequence returns without showing anything.
            var item = items.FirstOrDefault();
            if (item == null)
                return;

            steps.Add(new FixStep(item));
            FixStep.Chain(steps);
            await new Fixer().Run(steps.FirstOrDefault(), steps.Count);
        }

        private string GetMessage(Exception ex)
        {
            if (ex is AggregateException ae)
            {
                // The base exception gives the innermost cause's message instead of the wrapper's
                // summary.
                return ae.GetBaseException().Message;
            }
            if (ex is OperationCanceledException)
            {
                return "";
            }
            return ex.Message;
        }

        private static ICommand NewCmd(Action<object> exec, Predicate<object> canExec) => CommandHelper.Instance.NewCmd(exec, canExec);
        /// <summary>
        /// Convenience overload whose command can always execute.
        /// </summary>
        private static ICommand NewCmd(Action<object> exec) => NewCmd(exec, _ => true);
    }
}
