/*
 * Converts and serializes proxies for the get-devices-properties request interface. A checked cast
 * takes an untyped proxy, optionally narrows it to a named facet, and keeps it only if the remote
 * object confirms through ice_isA, with or without a request context, the id at index 0 of ids__.
 * An unchecked cast and the stream readers skip that round trip and simply wrap the proxy.
 * Whenever a new helper is created, copyFrom__ fills it from the source proxy before it is
 * returned.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetDevicesPropertiesRequestPrxHelper : Ice.ObjectPrxHelperBase, GetDevicesPropertiesRequestPrx
    {
        /// <summary>
        /// Gives null for null and returns b itself when it already implements the typed interface.
        /// Otherwise it makes one remote ice_isA call and returns either a new helper or null.
        /// </summary>
        public static GetDevicesPropertiesRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // The as-cast is local and free; only its failure leads to the remote check below.
            GetDevicesPropertiesRequestPrx d = b as GetDevicesPropertiesRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetDevicesPropertiesRequestPrxHelper h = new GetDevicesPropertiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Adds ctx as the request context of ice_isA; otherwise the same as the overload above.
        /// </summary>
        public static GetDevicesPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            GetDevicesPropertiesRequestPrx d = b as GetDevicesPropertiesRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetDevicesPropertiesRequestPrxHelper h = new GetDevicesPropertiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Checks facet f of the object rather than b itself, and on success always returns a new
        /// helper around the facet proxy.
        /// </summary>
        public static GetDevicesPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // ice_facet does not contact the server; a missing facet only shows up as an exception
            // from the ice_isA call.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetDevicesPropertiesRequestPrxHelper h = new GetDevicesPropertiesRequestPrxHelper();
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
        /// Facet cast that forwards ctx to the remote type check.
        /// </summary>
        public static GetDevicesPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    GetDevicesPropertiesRequestPrxHelper h = new GetDevicesPropertiesRequestPrxHelper();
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
        /// No type verification and no network traffic; correctness depends on the caller knowing
        /// the object's real type.
        /// </summary>
        public static GetDevicesPropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // Only untyped proxies are copied into a new helper; typed ones are returned as they
            // are.
            GetDevicesPropertiesRequestPrx d = b as GetDevicesPropertiesRequestPrx;
            if(d == null)
            {
                GetDevicesPropertiesRequestPrxHelper h = new GetDevicesPropertiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Unchecked facet cast that always allocates a new helper, even when b is already typed.
        /// </summary>
        public static GetDevicesPropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetDevicesPropertiesRequestPrxHelper h = new GetDevicesPropertiesRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Own type id, which must stay at index 0 of ids__.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Supplies the Ice base class with the marshaled-call delegate; the collocated direct
        /// delegate comes from the next override.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetDevicesPropertiesRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetDevicesPropertiesRequestDelD_();
        }

        /// <summary>
        /// write__ and read__ handle the internal BasicStream, while write and read handle the
        /// public stream types.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, GetDevicesPropertiesRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetDevicesPropertiesRequestPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy stays null, and a non-null one is wrapped unchecked, as in
            // uncheckedCast.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetDevicesPropertiesRequestPrxHelper result = new GetDevicesPropertiesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Public stream counterpart of write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, GetDevicesPropertiesRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetDevicesPropertiesRequestPrx read(Ice.InputStream inS__)
        {
            // Same null handling as read__, for Ice.InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetDevicesPropertiesRequestPrxHelper result = new GetDevicesPropertiesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Type ids supported by this interface, in alphabetical order with its own id first, as
        /// ice_staticId requires.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDevicesPropertiesRequest",
            "::Ice::Object"
        };
    }
}
