/*
 * Wraps untyped Ice proxies as typed proxies for the get-device-properties request interface, and
 * transfers those proxies through Ice streams. A checked cast confirms the type by sending ice_isA
 * to the object or to a named facet, with an optional request context. An unchecked cast or a
 * stream read wraps the proxy without asking the server. The type id for all checks is the first
 * entry of ids__, and new helpers copy their state from the source proxy through copyFrom__.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetDevicePropertiesRequestPrxHelper : Ice.ObjectPrxHelperBase, GetDevicePropertiesRequestPrx
    {
        /// <summary>
        /// For null input the result is null. For a proxy already typed as this interface, the same
        /// instance is returned. For anything else, a remote ice_isA decides between a new helper
        /// and null.
        /// </summary>
        public static GetDevicePropertiesRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            GetDevicePropertiesRequestPrx d = b as GetDevicePropertiesRequestPrx;
            // Placing the local cast first means a proxy that is already typed never causes a
            // network round trip.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetDevicePropertiesRequestPrxHelper h = new GetDevicePropertiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Like the overload above, but ice_isA carries ctx as its request context.
        /// </summary>
        public static GetDevicePropertiesRequestPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            GetDevicePropertiesRequestPrx d = b as GetDevicePropertiesRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetDevicePropertiesRequestPrxHelper h = new GetDevicePropertiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Works on facet f of the target object, so the returned value is always a new helper
        /// around the facet proxy.
        /// </summary>
        public static GetDevicePropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // Building the facet proxy is local; whether the facet exists is only learned from the
            // ice_isA call below.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetDevicePropertiesRequestPrxHelper h = new GetDevicePropertiesRequestPrxHelper();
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
        /// Facet cast that also passes ctx to ice_isA.
        /// </summary>
        public static GetDevicePropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetDevicePropertiesRequestPrxHelper h = new GetDevicePropertiesRequestPrxHelper();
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
        /// Skips verification and makes no remote call. A proxy to an object of the wrong type is
        /// still accepted and fails only when used.
        /// </summary>
        public static GetDevicePropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            GetDevicePropertiesRequestPrx d = b as GetDevicePropertiesRequestPrx;
            // A proxy that is already typed is reused instead of being copied.
            if(d == null)
            {
                GetDevicePropertiesRequestPrxHelper h = new GetDevicePropertiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Builds a new unchecked helper for facet f in every non-null case, regardless of b's
        /// current type.
        /// </summary>
        public static GetDevicePropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetDevicePropertiesRequestPrxHelper h = new GetDevicePropertiesRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Reads entry 0 of ids__, which must hold this interface's own id.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Marshaled-invocation delegate for the Ice base class; the direct collocated one follows.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetDevicePropertiesRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetDevicePropertiesRequestDelD_();
        }

        /// <summary>
        /// Internal stream writer, matching read__ below.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, GetDevicePropertiesRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetDevicePropertiesRequestPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy reads as null; otherwise it is wrapped without a type check.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetDevicePropertiesRequestPrxHelper result = new GetDevicePropertiesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Public stream API variant of write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, GetDevicePropertiesRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetDevicePropertiesRequestPrx read(Ice.InputStream inS__)
        {
            // Same as read__, using Ice.InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetDevicePropertiesRequestPrxHelper result = new GetDevicePropertiesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Ids used by the checked casts, own id first and ::Ice::Object second.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDevicePropertiesRequest",
            "::Ice::Object"
        };
    }
}
