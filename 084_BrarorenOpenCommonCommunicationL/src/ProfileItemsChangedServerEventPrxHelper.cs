/*
 * Produces typed proxies for the ProfileItemsChangedServerEvent interface from plain Ice proxies,
 * and reads and writes them on Ice streams. Checked casts send ice_isA with ice_staticId to the
 * server and give null on a mismatch, while unchecked casts only wrap. Wrapping means a new helper
 * whose copyFrom__ call points it at the given proxy's object. The Ice runtime calls the two
 * delegate factories when it needs to invoke operations.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileItemsChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, ProfileItemsChangedServerEventPrx
    {
        /// <summary>
        /// Skips the server entirely when b's runtime type already implements the interface.
        /// Otherwise a successful ice_isA yields a new helper, and a failed one leaves d null.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ProfileItemsChangedServerEventPrx d = b as ProfileItemsChangedServerEventPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                ProfileItemsChangedServerEventPrxHelper h = new ProfileItemsChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// ctx is forwarded as the ice_isA request context; otherwise identical to the overload
        /// above.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ProfileItemsChangedServerEventPrx d = b as ProfileItemsChangedServerEventPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                ProfileItemsChangedServerEventPrxHelper h = new ProfileItemsChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// The proxy from ice_facet is checked even if b is already typed, because the cast targets
        /// facet f rather than b's own facet.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // FacetNotExistException means facet f is not there. It is caught so the method
            // returns null instead of throwing.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ProfileItemsChangedServerEventPrxHelper h = new ProfileItemsChangedServerEventPrxHelper();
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
        /// Facet cast that forwards ctx to ice_isA; any other exception from that call still
        /// propagates.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ProfileItemsChangedServerEventPrxHelper h = new ProfileItemsChangedServerEventPrxHelper();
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
        /// No request is made. A non-null b is either returned as is, when it is already typed, or
        /// wrapped, so this method never verifies the remote type.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            ProfileItemsChangedServerEventPrx d = b as ProfileItemsChangedServerEventPrx;
            if(ReferenceEquals(d, null))
            {
                ProfileItemsChangedServerEventPrxHelper h = new ProfileItemsChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Wraps facet f of b without checking that the facet exists or has this type.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ProfileItemsChangedServerEventPrxHelper h = new ProfileItemsChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Own id first, then ServerEvent and ::Ice::Object. ice_staticId depends on the own id
        /// being at index 0.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemsChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Supplies the marshaling delegate that the base proxy uses for remote invocations. The D
        /// factory below supplies the collocated one.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProfileItemsChangedServerEventDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProfileItemsChangedServerEventDelD_();
        }

        /// <summary>
        /// Writes v__, which may be null, as a proxy on the internal stream.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ProfileItemsChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy in the stream gives null. Otherwise the proxy is wrapped, unchecked, in a
        /// fresh helper.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ProfileItemsChangedServerEventPrxHelper result = new ProfileItemsChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Public Ice.OutputStream counterpart of write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ProfileItemsChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream twin of read__, with the same rule for null proxies.
        /// </summary>
        public static ProfileItemsChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ProfileItemsChangedServerEventPrxHelper result = new ProfileItemsChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
