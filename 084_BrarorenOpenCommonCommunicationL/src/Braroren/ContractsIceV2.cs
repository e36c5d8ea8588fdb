#pragma warning disable 1591

#region User content

#endregion

namespace Braroren
{
    
    namespace Open
    {
        
        namespace Common
        {
            
            namespace CommunicationLayer
            {
                
                namespace ContractsV2
                {
                    
                    /// <summary>
                    /// Helper for GetSchedulationDefinitionsResultPrx. Because it derives from
                    /// Ice.ObjectPrxHelperBase, an instance becomes a working proxy once copyFrom__
                    /// has loaded another proxy's reference into it. ComVisible(false) keeps it out
                    /// of COM interop. Every member except the two delegate factories is static.
                    /// </summary>
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class GetSchedulationDefinitionsResultPrxHelper : Ice.ObjectPrxHelperBase, GetSchedulationDefinitionsResultPrx
                    {
                        /// <summary>
                        /// Returns b unchanged if it already implements the typed interface, which
                        /// avoids a network round trip. Otherwise it sends ice_isA with this type's
                        /// id and wraps b in a new helper only if the remote object confirms the
                        /// type. The result is null for a null b or a type mismatch, and
                        /// communication errors from ice_isA reach the caller.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b)
                        {
                            // A null input yields null without contacting anything.
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // The as-cast succeeds for proxies that are already typed, for example
                            // one returned earlier by this helper.
                            GetSchedulationDefinitionsResultPrx d = b as GetSchedulationDefinitionsResultPrx;
                            // Because of short-circuit evaluation, ice_isA is only sent when the
                            // local cast failed, so an already-typed proxy never costs a remote
                            // call.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                GetSchedulationDefinitionsResultPrxHelper h = new GetSchedulationDefinitionsResultPrxHelper();
                                // copyFrom__ copies b's reference into the new helper, so both
                                // proxies address the same object identity and endpoints.
                                h.copyFrom__(b);
                                d = h;
                            }
                            // d is either the reused b, the new helper, or null when the remote
                            // object denied the type.
                            return d;
                        }
                        
                        /// <summary>
                        /// Same logic as the single-argument overload. The only difference is that
                        /// ctx is passed as the request context of the ice_isA call, so the server
                        /// sees those key/value pairs while checking the type. The context is never
                        /// used when the local cast already succeeds.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetSchedulationDefinitionsResultPrx d = b as GetSchedulationDefinitionsResultPrx;
                            // The context travels only with this remote check, not with the proxy
                            // that is returned.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                GetSchedulationDefinitionsResultPrxHelper h = new GetSchedulationDefinitionsResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Unlike the overloads without a facet, this one never returns b itself,
                        /// even when b is already typed, because the facet changes which servant is
                        /// addressed. The type check is therefore always remote and runs against
                        /// the facet proxy.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // ice_facet returns a new proxy with the same identity but facet f,
                            // and leaves b untouched. The returned helper carries that facet.
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            // If the object exists but has no facet f, ice_isA throws
                            // FacetNotExistException. It is swallowed below so that the method
                            // returns null, as for a type mismatch, while any other Ice exception
                            // still propagates.
                            try
                            {
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    GetSchedulationDefinitionsResultPrxHelper h = new GetSchedulationDefinitionsResultPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            // Reached when the facet exists but is not of this type, or when the
                            // facet is missing.
                            return null;
                        }
                        
