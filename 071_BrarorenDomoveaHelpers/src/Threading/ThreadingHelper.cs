/*
 * Runs work off the WPF UI thread, on either the default task scheduler or a queued scheduler
 * built on first use, and marshals results or errors back to the application's dispatcher. Callers
 * pick an AsyncTaskPriority: the two queued values go through one shared QueuedTaskScheduler with
 * two sub-queues, and other values use Task.Factory and TaskScheduler.Default. Each Execute method
 * captures the caller's culture, applies it on the worker thread, and may then hop to the UI
 * thread through ExecuteOnUiThread. All state is static and created on first use: the dispatcher
 * on the first read of Dispatcher, and the scheduler and its queues on the first queued request.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Helpers.Threading
{
    /// <summary>
    /// The Async help functions
    /// </summary>
    public static class ThreadingHelper
    {
        #region Fields

        /// <summary>
        /// The non queued task factory
        /// </summary>
        static TaskFactory m_NonQueuedTaskFactory;

        /// <summary>
        /// The mf dispatcher
        /// </summary>
        private static Dispatcher m_Dispatcher;

        /// <summary>
        /// The normal priority queue
        /// </summary>
        private static TaskScheduler m_NormalPriorityQueue;

        /// <summary>
        /// The low priority scheduler
        /// </summary>
        private static TaskScheduler m_LowPriorityQueue;

        /// <summary>
        /// The queued task scheduler
        /// </summary>
        private static QueuedTaskScheduler m_QueuedTaskScheduler;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the main dispatcher
        /// </summary>
        public static Dispatcher Dispatcher
        {
            get
            {
                // The dispatcher is looked up only while Application.Current exists, and it is
                // cached once found. Without a running application it stays null, and
                // ExecuteOnUiThread then throws.
                if (m_Dispatcher == null && Application.Current != null)
                {
                    m_Dispatcher = Application.Current.Dispatcher;
                }

                return m_Dispatcher;
            }
        }

        /// <summary>
        /// Gets the queued factory.
        /// </summary>
        /// <value>
        /// The queued factory.
        /// </value>
        private static TaskFactory QueuedFactory
        {
            get
            {
                // The factory field acts as the flag for the whole lazy setup: the scheduler, both
                // queues and the factory are created together on first access.
                if (m_NonQueuedTaskFactory == null)
                {
                    m_QueuedTaskScheduler = new QueuedTaskScheduler(0);

                    m_NormalPriorityQueue = m_QueuedTaskScheduler.ActivateNewQueue(1);
                    m_LowPriorityQueue = m_QueuedTaskScheduler.ActivateNewQueue(0);
                    // The factory is bound to the parent scheduler, but every StartNew in this
                    // class passes a sub-queue explicitly, and that scheduler argument takes
                    // precedence over the factory's own.
                    m_NonQueuedTaskFactory = new TaskFactory(m_QueuedTaskScheduler);
                }

                return m_NonQueuedTaskFactory;
            }
        }

        /// <summary>
        /// ClearQueuedTasks
        /// </summary>
        public static void ClearQueuedTasks()
        {
            // Until a queued task has been requested the scheduler does not exist, so this call
            // does nothing. Tasks started with non-queued priorities are never affected.
            if (m_QueuedTaskScheduler != null)
            {
                m_QueuedTaskScheduler.ClearQueedTasks();
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Executes the action on UI thread.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="executeInAsyncMode">if set to <c>true</c> [execute in async mode].</param>
        public static void ExecuteOnUiThread(Action action, bool executeInAsyncMode = true)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(action, "action");
            // Off the UI thread, asynchronous mode queues the action and returns at once, while
            // synchronous mode blocks the caller until the dispatcher has run it.
            if (Dispatcher != null && Thread.CurrentThread != Dispatcher.Thread)
            {
                if (executeInAsyncMode)
                {
                    Dispatcher.BeginInvoke(action);
                }
                else
                {
                    Dispatcher.Invoke(action);
                }

                return;
            }

            // On the UI thread, asynchronous mode still queues the action, so it runs after the
            // current dispatcher work rather than inside it. Synchronous mode calls it directly.
            if (Dispatcher != null && Thread.CurrentThread == Dispatcher.Thread)
            {
                if (executeInAsyncMode)
                {
                    Dispatcher.BeginInvoke(action);
                }
                else
                {
                    action();
                }

                return;
            }

            // Reached only when no dispatcher could be found, for example when no WPF Application
            // is running.
            throw new NullReferenceException("ExecuteOnUiThread - The Dispatcher is null.");
        }

        /// <summary>
        /// Executes the delayed action.
        /// </summary>
        /// <param name="milliseconds">The milliseconds.</param>
        /// <param name="action">The action.</param>
        /// <param name="callBack">The call back.</param>
        /// <param name="priority">The async task priority. Default = AsyncTaskPriority.QueuedLow</param>
        public static void ExecuteDelayedAction(double milliseconds, Action action, Action callBack = null, AsyncTaskPriority priority = AsyncTaskPriority.QueuedLow)
        {
            // The culture is captured on the calling thread because the lambda runs on a scheduler
            // thread that keeps its own culture. Both culture and UI culture are set from this one
            // value.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // The receiver GetFactory(priority) is evaluated before the scheduler argument. For
            // queued priorities this means the lazy setup in QueuedFactory has filled the queue
            // fields before GetTaskSchedulerQueue reads them.
            GetFactory(priority).StartNew(
                () =>
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                    // A zero or negative delay skips the sleep, so the work is queued to the UI
                    // thread straight away. Otherwise the sleep occupies the worker thread for the
                    // whole delay.
                    if (milliseconds > 0)
                    {
                        Thread.Sleep(TimeSpan.FromMilliseconds(milliseconds));
                    }

                    // Action and callback run in one asynchronous UI dispatch, in that order. If
                    // the action throws, the callback does not run. A null action still lets the
                    // callback run.
                    ExecuteOnUiThread(
                        () =>
                        {
                            if (action != null)
                            {
                                action();
                            }

                            if (callBack != null)
                            {
                                callBack();
                            }
                        });
                }, CancellationToken.None, TaskCreationOptions.None, GetTaskSchedulerQueue(priority));
        }

        /// <summary>
        /// Executes the delayed async action.
        /// </summary>
        /// <param name="milliseconds">The milliseconds.</param>
        /// <param name="action">The action.</param>
        /// <param name="priority">The async task priority. Default = AsyncTaskPriority.QueuedLow</param>
        public static void ExecuteDelayedAsyncAction(double milliseconds, Action action, AsyncTaskPriority priority = AsyncTaskPriority.QueuedLow)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            GetFactory(priority).StartNew(
                () =>
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                    // Unlike ExecuteDelayedAction, this method has no guard on the delay. The
                    // action also runs on the worker thread, not the UI thread, so anything that
                    // touches UI objects must marshal itself.
                    Thread.Sleep(TimeSpan.FromMilliseconds(milliseconds));
                    if (action != null)
                    {
                        action();
                    }
                }, CancellationToken.None, TaskCreationOptions.None, GetTaskSchedulerQueue(priority));
        }

        /// <summary>
        /// Executes the asynchronous action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <param name="errorCallback">The error callback.</param>
        /// <param name="priority">The async task priority. Default = AsyncTaskPriority.QueuedLow</param>
        public static void ExecuteAsyncAction(Action action, Action<Exception> errorCallback = null, AsyncTaskPriority priority = AsyncTaskPriority.QueuedLow)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            GetFactory(priority).StartNew(
                () =>
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                    // Exceptions from the action are caught, so the task itself completes
                    // normally. The exception is handed to errorCallback on the UI thread, and
                    // with no callback it is dropped.
                    try
                    {
                        if (action != null)
                        {
                            action();
                        }
                    }
                    catch (Exception ex)
                    {
                        // If there is no dispatcher, this call throws inside the catch, and that
                        // exception stays with the task.
                        ExecuteOnUiThread(
                            () =>
                            {
                                if (errorCallback != null)
                                {
                                    errorCallback(ex);
                                }
                            });
                    }
                }, CancellationToken.None, TaskCreationOptions.None, GetTaskSchedulerQueue(priority));
        }

        /// <summary>
        /// Gets the task scheduler queue.
        /// </summary>
        /// <param name="priority">The priority.</param>
        /// <returns></returns>
        private static TaskScheduler GetTaskSchedulerQueue(AsyncTaskPriority priority)
        {
            TaskScheduler taskScheduler;
            // For example, QueuedLow returns m_LowPriorityQueue, and any value not listed falls to
            // TaskScheduler.Default. The queue fields are null until QueuedFactory has run once,
            // which is why callers obtain the factory first.
            switch (priority)
            {
                case AsyncTaskPriority.QueuedLow:
                    taskScheduler = m_LowPriorityQueue;
                    break;
                case AsyncTaskPriority.QueuedNormal:
                    taskScheduler = m_NormalPriorityQueue;
                    break;
                default:
                    taskScheduler = TaskScheduler.Default;
                    break;
            }

            return taskScheduler;
        }

        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <param name="priority">The priority.</param>
        /// <returns></returns>
        private static TaskFactory GetFactory(AsyncTaskPriority priority)
        {
            TaskFactory factory;
            // Both queued priorities share the one lazily built factory. Every other priority uses
            // Task.Factory, which GetTaskSchedulerQueue pairs with TaskScheduler.Default.
            switch (priority)
            {
                case AsyncTaskPriority.QueuedLow:
                case AsyncTaskPriority.QueuedNormal:
                    factory = QueuedFactory;
                    break;
                default:
                    factory = Task.Factory;
                    break;
            }

            return factory;
        }

        #endregion
    }
}
