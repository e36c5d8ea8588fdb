/*
 * Turns untyped Ice object proxies into typed ResultContent proxies and carries those proxies
 * through Ice streams. The checked casts ask the target object, through the remote ice_isA call,
 * whether it implements the ResultContent type id. The unchecked casts wrap the proxy without
 * contacting the server. Each wrap creates a new helper and copies the source reference into it
 * with copyFrom__. The read methods wrap decoded proxies the same way, with one overload set for
 * the internal BasicStream and one for the public stream API.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class ResultContentPrxHelper : Ice.ObjectPrxHelperBase, ResultContentPrx
    {
        public static new ResultContentPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy returns null, and no remote call is made.
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A proxy already typed as ResultContent is returned as it is, which skips the network
            // check.
            ResultContentPrx d = b as ResultContentPrx;
            // ice_isA contacts the server, so its communication errors propagate to the caller. A
            // false answer leaves d null, and null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ResultContentPrxHelper h = new ResultContentPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ResultContentPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ResultContentPrx d = b as ResultContentPrx;
            // ctx is attached to the ice_isA request as its request context.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ResultContentPrxHelper h = new ResultContentPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ResultContentPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // The facet overloads always derive a new proxy for facet f and never hand back b
            // itself, even when b is already typed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ResultContentPrxHelper h = new ResultContentPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet raises FacetNotExistException, which is caught above, so the result
            // is null just as when the type check fails.
            return null;
        }

        public static new ResultContentPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ResultContentPrxHelper h = new ResultContentPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static new ResultContentPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // No remote type check is made. A target of the wrong type is only noticed when an
            // operation is later invoked.
            ResultContentPrx d = b as ResultContentPrx;
            if(d == null)
            {
                ResultContentPrxHelper h = new ResultContentPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new ResultContentPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // Always returns a new helper for facet f, even if the server has no such facet.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ResultContentPrxHelper h = new ResultContentPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // The ResultContent type id must stay the first entry of ids__ for this method to
            // return it.
            return ids__[0];
        }

        /// <summary>
        /// These overrides make the base proxy class build ResultContent-specific delegates instead
        /// of the generic ones.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ResultContentDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ResultContentDelD_();
        }

        /// <summary>
        /// Type ids of this proxy, most derived first. ice_staticId depends on that order.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContent",
            "::Ice::Object"
        };

        public static void write__(IceInternal.BasicStream os__, ResultContentPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ResultContentPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy in the stream decodes to null. Any other proxy is copied into a new
            // helper.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ResultContentPrxHelper result = new ResultContentPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The public OutputStream and InputStream overloads work like the BasicStream pair above.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ResultContentPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ResultContentPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ResultContentPrxHelper result = new ResultContentPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
