/*
 * Gives typed DeleteResourcesRequestPrx views of untyped Ice proxies and handles their stream
 * encoding. checkedCast sends a remote ice_isA request for the id that ice_staticId returns and
 * wraps the proxy only if the object says yes, while uncheckedCast wraps with no request. Every
 * wrap, and every proxy read from a stream, becomes a new DeleteResourcesRequestPrxHelper copied
 * from the source with copyFrom__. The two createDelegate overrides supply the delegates the base
 * class uses for marshaled and direct calls.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeleteResourcesRequestPrxHelper : Ice.ObjectPrxHelperBase, DeleteResourcesRequestPrx
    {
        public new static DeleteResourcesRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // A proxy that already has the interface is handed back as it is.
            DeleteResourcesRequestPrx d = b as DeleteResourcesRequestPrx;
            // Only when that cast fails is the object asked with ice_isA, and a negative answer
            // yields null.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DeleteResourcesRequestPrxHelper h = new DeleteResourcesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static DeleteResourcesRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            DeleteResourcesRequestPrx d = b as DeleteResourcesRequestPrx;
            // The same check is made with ctx sent as the context of the ice_isA request.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DeleteResourcesRequestPrxHelper h = new DeleteResourcesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static DeleteResourcesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // bb names facet f of the same object, and b is not altered.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    DeleteResourcesRequestPrxHelper h = new DeleteResourcesRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet ends here too, since FacetNotExistException is caught and ignored
            // above.
            return null;
        }

        public new static DeleteResourcesRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DeleteResourcesRequestPrxHelper h = new DeleteResourcesRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public new static DeleteResourcesRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No remote call is made, so the cast cannot fail on a wrong type; only a null b gives
            // null.
            DeleteResourcesRequestPrx d = b as DeleteResourcesRequestPrx;
            if(d == null)
            {
                DeleteResourcesRequestPrxHelper h = new DeleteResourcesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static DeleteResourcesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // This overload skips the local cast and always wraps the facet proxy bb in a new
            // helper.
            DeleteResourcesRequestPrxHelper h = new DeleteResourcesRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // ids__[0] holds the id that checkedCast tests with ice_isA.
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate marshals calls for dispatch through the protocol.
            return new DeleteResourcesRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate dispatches collocated calls directly.
            return new DeleteResourcesRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, DeleteResourcesRequestPrx v__)
        {
            // A null proxy is written too, and read__ gives it back as null.
            os__.writeProxy(v__);
        }
        
        public static DeleteResourcesRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy is returned as null rather than wrapped in a helper.
            if(proxy != null)
            {
                DeleteResourcesRequestPrxHelper result = new DeleteResourcesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, DeleteResourcesRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static DeleteResourcesRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DeleteResourcesRequestPrxHelper result = new DeleteResourcesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// This type's own id comes first and the "::Ice::Object" root id second; ice_staticId
        /// depends on that order.
        /// </summary>
        public static readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourcesRequest",
            "::Ice::Object"
        };
    }
}
