/*
 * Gives typed access, through casts and stream helpers, to remote objects implementing the
 * devices-properties result interface. The checked casts verify the target with a remote ice_isA
 * call against the id at the front of ids__, optionally on a named facet and with a request
 * context. The unchecked casts and the stream readers wrap proxies without any check. A new helper
 * is always filled from the source proxy with copyFrom__ before it leaves a method.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicesPropertiesResultPrxHelper : Ice.ObjectPrxHelperBase, DevicesPropertiesResultPrx
    {
        /// <summary>
        /// Returns null for null input and returns b directly if it is already typed. Only in the
        /// remaining case does it contact the server, creating a helper when the type id matches
        /// and returning null otherwise.
        /// </summary>
        public static DevicesPropertiesResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicesPropertiesResultPrx d = b as DevicesPropertiesResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DevicesPropertiesResultPrxHelper h = new DevicesPropertiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Overload that sends ctx as the request context of the remote type check.
        /// </summary>
        public static DevicesPropertiesResultPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicesPropertiesResultPrx d = b as DevicesPropertiesResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DevicesPropertiesResultPrxHelper h = new DevicesPropertiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Resolves the facet first, so the check and the returned helper both refer to facet f of
        /// the object, never to b directly.
        /// </summary>
        public static DevicesPropertiesResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // ice_facet only builds a new proxy; the facet's existence is tested by the ice_isA
            // call that follows.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // The catch below maps a missing facet to a null result instead of an exception;
                // other exceptions from the call are not caught.
                if(bb.ice_isA(ice_staticId()))
                {
                    DevicesPropertiesResultPrxHelper h = new DevicesPropertiesResultPrxHelper();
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
        /// Facet cast with ctx passed to ice_isA.
        /// </summary>
        public static DevicesPropertiesResultPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicesPropertiesResultPrxHelper h = new DevicesPropertiesResultPrxHelper();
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
        /// Trusts the caller about the type: no remote call, and a wrong type is only detected when
        /// an operation is invoked.
        /// </summary>
        public static DevicesPropertiesResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicesPropertiesResultPrx d = b as DevicesPropertiesResultPrx;
            if(d == null)
            {
                DevicesPropertiesResultPrxHelper h = new DevicesPropertiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always produces a new helper for facet f without any check, even when b is already
        /// typed.
        /// </summary>
        public static DevicesPropertiesResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicesPropertiesResultPrxHelper h = new DevicesPropertiesResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Own type id, taken from index 0 of ids__.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// The Ice base class obtains its marshaled-call delegate here and its direct
        /// collocated-call delegate from the override below.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicesPropertiesResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicesPropertiesResultDelD_();
        }

        /// <summary>
        /// Internal-stream serializer; read__ below decodes the same representation.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, DevicesPropertiesResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static DevicesPropertiesResultPrx read__(IceInternal.BasicStream is__)
        {
            // Null stays null. Anything else becomes a typed helper with no check that the remote
            // object really has this type.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                DevicesPropertiesResultPrxHelper result = new DevicesPropertiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Equivalent of write__ for the public Ice.OutputStream.
        /// </summary>
        public static void write(Ice.OutputStream outS__, DevicesPropertiesResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static DevicesPropertiesResultPrx read(Ice.InputStream inS__)
        {
            // Same handling as read__, for Ice.InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DevicesPropertiesResultPrxHelper result = new DevicesPropertiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Ids the type answers to; this interface's own id must remain first for ice_staticId.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResult",
            "::Ice::Object"
        };
    }
}
