/*
 * Turns untyped Ice proxies into typed ExtendedNotificationDoneServerEventPrx proxies, and writes
 * such proxies to Ice streams and reads them back. The checkedCast overloads confirm the remote
 * object's type with an ice_isA round trip before wrapping it. The uncheckedCast overloads wrap
 * without asking. Either way, wrapping means creating a fresh helper and copying the source proxy
 * into it with copyFrom__. ice_staticId reads the type id from ids__, and the checked casts send
 * that id in ice_isA. The base proxy class calls the two delegate factories when it needs to
 * dispatch a call.
 */
#pragma warning disable 1591


namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;


    #region Local Classes

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class ExtendedNotificationDoneServerEventPrxHelper : Ice.ObjectPrxHelperBase, ExtendedNotificationDoneServerEventPrx
    {
        /// <summary>
        /// If the argument already implements the typed interface, it is returned as is and no
        /// remote call is made. Otherwise the object is asked through ice_isA, and it is wrapped
        /// only on a positive answer; a negative answer returns null.
        /// </summary>
        public static new ExtendedNotificationDoneServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy yields null without contacting anything.
            if(b == null)
            {
                return null;
            }
            ExtendedNotificationDoneServerEventPrx d = b as ExtendedNotificationDoneServerEventPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ExtendedNotificationDoneServerEventPrxHelper h = new ExtendedNotificationDoneServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Works like the one-argument checkedCast, except that ctx travels as the request context
        /// of the ice_isA call.
        /// </summary>
        public static new ExtendedNotificationDoneServerEventPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ExtendedNotificationDoneServerEventPrx d = b as ExtendedNotificationDoneServerEventPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ExtendedNotificationDoneServerEventPrxHelper h = new ExtendedNotificationDoneServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Casts to facet f of the same object. The ice_isA round trip always happens here, even
        /// for an already typed input, because the facet proxy is a different proxy from the input.
        /// </summary>
        public static new ExtendedNotificationDoneServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ExtendedNotificationDoneServerEventPrxHelper h = new ExtendedNotificationDoneServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            // Reached either when the facet answered no to ice_isA or when FacetNotExistException
            // was caught; both give null, and any other exception from the remote call reaches the
            // caller.
            return null;
        }

        /// <summary>
        /// Facet variant that also sends ctx with the ice_isA request; the null rules match the
        /// context-free facet cast.
        /// </summary>
        public static new ExtendedNotificationDoneServerEventPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    ExtendedNotificationDoneServerEventPrxHelper h = new ExtendedNotificationDoneServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Never contacts the object. A non-null proxy is returned unchanged if already typed, or
        /// wrapped blindly, so a wrong type only shows up when an operation is later invoked on it.
        /// </summary>
        public static new ExtendedNotificationDoneServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ExtendedNotificationDoneServerEventPrx d = b as ExtendedNotificationDoneServerEventPrx;
            if(d == null)
            {
                ExtendedNotificationDoneServerEventPrxHelper h = new ExtendedNotificationDoneServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Wraps the facet proxy with no check, so it succeeds even if facet f does not exist on
        /// the target.
        /// </summary>
        public static new ExtendedNotificationDoneServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ExtendedNotificationDoneServerEventPrxHelper h = new ExtendedNotificationDoneServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Type ids used by this proxy helper, kept in sorted order; ice_staticId depends on this
        /// type's own id sitting at index 0 of this particular list.
        /// </summary>
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationDoneServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        public new static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// The base proxy class asks for this delegate when a call must be marshaled to a remote
        /// object; the D variant below serves collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ExtendedNotificationDoneServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ExtendedNotificationDoneServerEventDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ExtendedNotificationDoneServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a proxy and rewraps it as this helper without any type check; a null proxy on the
        /// wire comes back as null.
        /// </summary>
        public static ExtendedNotificationDoneServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ExtendedNotificationDoneServerEventPrxHelper result = new ExtendedNotificationDoneServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Counterpart of write__ for the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ExtendedNotificationDoneServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Mirror of read__ for Ice.InputStream, with the same null handling and no type check.
        /// </summary>
        public static ExtendedNotificationDoneServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ExtendedNotificationDoneServerEventPrxHelper result = new ExtendedNotificationDoneServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    #endregion

}
#pragma warning restore 1591
