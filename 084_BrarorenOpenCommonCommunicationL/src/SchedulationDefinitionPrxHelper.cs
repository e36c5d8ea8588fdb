/*
 * Converts untyped Ice proxies into SchedulationDefinitionPrx proxies and moves those proxies
 * through Ice streams. The checked casts ask the remote object through ice_isA whether it supports
 * the type id from ice_staticId, and wrap it only on a yes. The unchecked casts wrap without any
 * remote call. Every wrap creates a new helper and copies the source proxy into it, so the
 * caller's proxy object is left untouched.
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
    public sealed class SchedulationDefinitionPrxHelper : Ice.ObjectPrxHelperBase, SchedulationDefinitionPrx
    {
        /// <summary>
        /// Returns the input unchanged when it already implements SchedulationDefinitionPrx, which
        /// avoids a round trip. Otherwise the result depends on the remote ice_isA answer: a new
        /// wrapper on yes, null on no.
        /// </summary>
        public static new SchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SchedulationDefinitionPrx d = b as SchedulationDefinitionPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                SchedulationDefinitionPrxHelper h = new SchedulationDefinitionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Identical to the plain checkedCast apart from sending ctx as the request context of the
        /// ice_isA call.
        /// </summary>
        public static new SchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SchedulationDefinitionPrx d = b as SchedulationDefinitionPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                SchedulationDefinitionPrxHelper h = new SchedulationDefinitionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Switches to facet f first and then always asks ice_isA, since the facet proxy is never
        /// the already-typed input object.
        /// </summary>
        public static new SchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SchedulationDefinitionPrxHelper h = new SchedulationDefinitionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            // Null covers both a facet that exists but is of another type and a facet that does
            // not exist; only FacetNotExistException is caught, so other failures propagate.
            return null;
        }

        /// <summary>
        /// Facet cast that also passes ctx to ice_isA.
        /// </summary>
        public static new SchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    SchedulationDefinitionPrxHelper h = new SchedulationDefinitionPrxHelper();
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
        /// No remote call is made. A wrong type is not noticed here and only surfaces when an
        /// operation is invoked.
        /// </summary>
        public static new SchedulationDefinitionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SchedulationDefinitionPrx d = b as SchedulationDefinitionPrx;
            if(d == null)
            {
                SchedulationDefinitionPrxHelper h = new SchedulationDefinitionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Returns a wrapper for facet f whether or not that facet exists.
        /// </summary>
        public static new SchedulationDefinitionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SchedulationDefinitionPrxHelper h = new SchedulationDefinitionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Unlike the event proxies, this list holds only two ids; index 0 is the type's own id, as
        /// ice_staticId expects.
        /// </summary>
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition",
            "::Ice::Object"
        };

        public new static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Supplies the delegate that marshals requests to a remote object; createDelegateD__
        /// supplies the one for collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SchedulationDefinitionDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SchedulationDefinitionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SchedulationDefinitionPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy read from the stream stays null; any other proxy is wrapped without a type
        /// check.
        /// </summary>
        public static SchedulationDefinitionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SchedulationDefinitionPrxHelper result = new SchedulationDefinitionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, SchedulationDefinitionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public-stream version of read__, with the same behaviour for null and non-null proxies.
        /// </summary>
        public static SchedulationDefinitionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SchedulationDefinitionPrxHelper result = new SchedulationDefinitionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    #endregion

}
#pragma warning restore 1591
