/*
 * Turns untyped Ice proxies into typed proxies for the device-properties-changed event interface,
 * and moves such proxies to and from Ice streams. The checked casts ask the remote object through
 * ice_isA whether it supports this interface's type id, optionally on a named facet and with a
 * request context. The unchecked casts wrap the proxy without contacting the server. Every path
 * that builds a new helper fills it from the source proxy with copyFrom__ before returning it, and
 * every type check reads its id from ids__.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, DevicePropertiesChangedServerEventPrx
    {
        /// <summary>
        /// Returns null for a null proxy. Returns b unchanged when it already implements the typed
        /// interface. Otherwise it returns a new helper only if the remote object reports the type
        /// id, and null if it does not.
        /// </summary>
        public static DevicePropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesChangedServerEventPrx d = b as DevicePropertiesChangedServerEventPrx;
            // The && puts the local cast first, so the remote ice_isA round trip happens only when
            // b is not already typed.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DevicePropertiesChangedServerEventPrxHelper h = new DevicePropertiesChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Behaves like the one-argument checkedCast, except that ctx travels as the request
        /// context of the ice_isA call.
        /// </summary>
        public static DevicePropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesChangedServerEventPrx d = b as DevicePropertiesChangedServerEventPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DevicePropertiesChangedServerEventPrxHelper h = new DevicePropertiesChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static DevicePropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            // ice_facet gives a proxy to the named facet of the same object, so b itself is never
            // returned here, even when it is already typed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // A missing facet raises FacetNotExistException, which the catch below swallows,
                // so the caller gets null just as for a type mismatch. Other exceptions from
                // ice_isA still propagate.
                if(bb.ice_isA(ice_staticId()))
                {
                    DevicePropertiesChangedServerEventPrxHelper h = new DevicePropertiesChangedServerEventPrxHelper();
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
        /// Facet cast with a request context; ctx is passed only to ice_isA.
        /// </summary>
        public static DevicePropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicePropertiesChangedServerEventPrxHelper h = new DevicePropertiesChangedServerEventPrxHelper();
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
        /// No remote call is made, so a proxy to an object of another type is accepted here. The
        /// mismatch only surfaces when an operation is invoked on it.
        /// </summary>
        public static DevicePropertiesChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertiesChangedServerEventPrx d = b as DevicePropertiesChangedServerEventPrx;
            if(d == null)
            {
                DevicePropertiesChangedServerEventPrxHelper h = new DevicePropertiesChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always builds a new helper for the facet proxy, even when b is already typed, and never
        /// checks the type.
        /// </summary>
        public static DevicePropertiesChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(object.ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicePropertiesChangedServerEventPrxHelper h = new DevicePropertiesChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Depends on this interface's own id sitting at index 0 of ids__; every checked cast sends
        /// this value to ice_isA.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Supplies the delegate the Ice base class uses for marshaled invocations; the next
        /// override supplies the one for direct collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicePropertiesChangedServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicePropertiesChangedServerEventDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, DevicePropertiesChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static DevicePropertiesChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy on the stream comes back as null. Otherwise the proxy is wrapped
            // without any type check, as in uncheckedCast.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                DevicePropertiesChangedServerEventPrxHelper result = new DevicePropertiesChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Counterpart of write__ for the public Ice.OutputStream API; read below mirrors read__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, DevicePropertiesChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static DevicePropertiesChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DevicePropertiesChangedServerEventPrxHelper result = new DevicePropertiesChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Lists the type ids this interface answers to: its own id, the base ServerEvent and
        /// ::Ice::Object. The entries are in alphabetical order, and this interface's own id must
        /// stay first because ice_staticId reads index 0.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };
    }
}
