/*
 * Casts and streams proxies typed as ProgramExceptionWithData. A checked cast confirms the
 * target's type through ice_isA and returns null if the check fails. An unchecked cast only
 * rewraps the proxy, and each rewrap creates a new helper filled through copyFrom__. The facet
 * overloads first derive a facet proxy through ice_facet. The stream methods write a proxy as is,
 * and on reading they wrap any non-null proxy in a fresh helper.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramExceptionWithDataPrxHelper : Ice.ObjectPrxHelperBase, ProgramExceptionWithDataPrx
    {
        #region Synchronous operations

        public static ProgramExceptionWithDataPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null input short-circuits to null, so no request is sent.
            if (b == null)
            {
                return null;
            }
            ProgramExceptionWithDataPrx r = b as ProgramExceptionWithDataPrx;
            // The as cast reuses an already-typed proxy. Only when that fails does ice_isA contact
            // the server with the id ids__[1].
            if (r == null && b.ice_isA(ice_staticId()))
            {
                ProgramExceptionWithDataPrxHelper h = new ProgramExceptionWithDataPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramExceptionWithDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            ProgramExceptionWithDataPrx r = b as ProgramExceptionWithDataPrx;
            // The ctx dictionary is attached to the ice_isA request. Otherwise the logic matches
            // the overload above.
            if (r == null && b.ice_isA(ice_staticId(), ctx))
            {
                ProgramExceptionWithDataPrxHelper h = new ProgramExceptionWithDataPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramExceptionWithDataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // b is not tested with as here, because the facet proxy must be checked in its own
            // right.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    ProgramExceptionWithDataPrxHelper h = new ProgramExceptionWithDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A facet that is missing, or that has the wrong type, both end here with null.
            // Exceptions other than FacetNotExistException are not caught.
            return null;
        }

        public static ProgramExceptionWithDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ProgramExceptionWithDataPrxHelper h = new ProgramExceptionWithDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static ProgramExceptionWithDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            // There is no remote check. A typed input is returned unchanged, and anything else is
            // wrapped.
            ProgramExceptionWithDataPrx r = b as ProgramExceptionWithDataPrx;
            if (r == null)
            {
                ProgramExceptionWithDataPrxHelper h = new ProgramExceptionWithDataPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProgramExceptionWithDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            // The facet proxy is wrapped directly, and its type is never checked.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ProgramExceptionWithDataPrxHelper h = new ProgramExceptionWithDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        /// <summary>
        /// Four ids are listed, ending with ::Ice::Object. In sorted order ProgramException comes
        /// before ProgramExceptionWithData, so this type's own id sits at index 1.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramExceptionWithData",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
        #endregion

        /// <summary>
        /// Index 1 matches the position of ProgramExceptionWithData in ids__. That entry's position
        /// must stay in step with any change to the list.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        /// <summary>
        /// Returns the marshaling delegate used for calls over a connection. createDelegateD__
        /// returns the one for collocated dispatch.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProgramExceptionWithDataDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProgramExceptionWithDataDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ProgramExceptionWithDataPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ProgramExceptionWithDataPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy read from the stream comes back as null. A non-null proxy is wrapped
            // without an ice_isA check.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ProgramExceptionWithDataPrxHelper result = new ProgramExceptionWithDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, ProgramExceptionWithDataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static ProgramExceptionWithDataPrx read(Ice.InputStream inS__)
        {
            // This mirrors read__ for the public InputStream API.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ProgramExceptionWithDataPrxHelper result = new ProgramExceptionWithDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
