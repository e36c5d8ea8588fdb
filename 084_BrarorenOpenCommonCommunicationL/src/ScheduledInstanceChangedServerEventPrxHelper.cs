/*
 * Converts untyped Ice proxies into ScheduledInstanceChangedServerEventPrx proxies and writes them
 * to or reads them from Ice streams. The checkedCast overloads verify the object's type remotely
 * with ice_isA, optionally on a facet and with a request context. The uncheckedCast overloads
 * trust the caller and wrap at once. Wrapping always builds a new helper and copies the source
 * proxy into it. ids__ supplies the static type id for the checks, and the delegate factories are
 * called by the base proxy class when it dispatches.
 */
#pragma warning disable 1591


namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;


    #region Local Classes

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class ScheduledInstanceChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, ScheduledInstanceChangedServerEventPrx
    {
        /// <summary>
        /// An input that already implements the typed interface is returned directly; any other
        /// input costs one ice_isA round trip, and a negative answer gives null.
        /// </summary>
        public static new ScheduledInstanceChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            // Null in, null out, with no remote traffic.
            if(b == null)
            {
                return null;
            }
            ScheduledInstanceChangedServerEventPrx d = b as ScheduledInstanceChangedServerEventPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ScheduledInstanceChangedServerEventPrxHelper h = new ScheduledInstanceChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Same flow as the single-argument checkedCast, with ctx attached to the ice_isA request.
        /// </summary>
        public static new ScheduledInstanceChangedServerEventPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ScheduledInstanceChangedServerEventPrx d = b as ScheduledInstanceChangedServerEventPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ScheduledInstanceChangedServerEventPrxHelper h = new ScheduledInstanceChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Because the proxy is redirected to facet f, the type check is always made remotely, even
        /// for an already typed proxy.
        /// </summary>
        public static new ScheduledInstanceChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ScheduledInstanceChangedServerEventPrxHelper h = new ScheduledInstanceChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            // Reached when the facet is missing (the FacetNotExistException is caught and dropped)
            // or is not of this type.
            return null;
        }

        /// <summary>
        /// Combines the facet redirection with a request context on ice_isA.
        /// </summary>
        public static new ScheduledInstanceChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    ScheduledInstanceChangedServerEventPrxHelper h = new ScheduledInstanceChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Only wraps; the object is never contacted, so a mismatch appears later as a failure of
        /// the invoked operation.
        /// </summary>
        public static new ScheduledInstanceChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ScheduledInstanceChangedServerEventPrx d = b as ScheduledInstanceChangedServerEventPrx;
            if(d == null)
            {
                ScheduledInstanceChangedServerEventPrxHelper h = new ScheduledInstanceChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always returns a new wrapper for facet f and never checks that the facet exists.
        /// </summary>
        public static new ScheduledInstanceChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ScheduledInstanceChangedServerEventPrxHelper h = new ScheduledInstanceChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Sorted list of type ids; the type's own id happens to come first here, which is why
        /// ice_staticId reads index 0.
        /// </summary>
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledInstanceChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        public new static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Factory for the delegate that marshals invocations to a remote object.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ScheduledInstanceChangedServerEventDelM_();
        }

        /// <summary>
        /// Factory for the delegate used when the target servant is collocated and is called
        /// directly.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ScheduledInstanceChangedServerEventDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ScheduledInstanceChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Rebuilds a typed proxy from the stream without a type check; a null proxy on the wire is
        /// returned as null.
        /// </summary>
        public static ScheduledInstanceChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ScheduledInstanceChangedServerEventPrxHelper result = new ScheduledInstanceChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same as write__ but for the public Ice.OutputStream.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ScheduledInstanceChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Same as read__ but for Ice.InputStream.
        /// </summary>
        public static ScheduledInstanceChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ScheduledInstanceChangedServerEventPrxHelper result = new ScheduledInstanceChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    #endregion

}
#pragma warning restore 1591
