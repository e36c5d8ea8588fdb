namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Typed proxy helper for SequenceNotifications. All casts and stream helpers are static, and
    /// the input proxy is never modified.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SequenceNotificationsPrxHelper : Ice.ObjectPrxHelperBase, SequenceNotificationsPrx
    {
        #region Checked and unchecked cast operations

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static SequenceNotificationsPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // If b already implements the interface, it is returned directly and the server is not
            // contacted.
            SequenceNotificationsPrx d = b as SequenceNotificationsPrx;
            // The remote ice_isA check runs only when the local cast fails. If it returns false,
            // the result is null. Communication errors are thrown.
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                SequenceNotificationsPrxHelper h = new SequenceNotificationsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static SequenceNotificationsPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SequenceNotificationsPrx d = b as SequenceNotificationsPrx;
            // ctx is sent only with the ice_isA request. It has no effect when the local cast
            // succeeds.
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                SequenceNotificationsPrxHelper h = new SequenceNotificationsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Contacts the remote server to verify that a facet of the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static SequenceNotificationsPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy targets another object, so the local interface check on b would not
            // apply and the server is always asked.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SequenceNotificationsPrxHelper h = new SequenceNotificationsPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A type mismatch and a missing facet both end as null.
            return null;
        }

        ///
        /// Contacts the remote server to verify that a facet of the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static SequenceNotificationsPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SequenceNotificationsPrxHelper h = new SequenceNotificationsPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Only FacetNotExistException becomes null. Any other failure propagates.
            return null;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @return A proxy for this type.
        ///

        public static SequenceNotificationsPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No server contact. A proxy whose object has another type is still returned as this
            // type.
            SequenceNotificationsPrx d = b as SequenceNotificationsPrx;
            if(d == null)
            {
                SequenceNotificationsPrxHelper h = new SequenceNotificationsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @return A proxy for this type.
        ///

        public static SequenceNotificationsPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // Always a new helper, even for an already typed b, because the facet proxy is a
            // different proxy.
            Ice.ObjectPrx bb = b.ice_facet(f);
            SequenceNotificationsPrxHelper h = new SequenceNotificationsPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Tied to the order of ids__: index 0 must be this type's id.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate for invocations that are marshaled to a remote server.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SequenceNotificationsDelM_();
        }

        /// <summary>
        /// Delegate for collocated invocations dispatched directly.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SequenceNotificationsDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SequenceNotificationsPrx v__)
        {
            // A null proxy is valid and is read back as null.
            os__.writeProxy(v__);
        }

        public static SequenceNotificationsPrx read__(IceInternal.BasicStream is__)
        {
            // Unmarshaling does no type check. A non-null proxy is wrapped as this type, as
            // uncheckedCast does.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SequenceNotificationsPrxHelper result = new SequenceNotificationsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Public Ice.OutputStream counterpart of write__, with the same proxy encoding.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SequenceNotificationsPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static SequenceNotificationsPrx read(Ice.InputStream inS__)
        {
            // Same as read__: null stays null, and anything else is wrapped unchecked.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SequenceNotificationsPrxHelper result = new SequenceNotificationsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Static initializers

        /// <summary>
        /// checkedCast sends the string at index 0 to the server. Keep it first and unchanged, or
        /// type checks against existing peers fail.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SequenceNotifications",
            "::Ice::Object"
        };
        #endregion
    }

    /// <summary>
    /// Typed proxy helper for GetSequenceNotificationsResult, with the same cast and stream rules
    /// as the other helpers in this file.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetSequenceNotificationsResultPrxHelper : Ice.ObjectPrxHelperBase, GetSequenceNotificationsResultPrx
    {
        #region Checked and unchecked cast operations

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static GetSequenceNotificationsResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // An already typed proxy is returned as is, with no remote call.
            GetSequenceNotificationsResultPrx d = b as GetSequenceNotificationsResultPrx;
            // The round trip happens only for a proxy that does not already implement the
            // interface. If ice_isA returns false, the result is null. Network errors are thrown.
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                GetSequenceNotificationsResultPrxHelper h = new GetSequenceNotificationsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static GetSequenceNotificationsResultPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetSequenceNotificationsResultPrx d = b as GetSequenceNotificationsResultPrx;
            // ctx is used only when the ice_isA request is actually sent.
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                GetSequenceNotificationsResultPrxHelper h = new GetSequenceNotificationsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Contacts the remote server to verify that a facet of the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static GetSequenceNotificationsResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is a separate target, so the remote check runs every time.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetSequenceNotificationsResultPrxHelper h = new GetSequenceNotificationsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet is reported as null, like a facet of the wrong type.
            return null;
        }

        ///
        /// Contacts the remote server to verify that a facet of the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static GetSequenceNotificationsResultPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    GetSequenceNotificationsResultPrxHelper h = new GetSequenceNotificationsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Only a missing facet is swallowed. Other exceptions reach the caller.
            return null;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @return A proxy for this type.
        ///

        public static GetSequenceNotificationsResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No remote check is done. A wrong remote type goes unnoticed here.
            GetSequenceNotificationsResultPrx d = b as GetSequenceNotificationsResultPrx;
            if(d == null)
            {
                GetSequenceNotificationsResultPrxHelper h = new GetSequenceNotificationsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @return A proxy for this type.
        ///

        public static GetSequenceNotificationsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A fresh helper is always built for the facet proxy.
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetSequenceNotificationsResultPrxHelper h = new GetSequenceNotificationsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Returns the first entry of ids__, so that entry must be this type's id.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate for marshaled remote calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetSequenceNotificationsResultDelM_();
        }

        /// <summary>
        /// Delegate for collocated calls that skip marshaling.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetSequenceNotificationsResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, GetSequenceNotificationsResultPrx v__)
        {
            // A null v__ is encoded as a null proxy.
            os__.writeProxy(v__);
        }

        public static GetSequenceNotificationsResultPrx read__(IceInternal.BasicStream is__)
        {
            // Any non-null proxy from the stream is wrapped as this type without a check.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetSequenceNotificationsResultPrxHelper result = new GetSequenceNotificationsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Same encoding as write__, through the public stream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, GetSequenceNotificationsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetSequenceNotificationsResultPrx read(Ice.InputStream inS__)
        {
            // Same null handling as read__, and also no type check.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetSequenceNotificationsResultPrxHelper result = new GetSequenceNotificationsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Static initializers

        /// <summary>
        /// Index 0 is this type's Slice id and is what the server checks in ice_isA. Reordering or
        /// renaming it breaks checkedCast against existing peers.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSequenceNotificationsResult",
            "::Ice::Object"
        };

        #endregion
    }

}