                        /// <summary>
                        /// Combines the facet retargeting and swallowed FacetNotExistException of
                        /// the facet overload with the request context of the ctx overload. ctx
                        /// only affects the single ice_isA call made against facet f.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                // The context is attached to the check against the facet proxy bb,
                                // not against b.
                                if(bb.ice_isA(ice_staticId(), ctx))
                                {
                                    GetSchedulationDefinitionsResultPrxHelper h = new GetSchedulationDefinitionsResultPrxHelper();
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
                        /// Performs no remote check, so it never blocks and never fails on a type
                        /// mismatch. Any non-null b is returned either as is, when already typed,
                        /// or rewrapped. A wrong type only becomes visible when an operation is
                        /// later invoked through the result.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetSchedulationDefinitionsResultPrx d = b as GetSchedulationDefinitionsResultPrx;
                            // Only untyped proxies are rewrapped; a typed b is returned as the
                            // same instance.
                            if(ReferenceEquals(d, null))
                            {
                                GetSchedulationDefinitionsResultPrxHelper h = new GetSchedulationDefinitionsResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Always creates a new helper, even when b is typed, because the facet
                        /// proxy differs from b. The server is not contacted, so a missing facet f
                        /// goes unnoticed until the first call.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            GetSchedulationDefinitionsResultPrxHelper h = new GetSchedulationDefinitionsResultPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        /// <summary>
                        /// Returns this interface's type id, taken from the first slot of ids__.
                        /// The checked casts send this string to ice_isA.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        /// <summary>
                        /// Factory the proxy base class calls to obtain the delegate for
                        /// invocations that are marshaled and sent over a connection.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new GetSchedulationDefinitionsResultDelM_();
                        }
                        
                        /// <summary>
                        /// Factory for the delegate used when the target servant is collocated and
                        /// called directly without marshaling.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new GetSchedulationDefinitionsResultDelD_();
                        }
                        
                        /// <summary>
                        /// Writes only the proxy reference (identity, facet and endpoints). The
                        /// receiving side restores the typed proxy with read__.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, GetSchedulationDefinitionsResultPrx v__)
                        {
                            os__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Decodes an untyped proxy and rewraps it without any ice_isA check, which
                        /// makes it the stream counterpart of uncheckedCast. The type is taken on
                        /// trust from whoever wrote the stream.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            // A null proxy on the wire is returned as null rather than being
                            // wrapped.
                            if(proxy != null)
                            {
                                GetSchedulationDefinitionsResultPrxHelper result = new GetSchedulationDefinitionsResultPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        /// <summary>
                        /// Public-stream counterpart of write__, for code that encodes through
                        /// Ice.OutputStream instead of the internal BasicStream.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, GetSchedulationDefinitionsResultPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Public-stream counterpart of read__ with the same null handling and the
                        /// same absence of a type check.
                        /// </summary>
                        public static GetSchedulationDefinitionsResultPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                GetSchedulationDefinitionsResultPrxHelper result = new GetSchedulationDefinitionsResultPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        /// <summary>
                        /// Type ids in order: index 0 is this interface's own id, which
                        /// ice_staticId relies on, and the last entry is ::Ice::Object. Reordering
                        /// the entries would make the checked casts ask about the wrong type. The
                        /// array is readonly, but its elements can still be written.
                        /// </summary>
                        public static readonly string[] ids__ = new string[]{
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsResult", 
                            "::Ice::Object"};
                    }
                }
            }
        }
    }
}
namespace Braroren
{
    
    namespace Open
    {
        
        namespace Common
        {
            
            namespace CommunicationLayer
            {
                
                namespace ContractsV2
                {
                    
