/*
 * Produces ProgramIdsByDay-typed proxies from untyped ones and reads and writes them on streams.
 * The checkedCast overloads verify the remote type with ice_isA, optionally sending a context and
 * optionally targeting a facet. The uncheckedCast overloads skip that remote step. Every new typed
 * proxy is a fresh helper that copies the source through copyFrom__, and ice_staticId supplies the
 * id that is checked.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramIdsByDayPrxHelper : Ice.ObjectPrxHelperBase, ProgramIdsByDayPrx
    {
        #region Synchronous operations

        public static ProgramIdsByDayPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null input returns null immediately.
            if (b == null)
            {
                return null;
            }
            ProgramIdsByDayPrx r = b as ProgramIdsByDayPrx;
            // An input that is already typed is returned without a round trip. Otherwise the
            // server is asked, and a false answer yields null.
            if (r == null && b.ice_isA(ice_staticId()))
            {
                ProgramIdsByDayPrxHelper h = new ProgramIdsByDayPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramIdsByDayPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            ProgramIdsByDayPrx r = b as ProgramIdsByDayPrx;
            // The check is the same as the overload above, with ctx sent along on the ice_isA
            // request.
            if (r == null && b.ice_isA(ice_staticId(), ctx))
            {
                ProgramIdsByDayPrxHelper h = new ProgramIdsByDayPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramIdsByDayPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // The facet proxy is always checked remotely, because the type of b says nothing about
            // the facet.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    ProgramIdsByDayPrxHelper h = new ProgramIdsByDayPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Null is returned for a type mismatch and for FacetNotExistException. Other failures
            // from ice_isA are rethrown to the caller.
            return null;
        }

        public static ProgramIdsByDayPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ProgramIdsByDayPrxHelper h = new ProgramIdsByDayPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static ProgramIdsByDayPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            // No ice_isA call is made, so a proxy of the wrong type is still wrapped and returned.
            ProgramIdsByDayPrx r = b as ProgramIdsByDayPrx;
            if (r == null)
            {
                ProgramIdsByDayPrxHelper h = new ProgramIdsByDayPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramIdsByDayPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // This always creates a new helper for the facet proxy, without a type check.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ProgramIdsByDayPrxHelper h = new ProgramIdsByDayPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// Only two ids are listed: this type's own id and ::Ice::Object. That leaves the own id at
        /// index 0.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay",
            "::Ice::Object"
        };
        #endregion

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Returns the delegate that marshals calls over a connection. createDelegateD__ returns
        /// the delegate for direct local dispatch.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProgramIdsByDayDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProgramIdsByDayDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ProgramIdsByDayPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ProgramIdsByDayPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy from the stream is returned as null. Any other proxy is wrapped without
            // checking its type.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ProgramIdsByDayPrxHelper result = new ProgramIdsByDayPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, ProgramIdsByDayPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static ProgramIdsByDayPrx read(Ice.InputStream inS__)
        {
            // The decoding is the same as read__, on the public InputStream.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ProgramIdsByDayPrxHelper result = new ProgramIdsByDayPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
