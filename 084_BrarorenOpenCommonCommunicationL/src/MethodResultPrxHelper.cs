/*
 * Wraps untyped Ice object proxies as typed MethodResult proxies and passes such proxies through
 * Ice streams. The checked casts confirm through the remote ice_isA call that the target
 * implements the MethodResult type id before wrapping it. The unchecked casts wrap without
 * contacting the server. Each wrap creates a new helper and copies the source proxy's reference
 * state into it with copyFrom__. The read methods do the same for proxies decoded from a stream,
 * with overload sets for both the internal BasicStream and the public stream API.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class MethodResultPrxHelper : Ice.ObjectPrxHelperBase, MethodResultPrx
    {
        public static new MethodResultPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy yields null, and nothing is sent over the network.
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A proxy that is already typed as MethodResult is returned unchanged, with no remote
            // check.
            MethodResultPrx d = b as MethodResultPrx;
            // ice_isA makes a remote call, so its communication errors reach the caller. If the
            // answer is false, d stays null and null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                MethodResultPrxHelper h = new MethodResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new MethodResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MethodResultPrx d = b as MethodResultPrx;
            // The ctx dictionary goes along as the request context of the ice_isA call.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                MethodResultPrxHelper h = new MethodResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new MethodResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // The facet overloads always derive a new proxy for facet f, so an already typed b is
            // not returned as it is.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    MethodResultPrxHelper h = new MethodResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A FacetNotExistException is caught above, so a missing facet gives null, just as a
            // failed type check does.
            return null;
        }

        public static new MethodResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    MethodResultPrxHelper h = new MethodResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static new MethodResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // No type check is made. A wrong target type is only noticed when an operation is
            // later invoked.
            MethodResultPrx d = b as MethodResultPrx;
            if(d == null)
            {
                MethodResultPrxHelper h = new MethodResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new MethodResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // Always returns a new helper for facet f, whether or not the server has that facet.
            Ice.ObjectPrx bb = b.ice_facet(f);
            MethodResultPrxHelper h = new MethodResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Returns the first entry of ids__, which must stay the MethodResult type id.
            return ids__[0];
        }

        /// <summary>
        /// These overrides let the base proxy class create MethodResult-specific delegates rather
        /// than the generic ones.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new MethodResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new MethodResultDelD_();
        }

        /// <summary>
        /// The type ids of this proxy, most derived first. ice_staticId reads index 0.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult",
            "::Ice::Object"
        };

        public static void write__(IceInternal.BasicStream os__, MethodResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static MethodResultPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy in the stream becomes null. Any other proxy is copied into a new
            // helper.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                MethodResultPrxHelper result = new MethodResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The public OutputStream and InputStream overloads behave like the BasicStream pair
        /// above.
        /// </summary>
        public static void write(Ice.OutputStream outS__, MethodResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static MethodResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                MethodResultPrxHelper result = new MethodResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
