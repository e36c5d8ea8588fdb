/*
 * Wraps untyped Ice object proxies as typed SendActionResponse proxies and writes and reads such
 * proxies on Ice streams. The checked casts use the remote ice_isA call to confirm that the target
 * implements the SendActionResponse type id before wrapping it. The unchecked casts wrap without
 * any call to the server. Every wrap is a new helper that takes over the source proxy's reference
 * state through copyFrom__. The readers wrap decoded proxies the same way, and there are overload
 * sets for the internal BasicStream and for the public InputStream and OutputStream API.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class SendActionResponsePrxHelper : Ice.ObjectPrxHelperBase, SendActionResponsePrx
    {
        public static new SendActionResponsePrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy yields null, and nothing is sent to the server.
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // If b already implements SendActionResponsePrx it is returned unchanged, with no
            // remote check.
            SendActionResponsePrx d = b as SendActionResponsePrx;
            // ice_isA is a remote call, so connection or server failures from it reach the caller.
            // A false answer leaves d null, so null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                SendActionResponsePrxHelper h = new SendActionResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new SendActionResponsePrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SendActionResponsePrx d = b as SendActionResponsePrx;
            // Works like the overload without a context, except that ctx is sent as the request
            // context of the ice_isA call.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                SendActionResponsePrxHelper h = new SendActionResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new SendActionResponsePrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // A new proxy for facet f is always derived, so in the facet overloads an already
            // typed b is not reused.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SendActionResponsePrxHelper h = new SendActionResponsePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A FacetNotExistException is caught above, so a missing facet gives null instead of
            // an exception, the same result as a failed type check.
            return null;
        }

        public static new SendActionResponsePrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    SendActionResponsePrxHelper h = new SendActionResponsePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static new SendActionResponsePrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // Nothing is checked against the server. A target of the wrong type only surfaces when
            // an operation is later invoked on it.
            SendActionResponsePrx d = b as SendActionResponsePrx;
            if(d == null)
            {
                SendActionResponsePrxHelper h = new SendActionResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static new SendActionResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // Always returns a new helper for facet f, whether or not the facet exists on the
            // server.
            Ice.ObjectPrx bb = b.ice_facet(f);
            SendActionResponsePrxHelper h = new SendActionResponsePrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Returns index 0 of ids__, which must remain the SendActionResponse type id.
            return ids__[0];
        }

        /// <summary>
        /// These overrides let the base proxy class build SendActionResponse-specific delegates
        /// rather than the generic ones.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SendActionResponseDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SendActionResponseDelD_();
        }

        /// <summary>
        /// The type ids this proxy answers to, most derived first. ice_staticId reads the first
        /// entry.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResponse",
            "::Ice::Object"
        };

        public static void write__(IceInternal.BasicStream os__, SendActionResponsePrx v__)
        {
            os__.writeProxy(v__);
        }

        public static SendActionResponsePrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy in the stream returns null. Otherwise a new helper takes over the
            // decoded reference.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SendActionResponsePrxHelper result = new SendActionResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The public OutputStream and InputStream overloads mirror the BasicStream pair above.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SendActionResponsePrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static SendActionResponsePrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SendActionResponsePrxHelper result = new SendActionResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