                    /// <summary>
                    /// Helper for UpdateSchedulationDefinitionResultPrx, the single-definition
                    /// update result. It follows the same cast, facet and stream rules as the
                    /// helper for the get-definitions result, but checks against its own type id.
                    /// </summary>
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class UpdateSchedulationDefinitionResultPrxHelper : Ice.ObjectPrxHelperBase, UpdateSchedulationDefinitionResultPrx
                    {
                        /// <summary>
                        /// Reuses b when it is already typed, otherwise wraps it only after ice_isA
                        /// confirms this type id. A null input or a denied type gives null.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            UpdateSchedulationDefinitionResultPrx d = b as UpdateSchedulationDefinitionResultPrx;
                            // The remote check runs only after the local as-cast has failed.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                UpdateSchedulationDefinitionResultPrxHelper h = new UpdateSchedulationDefinitionResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// As above, with ctx sent as the request context of the one ice_isA call.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            UpdateSchedulationDefinitionResultPrx d = b as UpdateSchedulationDefinitionResultPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                UpdateSchedulationDefinitionResultPrxHelper h = new UpdateSchedulationDefinitionResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Always checks remotely against facet f and returns a new helper bound to
                        /// that facet. Returns null when the facet is missing or has another type.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // b stays unchanged; bb is a separate proxy naming facet f.
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            // FacetNotExistException is caught below and turned into a null
                            // result; other exceptions are not caught.
                            try
                            {
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    UpdateSchedulationDefinitionResultPrxHelper h = new UpdateSchedulationDefinitionResultPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            // Shared fall-through for a type mismatch and a missing facet.
                            return null;
                        }
                        
                        /// <summary>
                        /// Facet-based checked cast whose ice_isA request carries ctx as its
                        /// context.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    UpdateSchedulationDefinitionResultPrxHelper h = new UpdateSchedulationDefinitionResultPrxHelper();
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
                        /// Trusts the caller: no request is sent, and any non-null b comes back
                        /// typed.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            UpdateSchedulationDefinitionResultPrx d = b as UpdateSchedulationDefinitionResultPrx;
                            if(ReferenceEquals(d, null))
                            {
                                UpdateSchedulationDefinitionResultPrxHelper h = new UpdateSchedulationDefinitionResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Creates a facet proxy and wraps it without checking, so a missing facet
                        /// only shows up when an operation is invoked.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            UpdateSchedulationDefinitionResultPrxHelper h = new UpdateSchedulationDefinitionResultPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        /// <summary>
                        /// Type id read from ids__[0]; this is the string the checked casts ask the
                        /// server about.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        /// <summary>
                        /// Delegate for remote, marshaled invocations on this interface.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new UpdateSchedulationDefinitionResultDelM_();
                        }
                        
                        /// <summary>
                        /// Delegate for direct calls to a collocated servant.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new UpdateSchedulationDefinitionResultDelD_();
                        }
                        
                        /// <summary>
                        /// Encodes the proxy reference; read__ is its decoding partner.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, UpdateSchedulationDefinitionResultPrx v__)
                        {
                            os__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Turns a decoded proxy into this typed helper without contacting the
                        /// server. A null proxy gives null.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                UpdateSchedulationDefinitionResultPrxHelper result = new UpdateSchedulationDefinitionResultPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        /// <summary>
                        /// Same encoding as write__, for callers using Ice.OutputStream.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, UpdateSchedulationDefinitionResultPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Same decoding as read__, for callers using Ice.InputStream.
                        /// </summary>
                        public static UpdateSchedulationDefinitionResultPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                UpdateSchedulationDefinitionResultPrxHelper result = new UpdateSchedulationDefinitionResultPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        /// <summary>
                        /// The first entry must stay this interface's id, since ice_staticId reads
                        /// index 0. ::Ice::Object closes the list.
                        /// </summary>
                        public static readonly string[] ids__ = new string[]{
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionResult", 
                            "::Ice::Object"};
                    }
                }
            }
        }
    }
}
namespace Braroren
{
    
    namespace Open
    {
        
        namespace Common
        {
            
            namespace CommunicationLayer
            {
                
                namespace ContractsV2
                {
                    
