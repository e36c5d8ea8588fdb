namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Proxy helper for <see cref="ResourceResult"/> instances
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceResultPrxHelper : Ice.ObjectPrxHelperBase, ResourceResultPrx
    {
        #region Checked and unchecked cast operations
        
        /// <summary>
        /// Downcasts the given proxy to this type, contacting the remote server
        /// to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceResultPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy yields null, and no server is contacted.
            if(b == null)
            {
                return null;
            }
            // A proxy that already has this type is reused, which saves the remote ice_isA
            // request.
            ResourceResultPrx d = b as ResourceResultPrx;
            // Only a positive ice_isA answer from the server creates the typed proxy. Otherwise
            // null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ResourceResultPrxHelper h = new ResourceResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, using a context,
        /// contacting the remote server to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="ctx">The Context map to use for the invocation.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ResourceResultPrx d = b as ResourceResultPrx;
            // This behaves like the check above, but ctx is sent as the ice_isA request context.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ResourceResultPrxHelper h = new ResourceResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, provided it is of this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The name of the facet.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy cannot match b's local type, so the server is always queried.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ResourceResultPrxHelper h = new ResourceResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet or a failed type check gives null. Other exceptions are left to the
            // caller.
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, provided it is of this type,
        /// using a context.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The name of the facet.</param>
        /// <param name="ctx">The Context map to use for the invocation.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ResourceResultPrxHelper h = new ResourceResultPrxHelper();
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
        /// Casts a proxy to this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // This cast makes no remote call. If the object is of another type, the error appears
            // only when an operation is invoked.
            ResourceResultPrx d = b as ResourceResultPrx;
            if(d == null)
            {
                ResourceResultPrxHelper h = new ResourceResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Casts a proxy to this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The name of the facet.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is wrapped regardless of whether the facet is present.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ResourceResultPrxHelper h = new ResourceResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// A null proxy written here is read back as null by read__.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ResourceResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ResourceResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy on the wire reads as null. Otherwise the proxy is typed without server
            // verification.
            if(proxy != null)
            {
                ResourceResultPrxHelper result = new ResourceResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ResourceResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ResourceResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ResourceResultPrxHelper result = new ResourceResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        public static string ice_staticId()
        {
            // Index 0 is this type's own id. There is no base id before it in ids__.
            return ids__[0];
        }
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // Ice uses this delegate for marshaled invocations to a remote server.
            return new ResourceResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // Ice uses this delegate for collocated invocations that skip marshaling.
            return new ResourceResultDelD_();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The helpers build an empty proxy and fill it with copyFrom__, which requires this
        /// parameterless constructor.
        /// </summary>
        public ResourceResultPrxHelper()
        {
        }
        #endregion

        /// <summary>
        /// These are the type ids of this proxy type, own id at index 0. ice_staticId relies on
        /// that index.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceResult",
            "::Ice::Object"
        };
    }
}
