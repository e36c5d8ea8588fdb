/*
 * Implements the server-side skeleton for the SessionCallback interface under Ice. dispatch__
 * routes each incoming request by operation name to a static per-operation handler. The handler
 * unmarshals the arguments from the request stream and calls the abstract ServerEventRaised, which
 * a concrete subclass implements. Type identity queries are answered from the ordinally sorted
 * ids__ table. The read__/write__ overrides add an empty slice for this type before handing off to
 * Ice.ObjectImpl.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    #pragma warning disable 1591

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public abstract class SessionCallbackDisp_ : Ice.ObjectImpl, SessionCallback
    {
        /// <summary>
        /// Implemented by the concrete servant, which receives the fully unmarshaled event list
        /// together with the request context.
        /// </summary>
        public abstract void ServerEventRaised(System.Collections.Generic.List<ServerEvent> events, Ice.Current current__);
        /// <summary>
        /// Convenience overload for in-process callers; it supplies Ice's default context so no
        /// Ice.Current is needed.
        /// </summary>
        public void ServerEventRaised(System.Collections.Generic.List<ServerEvent> events)
        {
            ServerEventRaised(events, Ice.ObjectImpl.defaultCurrent);
        }
        
        public override bool ice_isA(string s)
        {
            // BinarySearch works here only because ids__ is kept in ordinal order; an id not in
            // the table gives a negative index and so false.
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
    
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
    
        public override string[] ice_ids()
        {
            return ids__;
        }
    
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }
    
        public override string ice_id()
        {
            return ids__[0];
        }
    
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }
    
        public static new string ice_staticId()
        {
            return ids__[0];
        }
    
        public static Ice.DispatchStatus ServerEventRaised___(SessionCallback obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Rejects the call when the request's mode is not Normal, before any argument bytes
            // are consumed.
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream is__ = inS__.istr();
            is__.startReadEncaps();
            System.Collections.Generic.List<ServerEvent> events;
            {
                // Reads the element count and validates it against the stream, passing 4 as the
                // minimum size of one element.
                int size = is__.readAndCheckSeqSize(4);
                events = new System.Collections.Generic.List<ServerEvent>(size);
                for(int i = 0; i < size; i++)
                {
                    // Events arrive as object references, so each slot is filled through a patcher
                    // bound to index i instead of being assigned directly.
                    IceInternal.ListPatcher<ServerEvent> patcher = new IceInternal.ListPatcher<ServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", events, i);
                    is__.readObject(patcher);
                }
            }
            // Resolves every object instance still pending in the encapsulation; the list is
            // complete only after this call, which has to come before the encapsulation is closed.
            is__.readPendingObjects();
            is__.endReadEncaps();
            obj__.ServerEventRaised(events, current__);
            return Ice.DispatchStatus.DispatchOK;
        }
        private static string[] all__ =
        {
            "ServerEventRaised",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };
    
        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            // all__ is in ordinal order, so the index found here equals the case number below. For
            // example, "ServerEventRaised" is at 0 because uppercase 'S' sorts before lowercase
            // 'i', and "ice_ids" is at 2, between "ice_id" and "ice_isA".
            int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            // An operation name missing from all__ gives a negative index.
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }
    
            switch(pos)
            {
                case 0:
                {
                    return ServerEventRaised___((SessionCallback)this, inS__, current__);
                }
                case 1:
                {
                    return ice_id___((Ice.Object)this, inS__, current__);
                }
                case 2:
                {
                    return ice_ids___((Ice.Object)this, inS__, current__);
                }
                case 3:
                {
                    return ice_isA___((Ice.Object)this, inS__, current__);
                }
                case 4:
                {
                    return ice_ping___((Ice.Object)this, inS__, current__);
                }
            }
            
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }
    
        public override void write__(IceInternal.BasicStream os__)
        {
            // Writes this type's id and an empty slice, since the interface carries no data
            // members, then lets the base write its own part.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }
    
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // rid__ says whether the type id is still unread; the base is always called with true
            // so that it reads its own id.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        protected SessionCallbackDisp_()
        {
        }
    
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionCallback",
            "::Ice::Object"
        };
    }
    #pragma warning restore 1591
}
