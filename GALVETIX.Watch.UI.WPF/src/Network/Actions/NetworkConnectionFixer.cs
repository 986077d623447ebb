/*
 * Starts a set of connections in parallel, then walks the user through a connection dialog for
 * each one that failed, one failure at a time. RunOnNetwork and Run(IMonitoringObject) gather
 * ConnectionVisitor items and block adding new connections on the network while the private Run
 * does the work. The private Run turns faulted connect tasks into a linked chain of FixStep
 * objects. Fixer walks that chain with a single reused ConnectionControlWatch, awaiting a
 * TaskCompletionSource until the user connects, skips or closes the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Network.Controls.ConnectionControl;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;

namespace GALVETIX.Watch.UI.WPF.Network.Actions
{
    /// <summary>
    /// Запускает серверы, при необходимости проводит диалог 
    /// с пользователем для корректировки настроек подключения  
    /// </summary>
    public class NetworkConnectionFixer
    {
        /// <summary>
        /// One failed connection in the dialog sequence: the connection item, the error text to
        /// show and a link to the next failure.
        /// </summary>
        private class FixStep
        {
            public ConnectionVisitor.Item State { get; }
            public string Error { get; }

            /// <summary>
            /// Set by Chain, and cleared by Fixer's window-closed handler to end the walk early.
            /// </summary>
            public FixStep Next { get; set; }

            public FixStep(ConnectionVisitor.Item state, string error = null)
			{
				State = state;
                Error = error;
			}

            /// <summary>
            /// Links each item to the one after it. The last item keeps Next as null, and a list of
            /// zero or one items is left unlinked.
            /// </summary>
            public static void Chain(IList<FixStep> items)
            {
                for (int i=1; i<items.Count; i++)
                {
                    items[i-1].Next = items[i];
                } 
            }

        }

        /// <summary>
        /// Перебирает все не работающие соединения и предлагает 
        /// пользователю вручную поправить их
        /// </summary>
        /// <param name="respectAutoStart">Запускать только те, у которых включено подключение при старте</param>
        public async Task RunOnNetwork(MonitoringNetwork mn, bool respectAutoStart)
        {
            // Adding connections stays blocked until every failed connection has been worked
            // through.
            mn.CanAddNewConnection = false;

            var items = mn.GetConnections();
            if (respectAutoStart)
            {
                // Without respectAutoStart, every connection GetConnections returns is attempted.
                items = items.Where(x => x.Connection.ConnectOnStartup);
            }

            await Run(items);

            mn.CanAddNewConnection = true;
                       
            
        }

        public async Task Run(IMonitoringObject obj)
        {
            obj.Network.CanAddNewConnection = false;

            // The items the visitor returns for obj are started and fixed the same way as a
            // network's connections.
            await Run(new ConnectionVisitor().Run(obj)); 

            obj.Network.CanAddNewConnection = true;   

        }

        private async Task Run(IEnumerable<ConnectionVisitor.Item> items)
        {
            #region Попытаться запустить соединения

            // Each Connect runs on the thread pool, so all connections start at once. ToList makes
            // sure each task is created exactly once and can be inspected after WhenAll.
            var connectTasks = items.Select(item => Tuple.Create(item, Task.Run(item.Connect))).ToList();

            try
            {
                // WhenAll throws if any task faults or is cancelled. Swallowing the exception lets
                // each task's state be checked below.
                await Task.WhenAll(connectTasks.Select(x => x.Item2));
            }
            catch
            {
                // нам нужно провалиться дальше
                // чтобы отобразить ошибки
            }

            #endregion

            #region Составить карту соединений, которые не запустились
            
            var chain = new List<FixStep>();

            // Only faulted tasks are collected; cancelled connections are not offered for fixing.
            foreach (var kvv in connectTasks.Where(x => x.Item2.IsFaulted ))
            {
                var item = kvv.Item1;
                var task = kvv.Item2;
                // task.Exception is an AggregateException, so GetMessage reports the underlying
                // cause rather than the wrapper.
                chain.Add(new FixStep(item, GetMessage(task.Exception)));
            }

            FixStep.Chain(chain);

            #endregion

            // With no failures, first is null and Fixer shows no dialog.
            var first = chain.FirstOrDefault();

            // The step count lets the dialog show progress and choose between skip and close
            // behaviour.
            await new Fixer().Run(first, chain.Count);


        }

        private string GetMessage(Exception ex)
        {
            // GetBaseException unwraps the aggregate so the user sees the underlying error text.
            if (ex is AggregateException)
            {
                return ((AggregateException)ex).GetBaseException().Message;
            }

            if (ex is OperationCanceledException)
            {
                // Cancellation yields an empty error text.
                return "";
            }

            return ex.Message;
        }

        /// <summary>
        /// Walks the FixStep chain, showing one connection dialog per failed server connection. It
        /// awaits the user's answer before moving to the next step.
        /// </summary>
        private class Fixer
        {
            /// <summary>
            /// One control serves every step; Reset is called on it before each connection is
            /// loaded.
            /// </summary>
            private readonly ConnectionControlWatch m_control = new ConnectionControlWatch();
            /// <summary>
            /// Becomes 1 on the first step and counts up. It feeds the window title and the
            /// last-step check.
            /// </summary>
            private int m_counter;

            public async Task Run(FixStep step, int stepCount)
            {
                while (step != null)
                {
                    m_counter++;

                    // Example: with three failures, the third step is the last one. A stepCount
                    // below 1 makes every step count as last.
                    var last = (m_counter == stepCount) || (stepCount < 1);

                    // Steps whose element is not a DeviceServerWatch show nothing but still
                    // advance the counter.
                    if (step.State.Element is DeviceServerWatch dsw)
                    {
                        // Completed by the connect callback, by Skip or by closing the window.
                        // TrySetResult lets the first of these win without throwing on the others.
                        TaskCompletionSource<int> tcs = new TaskCompletionSource<int>();

                        var c = m_control;
                        c.Reset();
                        c.ConnObj = dsw;

                        c.Set(step.State.Connection);
                        c.SetExternalError(new Properties.Bindings.Error_ServerCannotConnect().ProvideBinding(), step.Error);
                        // The callback passed to the connect command completes the wait. The
                        // command can run only while c.IsValid holds.
                        c.ConnectCmd = Objects.Commands.CreateConnectCmd(c, cc => tcs.TrySetResult(0), null, _ => c.IsValid);

                        c.ConnectCmdParameter = dsw;
                        c.ConnectCmdVisibility = System.Windows.Visibility.Visible;

                        // Skip cancels any connect attempt in progress before releasing the wait,
                        // so the loop moves on to the next failure.
                        c.SkipCmd = NewCmd(_ =>
                        {
                            //отменить подключение
                            c.ConnectCmd.CancelCommand.Execute(null);

                            //закрыть окно
                            tcs.TrySetResult(0);
                        });
                        // The Skip button is shown only when there is more than one failure.
                        c.SkipCmdVisibility = stepCount > 1 ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                        //показать окно
                        WPF.Services.Windows.ShowWindow(c, WPF.Services.Windows.WindowType.SERVER_CONNECT, WPF.Services.Windows.WindowType.SERVER_CONNECT, System.Windows.Application.Current.MainWindow, (s, e) =>
                        {
                            try
                            {
                                tcs.TrySetResult(0);
                            }
                            finally
                            {
                                // все закрылись, наверное отменили
                                if (step != null)
                                {
                                    // step is the captured loop variable, so this clears the link
                                    // of whichever step is current when the window closes, and the
                                    // while loop ends after that step.
                                    step.Next = null;
                                }
                            }
                        }, items: GetBehaviour(stepCount, last));

                        //задать заголовок у общего окна
                        var window = System.Windows.Window.GetWindow(c);
                        if (stepCount > 1 && window is GALVETIX.Controls.CustomWindow cw)
                        {
                            // Example: the second of three failures gets a title formatted from
                            // txtConnectionXfromN with 2 and 3.
                            cw.TitleCenter = string.Format(Properties.Resources.txtConnectionXfromN, m_counter, stepCount);
                        }
                       
                        // ожидание пока пользователь не завершит работу с окном
                        await tcs.Task;
                    }
                    
                    step = step.Next;
                }

                // закончить
                var w = System.Windows.Window.GetWindow(m_control);
                // The control's connection object is released before its window is closed. w is
                // null when no dialog was ever shown.
                m_control.ConnObj = null;
                w?.Close();
            }
        }

        /// <summary>
        /// On every step except the last, Esc skips to the next failure. With a single failure, or
        /// on the last step, Esc closes the window. Example: three failures give skip, skip, close.
        /// </summary>
        static WindowInputBehaviour GetBehaviour(int stepCount, bool isLast)
        {
            if (stepCount > 1)
            {
                if (isLast)
                {
                    return WindowInputBehaviour.OnEscClose;
                }
                else
                {
                    return WindowInputBehaviour.OnEscSkip;
                }
            }
            return WindowInputBehaviour.OnEscClose;
        }

        /// <summary>
        /// Builds commands through the shared CommandHelper; the one-argument overload below makes
        /// a command that can always execute.
        /// </summary>
        private static System.Windows.Input.ICommand NewCmd(Action<object> exec, Predicate<object> canExec)
        {
            return Common.WPF.Framework.Commands.CommandHelper.Instance.NewCmd(exec, canExec);
        }

        private static System.Windows.Input.ICommand NewCmd(Action<object> exec)
        {
             return NewCmd(exec, _ => true);
        }
    }
}
