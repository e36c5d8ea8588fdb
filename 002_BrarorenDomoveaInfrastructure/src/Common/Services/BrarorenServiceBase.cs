using System;
using System.ComponentModel;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;

namespace Braroren.Domovea.Infrastructure.Common.Services
{
    /// <summary>
    /// Base for client services. It resolves shared services on demand and runs work through
    /// ThreadingHelper, reporting outcomes in response objects instead of throwing.
    /// </summary>
    public class BrarorenServiceBase : NotificationObject
    {
        /// <summary>
        /// Static, so one serializer instance is shared by every derived service.
        /// </summary>
        protected static readonly GenericSerializer Serializer = new GenericSerializer();

        private IUnityContainer m_Container;
        private IEventAggregator m_EventAggregator;
        private ILoggerService m_LoggerService;
        private INavigationService m_NavigationService;
        
        protected BrarorenServiceBase()
        {

        }

        /// <summary>
        /// Resolved on first access rather than in the constructor, so ServiceLocator.Current only
        /// has to be set before first use, not before construction. The same holds for the
        /// properties below.
        /// </summary>
        protected IUnityContainer Container
        {
            get { return m_Container ?? (m_Container = ServiceLocator.Current.GetInstance<IUnityContainer>()); }
        }

        protected ILoggerService Logger
        {
            get { return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>()); }
        }

        protected IEventAggregator EventAggregator
        {
            get { return m_EventAggregator ?? (m_EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>()); }
        }

        protected INavigationService NavigationService
        {
            get { return m_NavigationService ?? (m_NavigationService = ServiceLocator.Current.GetInstance<INavigationService>()); }
        }

        /// <summary>
        /// Raise an exception if the argument is null.
        /// </summary>
        /// <param name="argument">The Argument of the method.</param>
        /// <param name="argumentName">The Name of the Argument.</param>
        /// <param name="methodName">The name of the Method or function zhere the argument is define.</param>
        protected void AssertArgumentNotNull(object argument, string argumentName, string methodName)
        {
            // The exception is logged before it is thrown, so it is recorded even if the caller
            // swallows it.
            if (argument == null)
            {
                var exception = new ArgumentNullException(argumentName, string.Format("Argument {0} in {1} is null", argumentName, methodName));

                Logger.Error(exception.Message, exception, LoggerType.Exception);

                throw exception;
            }
        }

        /// <summary>
        /// Exeute an action on Dedicated Thread.
        /// </summary>
        /// <param name="action">Action that has to be called.</param>
        /// <param name="callback">CallBack that has to be called at the end of the action (with the Response as Argument).</param>
        /// <param name="synchronizeToUiThread">Flag to indicate if callBack has to be Synchronize to the Ui thread.</param>
        /// <param name="priority">Priority of the Task on the dedicated thread.</param>
        /// If synchronizeToUiThread is True and callback is null nothing happen.
        protected void ExecuteGenericAsyncServiceAction(Action action,
                                                        Action<GenericAsyncServiceResponse> callback,
                                                        bool synchronizeToUiThread = false,
                                                        AsyncTaskPriority priority = AsyncTaskPriority.MEDIUM)
        {
            // The action, the error capture and the callback all run inside this one delegate,
            // handed to ThreadingHelper with the given priority.
            ThreadingHelper.ExecuteAsyncAction(delegate
                                                   {
                                                       var response = new GenericAsyncServiceResponse();

                                                       try
                                                       {
                                                           // A null action is not an error: the callback still
                                                           // gets a response with IsFaulted false.
                                                           if (action != null)
                                                           {
                                                               action();
                                                           }
                                                       }
                                                       catch (Exception ex)
                                                       {
                                                           // Exceptions from the action never propagate. They
                                                           // are stored and logged, so callers must check
                                                           // IsFaulted instead of catching.
                                                           response.IsFaulted = true;
                                                           response.Error = ex;

                                                           Logger.Error(ex.Message, ex, LoggerType.Exception);
                                                       }

                                                       // Without a callback, an error is visible only in
                                                       // the log.
                                                       if (callback == null)
                                                           return;

                                                       // An exception thrown by the callback itself is
                                                       // outside the try block and is not caught here.
                                                       if (synchronizeToUiThread)
                                                           ThreadingHelper.ExecuteOnUiThread(()=> callback(response), true);
                                                       else
                                                           callback(response);
                                                   },
                                               null, priority);
        }

        /// <summary>
        /// Execute a function on a dedicated Thread.
        /// </summary>
        /// <param name="action">Function that has to be called.</param>
        /// <param name="callback">Callback that has to be called at the end of the function (with the result of the function as argument).</param>
        /// <param name="synchronizeToUiThread">Flag to indicate if callBack has to be Synchronize to the Ui thread.</param>
        /// <param name="priority">Priority of the Task on the dedicated thread.</param>
        /// If synchronizeToUiThread is True and callback is null nothing happen.
        protected void ExecuteGenericAsyncServiceRequestAction<T>(Func<T> action, 
                                                                  Action<GenericAsyncServiceResult<T>> callback, 
                                                                  bool synchronizeToUiThread = false, 
                                                                  AsyncTaskPriority priority = AsyncTaskPriority.MEDIUM)
        {
            // Same contract as ExecuteGenericAsyncServiceAction, but it also carries the
            // function's return value in Result.
            ThreadingHelper.ExecuteAsyncAction(delegate
                                                   {
                                                       var response = new GenericAsyncServiceResult<T>();

                                                       try
                                                       {
                                                           if (action != null)
                                                           {
                                                               // Result is assigned only when the function returns;
                                                               // on a throw it stays default(T).
                                                               response.Result = action(); 
                                                           }
                                                       }
                                                       catch (Exception ex)
                                                       {
                                                           response.IsFaulted = true;
                                                           response.Error = ex;

                                                           Logger.Error(ex.Message, ex, LoggerType.Exception);
                                                       }

                                                       if (callback == null)
                                                           return;

                                                       if (synchronizeToUiThread)
                                                           ThreadingHelper.ExecuteOnUiThread(() => callback(response), true);
                                                       else
                                                           callback(response);
                                                   }, null, priority);
        }
    }
}
