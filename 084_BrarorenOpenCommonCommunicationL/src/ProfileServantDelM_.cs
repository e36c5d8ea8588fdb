/*
 * Sends the profile servant's five operations to a remote object by marshaling them through Ice.
 * Each method takes an Outgoing request from handler__, writes its request object as a class
 * instance plus any pending objects, and invokes. It then reads the reply encapsulation into a
 * ParamPatcher typed with the expected Slice type id. A false invoke result turns a user exception
 * into UnknownUserException, a reply of the wrong class triggers throwUOE, and local errors while
 * reading are wrapped in LocalExceptionWrapper. The Outgoing is handed back to handler__ in
 * finally, whatever happened.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileServantDelM_ : Ice.ObjectDelM_, ProfileServantDel_
    {
        /// <summary>
        /// Remote GetProfileItems: one request object goes out, one GetProfileItemsResult comes
        /// back, and context__ travels with the request.
        /// </summary>
        public GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest, Dictionary<string, string> context__)
        {
            // handler__ comes from the Ice.ObjectDelM_ base; the Outgoing it supplies carries the
            // operation name, Normal mode and context, and must be reclaimed in the finally below.
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetProfileItems", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    // The request is a Slice class, so writeObject writes a reference and
                    // writePendingObjects then writes the instances themselves; without the second
                    // call the receiver could not resolve that reference.
                    os__.writeObject(profileItemsRequest);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex)
                {
                    // Local exceptions raised while marshaling are handed to outgoing__.abort
                    // rather than escaping directly.
                    outgoing__.abort(ex);
                }
                // invoke sends the request and waits for the reply; false means the reply carries
                // a user exception rather than a result.
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            // throwUserException rethrows the user exception decoded from the
                            // reply.
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex)
                        {
                            // No user exception is expected for this operation, so any that
                            // arrives is reported as UnknownUserException, carrying its Slice name
                            // and the original as inner exception.
                            throw new Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    // The result is read inside the reply encapsulation; startReadEncaps and
                    // endReadEncaps must bracket every read of this reply.
                    is__.startReadEncaps();
                    GetProfileItemsResult ret__;
                    // The ParamPatcher receives the object once references are resolved; the Slice
                    // type id names the class the reply is expected to hold.
                    IceInternal.ParamPatcher<GetProfileItemsResult> GetProfileItems_ret__ = new IceInternal.ParamPatcher<GetProfileItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsResult");
                    is__.readObject(GetProfileItems_ret__);
                    // readPendingObjects reads the instances behind the references read so far and
                    // patches them in, so the patcher's value is final only after this call.
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        // A reply holding a class not derived from GetProfileItemsResult fails
                        // this cast.
                        ret__ = (GetProfileItemsResult)GetProfileItems_ret__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        // ret__ must be definitely assigned before the return, so it is set to
                        // null; throwUOE then reports the expected type against the ice_id
                        // actually received.
                        ret__ = null;
                        IceInternal.Ex.throwUOE(GetProfileItems_ret__.type(), GetProfileItems_ret__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex)
                {
                    // Local exceptions from reading the reply are wrapped with false as the second
                    // argument, unlike the marshaling path above, which goes through abort.
                    throw new IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                // Reclaiming in finally returns the Outgoing to handler__ alike on success, user
                // exception and local failure.
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// SendAction mirrors GetProfileItems step for step; only the operation name, request class
        /// and expected result class differ.
        /// </summary>
        public SendActionResult SendAction(SendProfileActionRequest profileActionRequest, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("SendAction", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(profileActionRequest);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex)
                {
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
                        catch(Ice.UserException ex)
                        {
                            throw new Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    SendActionResult ret__;
                    // Expected Slice type id for this reply; it names the same class as the cast
                    // below.
                    IceInternal.ParamPatcher<SendActionResult> SendAction_ret__ = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
                    is__.readObject(SendAction_ret__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (SendActionResult)SendAction_ret__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(SendAction_ret__.type(), SendAction_ret__.value.ice_id());
                    }
                    // Returns the SendActionResult read from the reply; a null reference in the
                    // reply passes the cast and comes back as null.
                    return ret__;
                }
                catch(Ice.LocalException ex)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// SendActions sends the batch request object through the same marshal, invoke and
        /// unmarshal sequence.
        /// </summary>
        public SendActionsResult SendActions(SendProfileActionsRequest profileActionsRequest, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("SendActions", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(profileActionsRequest);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex)
                {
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
                        catch(Ice.UserException ex)
                        {
                            throw new Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    SendActionsResult ret__;
                    IceInternal.ParamPatcher<SendActionsResult> SendActions_ret__ = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
                    is__.readObject(SendActions_ret__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (SendActionsResult)SendActions_ret__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(SendActions_ret__.type(), SendActions_ret__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// UpdateProfileItem expects a ResultContainer in reply, read through a patcher with the
        /// ResultContainer type id.
        /// </summary>
        public ResultContainer UpdateProfileItem(UpdateProfileItemRequest profileRequest, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("UpdateProfileItem", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(profileRequest);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex)
                {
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
                        catch(Ice.UserException ex)
                        {
                            throw new Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ResultContainer ret__;
                    IceInternal.ParamPatcher<ResultContainer> UpdateProfileItem_ret__ = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                    is__.readObject(UpdateProfileItem_ret__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (ResultContainer)UpdateProfileItem_ret__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(UpdateProfileItem_ret__.type(), UpdateProfileItem_ret__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// UpdateProfileItems uses the same ResultContainer reply type as the single-item update;
        /// only the request class and operation name differ.
        /// </summary>
        public ResultContainer UpdateProfileItems(UpdateProfileItemsRequest profilesRequest, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("UpdateProfileItems", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(profilesRequest);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex)
                {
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
                        catch(Ice.UserException ex)
                        {
                            throw new Ice.UnknownUserException(ex.ice_name(), ex);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    ResultContainer ret__;
                    IceInternal.ParamPatcher<ResultContainer> UpdateProfileItems_ret__ = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                    is__.readObject(UpdateProfileItems_ret__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (ResultContainer)UpdateProfileItems_ret__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(UpdateProfileItems_ret__.type(), UpdateProfileItems_ret__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex, false);
                }
            }
            finally
            {
                // As in each method here, the Outgoing goes back to handler__ whether the call
                // succeeded or threw.
                handler__.reclaimOutgoing(outgoing__);
            }
        }
    }

}
