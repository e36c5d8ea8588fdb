/*
 * Provides client-side invocation delegates for the ContractsV2 Slice types, built on the Ice
 * runtime. Each type gets two delegates. One is a marshaled delegate deriving ObjectDelM_, used
 * when the target is reached through a connection. The other is a direct delegate deriving
 * ObjectDelD_. ServerServantDelM_ is the only class here with code: each of its eight operations
 * takes an Outgoing from the inherited handler__, writes any request parameter, invokes, reads
 * back one class instance as the result, and gives the Outgoing back to the handler in a finally
 * block. Every other delegate in this namespace is empty and relies entirely on its Ice base
 * class.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Marshaled delegate with no members of its own. The Slice type declares no operations, so the
    /// inherited ObjectDelM_ behaviour is all this class provides; it exists so the type has a
    /// sealed class implementing its Del_ interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ControllerStatusDataDelM_ : global::Ice.ObjectDelM_, ControllerStatusDataDel_
    {
    }

    /// <summary>
    /// Same empty shape as ControllerStatusDataDelM_. Adding an operation to this Slice type would
    /// need a marshaling method here just like those in ServerServantDelM_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EphemerideInfoDataDelM_ : global::Ice.ObjectDelM_, EphemerideInfoDataDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataDelM_ : global::Ice.ObjectDelM_, ServerInfoDataDel_
    {
    }

    /// <summary>
    /// The V2 to V5 server-info types are separate Slice types, each with its own Del_ interface.
    /// So each needs its own delegate class, even though all of them are empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV2DelM_ : global::Ice.ObjectDelM_, ServerInfoDataV2Del_
    {
    }

    /// <summary>
    /// Empty marshaled delegate for the V3 server-info type; nothing here depends on the V2 or V4
    /// classes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV3DelM_ : global::Ice.ObjectDelM_, ServerInfoDataV3Del_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV4DelM_ : global::Ice.ObjectDelM_, ServerInfoDataV4Del_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV5DelM_ : global::Ice.ObjectDelM_, ServerInfoDataV5Del_
    {
    }

    /// <summary>
    /// Result and request types like this one travel as class instances in the operations below,
    /// read through a ParamPatcher or written with writeObject. They declare no operations, so
    /// their delegates stay empty.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataResultDelM_ : global::Ice.ObjectDelM_, ServerInfoDataResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EphemerideInfoResultDelM_ : global::Ice.ObjectDelM_, EphemerideInfoResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ControllerStatusResultDelM_ : global::Ice.ObjectDelM_, ControllerStatusResultDel_
    {
    }

    /// <summary>
    /// JournalFiltersRequest is the parameter type of both ClearJournal and GetJournal. Its own
    /// delegate still has nothing to do, because the instance is only ever passed as data.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class JournalFiltersRequestDelM_ : global::Ice.ObjectDelM_, JournalFiltersRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class JournalItemDelM_ : global::Ice.ObjectDelM_, JournalItemDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetJournalResultDelM_ : global::Ice.ObjectDelM_, GetJournalResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetEphemeridesRequestDelM_ : global::Ice.ObjectDelM_, GetEphemeridesRequestDel_
    {
    }

    /// <summary>
    /// GetEphemeridesResult is returned by GetEphemerides below; its delegate is empty for the same
    /// reason as the other result types.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetEphemeridesResultDelM_ : global::Ice.ObjectDelM_, GetEphemeridesResultDel_
    {
    }

    /// <summary>
    /// The three server-event types also get empty delegates; no operation in this namespace writes
    /// or reads them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class MediaCouplerStateChangedServerEventDelM_ : global::Ice.ObjectDelM_, MediaCouplerStateChangedServerEventDel_
    {
    }

    /// <summary>
    /// Empty marshaled delegate for the server-info-changed event type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataChangedServerEventDelM_ : global::Ice.ObjectDelM_, ServerInfoDataChangedServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EphemerideChangedServerEventDelM_ : global::Ice.ObjectDelM_, EphemerideChangedServerEventDel_
    {
    }

    /// <summary>
    /// Marshaled delegate for the server servant. Each method follows the same sequence: get an
    /// Outgoing for the operation name with OperationMode.Normal and the caller's context, write
    /// the parameter if there is one, invoke, and check the reply status. It then reads a single
    /// class-typed result inside an encapsulation and reclaims the Outgoing. handler__ is inherited
    /// from ObjectDelM_ and is used here without any check.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerServantDelM_ : global::Ice.ObjectDelM_, ServerServantDel_
    {
        /// <summary>
        /// Sends a JournalFiltersRequest instance and returns the server's ResultContainer. The
        /// context dictionary goes to getOutgoing, so its entries accompany this one request only.
        /// OperationMode.Normal marks the operation as not idempotent.
        /// </summary>
        public ResultContainer ClearJournal(JournalFiltersRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("ClearJournal", global::Ice.OperationMode.Normal, context__);
            try
            {
                // Marshaling has its own try so that a LocalException while writing is passed to
                // outgoing__.abort. Only the failure is reported; a partly written request is not
                // left to reach invoke.
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    // The request is a class instance, so it is written as a reference.
                    // writePendingObjects then emits the instances referenced so far; the receiver
                    // needs them to resolve that reference, so this must happen before invoke
                    // sends the message.
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(global::Ice.LocalException ex)
                {
                    outgoing__.abort(ex);
                }
                // invoke sends the request and waits for the reply. A false result means the reply
                // holds a user exception instead of a return value.
                bool ok__ = outgoing__.invoke();
                try
                {
                    // ClearJournal declares no user exceptions, so any user exception the server
                    // raised is outside the contract. It is rethrown as UnknownUserException,
                    // carrying the exception's Slice name and the original as inner exception.
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    // The return value sits inside an encapsulation. startReadEncaps must come
                    // before the reads and endReadEncaps after readPendingObjects, in exactly this
                    // order.
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ResultContainer ret__;
                    // A class-typed result is read by reference. readObject only registers the
                    // ParamPatcher, and the instance is filled in when readPendingObjects resolves
                    // the pending instances. The string is the Slice type id the patcher expects.
                    IceInternal.ParamPatcher<ResultContainer> ret___PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        // If the server sent an instance of an unrelated class, the cast throws
                        // InvalidCastException. That case is turned into an unexpected-object
                        // error through throwUOE, naming the expected type and the received type
                        // id.
                        ret__ = (ResultContainer)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        // Assigning null keeps C# definite assignment satisfied for ret__, because
                        // the language cannot tell whether throwUOE returns.
                        ret__ = null;
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    // Local exceptions raised after invoke, while checking the status or
                    // unmarshaling, are wrapped in LocalExceptionWrapper with false as its second
                    // argument. By this point the request has already been sent.
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                // This runs on every exit path, including exceptions from abort, invoke or
                // unmarshaling, so the Outgoing always goes back to the handler. It must come
                // after all reads, because istr belongs to this Outgoing.
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Same flow as ClearJournal, except for how the request parameter is written. Returns the
        /// server's ResultContainer.
        /// </summary>
        public ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("ConnectMediaCoupler", global::Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    // ConnectMediaCouplerRequest is written in place by its own write__ method
                    // rather than as a class reference. So no writePendingObjects follows, and it
                    // is the only parameter in this class written this way.
                    request.write__(os__);
                }
                catch(global::Ice.LocalException ex)
                {
                    // A LocalException from write__ is reported to the Outgoing exactly as in the
                    // class-instance case.
                    outgoing__.abort(ex);
                }
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            // As in ClearJournal, user exceptions are outside this operation's
                            // contract and surface only as UnknownUserException.
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ResultContainer ret__;
                    // The reply is a ResultContainer instance, resolved through the same patcher
                    // steps as ClearJournal.
                    IceInternal.ParamPatcher<ResultContainer> ret___PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (ResultContainer)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        // Reached only when the decoded instance is not a ResultContainer. The
                        // received type id is read from the instance that was actually delivered.
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Takes no parameters, so there is no marshaling try block. The Outgoing is invoked
        /// straight after it is obtained, and the method returns the ControllerStatusResult
        /// instance from the reply.
        /// </summary>
        public ControllerStatusResult GetControllerStatus(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetControllerStatus", global::Ice.OperationMode.Normal, context__);
            try
            {
                // With nothing written, the only things sent with the request beyond the operation
                // name and mode are the context entries.
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ControllerStatusResult ret__;
                    // The type id here must match the ControllerStatusResult class the server
                    // sends; any other class reaches throwUOE below.
                    IceInternal.ParamPatcher<ControllerStatusResult> ret___PP = new IceInternal.ParamPatcher<ControllerStatusResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (ControllerStatusResult)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        // Example: if the server answered with a ResultContainer, the cast to
                        // ControllerStatusResult fails. throwUOE then receives the
                        // ControllerStatusResult type as expected and the ResultContainer id as
                        // received.
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Parameterless like GetControllerStatus; only the operation name and the result type
        /// differ. A mismatched result class is caught by the same cast check.
        /// </summary>
        public EphemerideInfoResult GetEphemerideInfo(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetEphemerideInfo", global::Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    // The reply stream is read only after the user-exception check has passed, so
                    // at this point it holds a normal return value.
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    EphemerideInfoResult ret__;
                    IceInternal.ParamPatcher<EphemerideInfoResult> ret___PP = new IceInternal.ParamPatcher<EphemerideInfoResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (EphemerideInfoResult)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Writes GetEphemeridesRequest as a class instance, the same way ClearJournal writes its
        /// request, and returns a GetEphemeridesResult instance.
        /// </summary>
        public GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetEphemerides", global::Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(global::Ice.LocalException ex)
                {
                    // A marshaling failure ends here, before invoke, and the finally block still
                    // reclaims the Outgoing.
                    outgoing__.abort(ex);
                }
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            // An error raised by the server shows up to the caller as
                            // UnknownUserException, never as its original type.
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    GetEphemeridesResult ret__;
                    // Example: if the reply holds a ResultContainer, readPendingObjects still
                    // resolves it. The cast then fails and throwUOE reports the
                    // GetEphemeridesResult id as expected.
                    IceInternal.ParamPatcher<GetEphemeridesResult> ret___PP = new IceInternal.ParamPatcher<GetEphemeridesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (GetEphemeridesResult)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Uses the same JournalFiltersRequest type as ClearJournal and writes it the same way, but
        /// expects a GetJournalResult instance back.
        /// </summary>
        public GetJournalResult GetJournal(JournalFiltersRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetJournal", global::Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(global::Ice.LocalException ex)
                {
                    outgoing__.abort(ex);
                }
                // Reaching invoke means both writeObject and writePendingObjects completed without
                // a LocalException.
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    // The reply is read exactly as in the other operations: open the
                    // encapsulation, register the patcher, resolve pending instances, close.
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    GetJournalResult ret__;
                    IceInternal.ParamPatcher<GetJournalResult> ret___PP = new IceInternal.ParamPatcher<GetJournalResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetJournalResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (GetJournalResult)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        // Same unexpected-object path as the other operations, with
                        // GetJournalResult as the expected type.
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Parameterless; returns the ServerInfoDataResult instance from the reply, read through
        /// the same patcher steps.
        /// </summary>
        public ServerInfoDataResult GetServerInfoData(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetServerInfoData", global::Ice.OperationMode.Normal, context__);
            try
            {
                // A false result means the server replied with a user exception; true means the
                // reply holds the return value.
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    // From here on, any LocalException is wrapped with false as the flag, as in
                    // the other operations.
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ServerInfoDataResult ret__;
                    IceInternal.ParamPatcher<ServerInfoDataResult> ret___PP = new IceInternal.ParamPatcher<ServerInfoDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (ServerInfoDataResult)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Parameterless like GetServerInfoData, and returns a ResultContainer like ClearJournal
        /// and ConnectMediaCoupler. Its mode is also Normal, not idempotent.
        /// </summary>
        public ResultContainer RestartServer(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("RestartServer", global::Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            // Only a user exception in the reply gets here; local failures during
                            // invoke propagate from invoke itself.
                            outgoing__.throwUserException();
                        }
                        catch(global::Ice.UserException ex)
                        {
                            throw new global::Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ResultContainer ret__;
                    IceInternal.ParamPatcher<ResultContainer> ret___PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    // endReadEncaps comes after readPendingObjects, so all instances are resolved
                    // before the encapsulation is closed.
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (ResultContainer)ret___PP.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        global::IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
                    }
                    return ret__;
                }
                catch(global::Ice.LocalException ex)
                {
                    throw new global::IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                // As in every method here, the Outgoing is reclaimed even when the result cast or
                // unmarshaling throws.
                handler__.reclaimOutgoing(outgoing__);
            }
        }
    }

    /// <summary>
    /// Direct delegates for the same types, deriving ObjectDelD_ instead of ObjectDelM_. These
    /// types declare no operations, so the classes add nothing to the base.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ControllerStatusDataDelD_ : global::Ice.ObjectDelD_, ControllerStatusDataDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EphemerideInfoDataDelD_ : global::Ice.ObjectDelD_, EphemerideInfoDataDel_
    {
    }

    /// <summary>
    /// Empty direct delegate for the server-info type; it mirrors ServerInfoDataDelM_ above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataDelD_ : global::Ice.ObjectDelD_, ServerInfoDataDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV2DelD_ : global::Ice.ObjectDelD_, ServerInfoDataV2Del_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV3DelD_ : global::Ice.ObjectDelD_, ServerInfoDataV3Del_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV4DelD_ : global::Ice.ObjectDelD_, ServerInfoDataV4Del_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataV5DelD_ : global::Ice.ObjectDelD_, ServerInfoDataV5Del_
    {
    }

    /// <summary>
    /// The direct delegates for result types are empty, like their marshaled counterparts.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataResultDelD_ : global::Ice.ObjectDelD_, ServerInfoDataResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EphemerideInfoResultDelD_ : global::Ice.ObjectDelD_, EphemerideInfoResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ControllerStatusResultDelD_ : global::Ice.ObjectDelD_, ControllerStatusResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class JournalFiltersRequestDelD_ : global::Ice.ObjectDelD_, JournalFiltersRequestDel_
    {
    }

    /// <summary>
    /// Direct delegate for the journal item type; empty, with no operations to dispatch.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class JournalItemDelD_ : global::Ice.ObjectDelD_, JournalItemDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetJournalResultDelD_ : global::Ice.ObjectDelD_, GetJournalResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetEphemeridesRequestDelD_ : global::Ice.ObjectDelD_, GetEphemeridesRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetEphemeridesResultDelD_ : global::Ice.ObjectDelD_, GetEphemeridesResultDel_
    {
    }

    /// <summary>
    /// Event types get empty direct delegates as well; nothing here dispatches them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class MediaCouplerStateChangedServerEventDelD_ : global::Ice.ObjectDelD_, MediaCouplerStateChangedServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerInfoDataChangedServerEventDelD_ : global::Ice.ObjectDelD_, ServerInfoDataChangedServerEventDel_
    {
    }

    /// <summary>
    /// The last direct delegate. Like EphemerideChangedServerEventDelM_, it only exists to
    /// implement its Del_ interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EphemerideChangedServerEventDelD_ : global::Ice.ObjectDelD_, EphemerideChangedServerEventDel_
    {
    }
}
