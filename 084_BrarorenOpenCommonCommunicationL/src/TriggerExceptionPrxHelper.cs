/*
 * Converts untyped Ice proxies into TriggerExceptionPrx proxies and moves them through Ice
 * streams. The checkedCast overloads confirm the type with a remote ice_isA call, and the
 * uncheckedCast overloads wrap without one. Each wrap creates a new helper that copies the source
 * proxy. Unlike the other proxy helpers, the type's own id is not the first entry in ids__, so
 * ice_staticId reads a different index.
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
    public sealed class TriggerExceptionPrxHelper : Ice.ObjectPrxHelperBase, TriggerExceptionPrx
    {
        /// <summary>
        /// Returns already-typed input unchanged; otherwise it wraps only if ice_isA confirms the
        /// id from ice_staticId, and returns null if not.
        /// </summary>
        public static new TriggerExceptionPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            TriggerExceptionPrx d = b as TriggerExceptionPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                TriggerExceptionPrxHelper h = new TriggerExceptionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Like the plain checkedCast, with ctx passed as the ice_isA request context.
        /// </summary>
        public static new TriggerExceptionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            TriggerExceptionPrx d = b as TriggerExceptionPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                TriggerExceptionPrxHelper h = new TriggerExceptionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Redirects to facet f and always checks remotely, because the facet proxy is never the
        /// input object itself.
        /// </summary>
        public static new TriggerExceptionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    TriggerExceptionPrxHelper h = new TriggerExceptionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            // Both a facet without this type and a missing facet end here with null.
            return null;
        }

        /// <summary>
        /// Facet cast that also sends ctx.
        /// </summary>
        public static new TriggerExceptionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    TriggerExceptionPrxHelper h = new TriggerExceptionPrxHelper();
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
        /// Wraps without contacting the object; type errors appear only when an operation is
        /// invoked.
        /// </summary>
        public static new TriggerExceptionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            TriggerExceptionPrx d = b as TriggerExceptionPrx;
            if(d == null)
            {
                TriggerExceptionPrxHelper h = new TriggerExceptionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Returns a wrapper for facet f without verifying that the facet exists.
        /// </summary>
        public static new TriggerExceptionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TriggerExceptionPrxHelper h = new TriggerExceptionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Ids are in sorted order, so Instance's id comes before TriggerException's; reordering
        /// this array would change what ice_staticId returns.
        /// </summary>
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException",
            "::Ice::Object"
        };

        /// <summary>
        /// Index 1 selects the TriggerException id, because index 0 holds Instance's id in this
        /// sorted list.
        /// </summary>
        public new static string ice_staticId()
        {
            return ids__[1];
        }
        
        /// <summary>
        /// Supplies the delegate that marshals requests to a remote object.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TriggerExceptionDelM_();
        }

        /// <summary>
        /// Supplies the delegate used for collocated direct calls.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TriggerExceptionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, TriggerExceptionPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Rewraps a proxy read from the stream without a type check; null is preserved.
        /// </summary>
        public static TriggerExceptionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TriggerExceptionPrxHelper result = new TriggerExceptionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, TriggerExceptionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public-stream counterpart of read__, with the same null handling.
        /// </summary>
        public static TriggerExceptionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TriggerExceptionPrxHelper result = new TriggerExceptionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    #endregion

}
#pragma warning restore 1591
