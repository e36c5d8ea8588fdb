namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Proxy helper for <see cref="ServerLogInfo"/> instances
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerLogInfoPrxHelper : Ice.ObjectPrxHelperBase, ServerLogInfoPrx
    {
        #region Checked and unchecked cast operations
        
        /// <summary>
        /// Downcasts the given proxy to this type, contacting the remote server
        /// to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static ServerLogInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy casts to null without any remote call.
            if(b == null)
            {
                return null;
            }
            // A proxy that is already of this type is returned as is, which skips the remote
            // ice_isA round trip.
            ServerLogInfoPrx d = b as ServerLogInfoPrx;
            // ice_isA asks the server. If the object does not implement this type, d stays null
            // and null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ServerLogInfoPrxHelper h = new ServerLogInfoPrxHelper();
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
        public static ServerLogInfoPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ServerLogInfoPrx d = b as ServerLogInfoPrx;
            // This is the same check, but the context map travels with the ice_isA request.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ServerLogInfoPrxHelper h = new ServerLogInfoPrxHelper();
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
        public static ServerLogInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is a different proxy from b, so there is no local shortcut and the
            // server is always asked.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ServerLogInfoPrxHelper h = new ServerLogInfoPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet and a negative ice_isA answer both give null. Other exceptions
            // propagate to the caller.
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
        public static ServerLogInfoPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ServerLogInfoPrxHelper h = new ServerLogInfoPrxHelper();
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
        public static ServerLogInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // This is an unchecked cast and makes no remote call, so a wrong type only shows up
            // when an operation is invoked.
            ServerLogInfoPrx d = b as ServerLogInfoPrx;
            if(d == null)
            {
                ServerLogInfoPrxHelper h = new ServerLogInfoPrxHelper();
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
        public static ServerLogInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is always wrapped, whether or not the facet exists on the server.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ServerLogInfoPrxHelper h = new ServerLogInfoPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// Callers that pass null here must expect null back from read__.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ServerLogInfoPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ServerLogInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy on the wire reads back as null. Otherwise the typed proxy is built
            // without asking the server.
            if(proxy != null)
            {
                ServerLogInfoPrxHelper result = new ServerLogInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ServerLogInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ServerLogInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ServerLogInfoPrxHelper result = new ServerLogInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        public static string ice_staticId()
        {
            // Index 1 is this type's own id. Entry 0 is the base AResourceInfo id, so reordering
            // ids__ changes what this returns.
            return ids__[1];
        }
        /// <summary>
        /// Ice uses this delegate for invocations that are marshaled and sent over a connection.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ServerLogInfoDelM_();
        }

        /// <summary>
        /// Ice uses this delegate for collocated invocations that are dispatched directly, without
        /// marshaling.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ServerLogInfoDelD_();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The cast and read helpers create an empty proxy first and then fill it with copyFrom__,
        /// so a parameterless constructor is needed.
        /// </summary>
        public ServerLogInfoPrxHelper()
        {
        }
        #endregion

        /// <summary>
        /// These are the type ids of this proxy type: base, own, then ::Ice::Object. ice_staticId
        /// depends on this order.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerLogInfo",
            "::Ice::Object"
        };
    }
}
