/*
 * Wraps untyped Ice proxies as CustomResourceMetadataPrx proxies and reads and writes such proxies
 * on streams. checkedCast verifies the target with a remote ice_isA call using ice_staticId, which
 * is ids__[1], while uncheckedCast wraps without asking. Each wrap makes a new
 * CustomResourceMetadataPrxHelper and copies the source proxy into it with copyFrom__, and the
 * read methods do the same after decoding. The two createDelegate overrides hand the base class
 * this type's marshaled and direct delegates.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CustomResourceMetadataPrxHelper : Ice.ObjectPrxHelperBase, CustomResourceMetadataPrx
    {
        public new static CustomResourceMetadataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // An existing CustomResourceMetadataPrx is reused directly, and no request is sent.
            CustomResourceMetadataPrx d = b as CustomResourceMetadataPrx;
            // Because && short-circuits, ice_isA is sent only when the local cast has failed.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                CustomResourceMetadataPrxHelper h = new CustomResourceMetadataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static CustomResourceMetadataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            CustomResourceMetadataPrx d = b as CustomResourceMetadataPrx;
            // The ctx dictionary goes out as the request context of the ice_isA call.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                CustomResourceMetadataPrxHelper h = new CustomResourceMetadataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static CustomResourceMetadataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // bb targets the facet named f of the same object, and b is left as it is.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    CustomResourceMetadataPrxHelper h = new CustomResourceMetadataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // This is reached when the facet has another type or does not exist; for a missing
            // facet, FacetNotExistException is caught above.
            return null;
        }

        public new static CustomResourceMetadataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    CustomResourceMetadataPrxHelper h = new CustomResourceMetadataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public new static CustomResourceMetadataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            CustomResourceMetadataPrx d = b as CustomResourceMetadataPrx;
            // No check against the server is made here; only the local cast decides whether a new
            // helper is needed.
            if(d == null)
            {
                CustomResourceMetadataPrxHelper h = new CustomResourceMetadataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static CustomResourceMetadataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // This facet overload never reuses b and always returns a new helper.
            Ice.ObjectPrx bb = b.ice_facet(f);
            CustomResourceMetadataPrxHelper h = new CustomResourceMetadataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Index 1 is used because ids__ lists the AResourceMetadata id first. Picking index 0
            // would make checkedCast test for that base id instead of this type's id.
            return ids__[1];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate marshals calls so they can be dispatched through the protocol.
            return new CustomResourceMetadataDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate runs calls directly when the target is collocated.
            return new CustomResourceMetadataDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, CustomResourceMetadataPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static CustomResourceMetadataPrx read__(IceInternal.BasicStream is__)
        {
            // A null proxy read from the stream is passed on as null.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CustomResourceMetadataPrxHelper result = new CustomResourceMetadataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, CustomResourceMetadataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static CustomResourceMetadataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CustomResourceMetadataPrxHelper result = new CustomResourceMetadataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The array holds three ids in ascending string order: the base AResourceMetadata id, this
        /// type's own id and "::Ice::Object".
        /// </summary>
        public static readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CustomResourceMetadata",
            "::Ice::Object"
        };
    }
}
