/*
 * Turns untyped Ice proxies into typed proxies for five interfaces, and moves those proxies and
 * lists of EphemerideInfoData through Ice streams. Each PrxHelper class narrows an Ice.ObjectPrx
 * in one of two ways: it reuses the proxy when it already implements the typed interface, or it
 * asks the remote object through ice_isA and then copies the base proxy's state into a new helper
 * with copyFrom__. The read methods rebuild a typed helper from a proxy read off a stream. The
 * ids__ table supplies the type id that the checks send and that ice_staticId returns.
 * EphemerideInfoDataListHelper writes a count followed by each element, and reads the elements
 * back through patchers.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System = global::System;
    using System.Collections.Generic;
    using Ice = global::Ice;
    using IceInternal = global::IceInternal;

    /// <summary>
    /// Typed proxy for the GetEphemeridesRequest interface. It declares no fields, so all of its
    /// state comes from the proxy that copyFrom__ copies in.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetEphemeridesRequestPrxHelper : Ice.ObjectPrxHelperBase, GetEphemeridesRequestPrx
    {
        #region Synchronous operations

        /// <summary>
        /// When b already implements the typed interface, b itself is returned and no request is
        /// sent. Otherwise ice_isA asks the target object whether it supports this type's id, and
        /// on success a new helper is built from b. Null input gives null, and a negative answer
        /// also gives null. Example: a plain Ice.ObjectPrx for an object of this type costs one
        /// ice_isA call and returns a fresh helper.
        /// </summary>
        public static new GetEphemeridesRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            // ReferenceEquals tests for null without going through any equality operator the proxy
            // type might define.
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            GetEphemeridesRequestPrx r = b as GetEphemeridesRequestPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                GetEphemeridesRequestPrxHelper h = new GetEphemeridesRequestPrxHelper();
                // copyFrom__ fills the empty helper with b's state, so the result targets the same
                // object as b.
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Works like the one-argument form, except that ctx is sent only with the ice_isA request
        /// and is not passed to the new helper.
        /// </summary>
        public static new GetEphemeridesRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            GetEphemeridesRequestPrx r = b as GetEphemeridesRequestPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetEphemeridesRequestPrxHelper h = new GetEphemeridesRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Switches to facet f first and then always checks through ice_isA. The as shortcut is
        /// skipped because it would test the original proxy, not the facet. The helper is built
        /// from the faceted proxy bb, not from b.
        /// </summary>
        public static new GetEphemeridesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // If the target object has no facet named f, FacetNotExistException is caught and the
            // method falls through to return null, the same result as a failed type check. Other
            // exceptions from ice_isA are not caught here.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetEphemeridesRequestPrxHelper h = new GetEphemeridesRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Facet cast that also sends ctx with the ice_isA request. A missing facet and a negative
        /// answer both yield null.
        /// </summary>
        public static new GetEphemeridesRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetEphemeridesRequestPrxHelper h = new GetEphemeridesRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Narrows without contacting the target. An object that already implements the typed
        /// interface is returned unchanged. Anything else is wrapped in a new helper, and nothing
        /// confirms that the target supports this type.
        /// </summary>
        public static new GetEphemeridesRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            GetEphemeridesRequestPrx r = b as GetEphemeridesRequestPrx;
            if(r == null)
            {
                GetEphemeridesRequestPrxHelper h = new GetEphemeridesRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Unlike the one-argument form, this never returns b itself: a new helper is always built
        /// from the proxy for facet f, with no type check.
        /// </summary>
        public static new GetEphemeridesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetEphemeridesRequestPrxHelper h = new GetEphemeridesRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes the proxy through the internal BasicStream. A null v__ is handed to writeProxy
        /// without a check.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, GetEphemeridesRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads an untyped proxy and wraps it in this helper, so the caller gets the typed
        /// interface without a remote check. A null proxy read from the stream comes back as null.
        /// </summary>
        public static GetEphemeridesRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetEphemeridesRequestPrxHelper result = new GetEphemeridesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Counterpart of write__ for the public Ice.OutputStream API. The read method below pairs
        /// with it the same way read__ pairs with write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, GetEphemeridesRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetEphemeridesRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetEphemeridesRequestPrxHelper result = new GetEphemeridesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Returns the first ids__ entry, which is this interface's own type id and the value that
        /// checkedCast sends in ice_isA.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// The base proxy class calls these two overrides to get delegate objects specific to this
        /// interface rather than generic Ice.Object ones.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetEphemeridesRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetEphemeridesRequestDelD_();
        }

        /// <summary>
        /// Type ids this interface answers to, in sorted order. Index 0 holds its own id because it
        /// sorts ahead of the Ice.Object id.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesRequest",
            "::Ice::Object"
        };

        #endregion
    }

    /// <summary>
    /// Marshals List&lt;EphemerideInfoData&gt; as a size followed by one object per element, in
    /// list order.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EphemerideInfoDataListHelper
    {
        /// <summary>
        /// A null list is written as size 0, so it cannot be told apart from an empty list: reading
        /// either back yields an empty list, never null. Example: a list of 3 writes size 3 and
        /// then makes three writeObject calls.
        /// </summary>
        public static void write(IceInternal.BasicStream os__, List<EphemerideInfoData> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    // Elements are passed to writeObject one by one without a null check, so a
                    // null entry goes to the stream as it is.
                    os__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<EphemerideInfoData> read(IceInternal.BasicStream is__)
        {
            List<EphemerideInfoData> v__;
            // readAndCheckSeqSize reads the element count and checks it against the data left in
            // the stream, taking 4 bytes as the smallest size of one element. A corrupt count
            // therefore fails before the list is allocated.
            int szx__ = is__.readAndCheckSeqSize(4);
            // The list starts with capacity szx__ but no elements; the patchers put each decoded
            // instance into its slot.
            v__ = new List<EphemerideInfoData>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // An instance may be filled in only after readObject returns. The ListPatcher
                // therefore carries the list and the index ix__, and stores the instance at that
                // position when it arrives. The id string names the expected type. The list is
                // complete only once the stream has read its pending instances.
                IceInternal.ListPatcher<EphemerideInfoData> pt__ = new IceInternal.ListPatcher<EphemerideInfoData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData", v__, ix__);
                is__.readObject(pt__);
            }
            return v__;
        }

        /// <summary>
        /// Same layout and null handling as the BasicStream write above, through the public
        /// Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, List<EphemerideInfoData> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    outS__.writeObject(v__[ix__]);
                }
            }
        }

        /// <summary>
        /// Mirrors the BasicStream read, with the same patching rule: elements may still be missing
        /// until the stream has read its pending instances.
        /// </summary>
        public static List<EphemerideInfoData> read(Ice.InputStream inS__)
        {
            List<EphemerideInfoData> v__;
            int szx__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<EphemerideInfoData>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<EphemerideInfoData> pt__ = new IceInternal.ListPatcher<EphemerideInfoData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData", v__, ix__);
                inS__.readObject(pt__);
            }
            return v__;
        }
    }

    /// <summary>
    /// Typed proxy for GetEphemeridesResult, with the same cast, marshaling and type-id logic as
    /// GetEphemeridesRequestPrxHelper.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetEphemeridesResultPrxHelper : Ice.ObjectPrxHelperBase, GetEphemeridesResultPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Tries the as shortcut first, then sends one ice_isA request with the
        /// GetEphemeridesResult id. Null input or a negative answer returns null.
        /// </summary>
        public static new GetEphemeridesResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            GetEphemeridesResultPrx r = b as GetEphemeridesResultPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                GetEphemeridesResultPrxHelper h = new GetEphemeridesResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// ctx goes only with the ice_isA request; the returned helper is copied from b alone.
        /// </summary>
        public static new GetEphemeridesResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            GetEphemeridesResultPrx r = b as GetEphemeridesResultPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetEphemeridesResultPrxHelper h = new GetEphemeridesResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Always queries facet f remotely. The caught FacetNotExistException turns a missing facet
        /// into a null result.
        /// </summary>
        public static new GetEphemeridesResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetEphemeridesResultPrxHelper h = new GetEphemeridesResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Same facet check as above, with ctx attached to the ice_isA request.
        /// </summary>
        public static new GetEphemeridesResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetEphemeridesResultPrxHelper h = new GetEphemeridesResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// No remote check is made, so the returned proxy may target an object that is not a
        /// GetEphemeridesResult.
        /// </summary>
        public static new GetEphemeridesResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            GetEphemeridesResultPrx r = b as GetEphemeridesResultPrx;
            if(r == null)
            {
                GetEphemeridesResultPrxHelper h = new GetEphemeridesResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Always returns a new helper for facet f, even if that facet does not exist on the
        /// target.
        /// </summary>
        public static new GetEphemeridesResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetEphemeridesResultPrxHelper h = new GetEphemeridesResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, GetEphemeridesResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy on the stream stays null; otherwise a new typed helper wraps it.
        /// </summary>
        public static GetEphemeridesResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetEphemeridesResultPrxHelper result = new GetEphemeridesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, GetEphemeridesResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Same wrapping as read__, through the public Ice.InputStream API.
        /// </summary>
        public static GetEphemeridesResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetEphemeridesResultPrxHelper result = new GetEphemeridesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Index 0 is this type's own id, because the Ice.Object id sorts after it.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Returns delegates tied to GetEphemeridesResult so that calls through this proxy use
        /// them.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetEphemeridesResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetEphemeridesResultDelD_();
        }

        /// <summary>
        /// Own id first, then the Ice.Object base id.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesResult",
            "::Ice::Object"
        };

        #endregion
    }

    /// <summary>
    /// Typed proxy for MediaCouplerStateChangedServerEvent. Its ids__ table has three entries and
    /// adds the ServerEvent id, but the casts still check only this type's own id.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MediaCouplerStateChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, MediaCouplerStateChangedServerEventPrx
    {
        #region Synchronous operations

        /// <summary>
        /// When b is not already this typed interface, ice_isA asks for the
        /// MediaCouplerStateChangedServerEvent id, not the ServerEvent one. A proxy to an object of
        /// another ServerEvent type therefore fails the check and yields null.
        /// </summary>
        public static new MediaCouplerStateChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MediaCouplerStateChangedServerEventPrx r = b as MediaCouplerStateChangedServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                MediaCouplerStateChangedServerEventPrxHelper h = new MediaCouplerStateChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Context-carrying variant; ctx is attached only to the ice_isA request.
        /// </summary>
        public static new MediaCouplerStateChangedServerEventPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MediaCouplerStateChangedServerEventPrx r = b as MediaCouplerStateChangedServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                MediaCouplerStateChangedServerEventPrxHelper h = new MediaCouplerStateChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Checks facet f through ice_isA, and returns null when the facet is missing or does not
        /// support this type.
        /// </summary>
        public static new MediaCouplerStateChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    MediaCouplerStateChangedServerEventPrxHelper h = new MediaCouplerStateChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Same as the facet check above, with ctx sent along with ice_isA.
        /// </summary>
        public static new MediaCouplerStateChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    MediaCouplerStateChangedServerEventPrxHelper h = new MediaCouplerStateChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Wraps b in a new helper without asking the target, unless b already implements the typed
        /// interface.
        /// </summary>
        public static new MediaCouplerStateChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MediaCouplerStateChangedServerEventPrx r = b as MediaCouplerStateChangedServerEventPrx;
            if(r == null)
            {
                MediaCouplerStateChangedServerEventPrxHelper h = new MediaCouplerStateChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Builds a helper for facet f with no check and no reuse of b.
        /// </summary>
        public static new MediaCouplerStateChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            MediaCouplerStateChangedServerEventPrxHelper h = new MediaCouplerStateChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, MediaCouplerStateChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Rewraps a proxy read from the stream; null stays null.
        /// </summary>
        public static MediaCouplerStateChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                MediaCouplerStateChangedServerEventPrxHelper result = new MediaCouplerStateChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, MediaCouplerStateChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream counterpart of read__, with the same null rule.
        /// </summary>
        public static MediaCouplerStateChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                MediaCouplerStateChangedServerEventPrxHelper result = new MediaCouplerStateChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Returns ids__[0]. In the sorted table the MediaCouplerStateChanged id comes before the
        /// ServerEvent id, because M sorts before S.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate factories for this interface, called by the base proxy class.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new MediaCouplerStateChangedServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new MediaCouplerStateChangedServerEventDelD_();
        }

        /// <summary>
        /// Sorted type ids: this type's own id, the ServerEvent id, then Ice.Object.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MediaCouplerStateChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        #endregion
    }

    /// <summary>
    /// Typed proxy for ServerInfoDataChangedServerEvent. Unlike the other helpers, its own id is
    /// not the first entry of ids__.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, ServerInfoDataChangedServerEventPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Tries the as shortcut first, then sends ice_isA with the id from ice_staticId, which is
        /// ids__[1] for this type.
        /// </summary>
        public static new ServerInfoDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ServerInfoDataChangedServerEventPrx r = b as ServerInfoDataChangedServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                ServerInfoDataChangedServerEventPrxHelper h = new ServerInfoDataChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// ctx goes only with the ice_isA request.
        /// </summary>
        public static new ServerInfoDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ServerInfoDataChangedServerEventPrx r = b as ServerInfoDataChangedServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                ServerInfoDataChangedServerEventPrxHelper h = new ServerInfoDataChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// The facet check goes through ice_isA every time, and a missing facet ends in null.
        /// </summary>
        public static new ServerInfoDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ServerInfoDataChangedServerEventPrxHelper h = new ServerInfoDataChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Facet check with ctx attached to ice_isA; a failed check or a missing facet yields null.
        /// </summary>
        public static new ServerInfoDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    ServerInfoDataChangedServerEventPrxHelper h = new ServerInfoDataChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Makes no remote call, so a mismatched target is not detected here.
        /// </summary>
        public static new ServerInfoDataChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ServerInfoDataChangedServerEventPrx r = b as ServerInfoDataChangedServerEventPrx;
            if(r == null)
            {
                ServerInfoDataChangedServerEventPrxHelper h = new ServerInfoDataChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Always returns a new helper for facet f without checking it.
        /// </summary>
        public static new ServerInfoDataChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ServerInfoDataChangedServerEventPrxHelper h = new ServerInfoDataChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, ServerInfoDataChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Null proxy from the stream gives null; otherwise a new helper is built from it.
        /// </summary>
        public static ServerInfoDataChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ServerInfoDataChangedServerEventPrxHelper result = new ServerInfoDataChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ServerInfoDataChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Same as read__, for the public Ice.InputStream API.
        /// </summary>
        public static ServerInfoDataChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ServerInfoDataChangedServerEventPrxHelper result = new ServerInfoDataChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Returns ids__[1], not ids__[0]. The table is sorted, and the ServerEvent id sorts ahead
        /// of the ServerInfoDataChangedServerEvent id because ServerE comes before ServerI, so
        /// index 1 holds this type's own id. Reordering the table without changing this index would
        /// make the casts check for ServerEvent instead.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[1];
        }

        /// <summary>
        /// Delegate factories specific to ServerInfoDataChangedServerEvent.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ServerInfoDataChangedServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ServerInfoDataChangedServerEventDelD_();
        }

        /// <summary>
        /// Sorted order puts ServerEvent first; this table and the index used in ice_staticId must
        /// change together.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataChangedServerEvent",
            "::Ice::Object"
        };

        #endregion
    }

    /// <summary>
    /// Typed proxy for EphemerideChangedServerEvent, laid out like the
    /// MediaCouplerStateChangedServerEvent helper, with its own id at index 0.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EphemerideChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, EphemerideChangedServerEventPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Returns b directly if it is already typed; otherwise one ice_isA request decides between
        /// a new helper and null.
        /// </summary>
        public static new EphemerideChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            EphemerideChangedServerEventPrx r = b as EphemerideChangedServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                EphemerideChangedServerEventPrxHelper h = new EphemerideChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Adds ctx to the ice_isA request only.
        /// </summary>
        public static new EphemerideChangedServerEventPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            EphemerideChangedServerEventPrx r = b as EphemerideChangedServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                EphemerideChangedServerEventPrxHelper h = new EphemerideChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Queries facet f through ice_isA on every call; a missing facet is caught and gives null.
        /// </summary>
        public static new EphemerideChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    EphemerideChangedServerEventPrxHelper h = new EphemerideChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Facet check carrying ctx; the result is built from the faceted proxy bb.
        /// </summary>
        public static new EphemerideChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    EphemerideChangedServerEventPrxHelper h = new EphemerideChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Makes no remote call, so a target of another type is still wrapped.
        /// </summary>
        public static new EphemerideChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            EphemerideChangedServerEventPrx r = b as EphemerideChangedServerEventPrx;
            if(r == null)
            {
                EphemerideChangedServerEventPrxHelper h = new EphemerideChangedServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// New helper for facet f, built without any type check.
        /// </summary>
        public static new EphemerideChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            EphemerideChangedServerEventPrxHelper h = new EphemerideChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, EphemerideChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy read from the stream yields null; otherwise it is wrapped in a new typed
        /// helper.
        /// </summary>
        public static EphemerideChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                EphemerideChangedServerEventPrxHelper result = new EphemerideChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, EphemerideChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream read with the same null rule as read__.
        /// </summary>
        public static EphemerideChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                EphemerideChangedServerEventPrxHelper result = new EphemerideChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// The EphemerideChanged id sorts before the ServerEvent id, so index 0 is correct here.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate factories for EphemerideChangedServerEvent, called by the base proxy class.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new EphemerideChangedServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new EphemerideChangedServerEventDelD_();
        }

        /// <summary>
        /// Sorted ids: own id, then ServerEvent, then Ice.Object.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        #endregion
    }
}
