/*
 * Casts untyped Ice proxies to typed proxies for the device-properties result interface, and reads
 * and writes those proxies on Ice streams. The checked casts send ice_isA to the remote object, or
 * to one of its facets, optionally with a request context, and wrap the proxy only when the type
 * id matches. The unchecked casts wrap it with no remote call. Each path that creates a helper
 * copies the source proxy into it with copyFrom__, and ids__ provides the type id the checks use.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesResultPrxHelper : Ice.ObjectPrxHelperBase, DevicePropertiesResultPrx
    {
        /// <summary>
        /// Null input gives null, and a proxy that already has the typed interface is returned
        /// directly. Otherwise one remote ice_isA call decides between a new helper and null.
        /// </summary>
        public static DevicePropertiesResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesResultPrx d = b as DevicePropertiesResultPrx;
            // Evaluation order avoids the remote call when the local cast already succeeded.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DevicePropertiesResultPrxHelper h = new DevicePropertiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Adds ctx as the request context of the ice_isA check; otherwise identical to the
        /// overload above.
        /// </summary>
        public static DevicePropertiesResultPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesResultPrx d = b as DevicePropertiesResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DevicePropertiesResultPrxHelper h = new DevicePropertiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static DevicePropertiesResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // Targets the named facet of the object b refers to; the typed result is always a new
            // helper wrapping that facet proxy.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // If the facet does not exist, the FacetNotExistException is swallowed and the
                // method falls through to return null.
                if(bb.ice_isA(ice_staticId()))
                {
                    DevicePropertiesResultPrxHelper h = new DevicePropertiesResultPrxHelper();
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
        /// Facet cast that forwards ctx to ice_isA.
        /// </summary>
        public static DevicePropertiesResultPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicePropertiesResultPrxHelper h = new DevicePropertiesResultPrxHelper();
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
        /// No network call is made and no type is verified, so the caller is responsible for
        /// knowing the object's real type.
        /// </summary>
        public static DevicePropertiesResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesResultPrx d = b as DevicePropertiesResultPrx;
            if(d == null)
            {
                DevicePropertiesResultPrxHelper h = new DevicePropertiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always wraps the facet proxy in a new helper without checking it, even if b is already
        /// typed.
        /// </summary>
        public static DevicePropertiesResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicePropertiesResultPrxHelper h = new DevicePropertiesResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Depends on the interface's own id being entry 0 of ids__.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Returns the marshaled-invocation delegate that the Ice base class uses; the next
        /// override returns the direct, collocated one.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicePropertiesResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicePropertiesResultDelD_();
        }

        /// <summary>
        /// Writes the proxy as-is; a null value is passed straight to writeProxy.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, DevicePropertiesResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static DevicePropertiesResultPrx read__(IceInternal.BasicStream is__)
        {
            // An absent proxy reads back as null. A present one is wrapped unchecked, like
            // uncheckedCast.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                DevicePropertiesResultPrxHelper result = new DevicePropertiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Public stream API version of write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, DevicePropertiesResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static DevicePropertiesResultPrx read(Ice.InputStream inS__)
        {
            // Mirrors read__ for Ice.InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DevicePropertiesResultPrxHelper result = new DevicePropertiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Type ids supported, with this interface first and ::Ice::Object last; reordering would
        /// change the id used by every checked cast.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesResult",
            "::Ice::Object"
        };
    }
}
