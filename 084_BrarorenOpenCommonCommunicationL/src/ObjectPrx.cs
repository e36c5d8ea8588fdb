/*
 * Server-side servant bases for the Session and SessionServantV2 interfaces. A concrete servant
 * derives from one of these classes and implements the abstract operations; each operation also
 * has an overload that supplies Ice.ObjectImpl.defaultCurrent. An incoming request enters
 * dispatch__, which binary-searches the operation name in a sorted table and jumps by index to a
 * static helper. That helper checks the call mode, reads any class-typed request, calls the
 * servant and writes the returned object to the reply. Sorted type-id tables back ice_isA, ice_ids
 * and ice_id, and the read__/write__ overrides marshal the servant as an Ice class with an empty
 * slice.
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
    /// Servant base for Session. Implementations supply the six abstract operations, while
    /// dispatch, type ids and marshaling are complete here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public abstract class SessionDisp_ : Ice.ObjectImpl, Session
    {
        #region Slice operations
        /// <summary>
        /// Implementation point for Ping. When called through dispatch__, current__ carries the
        /// incoming request's identity, operation name and context.
        /// </summary>
        public abstract PingResult Ping(global::Ice.Current current__);

        /// <summary>
        /// For callers holding the servant object directly. It passes Ice.ObjectImpl.defaultCurrent
        /// in place of a real request's Current.
        /// </summary>
        public PingResult Ping()
        {
            return Ping(Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Receives the request already unmarshaled by GetServantProxy___.
        /// </summary>
        public abstract GetServantProxyResult GetServantProxy(GetServantProxyRequest request, global::Ice.Current current__);

        public GetServantProxyResult GetServantProxy(GetServantProxyRequest request)
        {
            return GetServantProxy(request, Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Receives the request already unmarshaled by GetServantProxies___.
        /// </summary>
        public abstract GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, global::Ice.Current current__);

        public GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request)
        {
            return GetServantProxies(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract GetSessionDataResult GetSessionData(global::Ice.Current current__);

        public GetSessionDataResult GetSessionData()
        {
            return GetSessionData(Ice.ObjectImpl.defaultCurrent);
        }

        public abstract GetPendingEventsResult GetPendingEvents(global::Ice.Current current__);

        public GetPendingEventsResult GetPendingEvents()
        {
            return GetPendingEvents(Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Returns a ResultContainer, whereas SessionServantV2.CloseSession returns nothing.
        /// </summary>
        public abstract ResultContainer CloseSession(global::Ice.Current current__);

        public ResultContainer CloseSession()
        {
            return CloseSession(Ice.ObjectImpl.defaultCurrent);
        }

        #endregion

        #region Slice type-related members
        /// <summary>
        /// Must stay in ordinal order because ice_isA uses Array.BinarySearch with an ordinal
        /// comparer. '::Braroren…' sorts before '::Ice::Object' because 'B' &lt; 'I', which places
        /// this type's own id at index 0. The new modifier hides the same-named static of the base
        /// class.
        /// </summary>
        public static new readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Session",
            "::Ice::Object"
        };

        /// <summary>
        /// A non-negative search result means s is listed. For example, '::Ice::Object' is found at
        /// index 1, giving true. The comparison is case-sensitive, so an id that differs only in
        /// case, or is simply absent, gives a negative index and false.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same lookup as above; current__ plays no part in it.
        /// </summary>
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Hands out the static ids__ table itself, which is the array ice_isA searches, so callers
        /// must treat it as read-only.
        /// </summary>
        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 holds this type's own id, given the sort order of ids__.
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        /// <summary>
        /// Also supplies the type id that write__ puts in front of this class's slice.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion

        #region Operation dispatch
        /// <summary>
        /// checkMode__ compares the declared Normal mode with the mode the request arrived with.
        /// Ping has no in-parameters, so the empty encapsulation is skipped rather than decoded.
        /// </summary>
        public static Ice.DispatchStatus Ping___(Session obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            // Skipping still consumes the encapsulation, which keeps the input stream positioned
            // consistently even though there are no parameters.
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            PingResult ret__ = obj__.Ping(current__);
            // writeObject only records the class instance. writePendingObjects then writes all
            // recorded instances, and the reply carries the result object only once that second
            // call has run.
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Reads a class-typed request. The patcher, tagged with the request's type id, is filled
        /// in when readPendingObjects decodes the instance, so request__.value cannot be used
        /// before that call.
        /// </summary>
        public static Ice.DispatchStatus GetServantProxy___(Session obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            // startReadEncaps and endReadEncaps bracket the parameter encapsulation, and the
            // pending-object read has to happen between them.
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<GetServantProxyRequest> request__ = 
                new IceInternal.ParamPatcher<GetServantProxyRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxyRequest");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            // The cast turns the patched object back into the declared request type before the
            // servant sees it.
            GetServantProxyResult ret__ = obj__.GetServantProxy((GetServantProxyRequest)request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same read, call and write sequence as GetServantProxy___, using the
        /// GetServantProxiesRequest type id for the patcher.
        /// </summary>
        public static Ice.DispatchStatus GetServantProxies___(Session obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<GetServantProxiesRequest> request__ = 
                new IceInternal.ParamPatcher<GetServantProxiesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxiesRequest");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetServantProxiesResult ret__ = obj__.GetServantProxies((GetServantProxiesRequest)request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// No in-parameters: the empty encapsulation is skipped, then the servant's
        /// GetSessionDataResult is written and flushed with writePendingObjects.
        /// </summary>
        public static Ice.DispatchStatus GetSessionData___(Session obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetSessionDataResult ret__ = obj__.GetSessionData(current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same parameterless pattern, this time for the pending-events result.
        /// </summary>
        public static Ice.DispatchStatus GetPendingEvents___(Session obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetPendingEventsResult ret__ = obj__.GetPendingEvents(current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// CloseSession also takes no parameters. Its ResultContainer is written as a class
        /// instance in the same way as the other results.
        /// </summary>
        public static Ice.DispatchStatus CloseSession___(Session obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            ResultContainer ret__ = obj__.CloseSession(current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Operation names in ordinal order, as BinarySearch requires; dispatch__'s case numbers
        /// match these indices. Uppercase names precede the lowercase ice_ names, and
        /// 'GetServantProxies' precedes 'GetServantProxy' because 'i' &lt; 'y'. Adding a name means
        /// inserting it in order and renumbering every later case.
        /// </summary>
        private static string[] all__ = new string[]
        {
            "CloseSession",
            "GetPendingEvents",
            "GetServantProxies",
            "GetServantProxy",
            "GetSessionData",
            "Ping",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        /// <summary>
        /// Maps a name to its helper by table index. For example, 'GetSessionData' gives 4 and runs
        /// GetSessionData___, while 'getSessionData' differs in case, gives a negative index and is
        /// refused.
        /// </summary>
        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = _System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                // An unknown name is reported with the request's identity, facet and operation so
                // the caller can tell which target lacked it.
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    return CloseSession___(this, inS__, current__);
                }
                case 1:
                {
                    return GetPendingEvents___(this, inS__, current__);
                }
                case 2:
                {
                    return GetServantProxies___(this, inS__, current__);
                }
                case 3:
                {
                    return GetServantProxy___(this, inS__, current__);
                }
                case 4:
                {
                    return GetSessionData___(this, inS__, current__);
                }
                case 5:
                {
                    return Ping___(this, inS__, current__);
                }
                // Indices 6 to 9 are the built-in Ice operations, which are served by inherited
                // helpers.
                case 6:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 7:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 8:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 9:
                {
                    return ice_ping___(this, inS__, current__);
                }
            }

            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }
        #endregion

        #region Marshaling support
        /// <summary>
        /// Writes this class's type id followed by an empty slice, since the interface declares no
        /// data members. The base part is written afterwards.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ is false when the caller has already consumed this slice's type id. The base part
        /// is always read with true.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, written through the public Ice.OutputStream
        /// API.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of the BasicStream read__, working through the public Ice.InputStream API.
        /// </summary>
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
        #endregion
    }

    /// <summary>
    /// Servant base for SessionServantV2, which also answers to the older SessionServant type id.
    /// Only the three V2-only operations have helpers here. The five operations shared with the
    /// older contract are decoded by static helpers of Contracts.SessionServantDisp_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public abstract class SessionServantV2Disp_ : Ice.ObjectImpl, SessionServantV2
    {
        #region Slice operations
        public abstract GetServantVersionsResult GetServantVersions(global::Ice.Current current__);

        public GetServantVersionsResult GetServantVersions()
        {
            return GetServantVersions(Ice.ObjectImpl.defaultCurrent);
        }

        public abstract CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request, global::Ice.Current current__);

        public CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request)
        {
            return CreateSessionProxy(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract GetSessionsDataResult GetSessionsData(global::Ice.Current current__);

        public GetSessionsDataResult GetSessionsData()
        {
            return GetSessionsData(Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Returns nothing, unlike Session.CloseSession, which returns a ResultContainer.
        /// </summary>
        public abstract void CloseSession(global::Ice.Current current__);

        public void CloseSession()
        {
            CloseSession(Ice.ObjectImpl.defaultCurrent);
        }

        public abstract Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, global::Ice.Current current__);

        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request)
        {
            return CreateSession(request, Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Returns the older contract's SessionResult, not the PingResult that Session.Ping
        /// returns.
        /// </summary>
        public abstract Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult Ping(global::Ice.Current current__);

        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult Ping()
        {
            return Ping(Ice.ObjectImpl.defaultCurrent);
        }

        public abstract Braroren.Open.Common.CommunicationLayer.Contracts.Result SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, global::Ice.Current current__);

        public Braroren.Open.Common.CommunicationLayer.Contracts.Result SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request)
        {
            return SetSubscriptionConfiguration(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract Braroren.Open.Common.CommunicationLayer.Contracts.Result SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, global::Ice.Current current__);

        public Braroren.Open.Common.CommunicationLayer.Contracts.Result SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request)
        {
            return SubscribeToEvents(request, Ice.ObjectImpl.defaultCurrent);
        }

        #endregion

        #region Slice type-related members
        /// <summary>
        /// Ordinal order places '…::Contracts::SessionServant' before
        /// '…::ContractsV2::SessionServantV2', because ':' (0x3A) sorts below 'V' (0x56) right
        /// after 'Contracts'. This type's own id therefore sits at index 1, and '::Ice::Object'
        /// comes last.
        /// </summary>
        public static new readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServant",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionServantV2",
            "::Ice::Object"
        };

        /// <summary>
        /// Because the older contract's id is listed, this servant also answers true for it.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Returns index 1 rather than 0, since the older contract's id sorts first.
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        /// <summary>
        /// Used by write__ as the type id of this class's slice.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        #endregion

        #region Operation dispatch
        /// <summary>
        /// Parameterless V2 operation: the empty encapsulation is skipped, then the servant's
        /// GetServantVersionsResult is written as a class instance.
        /// </summary>
        public static Ice.DispatchStatus GetServantVersions___(SessionServantV2 obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetServantVersionsResult ret__ = obj__.GetServantVersions(current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same request-patching sequence as the Session helpers, using the SessionProxyRequest
        /// type id. request__.value is valid only after readPendingObjects.
        /// </summary>
        public static Ice.DispatchStatus CreateSessionProxy___(SessionServantV2 obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<SessionProxyRequest> request__ = 
                new IceInternal.ParamPatcher<SessionProxyRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionProxyRequest");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            CreateSessionProxyResult ret__ = obj__.CreateSessionProxy((SessionProxyRequest)request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Parameterless V2 operation that writes the servant's GetSessionsDataResult.
        /// </summary>
        public static Ice.DispatchStatus GetSessionsData___(SessionServantV2 obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetSessionsDataResult ret__ = obj__.GetSessionsData(current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Twelve names in ordinal order. 'CreateSession' precedes 'CreateSessionProxy' because it
        /// is a prefix of it, 'GetServantVersions' precedes 'GetSessionsData' because 'r' &lt; 's',
        /// and 'SetSubscriptionConfiguration' precedes 'SubscribeToEvents' because 'e' &lt; 'u'.
        /// </summary>
        private static string[] all__ = new string[]
        {
            "CloseSession",
            "CreateSession",
            "CreateSessionProxy",
            "GetServantVersions",
            "GetSessionsData",
            "Ping",
            "SetSubscriptionConfiguration",
            "SubscribeToEvents",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        /// <summary>
        /// Cases 0, 1, 5, 6 and 7 pass this servant to the older contract's static helpers, which
        /// unmarshal and run the shared operations. Cases 2 to 4 use the V2 helpers above, and
        /// cases 8 to 11 the built-in ones.
        /// </summary>
        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = _System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    // Decoding for CloseSession is done by the older contract's helper, which
                    // calls the servant's CloseSession.
                    return Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDisp_.CloseSession___(this, inS__, current__);
                }
                case 1:
                {
                    return Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDisp_.CreateSession___(this, inS__, current__);
                }
                case 2:
                {
                    return CreateSessionProxy___(this, inS__, current__);
                }
                case 3:
                {
                    return GetServantVersions___(this, inS__, current__);
                }
                case 4:
                {
                    return GetSessionsData___(this, inS__, current__);
                }
                case 5:
                {
                    return Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDisp_.Ping___(this, inS__, current__);
                }
                case 6:
                {
                    return Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDisp_.SetSubscriptionConfiguration___(this, inS__, current__);
                }
                case 7:
                {
                    return Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDisp_.SubscribeToEvents___(this, inS__, current__);
                }
                case 8:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 9:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 10:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 11:
                {
                    return ice_ping___(this, inS__, current__);
                }
            }

            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }
        #endregion

        #region Marshaling support
        /// <summary>
        /// Same layout as SessionDisp_: this type id, an empty slice, then the base part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ tells whether this slice's type id must still be read. The base part is then
        /// always read with true.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout through the public Ice.OutputStream API.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of the BasicStream read__, working through Ice.InputStream.
        /// </summary>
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
        #endregion
    }
}
