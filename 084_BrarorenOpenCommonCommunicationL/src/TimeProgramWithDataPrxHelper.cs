/*
 * Builds and streams proxies typed as TimeProgramWithData. The checked casts send ice_isA with
 * this type's id, optionally with a context or on a named facet, and return null if the answer is
 * no. The unchecked casts wrap without a remote call, and every wrapper is a new helper
 * initialized by copyFrom__. The stream methods write proxies directly, and on reading they wrap
 * any non-null proxy.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramWithDataPrxHelper : Ice.ObjectPrxHelperBase, TimeProgramWithDataPrx
    {
        #region Synchronous operations

        public static TimeProgramWithDataPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null input yields null before any remote work is done.
            if (b == null)
            {
                return null;
            }
            TimeProgramWithDataPrx r = b as TimeProgramWithDataPrx;
            // If b already implements the typed interface, it is returned as is. Otherwise ice_isA
            // checks ids__[2] on the server.
            if (r == null && b.ice_isA(ice_staticId()))
            {
                TimeProgramWithDataPrxHelper h = new TimeProgramWithDataPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static TimeProgramWithDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            TimeProgramWithDataPrx r = b as TimeProgramWithDataPrx;
            // The behavior is identical to the overload above, except that ctx is passed with the
            // ice_isA call.
            if (r == null && b.ice_isA(ice_staticId(), ctx))
            {
                TimeProgramWithDataPrxHelper h = new TimeProgramWithDataPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static TimeProgramWithDataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // The facet proxy is checked remotely even when b itself is already typed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    TimeProgramWithDataPrxHelper h = new TimeProgramWithDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A negative ice_isA answer and a missing facet both lead to null. Any other exception
            // propagates.
            return null;
        }

        public static TimeProgramWithDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    TimeProgramWithDataPrxHelper h = new TimeProgramWithDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static TimeProgramWithDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            // There is no ice_isA call, so the type of the target is taken on trust.
            TimeProgramWithDataPrx r = b as TimeProgramWithDataPrx;
            if (r == null)
            {
                TimeProgramWithDataPrxHelper h = new TimeProgramWithDataPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static TimeProgramWithDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // A fresh helper wraps the facet proxy, and its type is not checked.
            Ice.ObjectPrx bb = b.ice_facet(f);
            TimeProgramWithDataPrxHelper h = new TimeProgramWithDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// There are four sorted ids: TimeProgram and TimeProgramItem sort ahead of
        /// TimeProgramWithData, which places this type's id at index 2.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramWithData",
            "::Ice::Object"
        };
        #endregion

        /// <summary>
        /// Index 2 must match the position of TimeProgramWithData in ids__. Reordering or adding
        /// entries before it would change the id that the checked casts send.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[2];
        }
        
        /// <summary>
        /// Returns the delegate for calls marshaled over a connection. createDelegateD__ returns
        /// the delegate for collocated dispatch.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TimeProgramWithDataDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TimeProgramWithDataDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, TimeProgramWithDataPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static TimeProgramWithDataPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy decoded from the stream is returned as null. A non-null proxy is
            // wrapped without a type check.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TimeProgramWithDataPrxHelper result = new TimeProgramWithDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, TimeProgramWithDataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static TimeProgramWithDataPrx read(Ice.InputStream inS__)
        {
            // This mirrors read__ for the public InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TimeProgramWithDataPrxHelper result = new TimeProgramWithDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
