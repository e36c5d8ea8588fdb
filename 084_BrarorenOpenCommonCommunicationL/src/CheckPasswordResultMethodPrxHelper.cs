/*
 * Turns generic Ice proxies into typed CheckPasswordResultMethod proxies and carries such proxies
 * through Ice streams. The checkedCast overloads confirm the remote type with an ice_isA request
 * before wrapping, while the uncheckedCast overloads wrap without contacting the server. Each
 * wrapper is a new helper that copyFrom__ aims at the source proxy's object, and ice_staticId
 * supplies the id that every type check sends.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CheckPasswordResultMethodPrxHelper : Ice.ObjectPrxHelperBase, CheckPasswordResultMethodPrx
    {
        /// <summary>
        /// If b already implements the typed interface, it is returned as is and no request is
        /// sent. Otherwise ice_isA asks the server, and a false answer yields null. Errors raised
        /// by ice_isA reach the caller, since nothing here catches them.
        /// </summary>
        public static CheckPasswordResultMethodPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CheckPasswordResultMethodPrx d = b as CheckPasswordResultMethodPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                CheckPasswordResultMethodPrxHelper h = new CheckPasswordResultMethodPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Like the overload above, but ctx travels as the request context of ice_isA.
        /// </summary>
        public static CheckPasswordResultMethodPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CheckPasswordResultMethodPrx d = b as CheckPasswordResultMethodPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                CheckPasswordResultMethodPrxHelper h = new CheckPasswordResultMethodPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Narrows to facet f, which is a different proxy from b, so the local as-check is skipped
        /// and ice_isA is sent whenever b is non-null.
        /// </summary>
        public static CheckPasswordResultMethodPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // An absent facet raises FacetNotExistException, which is swallowed here so the caller
            // gets null, the same result as a type mismatch.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    CheckPasswordResultMethodPrxHelper h = new CheckPasswordResultMethodPrxHelper();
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
        /// Facet check that passes ctx to ice_isA and returns null when the facet is absent or has
        /// another type.
        /// </summary>
        public static CheckPasswordResultMethodPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    CheckPasswordResultMethodPrxHelper h = new CheckPasswordResultMethodPrxHelper();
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
        /// Wraps b without any remote call, so if the object has another type, the mismatch only
        /// appears when an operation is invoked through the result.
        /// </summary>
        public static CheckPasswordResultMethodPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CheckPasswordResultMethodPrx d = b as CheckPasswordResultMethodPrx;
            if(ReferenceEquals(d, null))
            {
                CheckPasswordResultMethodPrxHelper h = new CheckPasswordResultMethodPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Returns a new helper for facet f for every non-null b, whether or not that facet exists.
        /// </summary>
        public static CheckPasswordResultMethodPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CheckPasswordResultMethodPrxHelper h = new CheckPasswordResultMethodPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Type ids this proxy answers to. Index 0 is its own id, which ice_staticId returns and
        /// the checkedCast overloads send in ice_isA.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CheckPasswordResultMethod",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Called by the base proxy class to obtain the delegate that marshals invocations. The D
        /// factory below supplies the delegate for collocated direct dispatch.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new CheckPasswordResultMethodDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new CheckPasswordResultMethodDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, CheckPasswordResultMethodPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy in the stream yields null. Anything else is wrapped in a fresh helper
        /// without a type check, as uncheckedCast does.
        /// </summary>
        public static CheckPasswordResultMethodPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CheckPasswordResultMethodPrxHelper result = new CheckPasswordResultMethodPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, CheckPasswordResultMethodPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Same null handling and unchecked wrapping as read__, over the public Ice.InputStream
        /// API.
        /// </summary>
        public static CheckPasswordResultMethodPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CheckPasswordResultMethodPrxHelper result = new CheckPasswordResultMethodPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
