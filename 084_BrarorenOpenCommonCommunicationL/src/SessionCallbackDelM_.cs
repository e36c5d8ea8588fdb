namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using Ice;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SessionCallbackDelM_ : Ice.ObjectDelM_, SessionCallbackDel_, Ice.ObjectDel_
    {
        public void ServerEventRaised(List<ServerEvent> events, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("ServerEventRaised", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    if(events == null)
                    {
                        os__.writeSize(0);
                    }
                    else
                    {
                        os__.writeSize(events.Count);
                        for(int index = 0; index < events.Count; index++)
                        {
                            os__.writeObject(events[index]);
                        }
                    }
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    outgoing__.abort(ex__);
                }
                bool ok__ = outgoing__.invoke();
                if(!outgoing__.istr().isEmpty())
                {
                    try
                    {
                        if(!ok__)
                        {
                            try
                            {
                                outgoing__.throwUserException();
                            }
                            catch(Ice.UserException ex__)
                            {
                                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                            }
                        }
                        outgoing__.istr().skipEmptyEncaps();
                    }
                    catch(Ice.LocalException ex__)
                    {
                        throw new IceInternal.LocalExceptionWrapper(ex__, false);
                    }
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }
    }
}
