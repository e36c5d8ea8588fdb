namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Proxy helper for <see cref="GetResourceRequest"/> instances
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetResourceRequestPrxHelper : Ice.ObjectPrxHelperBase, GetResourceRequestPrx
    {
        #region Checked and unchecked cast operations
        
        /// <summary>
        /// Downcasts the given proxy to this type, contacting the remote server
        /// to verify that the object implements this type.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetResourceRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            // A null proxy casts to null without a remote call.
            if(b == null)
            {
                return null;
            }
            // A proxy that is already of this type is reused, and the ice_isA round trip is
            // skipped.
            GetResourceRequestPrx d = b as GetResourceRequestPrx;
            // The server decides through ice_isA. If the answer is no, d remains null and null is
            // returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetResourceRequestPrxHelper h = new GetResourceRequestPrxHelper();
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
        public static GetResourceRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetResourceRequestPrx d = b as GetResourceRequestPrx;
            // This is the same check, with ctx forwarded as the request context.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetResourceRequestPrxHelper h = new GetResourceRequestPrxHelper();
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
        public static GetResourceRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A facet proxy is a new proxy, so there is no local shortcut and the server is always
            // contacted.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetResourceRequestPrxHelper h = new GetResourceRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet is handled like a type mismatch and returns null. Other exceptions
            // propagate.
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
        public static GetResourceRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    GetResourceRequestPrxHelper h = new GetResourceRequestPrxHelper();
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
        public static GetResourceRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // This is an unchecked cast and never contacts the server. A mismatch shows up only
            // when an operation is called.
            GetResourceRequestPrx d = b as GetResourceRequestPrx;
            if(d == null)
            {
                GetResourceRequestPrxHelper h = new GetResourceRequestPrxHelper();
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
        public static GetResourceRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is always wrapped, even when the facet does not exist.
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetResourceRequestPrxHelper h = new GetResourceRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// A null proxy is written as null and read back as null.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, GetResourceRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetResourceRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // Null on the wire gives null. A non-null proxy is typed without any remote check.
            if(proxy != null)
            {
                GetResourceRequestPrxHelper result = new GetResourceRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, GetResourceRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetResourceRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetResourceRequestPrxHelper result = new GetResourceRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Helper methods

        public static string ice_staticId()
        {
            // Index 0 is this type's own id. There is no base type id ahead of it.
            return ids__[0];
        }
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate is used when the invocation is marshaled and sent over a connection.
            return new GetResourceRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate is used when the target servant is collocated and dispatched directly.
            return new GetResourceRequestDelD_();
        }
        
        #endregion

        #region Constructors

        /// <summary>
        /// The cast and read helpers start from an empty proxy and copy into it, so this
        /// constructor must stay parameterless.
        /// </summary>
        public GetResourceRequestPrxHelper()
        {
        }
        #endregion

        /// <summary>
        /// These are the type ids of this proxy type, own id first. ice_staticId reads index 0.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceRequest",
            "::Ice::Object"
        };
    }
}