                    /// <summary>
                    /// Helper for UpdateSchedulationDefinitionsResultPrx, the result of updating
                    /// several definitions. Its members behave exactly like those of the two
                    /// helpers above and differ only in the type id and the delegate classes they
                    /// create.
                    /// </summary>
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class UpdateSchedulationDefinitionsResultPrxHelper : Ice.ObjectPrxHelperBase, UpdateSchedulationDefinitionsResultPrx
                    {
                        /// <summary>
                        /// An already-typed b is returned directly. Otherwise a confirmed ice_isA
                        /// leads to a new helper sharing b's reference, and a denial leads to null.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            UpdateSchedulationDefinitionsResultPrx d = b as UpdateSchedulationDefinitionsResultPrx;
                            // Order matters: testing d first avoids a network call for proxies
                            // that are already typed.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                UpdateSchedulationDefinitionsResultPrxHelper h = new UpdateSchedulationDefinitionsResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// ctx travels only with the ice_isA request made when the local cast
                        /// fails.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            UpdateSchedulationDefinitionsResultPrx d = b as UpdateSchedulationDefinitionsResultPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                UpdateSchedulationDefinitionsResultPrxHelper h = new UpdateSchedulationDefinitionsResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Addresses facet f and always confirms its type remotely. A facet that
                        /// does not exist yields null instead of an exception.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // The facet proxy is built before the try block, so only the ice_isA
                            // call is covered by the catch.
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    UpdateSchedulationDefinitionsResultPrxHelper h = new UpdateSchedulationDefinitionsResultPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            // null here means either that facet f is absent or that it implements
                            // a different type.
                            return null;
                        }
                        
                        /// <summary>
                        /// Facet-based checked cast that passes ctx with the type check.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    UpdateSchedulationDefinitionsResultPrxHelper h = new UpdateSchedulationDefinitionsResultPrxHelper();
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
                        /// Rewraps b without verification. The only shortcut is returning b itself
                        /// when it is already typed.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            UpdateSchedulationDefinitionsResultPrx d = b as UpdateSchedulationDefinitionsResultPrx;
                            if(ReferenceEquals(d, null))
                            {
                                UpdateSchedulationDefinitionsResultPrxHelper h = new UpdateSchedulationDefinitionsResultPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Unchecked facet cast. It always allocates a new helper and never
                        /// contacts the server.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            UpdateSchedulationDefinitionsResultPrxHelper h = new UpdateSchedulationDefinitionsResultPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        /// <summary>
                        /// The type id in the first slot of ids__, sent by every checked cast.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        /// <summary>
                        /// Supplies the marshaling delegate for remote calls.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new UpdateSchedulationDefinitionsResultDelM_();
                        }
                        
                        /// <summary>
                        /// Supplies the direct delegate for collocated calls.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new UpdateSchedulationDefinitionsResultDelD_();
                        }
                        
                        /// <summary>
                        /// Writes the reference of v__ so that read__ or read can rebuild it on the
                        /// other side.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, UpdateSchedulationDefinitionsResultPrx v__)
                        {
                            os__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Rebuilds a typed proxy from the stream as an unchecked cast would. A
                        /// null proxy stays null.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                UpdateSchedulationDefinitionsResultPrxHelper result = new UpdateSchedulationDefinitionsResultPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        /// <summary>
                        /// Public output-stream variant of write__.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, UpdateSchedulationDefinitionsResultPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Public input-stream variant of read__, also returning null for a null
                        /// proxy.
                        /// </summary>
                        public static UpdateSchedulationDefinitionsResultPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                UpdateSchedulationDefinitionsResultPrxHelper result = new UpdateSchedulationDefinitionsResultPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        /// <summary>
                        /// This interface's id followed by ::Ice::Object. ice_staticId depends on
                        /// the own id staying first.
                        /// </summary>
                        public static readonly string[] ids__ = new string[]{
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsResult", 
                            "::Ice::Object"};
                    }
                }
            }
        }
    }
}
namespace Braroren
{
    
    namespace Open
    {
        
        namespace Common
        {
            
            namespace CommunicationLayer
            {
                
                namespace ContractsV2
                {
                    
