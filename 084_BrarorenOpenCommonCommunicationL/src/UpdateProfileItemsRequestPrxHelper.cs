/*
 * Casts and streams proxies for the UpdateProfileItemsRequest interface. Checked casts reuse an
 * already-typed proxy or confirm the type with an ice_isA request to the server, while unchecked
 * casts and the stream readers wrap without any check. The new helpers get their target through
 * copyFrom__, and ice_staticId is the single source of the id used in every check.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UpdateProfileItemsRequestPrxHelper : Ice.ObjectPrxHelperBase, UpdateProfileItemsRequestPrx
    {
        /// <summary>
        /// Returns b unchanged when the as-cast succeeds. Otherwise one ice_isA request decides
        /// between a new helper and null, and any exception from it is not caught.
        /// </summary>
        public static UpdateProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UpdateProfileItemsRequestPrx d = b as UpdateProfileItemsRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                UpdateProfileItemsRequestPrxHelper h = new UpdateProfileItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Identical flow, with ctx attached to the ice_isA request.
        /// </summary>
        public static UpdateProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UpdateProfileItemsRequestPrx d = b as UpdateProfileItemsRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateProfileItemsRequestPrxHelper h = new UpdateProfileItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always queries the server for facet f, because ice_facet returns a proxy for a different
        /// facet than b's.
        /// </summary>
        public static UpdateProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A nonexistent facet throws FacetNotExistException, which is caught so the method can
            // fall through to return null.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    UpdateProfileItemsRequestPrxHelper h = new UpdateProfileItemsRequestPrxHelper();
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
        /// Facet cast carrying ctx; it returns null for both a missing facet and a wrong type.
        /// </summary>
        public static UpdateProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    UpdateProfileItemsRequestPrxHelper h = new UpdateProfileItemsRequestPrxHelper();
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
        /// Does no remote check: a non-null b is returned directly if typed, or copied into a new
        /// helper.
        /// </summary>
        public static UpdateProfileItemsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UpdateProfileItemsRequestPrx d = b as UpdateProfileItemsRequestPrx;
            if(ReferenceEquals(d, null))
            {
                UpdateProfileItemsRequestPrxHelper h = new UpdateProfileItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Wraps facet f for any non-null b, leaving the facet's existence and type unverified.
        /// </summary>
        public static UpdateProfileItemsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateProfileItemsRequestPrxHelper h = new UpdateProfileItemsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Two ids: the interface's own id at index 0, read by ice_staticId, then ::Ice::Object.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateProfileItemsRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Gives the base proxy its marshaling delegate; the D factory below supplies the
        /// collocated-call delegate.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateProfileItemsRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateProfileItemsRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, UpdateProfileItemsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Maps a null proxy to null and wraps any other proxy in a fresh helper without checking
        /// its type.
        /// </summary>
        public static UpdateProfileItemsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                UpdateProfileItemsRequestPrxHelper result = new UpdateProfileItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, UpdateProfileItemsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Counterpart of read__ for Ice.InputStream, with the same null result for a null proxy.
        /// </summary>
        public static UpdateProfileItemsRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                UpdateProfileItemsRequestPrxHelper result = new UpdateProfileItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
