/*
 * Casts untyped Ice proxies to TriggerDefinitionPrx and writes them to or reads them from Ice
 * streams. A checked cast makes sure the target supports the type id from ice_staticId by a remote
 * ice_isA call before wrapping. An unchecked cast wraps straight away. Both hand back a new helper
 * that copies the source proxy, unless the input already implements the typed interface, in which
 * case the input itself is returned.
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
    public sealed class TriggerDefinitionPrxHelper : Ice.ObjectPrxHelperBase, TriggerDefinitionPrx
    {
        /// <summary>
        /// Already-typed input needs no remote call and is returned as is. Otherwise a yes from
        /// ice_isA gives a new wrapper and a no gives null.
        /// </summary>
        public static new TriggerDefinitionPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            TriggerDefinitionPrx d = b as TriggerDefinitionPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                TriggerDefinitionPrxHelper h = new TriggerDefinitionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Sends ctx as the request context of the ice_isA call; everything else matches the plain
        /// checkedCast.
        /// </summary>
        public static new TriggerDefinitionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            TriggerDefinitionPrx d = b as TriggerDefinitionPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                TriggerDefinitionPrxHelper h = new TriggerDefinitionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// The facet proxy is checked remotely every time, since it is a new proxy distinct from
        /// the input.
        /// </summary>
        public static new TriggerDefinitionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    TriggerDefinitionPrxHelper h = new TriggerDefinitionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            // A missing facet is treated like a type mismatch and gives null rather than an
            // exception.
            return null;
        }

        /// <summary>
        /// Facet cast that also sends ctx with ice_isA.
        /// </summary>
        public static new TriggerDefinitionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    TriggerDefinitionPrxHelper h = new TriggerDefinitionPrxHelper();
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
        /// Does no remote check, so it never returns null for a non-null input.
        /// </summary>
        public static new TriggerDefinitionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            TriggerDefinitionPrx d = b as TriggerDefinitionPrx;
            if(d == null)
            {
                TriggerDefinitionPrxHelper h = new TriggerDefinitionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Wraps facet f unconditionally, even if the object has no such facet.
        /// </summary>
        public static new TriggerDefinitionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TriggerDefinitionPrxHelper h = new TriggerDefinitionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Holds two ids, with the type's own id at index 0 where ice_staticId reads it.
        /// </summary>
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerDefinition",
            "::Ice::Object"
        };

        public new static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Called by the base proxy class to obtain the marshaling delegate for remote calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TriggerDefinitionDelM_();
        }

        /// <summary>
        /// Called by the base proxy class to obtain the direct delegate for collocated calls.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TriggerDefinitionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, TriggerDefinitionPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a proxy; null stays null, and anything else is wrapped without checking its type.
        /// </summary>
        public static TriggerDefinitionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TriggerDefinitionPrxHelper result = new TriggerDefinitionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, TriggerDefinitionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public Ice.InputStream form of read__, with the same null rule.
        /// </summary>
        public static TriggerDefinitionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TriggerDefinitionPrxHelper result = new TriggerDefinitionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    #endregion

}
#pragma warning restore 1591
