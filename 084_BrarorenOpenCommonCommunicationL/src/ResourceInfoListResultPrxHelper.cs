namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Proxy helper for <see cref="ResourceInfoListResult"/> instances
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceInfoListResultPrxHelper : Ice.ObjectPrxHelperBase, ResourceInfoListResultPrx
    {
        #region Checked and unchecked cast operations
        
        /// <summary>
        /// Downcasts the given proxy to this type, contacting the remote server
        /// to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceInfoListResultPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy casts to null without contacting any server.
            if(b == null)
            {
                return null;
            }
            // An already typed proxy is returned as is, which avoids the remote ice_isA call.
            ResourceInfoListResultPrx d = b as ResourceInfoListResultPrx;
            // ice_isA asks the server. A negative answer leaves d null, so the cast returns null.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ResourceInfoListResultPrxHelper h = new ResourceInfoListResultPrxHelper();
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
        public static ResourceInfoListResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ResourceInfoListResultPrx d = b as ResourceInfoListResultPrx;
            // This behaves like the check above, but ctx is sent along with the ice_isA request.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ResourceInfoListResultPrxHelper h = new ResourceInfoListResultPrxHelper();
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
        public static ResourceInfoListResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy differs from b, so the local type test is skipped and the server is
            // always asked.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ResourceInfoListResultPrxHelper h = new ResourceInfoListResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Both a missing facet and a negative ice_isA answer return null. Any other exception
            // reaches the caller.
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
        public static ResourceInfoListResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ResourceInfoListResultPrxHelper h = new ResourceInfoListResultPrxHelper();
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
        public static ResourceInfoListResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No remote call is made. A proxy to an object of another type is only detected when
            // an operation fails.
            ResourceInfoListResultPrx d = b as ResourceInfoListResultPrx;
            if(d == null)
            {
                ResourceInfoListResultPrxHelper h = new ResourceInfoListResultPrxHelper();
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
        public static ResourceInfoListResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is wrapped without checking that the facet exists.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ResourceInfoListResultPrxHelper h = new ResourceInfoListResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// A null proxy written here comes back as null from read__.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ResourceInfoListResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ResourceInfoListResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy on the wire reads as null. Otherwise the typed proxy is built with no
            // server check.
            if(proxy != null)
            {
                ResourceInfoListResultPrxHelper result = new ResourceInfoListResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ResourceInfoListResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ResourceInfoListResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ResourceInfoListResultPrxHelper result = new ResourceInfoListResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        public static string ice_staticId()
        {
            // Index 0 is this type's own id. There is no base type id in front of it.
            return ids__[0];
        }
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // Ice uses this delegate for invocations that are marshaled and sent to a remote
            // server.
            return new ResourceInfoListResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // Ice uses this delegate for collocated invocations that are dispatched in-process.
            return new ResourceInfoListResultDelD_();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The helpers create an empty proxy and populate it through copyFrom__, so this
        /// constructor must take no arguments.
        /// </summary>
        public ResourceInfoListResultPrxHelper()
        {
        }
        #endregion

        /// <summary>
        /// These are the type ids of this proxy type, own id at index 0. Reordering ids__ changes
        /// what ice_staticId returns.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListResult",
            "::Ice::Object"
        };
    }
}