                    /// <summary>
                    /// Helper for SchedulationDefinitionChangedServerEventPrx, the proxy of the
                    /// definition-changed server event. Its casting and streaming follow the same
                    /// pattern as the result helpers, but its ids__ also records ServerEvent as a
                    /// base type.
                    /// </summary>
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class SchedulationDefinitionChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, SchedulationDefinitionChangedServerEventPrx
                    {
                        /// <summary>
                        /// Returns b when it is already typed; otherwise asks the server about this
                        /// event's own id, not the ServerEvent id. Null input or a denied type
                        /// gives null.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SchedulationDefinitionChangedServerEventPrx d = b as SchedulationDefinitionChangedServerEventPrx;
                            // ice_isA is sent with ids__[0], so a remote object must support this
                            // specific event type to pass.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                SchedulationDefinitionChangedServerEventPrxHelper h = new SchedulationDefinitionChangedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Same check with ctx attached to the ice_isA request.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SchedulationDefinitionChangedServerEventPrx d = b as SchedulationDefinitionChangedServerEventPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                SchedulationDefinitionChangedServerEventPrxHelper h = new SchedulationDefinitionChangedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Checks facet f of b remotely and returns a helper bound to that facet. A
                        /// missing facet is turned into null.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // bb targets facet f of the same identity as b.
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            // Only FacetNotExistException is swallowed below; network or
                            // object-not-found errors still reach the caller.
                            try
                            {
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    SchedulationDefinitionChangedServerEventPrxHelper h = new SchedulationDefinitionChangedServerEventPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            // Returned for a mismatching facet type and for an absent facet alike.
                            return null;
                        }
                        
                        /// <summary>
                        /// Facet-based checked cast with ctx sent as the ice_isA context.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    SchedulationDefinitionChangedServerEventPrxHelper h = new SchedulationDefinitionChangedServerEventPrxHelper();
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
                        /// Wraps b as this event proxy without any server contact, leaving type
                        /// errors to surface on the first invocation.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SchedulationDefinitionChangedServerEventPrx d = b as SchedulationDefinitionChangedServerEventPrx;
                            if(ReferenceEquals(d, null))
                            {
                                SchedulationDefinitionChangedServerEventPrxHelper h = new SchedulationDefinitionChangedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }
                        
                        /// <summary>
                        /// Unchecked facet variant. It always returns a fresh helper for facet f
                        /// when b is non-null.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SchedulationDefinitionChangedServerEventPrxHelper h = new SchedulationDefinitionChangedServerEventPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        /// <summary>
                        /// Returns this event's own id, the first element of ids__, rather than the
                        /// ServerEvent id that follows it.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        /// <summary>
                        /// Delegate for marshaled remote invocations of this event interface.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SchedulationDefinitionChangedServerEventDelM_();
                        }
                        
                        /// <summary>
                        /// Delegate for direct invocations of a collocated servant.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SchedulationDefinitionChangedServerEventDelD_();
                        }
                        
                        /// <summary>
                        /// Writes the event proxy's reference to the internal stream.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, SchedulationDefinitionChangedServerEventPrx v__)
                        {
                            os__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Reads a proxy and rewraps it as this event type without verification. A
                        /// null proxy stays null.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SchedulationDefinitionChangedServerEventPrxHelper result = new SchedulationDefinitionChangedServerEventPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        /// <summary>
                        /// Public-stream form of write__.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, SchedulationDefinitionChangedServerEventPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }
                        
                        /// <summary>
                        /// Public-stream form of read__ with identical null handling.
                        /// </summary>
                        public static SchedulationDefinitionChangedServerEventPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SchedulationDefinitionChangedServerEventPrxHelper result = new SchedulationDefinitionChangedServerEventPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        /// <summary>
                        /// Three ids: the event's own id at index 0, then ServerEvent as its base
                        /// type, then ::Ice::Object. Keeping the own id first is what ice_staticId
                        /// and the checked casts depend on.
                        /// </summary>
                        public static readonly string[] ids__ = new string[]{
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionChangedServerEvent", 
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", 
                            "::Ice::Object"};
                    }
                }
            }
        }
    }
}
