namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Proxy helper for <see cref="ResourceData"/> instances
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceDataPrxHelper : Ice.ObjectPrxHelperBase, ResourceDataPrx
    {
        #region Checked and unchecked cast operations
        
        /// <summary>
        /// Downcasts the given proxy to this type, contacting the remote server
        /// to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static ResourceDataPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy casts to null without any remote call.
            if(b == null)
            {
                return null;
            }
            // An already typed proxy is returned directly, with no ice_isA round trip.
            ResourceDataPrx d = b as ResourceDataPrx;
            // ice_isA asks the server. If the answer is negative, d stays null and the cast
            // returns null.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ResourceDataPrxHelper h = new ResourceDataPrxHelper();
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
        public static ResourceDataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ResourceDataPrx d = b as ResourceDataPrx;
            // This is the same check, with ctx passed as the context of the ice_isA request.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ResourceDataPrxHelper h = new ResourceDataPrxHelper();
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
        public static ResourceDataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is new, so the local type test cannot apply and the server is always
            // asked.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ResourceDataPrxHelper h = new ResourceDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet and a negative answer both return null. Other exceptions propagate.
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
        public static ResourceDataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ResourceDataPrxHelper h = new ResourceDataPrxHelper();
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
        public static ResourceDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // This is an unchecked cast with no remote call. A wrong type only fails at invocation
            // time.
            ResourceDataPrx d = b as ResourceDataPrx;
            if(d == null)
            {
                ResourceDataPrxHelper h = new ResourceDataPrxHelper();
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
        public static ResourceDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is always wrapped, whether or not that facet exists.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ResourceDataPrxHelper h = new ResourceDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// A proxy written as null comes back as null from read__.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ResourceDataPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ResourceDataPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // Null on the wire stays null. Any other proxy is typed without asking the server.
            if(proxy != null)
            {
                ResourceDataPrxHelper result = new ResourceDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ResourceDataPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ResourceDataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ResourceDataPrxHelper result = new ResourceDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        public static string ice_staticId()
        {
            // Index 0 is this type's own id. Unlike the AResourceInfo-derived helpers, there is no
            // base id ahead of it.
            return ids__[0];
        }
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate is used for invocations that are marshaled and sent over a connection.
            return new ResourceDataDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate is used for collocated invocations that are dispatched directly.
            return new ResourceDataDelD_();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The cast and read helpers create an empty proxy and then copyFrom__ into it, so this
        /// constructor must take no arguments.
        /// </summary>
        public ResourceDataPrxHelper()
        {
        }
        #endregion

        /// <summary>
        /// These are the type ids of this proxy type, own id first. ice_staticId depends on that
        /// position.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceData",
            "::Ice::Object"
        };
    }
}
