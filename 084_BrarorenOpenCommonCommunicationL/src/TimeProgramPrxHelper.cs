/*
 * Gives typed access to TimeProgram objects through Ice proxies and carries those proxies on
 * streams. checkedCast wraps a proxy only after ice_isA confirms the TimeProgram id on the server,
 * while uncheckedCast wraps it without asking. Each wrap creates a new helper that takes the
 * source reference through copyFrom__. The facet overloads first switch to the named facet with
 * ice_facet.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramPrxHelper : Ice.ObjectPrxHelperBase, TimeProgramPrx
    {
        #region Synchronous operations

        public static TimeProgramPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy returns null, and nothing is sent to the server.
            if (b == null)
            {
                return null;
            }
            TimeProgramPrx r = b as TimeProgramPrx;
            // An already-typed proxy is reused as is. Otherwise one ice_isA round trip decides,
            // and false leaves the result null.
            if (r == null && b.ice_isA(ice_staticId()))
            {
                TimeProgramPrxHelper h = new TimeProgramPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static TimeProgramPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            TimeProgramPrx r = b as TimeProgramPrx;
            // The ctx entries accompany the ice_isA request, and the rest matches the overload
            // above.
            if (r == null && b.ice_isA(ice_staticId(), ctx))
            {
                TimeProgramPrxHelper h = new TimeProgramPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static TimeProgramPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // Because ice_facet yields a new proxy, the as shortcut is skipped and the remote type
            // check always runs.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    TimeProgramPrxHelper h = new TimeProgramPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // This is reached on a type mismatch and on FacetNotExistException. Other exceptions
            // pass through uncaught.
            return null;
        }

        public static TimeProgramPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    TimeProgramPrxHelper h = new TimeProgramPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static TimeProgramPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            // A typed input is returned unchanged, and an untyped one is wrapped. The server is
            // not consulted.
            TimeProgramPrx r = b as TimeProgramPrx;
            if (r == null)
            {
                TimeProgramPrxHelper h = new TimeProgramPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static TimeProgramPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // The facet proxy is wrapped in a new helper without any type check.
            Ice.ObjectPrx bb = b.ice_facet(f);
            TimeProgramPrxHelper h = new TimeProgramPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// The sorted ids put TimeProgram first, followed by TimeProgramItem and ::Ice::Object, so
        /// ice_staticId reads index 0.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
        #endregion

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Creates the delegate used for marshaled remote calls. createDelegateD__ creates the
        /// delegate for direct in-process calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TimeProgramDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TimeProgramDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, TimeProgramPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static TimeProgramPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy read from the stream is returned as null. Any other proxy is wrapped
            // without verifying its type.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TimeProgramPrxHelper result = new TimeProgramPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, TimeProgramPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static TimeProgramPrx read(Ice.InputStream inS__)
        {
            // This performs the same steps as read__, but on the public InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TimeProgramPrxHelper result = new TimeProgramPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
