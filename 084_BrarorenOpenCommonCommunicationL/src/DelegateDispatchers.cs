/*
 * Runs calls on session servants and session callbacks in the same process, handing arguments and
 * results to the servant as in-memory objects rather than through a stream. Each method first
 * fills an Ice.Current with the operation name, Normal mode and the caller's context. It then
 * wraps the servant call in an IceInternal.Direct.RunDelegate closure and passes that closure to
 * collocDispatch__ on the servant held by an IceInternal.Direct. The closure casts the servant to
 * the expected interface, calls the operation and stores any return value in a captured local,
 * which the method returns afterwards. Once constructed, the Direct is destroyed after dispatch.
 * Ice system exceptions are rethrown unchanged; any other exception is passed to
 * LocalExceptionWrapper.throwWrapper.
 */
using _System = global::System;
using _Collections = global::System.Collections;

#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Diagnostics;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.IO;
    using global::Ice;

    /// <summary>
    /// Direct-call delegate for SessionServantV2. Operations taken from the older SessionServant
    /// contract are invoked through SessionServantOperations_, and the V2-only ones through
    /// SessionServantV2Operations_. Apart from the operation name, the parameters, the interface
    /// used and the result type, every method here repeats the same steps.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionServantV2DelD_ : global::Ice.ObjectDelD_, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2Del_
    {
        /// <summary>
        /// Has no return value, so the closure only calls the servant and no result local is
        /// needed. The caller's context__ dictionary reaches the servant inside current__.
        /// </summary>
        public void
        CloseSession(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            // A fresh Current for each call, so separate invocations never share operation name or
            // context.
            global::Ice.Current current__ = new global::Ice.Current();
            // Records the operation name, Normal mode and context__ in current__. The closure
            // later reads current__.id, facet and operation back out of it when it reports a wrong
            // servant type.
            initCurrent__(ref current__, "CloseSession", global::Ice.OperationMode.Normal, context__);
            // Receives the target servant as a plain Ice.Object and must return a DispatchStatus.
            // Because it is a closure, it also sees current__ and the method's arguments.
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                // Starts as null and is only usable after the cast below succeeds.
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    // The servant must implement SessionServantV2 for this call to mean anything.
                    // Any other Ice.Object fails the cast.
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    // Turns a cast failure into the Ice error for an unknown operation, carrying
                    // identity, facet and operation name, so the caller never sees a raw
                    // InvalidCastException.
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                ((global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperations_)server__).CloseSession(current__);
                // Reached only if the servant call returned normally. An exception thrown by the
                // servant leaves the closure before this line.
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            // The outer try also covers the Direct constructor, so a failure there goes through
            // the same exception mapping as a failure during dispatch.
            try
            {
                // If this constructor throws, the inner try is never entered, so destroy is only
                // called on an object that was actually built.
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    // Starts dispatch on the servant held by direct__. run__ is the work that
                    // dispatch performs on that servant.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    // Runs whether dispatch succeeded or threw, so the Direct is released even
                    // when the servant fails.
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                // Ice system exceptions keep their type and stack and go to the caller untouched.
                throw;
            }
            catch(global::System.Exception ex__)
            {
                // Every exception that is not an Ice.SystemException is passed to throwWrapper
                // instead of escaping directly, whether it came from the servant or from the
                // dispatch steps.
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
        }

        /// <summary>
        /// Follows the same steps as CloseSession. The request argument goes to the servant as the
        /// caller passed it, without marshaling, and the servant's SessionResult comes back through
        /// result__.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult
        CreateSession(global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "CreateSession", global::Ice.OperationMode.Normal, context__);
            // Starts as a default-constructed SessionResult and is replaced only inside run__. The
            // method returns whatever this holds once dispatch finishes.
            global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult result__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult();
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Assigning the captured local is the only way the servant's value gets out of the
                // closure.
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperations_)server__).CreateSession(request, current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            // Returns the value that run__ stored in result__.
            return result__;
        }

        /// <summary>
        /// Takes only the context and returns the servant's SessionResult through the same capture
        /// path as CreateSession.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult
        Ping(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "Ping", global::Ice.OperationMode.Normal, context__);
            global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult result__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult();
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Ping is invoked through the older SessionServantOperations_ interface, even
                // though the servant was checked against SessionServantV2.
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperations_)server__).Ping(current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Forwards the subscription-configuration request to the servant and returns its Contracts
        /// Result.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.Contracts.Result
        SetSubscriptionConfiguration(global::Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "SetSubscriptionConfiguration", global::Ice.OperationMode.Normal, context__);
            // Default-constructed Result, later overwritten by the closure with the servant's
            // answer.
            global::Braroren.Open.Common.CommunicationLayer.Contracts.Result result__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.Result();
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperations_)server__).SetSubscriptionConfiguration(request, current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Same pattern as SetSubscriptionConfiguration, but for a SubscribeToEventsRequest.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.Contracts.Result
        SubscribeToEvents(global::Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "SubscribeToEvents", global::Ice.OperationMode.Normal, context__);
            global::Braroren.Open.Common.CommunicationLayer.Contracts.Result result__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.Result();
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperations_)server__).SubscribeToEvents(request, current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// This is the first V2-only operation. The servant is called through
        /// SessionServantV2Operations_, and its CreateSessionProxyResult is returned.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult
        CreateSessionProxy(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "CreateSessionProxy", global::Ice.OperationMode.Normal, context__);
            // Starts as null rather than a new instance, unlike the Contracts result types above.
            // A null from the servant is therefore returned as null.
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult result__ = null;
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Uses the V2 operations interface, since CreateSessionProxy exists only on
                // SessionServantV2.
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2Operations_)server__).CreateSessionProxy(request, current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Takes only the context and returns the servant's GetServantVersionsResult. result__
        /// starts as null.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult
        GetServantVersions(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "GetServantVersions", global::Ice.OperationMode.Normal, context__);
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult result__ = null;
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Runs the V2-only GetServantVersions on the servant.
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2Operations_)server__).GetServantVersions(current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Takes only the context and returns the servant's GetSessionsDataResult. As with the
        /// other V2 results, the result starts as null.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult
        GetSessionsData(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "GetSessionsData", global::Ice.OperationMode.Normal, context__);
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult result__ = null;
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2 server__ = null;
                try
                {
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Runs the V2-only GetSessionsData on the servant.
                result__ = ((global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionServantV2Operations_)server__).GetSessionsData(current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }
    }

    /// <summary>
    /// Direct-call delegate for SessionCallback. Its single operation delivers server events to a
    /// callback servant in the same process.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionCallbackDelD_ : global::Ice.ObjectDelD_, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionCallbackDel_
    {
        /// <summary>
        /// Hands the events list to the servant as the same List reference the caller passed.
        /// Nothing is returned.
        /// </summary>
        public void
        ServerEventRaised(global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            global::Ice.Current current__ = new global::Ice.Current();
            initCurrent__(ref current__, "ServerEventRaised", global::Ice.OperationMode.Normal, context__);
            global::IceInternal.Direct.RunDelegate run__ = delegate(global::Ice.Object obj__)
            {
                global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionCallback server__ = null;
                try
                {
                    // The target must implement SessionCallback. If it does not, the cast fails
                    // and the caller receives OperationNotExistException.
                    server__ = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionCallback)obj__;
                }
                catch(global::System.InvalidCastException)
                {
                    throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                ((global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionCallbackOperations_)server__).ServerEventRaised(events, current__);
                return global::Ice.DispatchStatus.DispatchOK;
            };
            global::IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new global::IceInternal.Direct(current__, run__);
                try
                {
                    // Dispatch follows the same Direct, finally and exception-mapping path as the
                    // servant delegate above.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    // Releases the Direct even if the callback servant threw.
                    direct__.destroy();
                }
            }
            catch(global::Ice.SystemException)
            {
                throw;
            }
            catch(global::System.Exception ex__)
            {
                // Any failure that is not an Ice.SystemException, including one from the callback,
                // is passed to throwWrapper.
                global::IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
        }
    }
}
