/*
 * Turns untyped Ice object proxies into typed Color proxies and moves those proxies through Ice
 * streams. The checked casts first ask the target object, through the remote ice_isA call, whether
 * it implements the Color type id. The unchecked casts wrap the proxy without contacting the
 * server. Every wrap builds a new helper and copies the source proxy's reference state into it
 * with copyFrom__. The read methods do the same for proxies decoded from a stream, with one
 * overload set for the internal BasicStream and one for the public stream API.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class ColorPrxHelper : Ice.ObjectPrxHelperBase, ColorPrx
    {
        public static new ColorPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy gives null, and no remote call is made.
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A proxy that is already typed as Color is returned as it is, which skips the network
            // round trip.
            ColorPrx d = b as ColorPrx;
            // ice_isA is a remote call, so connection or server errors from it propagate to the
            // caller. A false answer leaves d null, and null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ColorPrxHelper h = new ColorPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ColorPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ColorPrx d = b as ColorPrx;
            // ctx is sent as the request context of the ice_isA call. Otherwise this works like
            // the overload without a context.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ColorPrxHelper h = new ColorPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ColorPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A new proxy for facet f is always derived, so a b that is already typed is not
            // reused in the facet overloads.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ColorPrxHelper h = new ColorPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet is caught above and, like a failed type check, ends in null rather
            // than an exception.
            return null;
        }

        public static new ColorPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ColorPrxHelper h = new ColorPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static new ColorPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // No type check is made here. A target of the wrong type only shows up later, when an
            // operation is invoked on it.
            ColorPrx d = b as ColorPrx;
            if(d == null)
            {
                ColorPrxHelper h = new ColorPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ColorPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // Always returns a new helper for facet f, even when that facet does not exist on the
            // server.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ColorPrxHelper h = new ColorPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Relies on the Color type id being the first entry of ids__.
            return ids__[0];
        }

        /// <summary>
        /// These overrides make the base proxy class build Color-specific delegates instead of the
        /// generic ones.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ColorDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ColorDelD_();
        }

        /// <summary>
        /// The type ids this proxy answers to, most derived first. ice_staticId depends on that
        /// order.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Color",
            "::Ice::Object"
        };

        public static void write__(IceInternal.BasicStream os__, ColorPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ColorPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy in the stream decodes to null. Otherwise a new helper takes over the
            // decoded reference.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ColorPrxHelper result = new ColorPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The public OutputStream and InputStream overloads mirror the BasicStream pair above.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ColorPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ColorPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ColorPrxHelper result = new ColorPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
