/*
 * Turns a generic Ice proxy into a typed ProgramException proxy, and moves such proxies through
 * streams. checkedCast asks the remote object through ice_isA whether it supports this type id
 * before wrapping it, and uncheckedCast wraps without contacting the server. Every wrapper is a
 * new helper that takes over the source proxy's reference through copyFrom__. ice_staticId takes
 * its id from ids__, and the read and write pairs handle proxies on both the internal BasicStream
 * and the public stream API.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramExceptionPrxHelper : Ice.ObjectPrxHelperBase, ProgramExceptionPrx
    {
        #region Synchronous operations

        public static ProgramExceptionPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy comes back as null without any remote call.
            if (b == null)
            {
                return null;
            }
            ProgramExceptionPrx r = b as ProgramExceptionPrx;
            // A proxy that already implements the typed interface is returned unchanged, so only
            // untyped proxies cost a round trip. If ice_isA answers false, r stays null and null
            // is returned.
            if (r == null && b.ice_isA(ice_staticId()))
            {
                ProgramExceptionPrxHelper h = new ProgramExceptionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramExceptionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            ProgramExceptionPrx r = b as ProgramExceptionPrx;
            // This works like the overload above, except that the ctx entries are sent with the
            // ice_isA request.
            if (r == null && b.ice_isA(ice_staticId(), ctx))
            {
                ProgramExceptionPrxHelper h = new ProgramExceptionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramExceptionPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // The facet proxy is a different object from b, so the type is always checked remotely
            // here, even when b is already typed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    ProgramExceptionPrxHelper h = new ProgramExceptionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Null is returned both when the facet does not support the type and when the server
            // reports that the facet does not exist. Any other exception from ice_isA propagates
            // to the caller.
            return null;
        }

        public static ProgramExceptionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId(), ctx))
                {
                    ProgramExceptionPrxHelper h = new ProgramExceptionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static ProgramExceptionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            // No ice_isA call is made, so the target's type is never verified here.
            ProgramExceptionPrx r = b as ProgramExceptionPrx;
            if (r == null)
            {
                ProgramExceptionPrxHelper h = new ProgramExceptionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramExceptionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A new helper is always built for the facet proxy, and the type is not checked.
            ProgramExceptionPrxHelper h = new ProgramExceptionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// The type's own id comes first, followed by TimeProgramItem and ::Ice::Object. The
        /// entries are in sorted order, which is why ice_staticId reads index 0 in this class.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
        #endregion

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Supplies the delegate for calls that are marshaled over a connection. createDelegateD__
        /// below supplies the delegate for direct in-process dispatch.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProgramExceptionDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProgramExceptionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ProgramExceptionPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ProgramExceptionPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy on the wire comes back as null. Any other proxy is wrapped without a
            // type check, just as in uncheckedCast.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ProgramExceptionPrxHelper result = new ProgramExceptionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, ProgramExceptionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static ProgramExceptionPrx read(Ice.InputStream inS__)
        {
            // The decoding is the same as read__, but reads from the public InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ProgramExceptionPrxHelper result = new ProgramExceptionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
