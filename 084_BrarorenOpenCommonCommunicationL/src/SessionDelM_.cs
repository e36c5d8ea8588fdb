namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using _System = global::System;
    using _Microsoft = global::Microsoft;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SessionDelM_ : Ice.ObjectDelM_, SessionDel_
    {
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer CloseSession(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("CloseSession", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer ret__;
                    IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer> ret___PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)ret___PP.value;
                    }
                    catch(_System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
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
                handler__.reclaimOutgoing(og__);
            }
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetPendingEventsResult GetPendingEvents(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetPendingEvents", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Braroren.Open.Common.CommunicationLayer.ContractsV2.GetPendingEventsResult ret__;
                    IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetPendingEventsResult> ret___PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetPendingEventsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetPendingEventsResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetPendingEventsResult)ret___PP.value;
                    }
                    catch(_System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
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
                handler__.reclaimOutgoing(og__);
            }
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxiesResult GetServantProxies(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxiesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetServantProxies", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxiesResult ret__;
                    IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxiesResult> ret___PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxiesResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxiesResult)ret___PP.value;
                    }
                    catch(_System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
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
                handler__.reclaimOutgoing(og__);
            }
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxyResult GetServantProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxyRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetServantProxy", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxyResult ret__;
                    IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxyResult> ret___PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxyResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxyResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantProxyResult)ret___PP.value;
                    }
                    catch(_System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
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
                handler__.reclaimOutgoing(og__);
            }
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionDataResult GetSessionData(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetSessionData", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionDataResult ret__;
                    IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionDataResult> ret___PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionDataResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionDataResult)ret___PP.value;
                    }
                    catch(_System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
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
                handler__.reclaimOutgoing(og__);
            }
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.PingResult Ping(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("Ping", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Braroren.Open.Common.CommunicationLayer.ContractsV2.PingResult ret__;
                    IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.PingResult> ret___PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.PingResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::PingResult");
                    is__.readObject(ret___PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.PingResult)ret___PP.value;
                    }
                    catch(_System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(ret___PP.type(), ret___PP.value.ice_id());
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
                handler__.reclaimOutgoing(og__);
            }
        }
    }
}
