/*
 * Converts untyped Ice proxies to DeleteResourceRequestPrx and encodes and decodes such proxies on
 * streams. checkedCast confirms the type with a remote ice_isA request for ids__[0] before
 * wrapping, and returns null when the answer is no. uncheckedCast wraps at once without contacting
 * the object. Wrapping and reading both build a new DeleteResourceRequestPrxHelper filled through
 * copyFrom__, and the two delegate factories give the base class this type's marshaled and direct
 * delegates.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeleteResourceRequestPrxHelper : Ice.ObjectPrxHelperBase, DeleteResourceRequestPrx
    {
        public new static DeleteResourceRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // If b already implements DeleteResourceRequestPrx, it is returned without any remote
            // call.
            DeleteResourceRequestPrx d = b as DeleteResourceRequestPrx;
            // ice_isA runs only when the local cast fails, and a false answer leaves d null.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DeleteResourceRequestPrxHelper h = new DeleteResourceRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static DeleteResourceRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            DeleteResourceRequestPrx d = b as DeleteResourceRequestPrx;
            // ctx is attached as the request context of the ice_isA call.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DeleteResourceRequestPrxHelper h = new DeleteResourceRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static DeleteResourceRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A new proxy to facet f of the same object is derived, and b is unchanged.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    DeleteResourceRequestPrxHelper h = new DeleteResourceRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // The result is null when the facet is of another type or, through the caught
            // FacetNotExistException, when it does not exist.
            return null;
        }

        public new static DeleteResourceRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DeleteResourceRequestPrxHelper h = new DeleteResourceRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public new static DeleteResourceRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            DeleteResourceRequestPrx d = b as DeleteResourceRequestPrx;
            // The object is never asked about its type here, so a mismatch appears only when an
            // operation is invoked.
            if(d == null)
            {
                DeleteResourceRequestPrxHelper h = new DeleteResourceRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static DeleteResourceRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A fresh helper is always made, because the facet proxy bb differs from b.
            DeleteResourceRequestPrxHelper h = new DeleteResourceRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // ids__[0] is this type's own id, which ice_isA compares against.
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate marshals invocations for sending through the protocol.
            return new DeleteResourceRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate serves collocated calls directly.
            return new DeleteResourceRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, DeleteResourceRequestPrx v__)
        {
            // A null proxy may be written, and read__ returns it as null.
            os__.writeProxy(v__);
        }
        
        public static DeleteResourceRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy is returned as null rather than wrapped.
            if(proxy != null)
            {
                DeleteResourceRequestPrxHelper result = new DeleteResourceRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, DeleteResourceRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static DeleteResourceRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DeleteResourceRequestPrxHelper result = new DeleteResourceRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Type ids of this interface, its own id first and then the "::Ice::Object" root id.
        /// </summary>
        public static readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourceRequest",
            "::Ice::Object"
        };
    }
}
