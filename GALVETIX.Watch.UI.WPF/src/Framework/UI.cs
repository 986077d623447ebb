/*
 * Static helpers for WPF element trees and the application dispatcher. The FindChild overloads
 * search descendants depth-first through VisualTreeHelper. FindParent and TryFindParent climb
 * ancestors one step at a time through the private GetParentObject, which tries content and
 * logical parents before the visual parent. Post, Send and their fixed-priority shortcuts queue or
 * run actions on the dispatcher of Application.Current, and the Run overloads wrap a queued
 * dispatcher operation in a Task. The remaining members inspect the calling thread and the current
 * process.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Thread = System.Threading.Thread;

namespace GALVETIX.Watch.UI.WPF.Framework
{
    public static class UI
    {
        /// <summary>
        /// Searches depth-first in child-index order and returns the first descendant of type T
        /// whose Name equals childName. When childName is null or empty it returns the first T at
        /// all. It returns null when nothing matches or parent is null. A T that is not a
        /// FrameworkElement has no Name and never matches a non-empty childName.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName)
            where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            T foundChild = null;
            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // if the child type doesn't match for names, go deeper 
                if (child is not T typedChild)
                {
                    // Only children that are not T are searched below. A T child whose name
                    // differs ends that branch, so a matching T nested inside it is not reached;
                    // for example, a named Grid inside an unnamed Grid is skipped.
                    foundChild = FindChild<T>(child, childName);
                    // A hit found deeper stops the loop, so later siblings are not searched.
                    if (foundChild != null) break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // If the child's name is set for the search
                    if (child is FrameworkElement { Name: var cn } && cn == childName)
                    {
                        foundChild = (T) child;
                        break;
                    }
                    // Not the right name, keep looking
                    continue;
                }
                else
                {
                    foundChild = (T) child;
                    break;
                }
            }

            return foundChild;
        }

        /// <summary>
        /// Uses the same depth-first walk as the name overload, but a T child matches when it is a
        /// FrameworkElement and predicate returns true for it. A null predicate takes the first T
        /// found. A T child that fails the predicate is not searched below.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, Func<T, bool> predicate)
            where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }

            T foundChild = null;
            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // if the child type doesn't match, go deeper 
                if (child is not T typedChild)
                {
                    // The recursive call passes the same predicate, from which the T type argument
                    // is inferred.
                    foundChild = FindChild(child, predicate);
                    if (foundChild != null) break;
                }
                else if (predicate != null)
                {
                    // If the predicate is set for the search
                    if (child is FrameworkElement && predicate(typedChild))
                    {
                        foundChild = (T) child;
                        break;
                    }

                    // Not matching, keep looking
                    continue;
                }
                else
                {
                    foundChild = (T) child;
                    break;
                }
            }

            return foundChild;
        }

        // Гибкий поиск родительского объекта по типу и фильтру (рекурсивный)
        public static T FindParent<T>(this DependencyObject child, Predicate<T> predicate = null, bool checkThis = false)
            where T : DependencyObject
        {
            if (child == null)
            {
                return null;
            }

            // With checkThis set, the starting element itself can be the answer; otherwise only
            // ancestors are tested. Recursive calls pass checkThis on, so each ancestor also goes
            // through this check before its own parent is examined.
            if (checkThis)
            {
                if (child is T parent)
                {
                    if (predicate == null)
                        return parent;
                    if (predicate(parent))
                        return parent;
                }
            }
            
            // Walks up one level at a time through GetParentObject and returns the nearest
            // ancestor of type T that passes the predicate, or null once past the root.
            var parentObject = GetParentObject(child);
            switch (parentObject)
            {
                case null:
                    return null;
                // Without a predicate, the nearest ancestor of type T wins.
                case T parent when predicate == null:
                    return parent;
                case T parent:
                {
                    if (predicate(parent))
                        return parent;
                    // A T ancestor that fails the predicate is passed over, and the climb
                    // continues from it.
                    return FindParent(parentObject, predicate, checkThis);
                }
                default:
                    return FindParent(parentObject, predicate, checkThis);
            }
        }

        /// <summary>
        /// Reports through a bool whether FindParent&lt;T&gt; found an ancestor; match is null
        /// whenever this returns false.
        /// </summary>
        public static bool TryFindParent<T>(this DependencyObject child, out T match, Predicate<T> predicate = null, bool checkThis = false)
            where T : DependencyObject
        {
            match = FindParent(child, predicate, checkThis);
            return match != null;
        }

        // Гибкий поиск родительского объекта по фильтру (рекурсивный)
        public static DependencyObject FindParent(this DependencyObject child, Predicate<DependencyObject> predicate,
            bool checkThis = false)
        {
            // A null predicate is rejected with InvalidOperationException, whereas the generic
            // overload treats a null predicate as accepting any T.
            if (predicate == null)
            {
                throw new InvalidOperationException();
            }
            if (child == null)
            {
                return null;
            }

            if (checkThis)
            {
                if (predicate(child))
                {
                    return child;
                }
            }

            var parentObject = GetParentObject(child);
            switch (parentObject)
            {
                case null:
                    return null;
                // Any non-null ancestor that passes the predicate is returned; otherwise the climb
                // recurses from that ancestor.
                case { } when predicate(parentObject):
                    return parentObject;
                default:
                    return FindParent(parentObject, predicate, checkThis);
            }
        }

        public static bool TryFindParent(this DependencyObject child, out DependencyObject match, Predicate<DependencyObject> predicate,
            bool checkThis = false)
        {
            match = FindParent(child, predicate, checkThis);
            return match is not null; // Если не нашли, то null
        }

        // Получение контейнера родительского объекта
        private static DependencyObject GetParentObject(this DependencyObject child)
        {
            // Picks the parent source by element kind. A ContentElement asks ContentOperations
            // first and then, if it is a FrameworkContentElement, uses its logical Parent. A
            // FrameworkElement with a logical Parent returns that Parent. Anything else, including
            // a FrameworkElement with no logical parent, uses the visual parent.
            switch (child)
            {
                case null:
                    return null;
                case ContentElement content:
                {
                    var parent = ContentOperations.GetParent(content);
                    if (parent != null) return parent;
                    return content is FrameworkContentElement fce ? fce.Parent : null;
                }
                case FrameworkElement fw when fw.Parent != null:
                    return fw.Parent;
                default:
                    return VisualTreeHelper.GetParent(child);
            }
        }

        /// <summary>
        /// Queues action on the dispatcher and returns without waiting for it to run.
        /// </summary>
        public static void Post(Action action, DispatcherPriority priority)
        {
            Application.Current.Dispatcher?.BeginInvoke(action, priority);
        }

        /// <summary>
        /// Runs action on the dispatcher and blocks the caller until the action has finished.
        /// </summary>
        public static void Send(Action action, DispatcherPriority priority)
        {
            Application.Current.Dispatcher?.Invoke(action, priority);
        }

        /// <summary>
        /// The shortcuts below fix the priority. Normal runs ahead of Loaded, which runs ahead of
        /// Background, so PostBackground work waits until layout and loading work queued before it
        /// is done.
        /// </summary>
        public static void PostNormal(Action action)
        {
            Post(action, DispatcherPriority.Normal);
        }

        public static void SendNormal(Action action)
        {
            Send(action, DispatcherPriority.Normal);
        }

        public static void PostLoaded(Action action)
        {
            Post(action, DispatcherPriority.Loaded);
        }

        public static void PostBackground(Action action)
        {
            Post(action, DispatcherPriority.Background);
        }
        
        public static void ThrowIfNotMainThread()
        {
            // Only checks that the calling thread has a SynchronizationContext, so any thread with
            // one installed passes this check.
            if (SynchronizationContext.Current == null)
                throw new InvalidOperationException("Throw if called not from the main thread");
        }

        public static Task<T> Run<T>(Func<T> f, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            // With no Application, f is never invoked and the returned task is already complete
            // with default(T).
            if (Application.Current is null)
            {
                return Task.FromResult(default(T)!);
            }
            // BeginInvoke returns immediately. The TaskCompletionSource turns the operation's
            // Completed event into the task's result and its Aborted event into an
            // OperationCanceledException.
            var operation = Application.Current.Dispatcher.BeginInvoke(f, priority);
            var tcs = new TaskCompletionSource<T>();
            operation.Aborted += (_, _) => tcs.TrySetException(new OperationCanceledException());
            // operation.Result holds the return value of f as an object and is cast back to T.
            operation.Completed += (_, _) => tcs.TrySetResult((T)operation.Result);
            // The operation may already have completed or been aborted before the handlers were
            // attached, so its status is read and applied directly. Because of TrySet, a second
            // completion coming from a handler has no effect.
            var operationStatus = operation.Status;
            switch (operationStatus)
            {
                case DispatcherOperationStatus.Completed:
                    tcs.TrySetResult((T)operation.Result);
                    break;
                case DispatcherOperationStatus.Aborted:
                    tcs.TrySetException(new OperationCanceledException());
                    break;
            }

            return tcs.Task;
        }

        /// <summary>
        /// Follows the same pattern as Run&lt;T&gt; without a result. The task completes once the
        /// action has run, or faults with OperationCanceledException if the operation is aborted.
        /// With no Application, the returned task is already complete.
        /// </summary>
        public static Task Run(Action a, DispatcherPriority priority = DispatcherPriority.Normal)
        {
            if (Application.Current is null)
            {
                return Task.CompletedTask;
            }
            var operation = Application.Current.Dispatcher.BeginInvoke(a, priority);
            var tcs = new TaskCompletionSource<object>();
            operation.Aborted += (_, _) => tcs.TrySetException(new OperationCanceledException());
            operation.Completed += (_, _) => tcs.TrySetResult(null!);
            var operationStatus = operation.Status;
            switch (operationStatus)
            {
                case DispatcherOperationStatus.Completed:
                    tcs.TrySetResult(null!);
                    break;
                case DispatcherOperationStatus.Aborted:
                    tcs.TrySetException(new OperationCanceledException());
                    break;
            }

            return tcs.Task;
        }

        public static bool IsInDesignMode
        {
            get
            {
                // Returns true only when the current process name is exactly "devenv"; every other
                // process name gives false.
                var pname = Process.GetCurrentProcess().ProcessName;
                // Исключение проблемных процессов
                if (pname == "devenv")
                    return true; // Если запускает из-под Visual Studio
                return false;
            }
        }

        /// <summary>
        /// Проверяет, что находится в основном потоке UI
        /// </summary>
        /// <returns>True, если да</returns>
        public static bool IsMainThread
        {
            get
            {
                // Stays false unless both the thread checks and the stack search succeed.
                var result = false;
                // Главный поток всегда с STA, не background и не из пула потоков,
                // но это не является определяющим условием.
                if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA &&
                    !Thread.CurrentThread.IsBackground &&
                    !Thread.CurrentThread.IsThreadPoolThread && Thread.CurrentThread.IsAlive)
                {
                    // Точкой входа приложения всегда является MethodInfo
                    // этот точно определяющий параметр.
                    var gMethod = Assembly.GetEntryAssembly().EntryPoint;
                    // Walks the frames from the outermost toward the current one. The thread
                    // counts as the main thread only if the entry point of the entry assembly is
                    // on its call stack, for example when the code runs under the message loop
                    // that Main started.
                    var gFrames = new StackTrace().GetFrames();

                    // Получаем фреймы от самого последнего к первому
                    for (int i = gFrames.Length - 1; i >= 0; i--)
                    {
                        MethodBase fMethod = gFrames[i].GetMethod();

                        // Если есть фрейм, который начинается из Main, то
                        // мы работаем в основном потоке
                        if (gMethod == fMethod)
                        {
                            result = true;
                            break;
                        }
                    }
                }

                return result;
            }
        }
    }
}
