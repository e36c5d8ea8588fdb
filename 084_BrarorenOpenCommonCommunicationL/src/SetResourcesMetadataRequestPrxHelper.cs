/*
 * Builds SetResourcesMetadataRequestPrx proxies from untyped Ice proxies and marshals them onto
 * and off streams. With checkedCast, the target object is first asked through a remote ice_isA
 * request whether it has the type id in ids__[0], and the result is null if it does not.
 * uncheckedCast trusts the caller and sends nothing. In either case, and in the read methods, the
 * typed proxy is a new SetResourcesMetadataRequestPrxHelper that copies the source through
 * copyFrom__, and the two createDelegate overrides give the base class the delegates it needs to
 * run operations.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetResourcesMetadataRequestPrxHelper : Ice.ObjectPrxHelperBase, SetResourcesMetadataRequestPrx
    {
        public new static SetResourcesMetadataRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // An already typed proxy is returned directly, so no request goes to the object.
            SetResourcesMetadataRequestPrx d = b as SetResourcesMetadataRequestPrx;
            // ice_isA is reached only when the local cast gave null, and a false reply keeps d
            // null.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                SetResourcesMetadataRequestPrxHelper h = new SetResourcesMetadataRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static SetResourcesMetadataRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SetResourcesMetadataRequestPrx d = b as SetResourcesMetadataRequestPrx;
            // This is the same as the overload above, except that ctx travels as the request
            // context of the ice_isA call.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                SetResourcesMetadataRequestPrxHelper h = new SetResourcesMetadataRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static SetResourcesMetadataRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // bb addresses facet f of the same object, while b keeps its own facet.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SetResourcesMetadataRequestPrxHelper h = new SetResourcesMetadataRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // The result is null if the facet has another type, or if it is missing and
            // FacetNotExistException was caught above.
            return null;
        }

        public new static SetResourcesMetadataRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SetResourcesMetadataRequestPrxHelper h = new SetResourcesMetadataRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public new static SetResourcesMetadataRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SetResourcesMetadataRequestPrx d = b as SetResourcesMetadataRequestPrx;
            // There is no remote check, so the only failure here is a null b; a type mismatch
            // shows up later, when an operation is invoked.
            if(d == null)
            {
                SetResourcesMetadataRequestPrxHelper h = new SetResourcesMetadataRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static SetResourcesMetadataRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A new helper is always created for the facet proxy, even if b was already a
            // SetResourcesMetadataRequestPrx.
            SetResourcesMetadataRequestPrxHelper h = new SetResourcesMetadataRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // This returns the first entry of ids__, the id compared by ice_isA in checkedCast.
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate marshals operations for sending through the protocol.
            return new SetResourcesMetadataRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate invokes operations directly when the servant is collocated.
            return new SetResourcesMetadataRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SetResourcesMetadataRequestPrx v__)
        {
            // Writing a null proxy is allowed, and read__ restores it as null.
            os__.writeProxy(v__);
        }
        
        public static SetResourcesMetadataRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A decoded null proxy is returned as null and is not wrapped.
            if(proxy != null)
            {
                SetResourcesMetadataRequestPrxHelper result = new SetResourcesMetadataRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, SetResourcesMetadataRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static SetResourcesMetadataRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SetResourcesMetadataRequestPrxHelper result = new SetResourcesMetadataRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// This type's own id sits at index 0, where ice_staticId reads it, followed by the
        /// "::Ice::Object" root id.
        /// </summary>
        public static readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetResourcesMetadataRequest",
            "::Ice::Object"
        };
    }
}
