/*
 * Provides typed Ice proxy helpers for seven interfaces in the ContractsV2 namespace. Each helper
 * turns an untyped Ice.ObjectPrx into the matching typed proxy and moves such proxies through Ice
 * streams. Every helper follows the same pattern. checkedCast asks the remote object, through
 * ice_isA, whether it implements the type id in ids__[0] before wrapping it, while uncheckedCast
 * wraps without asking. read and read__ rebuild a typed helper from a proxy read off a stream. A
 * wrapping helper is always created empty and pointed at its source proxy with copyFrom__ before
 * it is returned, and the two delegate factories give the base class the per-interface objects
 * that invocations go through.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for GetAllServantResult. It derives from Ice.ObjectPrxHelperBase for the
    /// invocation machinery and implements GetAllServantResultPrx, so its instances can be returned
    /// wherever that proxy type is expected.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetAllServantResultPrxHelper : Ice.ObjectPrxHelperBase, GetAllServantResultPrx
    {
        /// <summary>
        /// Narrows b to GetAllServantResultPrx, confirming the type with the remote object when a
        /// local type test is not enough. Example: a GetAllServantResultPrx passed in comes back as
        /// the same instance with no network call. A plain Ice.ObjectPrx whose target answers
        /// ice_isA with true comes back wrapped in a new helper, and one whose target answers false
        /// yields null.
        /// </summary>
        public static GetAllServantResultPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy short-circuits to null before any remote call is attempted.
            if(b == null)
            {
                return null;
            }
            // The as test is purely local: if b already implements the typed interface, it is
            // returned unchanged and ice_isA is never called.
            GetAllServantResultPrx d = b as GetAllServantResultPrx;
            // ice_isA is a remote invocation, so this line can block on the network; any exception
            // it raises is not caught here and reaches the caller.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                // The helper is built empty and then pointed at b's target by copyFrom__; it is
                // handed out only after that call.
                GetAllServantResultPrxHelper h = new GetAllServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            // d is still null here when the remote object reported that it does not implement the
            // interface.
            return d;
        }
        
        /// <summary>
        /// Same as the one-argument checkedCast, except that ctx is sent as the request context of
        /// the ice_isA call. When b is already typed, the method returns before ctx is used at all.
        /// </summary>
        public static GetAllServantResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetAllServantResultPrx d = b as GetAllServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetAllServantResultPrxHelper h = new GetAllServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Casts to facet f of b's target rather than to b itself. Unlike the unfaceted overloads
        /// there is no local as test, so the type check always goes to the remote object.
        /// </summary>
        public static GetAllServantResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // ice_facet yields a separate proxy for facet f of the same identity, and the cast
            // continues with that proxy.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // The helper is copied from bb, not b, so the returned proxy addresses the facet.
                if(bb.ice_isA(ice_staticId()))
                {
                    GetAllServantResultPrxHelper h = new GetAllServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Reached when the facet does not exist on the server, because FacetNotExistException
            // is swallowed above, or when the facet exists but does not implement the interface.
            // Both cases give null, while any other exception from ice_isA still propagates.
            return null;
        }
        
        /// <summary>
        /// Faceted checkedCast with a request context: ctx travels only with the ice_isA check, and
        /// null input and a missing facet are handled as in the overload above.
        /// </summary>
        public static GetAllServantResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetAllServantResultPrxHelper h = new GetAllServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Narrows b without contacting the server. The result may therefore point at an object
        /// that does not implement the interface, and such a mismatch only shows up later when the
        /// proxy is used.
        /// </summary>
        public static GetAllServantResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetAllServantResultPrx d = b as GetAllServantResultPrx;
            // Unlike checkedCast, the wrap happens for any non-null b that is not already typed,
            // with no remote check.
            if(d == null)
            {
                GetAllServantResultPrxHelper h = new GetAllServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Targets facet f of b with no remote check. A new helper is returned for every non-null
        /// b, even one that is already a GetAllServantResultPrx, and the facet's existence is not
        /// verified.
        /// </summary>
        public static GetAllServantResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetAllServantResultPrxHelper h = new GetAllServantResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// Type ids for this proxy type. Index 0 is the interface's own id: ice_staticId returns it
        /// and every checkedCast asks ice_isA about it, so reordering the array would change what
        /// the casts check for.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAllServantResult",
            "::Ice::Object"
        };
        
        /// <summary>
        /// Returns ids__[0], the id that checkedCast sends to the remote object.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Called by the base proxy class to obtain the delegate it uses for invocations on a
        /// remote object of this interface.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetAllServantResultDelM_();
        }
        
        /// <summary>
        /// Counterpart used by the base class for collocated dispatch, when the target servant is
        /// reachable in-process.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAllServantResultDelD_();
        }
        
        /// <summary>
        /// Writes the proxy into an internal BasicStream; v__ goes to writeProxy as is, with no
        /// cast or null check here.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, GetAllServantResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// Reads a proxy back from an internal stream and rewraps it as a typed helper. No ice_isA
        /// check is made, so the type is assumed as in uncheckedCast.
        /// </summary>
        public static GetAllServantResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // Only a non-null proxy from the stream is wrapped; otherwise the method returns null.
            if(proxy != null)
            {
                GetAllServantResultPrxHelper result = new GetAllServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        /// <summary>
        /// Same as write__, but for the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, GetAllServantResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Same as read__, over the public Ice.InputStream; the typed helper is built only when
        /// readProxy yields a non-null proxy.
        /// </summary>
        public static GetAllServantResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetAllServantResultPrxHelper result = new GetAllServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for GetServerServantResult, with the same cast, type id and stream
    /// members as GetAllServantResultPrxHelper; only the type id and the delegate types differ.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetServerServantResultPrxHelper : Ice.ObjectPrxHelperBase, GetServerServantResultPrx
    {
        /// <summary>
        /// Returns b itself when it already implements GetServerServantResultPrx. Otherwise a
        /// remote ice_isA check against ids__[0] decides between a new wrapping helper and null.
        /// </summary>
        public static GetServerServantResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServerServantResultPrx d = b as GetServerServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetServerServantResultPrxHelper h = new GetServerServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// ctx is attached only to the remote ice_isA request, and an already typed b returns
        /// before the request is made.
        /// </summary>
        public static GetServerServantResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetServerServantResultPrx d = b as GetServerServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetServerServantResultPrxHelper h = new GetServerServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Facet cast: it builds a proxy for facet f and always checks that proxy remotely. A
        /// missing facet becomes null through the catch below rather than an exception.
        /// </summary>
        public static GetServerServantResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetServerServantResultPrxHelper h = new GetServerServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServerServantResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // The check runs against bb, the facet proxy, with ctx as its request context.
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetServerServantResultPrxHelper h = new GetServerServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// No network traffic: any non-null b that is not already typed is wrapped as it is.
        /// </summary>
        public static GetServerServantResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServerServantResultPrx d = b as GetServerServantResultPrx;
            if(d == null)
            {
                GetServerServantResultPrxHelper h = new GetServerServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Yields a fresh helper for facet f of any non-null b, without checking that the facet
        /// exists or has this type.
        /// </summary>
        public static GetServerServantResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetServerServantResultPrxHelper h = new GetServerServantResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// The first entry must stay this interface's own type id, because ice_staticId reads
        /// ids__[0].
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServerServantResult",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Supplies the base class with the remote-invocation delegate for this interface.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServerServantResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServerServantResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetServerServantResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// A null proxy read from the stream maps to null; any other proxy is wrapped without a
        /// remote type check.
        /// </summary>
        public static GetServerServantResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetServerServantResultPrxHelper result = new GetServerServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetServerServantResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public-stream version of read__, with the same null handling.
        /// </summary>
        public static GetServerServantResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetServerServantResultPrxHelper result = new GetServerServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for GetResourceTransferServantResult, laid out like the helpers above.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetResourceTransferServantResultPrxHelper : Ice.ObjectPrxHelperBase, GetResourceTransferServantResultPrx
    {
        /// <summary>
        /// Example: a proxy obtained earlier from uncheckedCast for this type is returned as the
        /// same object. A base Ice.ObjectPrx costs one ice_isA round trip before the result, a
        /// helper or null, is known.
        /// </summary>
        public static GetResourceTransferServantResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetResourceTransferServantResultPrx d = b as GetResourceTransferServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetResourceTransferServantResultPrxHelper h = new GetResourceTransferServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Context-carrying variant of the cast above: ctx is sent only with the remote type check.
        /// </summary>
        public static GetResourceTransferServantResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetResourceTransferServantResultPrx d = b as GetResourceTransferServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetResourceTransferServantResultPrxHelper h = new GetResourceTransferServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetResourceTransferServantResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // Only the ice_isA call sits inside the try; the facet proxy is created before it, so
            // anything ice_facet throws is not caught.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetResourceTransferServantResultPrxHelper h = new GetResourceTransferServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Null covers both a missing facet and a facet of another type; callers cannot tell
            // these two apart from the return value.
            return null;
        }
        
        public static GetResourceTransferServantResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetResourceTransferServantResultPrxHelper h = new GetResourceTransferServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Compared with checkedCast, a wrong target type is not detected here.
        /// </summary>
        public static GetResourceTransferServantResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetResourceTransferServantResultPrx d = b as GetResourceTransferServantResultPrx;
            if(d == null)
            {
                GetResourceTransferServantResultPrxHelper h = new GetResourceTransferServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Faceted unchecked cast: always a new helper for non-null b, built from the facet proxy
        /// bb.
        /// </summary>
        public static GetResourceTransferServantResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetResourceTransferServantResultPrxHelper h = new GetResourceTransferServantResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// Own type id first, base object id second; checkedCast and ice_staticId only ever use the
        /// first.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceTransferServantResult",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Remote-invocation delegate for GetResourceTransferServantResult, created when the base
        /// class asks for one.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetResourceTransferServantResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// Reading gives a typed helper for any non-null proxy, with no remote confirmation of its
        /// type.
        /// </summary>
        public static GetResourceTransferServantResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetResourceTransferServantResultPrxHelper result = new GetResourceTransferServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetResourceTransferServantResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Same behaviour as read__ for the public InputStream.
        /// </summary>
        public static GetResourceTransferServantResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetResourceTransferServantResultPrxHelper result = new GetResourceTransferServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for GetDataAccessServantResult, laid out like the helpers above.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetDataAccessServantResultPrxHelper : Ice.ObjectPrxHelperBase, GetDataAccessServantResultPrx
    {
        /// <summary>
        /// Local type test first, remote ice_isA second; null is returned both for null input and
        /// for a target that denies the type.
        /// </summary>
        public static GetDataAccessServantResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetDataAccessServantResultPrx d = b as GetDataAccessServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetDataAccessServantResultPrxHelper h = new GetDataAccessServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Variant that sends ctx with ice_isA; the local as shortcut still avoids the remote call
        /// when b is already typed.
        /// </summary>
        public static GetDataAccessServantResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetDataAccessServantResultPrx d = b as GetDataAccessServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetDataAccessServantResultPrxHelper h = new GetDataAccessServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetDataAccessServantResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // Remote type check on the facet proxy; a true answer wraps bb, and a false one
                // falls through to return null.
                if(bb.ice_isA(ice_staticId()))
                {
                    GetDataAccessServantResultPrxHelper h = new GetDataAccessServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetDataAccessServantResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetDataAccessServantResultPrxHelper h = new GetDataAccessServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Wraps without asking the server; an already typed b is returned unchanged rather than
        /// copied.
        /// </summary>
        public static GetDataAccessServantResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetDataAccessServantResultPrx d = b as GetDataAccessServantResultPrx;
            if(d == null)
            {
                GetDataAccessServantResultPrxHelper h = new GetDataAccessServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Skips both the facet existence check and the type check, so the returned helper is only
        /// as valid as f and b.
        /// </summary>
        public static GetDataAccessServantResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetDataAccessServantResultPrxHelper h = new GetDataAccessServantResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// Index 0 holds the GetDataAccessServantResult id that the casts send to ice_isA.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDataAccessServantResult",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Delegate used when calls on this proxy go to a remote object.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetDataAccessServantResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetDataAccessServantResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// Wraps a non-null proxy from the stream in a new helper; no ice_isA check is made.
        /// </summary>
        public static GetDataAccessServantResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetDataAccessServantResultPrxHelper result = new GetDataAccessServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetDataAccessServantResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Same as read__, over Ice.InputStream.
        /// </summary>
        public static GetDataAccessServantResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetDataAccessServantResultPrxHelper result = new GetDataAccessServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for GetAutomationServantResult, laid out like the helpers above.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetAutomationServantResultPrxHelper : Ice.ObjectPrxHelperBase, GetAutomationServantResultPrx
    {
        public static GetAutomationServantResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetAutomationServantResultPrx d = b as GetAutomationServantResultPrx;
            // The remote ice_isA call is made only when the local as test fails, so already typed
            // proxies cost no round trip.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetAutomationServantResultPrxHelper h = new GetAutomationServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetAutomationServantResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetAutomationServantResultPrx d = b as GetAutomationServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetAutomationServantResultPrxHelper h = new GetAutomationServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Faceted checked cast: the result is null if facet f is missing or does not implement
        /// GetAutomationServantResult.
        /// </summary>
        public static GetAutomationServantResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetAutomationServantResultPrxHelper h = new GetAutomationServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Same as the faceted cast above, with ctx passed as the request context of ice_isA.
        /// </summary>
        public static GetAutomationServantResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetAutomationServantResultPrxHelper h = new GetAutomationServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetAutomationServantResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // Local test only: a typed b is returned as is, and anything else non-null is wrapped.
            GetAutomationServantResultPrx d = b as GetAutomationServantResultPrx;
            if(d == null)
            {
                GetAutomationServantResultPrxHelper h = new GetAutomationServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Returns a helper for facet f without contacting the server.
        /// </summary>
        public static GetAutomationServantResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetAutomationServantResultPrxHelper h = new GetAutomationServantResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationServantResult",
            "::Ice::Object"
        };
        
        /// <summary>
        /// Returns ids__[0], the GetAutomationServantResult type id.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Delegate for remote invocations on this interface, handed to the base class on request.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetAutomationServantResultDelM_();
        }
        
        /// <summary>
        /// Delegate for collocated dispatch on this interface.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetAutomationServantResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetAutomationServantResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetAutomationServantResultPrxHelper result = new GetAutomationServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetAutomationServantResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Rebuilds a typed proxy from an InputStream; a null proxy stays null.
        /// </summary>
        public static GetAutomationServantResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetAutomationServantResultPrxHelper result = new GetAutomationServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for GetDeviceServantResult, laid out like the helpers above.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetDeviceServantResultPrxHelper : Ice.ObjectPrxHelperBase, GetDeviceServantResultPrx
    {
        /// <summary>
        /// Example: when b is a base proxy to an object that implements GetDeviceServantResult,
        /// ice_isA answers true and a new helper copied from b is returned; when b is already
        /// typed, b itself is returned.
        /// </summary>
        public static GetDeviceServantResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetDeviceServantResultPrx d = b as GetDeviceServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetDeviceServantResultPrxHelper h = new GetDeviceServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// As above, but ctx goes with the remote type check.
        /// </summary>
        public static GetDeviceServantResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetDeviceServantResultPrx d = b as GetDeviceServantResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetDeviceServantResultPrxHelper h = new GetDeviceServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetDeviceServantResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is created outside the try; only ice_isA's missing-facet exception
            // is turned into null.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetDeviceServantResultPrxHelper h = new GetDeviceServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetDeviceServantResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetDeviceServantResultPrxHelper h = new GetDeviceServantResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Unchecked cast: no remote check, and a mismatched target type surfaces only when the
        /// proxy is used.
        /// </summary>
        public static GetDeviceServantResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetDeviceServantResultPrx d = b as GetDeviceServantResultPrx;
            if(d == null)
            {
                GetDeviceServantResultPrxHelper h = new GetDeviceServantResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// A helper is created for facet f of any non-null b, with no check that the facet exists.
        /// </summary>
        public static GetDeviceServantResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetDeviceServantResultPrxHelper h = new GetDeviceServantResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// The first entry is the GetDeviceServantResult type id used by ice_staticId and the
        /// checked casts.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDeviceServantResult",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResultDelM_();
        }
        
        /// <summary>
        /// Collocated-dispatch delegate for this interface, requested by the base class.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResultDelD_();
        }
        
        /// <summary>
        /// Writes v__ as an ordinary proxy; the typed wrapper adds nothing to what is written.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, GetDeviceServantResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetDeviceServantResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetDeviceServantResultPrxHelper result = new GetDeviceServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetDeviceServantResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public-stream reader: non-null proxies are wrapped, and null is returned as null.
        /// </summary>
        public static GetDeviceServantResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetDeviceServantResultPrxHelper result = new GetDeviceServantResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    
    /// <summary>
    /// Typed proxy helper for SessionData, laid out like the helpers above.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionDataPrxHelper : Ice.ObjectPrxHelperBase, SessionDataPrx
    {
        /// <summary>
        /// Returns b when it is already a SessionDataPrx. Otherwise ice_isA decides: true gives a
        /// new helper copied from b, and false gives null.
        /// </summary>
        public static SessionDataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SessionDataPrx d = b as SessionDataPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                SessionDataPrxHelper h = new SessionDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Sends ctx with the ice_isA request; the null and already typed shortcuts run before it.
        /// </summary>
        public static SessionDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SessionDataPrx d = b as SessionDataPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                SessionDataPrxHelper h = new SessionDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Faceted checked cast for SessionData; a missing facet and a wrong type both give null.
        /// </summary>
        public static SessionDataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SessionDataPrxHelper h = new SessionDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Same as above, with ctx as the request context of the remote check.
        /// </summary>
        public static SessionDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    SessionDataPrxHelper h = new SessionDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        /// <summary>
        /// Wraps without a remote check; an already typed b is returned as the same instance.
        /// </summary>
        public static SessionDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SessionDataPrx d = b as SessionDataPrx;
            if(d == null)
            {
                SessionDataPrxHelper h = new SessionDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// No remote call: a new helper for facet f of b is returned for every non-null b.
        /// </summary>
        public static SessionDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SessionDataPrxHelper h = new SessionDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// ids__[0] is the SessionData type id and must stay first for ice_staticId and the checked
        /// casts.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Remote-invocation delegate for SessionData, supplied when the base class asks for one.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SessionDataDelM_();
        }
        
        /// <summary>
        /// Collocated-dispatch delegate for SessionData.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionDataDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, SessionDataPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// Reads a proxy from an internal stream; non-null results are wrapped without a type
        /// check.
        /// </summary>
        public static SessionDataPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SessionDataPrxHelper result = new SessionDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, SessionDataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Same as read__, for Ice.InputStream; a null proxy gives null.
        /// </summary>
        public static SessionDataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SessionDataPrxHelper result = new SessionDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
