/*
 * Casts untyped Ice proxies to typed proxies for the device-properties response interface, and
 * reads and writes those proxies on Ice streams. The checked casts confirm the type remotely with
 * ice_isA, either on the proxy itself or on a named facet, with or without a request context. The
 * unchecked casts only rewrap the proxy. Any newly built helper takes its state from the source
 * proxy through copyFrom__, and every type check uses the id held first in ids__.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesResponsePrxHelper : Ice.ObjectPrxHelperBase, DevicePropertiesResponsePrx
    {
        /// <summary>
        /// A null input yields null, and an input that is already a typed proxy is returned as is.
        /// Any other input costs one remote ice_isA call and becomes a new helper only when the
        /// object confirms the type.
        /// </summary>
        public static DevicePropertiesResponsePrx checkedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesResponsePrx d = b as DevicePropertiesResponsePrx;
            // ice_isA runs only when the local as-cast gave null, which avoids a network round
            // trip for proxies that are already typed.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DevicePropertiesResponsePrxHelper h = new DevicePropertiesResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Same as the one-argument version, but ctx is sent as the request context of ice_isA.
        /// </summary>
        public static DevicePropertiesResponsePrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesResponsePrx d = b as DevicePropertiesResponsePrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DevicePropertiesResponsePrxHelper h = new DevicePropertiesResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static DevicePropertiesResponsePrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // The cast is made against the facet proxy, not b, so a new helper is always built
            // when the check succeeds.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // A FacetNotExistException from this call is caught below and turns into a null
                // result; other failures of the remote call are not caught.
                if(bb.ice_isA(ice_staticId()))
                {
                    DevicePropertiesResponsePrxHelper h = new DevicePropertiesResponsePrxHelper();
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
        /// Facet variant that also forwards ctx to the ice_isA check.
        /// </summary>
        public static DevicePropertiesResponsePrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicePropertiesResponsePrxHelper h = new DevicePropertiesResponsePrxHelper();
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
        /// Skips the remote type check entirely. Calls on the result fail only at invocation time
        /// if the object is of a different type.
        /// </summary>
        public static DevicePropertiesResponsePrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesResponsePrx d = b as DevicePropertiesResponsePrx;
            // Only untyped input is rewrapped; an already typed proxy comes back as the same
            // object.
            if(d == null)
            {
                DevicePropertiesResponsePrxHelper h = new DevicePropertiesResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Returns a fresh helper for facet f with no remote check, even when b is already typed.
        /// </summary>
        public static DevicePropertiesResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicePropertiesResponsePrxHelper h = new DevicePropertiesResponsePrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Reads index 0 of ids__, so this interface's own id has to stay first in that array.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate used by the Ice base class for marshaled invocations, paired with the direct
        /// delegate below for collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicePropertiesResponseDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicePropertiesResponseDelD_();
        }

        /// <summary>
        /// write__ and read__ use the internal BasicStream, while write and read further down use
        /// the public stream API.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, DevicePropertiesResponsePrx v__)
        {
            os__.writeProxy(v__);
        }

        public static DevicePropertiesResponsePrx read__(IceInternal.BasicStream is__)
        {
            // Null on the stream stays null. A non-null proxy is wrapped unchecked, trusting the
            // sender's type.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                DevicePropertiesResponsePrxHelper result = new DevicePropertiesResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, DevicePropertiesResponsePrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static DevicePropertiesResponsePrx read(Ice.InputStream inS__)
        {
            // Same null handling and unchecked wrapping as read__.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DevicePropertiesResponsePrxHelper result = new DevicePropertiesResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Type ids for the checked casts: this interface's own id first, then ::Ice::Object.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesResponse",
            "::Ice::Object"
        };
    }
}
