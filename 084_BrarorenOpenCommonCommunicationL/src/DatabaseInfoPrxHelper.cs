namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Proxy helper for <see cref="DatabaseInfo"/> instances
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DatabaseInfoPrxHelper : Ice.ObjectPrxHelperBase, DatabaseInfoPrx
    {
        #region Checked and unchecked cast operations
        
        /// <summary>
        /// Downcasts the given proxy to this type, contacting the remote server
        /// to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static DatabaseInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy casts to null without contacting any server.
            if(b == null)
            {
                return null;
            }
            // A proxy that is already typed is reused, which avoids a remote ice_isA call.
            DatabaseInfoPrx d = b as DatabaseInfoPrx;
            // Only a positive answer from the server produces a typed proxy. Otherwise d stays
            // null.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DatabaseInfoPrxHelper h = new DatabaseInfoPrxHelper();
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
        public static DatabaseInfoPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            DatabaseInfoPrx d = b as DatabaseInfoPrx;
            // This behaves like the check above, with ctx sent as the request context of ice_isA.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DatabaseInfoPrxHelper h = new DatabaseInfoPrxHelper();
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
        public static DatabaseInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A facet proxy never matches b's local type, so the server is always consulted.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    DatabaseInfoPrxHelper h = new DatabaseInfoPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet is treated like a type mismatch and returns null. Other exceptions
            // are not caught.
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
        public static DatabaseInfoPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DatabaseInfoPrxHelper h = new DatabaseInfoPrxHelper();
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
        public static DatabaseInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No remote call is made here. A mismatch only surfaces when an operation on the proxy
            // fails.
            DatabaseInfoPrx d = b as DatabaseInfoPrx;
            if(d == null)
            {
                DatabaseInfoPrxHelper h = new DatabaseInfoPrxHelper();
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
        public static DatabaseInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is wrapped unconditionally, even if the facet does not exist.
            Ice.ObjectPrx bb = b.ice_facet(f);
            DatabaseInfoPrxHelper h = new DatabaseInfoPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// A null proxy is read back as null by read__.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, DatabaseInfoPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static DatabaseInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy on the wire gives null. A non-null one is typed without any server
            // check.
            if(proxy != null)
            {
                DatabaseInfoPrxHelper result = new DatabaseInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, DatabaseInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static DatabaseInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DatabaseInfoPrxHelper result = new DatabaseInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        public static string ice_staticId()
        {
            // Index 1 holds this type's own id, and index 0 is the AResourceInfo base. Keep the
            // order of ids__.
            return ids__[1];
        }
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate is used when the invocation is marshaled and sent to a remote server.
            return new DatabaseInfoDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate is used for collocated invocations that are dispatched in-process.
            return new DatabaseInfoDelD_();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The helpers construct an empty proxy and populate it with copyFrom__, so this
        /// constructor must stay parameterless.
        /// </summary>
        public DatabaseInfoPrxHelper()
        {
        }
        #endregion

        /// <summary>
        /// These are the type ids of this proxy type: base, own, then ::Ice::Object. ice_staticId
        /// reads index 1.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DatabaseInfo",
            "::Ice::Object"
        };
    }
}
