/*
 * Narrows plain Ice proxies to the UpdateProfileItemRequest proxy type and moves such proxies
 * through Ice streams. The checkedCast overloads verify the remote type with ice_isA and return
 * null on failure, while uncheckedCast only wraps. Each wrap creates a helper that copyFrom__
 * binds to the source proxy's object, and the base class asks the two factories for invocation
 * delegates.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UpdateProfileItemRequestPrxHelper : Ice.ObjectPrxHelperBase, UpdateProfileItemRequestPrx
    {
        /// <summary>
        /// Reuses b when it already implements the interface. Otherwise it sends ice_isA and wraps
        /// b only if the server confirms the type, returning null if not.
        /// </summary>
        public static UpdateProfileItemRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UpdateProfileItemRequestPrx d = b as UpdateProfileItemRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                UpdateProfileItemRequestPrxHelper h = new UpdateProfileItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Same as the overload above, with ctx sent along with ice_isA.
        /// </summary>
        public static UpdateProfileItemRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UpdateProfileItemRequestPrx d = b as UpdateProfileItemRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateProfileItemRequestPrxHelper h = new UpdateProfileItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Checks facet f on the server, even when b is typed, because ice_facet yields a proxy for
        /// a different facet.
        /// </summary>
        public static UpdateProfileItemRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // Catching FacetNotExistException makes an absent facet produce null rather than an
            // exception.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    UpdateProfileItemRequestPrxHelper h = new UpdateProfileItemRequestPrxHelper();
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
        /// Facet check with a request context; other failures of ice_isA propagate.
        /// </summary>
        public static UpdateProfileItemRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    UpdateProfileItemRequestPrxHelper h = new UpdateProfileItemRequestPrxHelper();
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
        /// Wraps without a server round trip; a mismatched remote type only surfaces on a later
        /// invocation.
        /// </summary>
        public static UpdateProfileItemRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UpdateProfileItemRequestPrx d = b as UpdateProfileItemRequestPrx;
            if(ReferenceEquals(d, null))
            {
                UpdateProfileItemRequestPrxHelper h = new UpdateProfileItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Returns a helper for facet f whenever b is non-null, without verification.
        /// </summary>
        public static UpdateProfileItemRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateProfileItemRequestPrxHelper h = new UpdateProfileItemRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Type ids with this interface's id at index 0, which ice_staticId returns, followed by
        /// ::Ice::Object.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateProfileItemRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Creates the marshaling delegate for remote calls; the D factory below covers collocated
        /// dispatch.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateProfileItemRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateProfileItemRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, UpdateProfileItemRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy read from the stream stays null; any other proxy is wrapped without a type
        /// check.
        /// </summary>
        public static UpdateProfileItemRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                UpdateProfileItemRequestPrxHelper result = new UpdateProfileItemRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, UpdateProfileItemRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public Ice.InputStream version of read__, with the same null handling.
        /// </summary>
        public static UpdateProfileItemRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                UpdateProfileItemRequestPrxHelper result = new UpdateProfileItemRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
