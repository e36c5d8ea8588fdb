/*
 * Converts untyped Ice object proxies into typed ResultContainer proxies and reads and writes such
 * proxies on Ice streams. The checked casts verify through the remote ice_isA call that the target
 * implements the ResultContainer type id before wrapping. The unchecked casts wrap without any
 * server contact. Every wrap is a new helper that takes the source proxy's reference state through
 * copyFrom__. The stream methods come in two sets, one for the internal BasicStream and one for
 * the public InputStream and OutputStream API, and the readers wrap decoded proxies the same way.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class ResultContainerPrxHelper : Ice.ObjectPrxHelperBase, ResultContainerPrx
    {
        public static new ResultContainerPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null input returns null, and no remote call is made.
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A proxy that already implements ResultContainerPrx is returned directly, which
            // avoids the network round trip.
            ResultContainerPrx d = b as ResultContainerPrx;
            // ice_isA is remote, so failures such as a lost connection propagate. A negative
            // answer leaves d null, and null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ResultContainerPrxHelper h = new ResultContainerPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ResultContainerPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ResultContainerPrx d = b as ResultContainerPrx;
            // ctx travels with the ice_isA request as its request context.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ResultContainerPrxHelper h = new ResultContainerPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ResultContainerPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A new proxy for facet f is built even when b is already typed, so the facet
            // overloads never return b itself.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ResultContainerPrxHelper h = new ResultContainerPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A FacetNotExistException is caught above, so a missing facet gives null rather than
            // an exception, the same result as a failed type check.
            return null;
        }

        public static new ResultContainerPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ResultContainerPrxHelper h = new ResultContainerPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static new ResultContainerPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // No check against the server is made. A mismatched target type only surfaces when an
            // operation is later invoked on the proxy.
            ResultContainerPrx d = b as ResultContainerPrx;
            if(d == null)
            {
                ResultContainerPrxHelper h = new ResultContainerPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ResultContainerPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // Always returns a new helper for facet f, even when the server has no such facet.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ResultContainerPrxHelper h = new ResultContainerPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Depends on ids__ keeping the ResultContainer type id at index 0.
            return ids__[0];
        }

        /// <summary>
        /// These overrides make the base proxy class build ResultContainer-specific delegates in
        /// place of the generic ones.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ResultContainerDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ResultContainerDelD_();
        }

        /// <summary>
        /// The type ids this proxy type answers to, most derived first. ice_staticId relies on that
        /// order.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer",
            "::Ice::Object"
        };

        public static void write__(IceInternal.BasicStream os__, ResultContainerPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ResultContainerPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy read from the stream returns null. Otherwise its reference is copied
            // into a new helper.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ResultContainerPrxHelper result = new ResultContainerPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The public OutputStream and InputStream overloads mirror the BasicStream pair above.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ResultContainerPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ResultContainerPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ResultContainerPrxHelper result = new ResultContainerPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
