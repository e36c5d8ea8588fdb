/*
 * Casts plain Ice proxies to the SendProfileActionsRequest proxy type and marshals such proxies on
 * Ice streams. A checked cast costs one ice_isA round trip unless the input is already typed, and
 * an unchecked cast never contacts the server. Every new typed proxy is a helper filled by
 * copyFrom__ from the source, and ice_staticId provides the id compared on the server.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SendProfileActionsRequestPrxHelper : Ice.ObjectPrxHelperBase, SendProfileActionsRequestPrx
    {
        /// <summary>
        /// Example: a proxy already of this type comes straight back from the as-check. A plain
        /// proxy whose object fails ice_isA gives null, and one that passes is copied into a new
        /// helper.
        /// </summary>
        public static SendProfileActionsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SendProfileActionsRequestPrx d = b as SendProfileActionsRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                SendProfileActionsRequestPrxHelper h = new SendProfileActionsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Adds ctx as the request context of the ice_isA call; the logic is otherwise unchanged.
        /// </summary>
        public static SendProfileActionsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SendProfileActionsRequestPrx d = b as SendProfileActionsRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                SendProfileActionsRequestPrxHelper h = new SendProfileActionsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Builds the facet-f proxy first and always asks the server about it, since b's own type
        /// says nothing about another facet.
        /// </summary>
        public static SendProfileActionsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A missing facet is reported as FacetNotExistException, which this block turns into a
            // null result.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SendProfileActionsRequestPrxHelper h = new SendProfileActionsRequestPrxHelper();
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
        /// ctx-carrying form of the facet check; null results from either a missing facet or a type
        /// mismatch.
        /// </summary>
        public static SendProfileActionsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    SendProfileActionsRequestPrxHelper h = new SendProfileActionsRequestPrxHelper();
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
        /// Pure local wrap with no ice_isA, so a wrong remote type is not detected here.
        /// </summary>
        public static SendProfileActionsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SendProfileActionsRequestPrx d = b as SendProfileActionsRequestPrx;
            if(ReferenceEquals(d, null))
            {
                SendProfileActionsRequestPrxHelper h = new SendProfileActionsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Wraps facet f for any non-null b without asking the server.
        /// </summary>
        public static SendProfileActionsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SendProfileActionsRequestPrxHelper h = new SendProfileActionsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Only two ids are listed: this interface's own id at index 0, then ::Ice::Object.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendProfileActionsRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Delegate factory that the base proxy class uses for marshaled invocations;
        /// createDelegateD__ gives the direct-dispatch one.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SendProfileActionsRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SendProfileActionsRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SendProfileActionsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Returns null for a null proxy; otherwise a new helper copied from it, with no type
        /// check.
        /// </summary>
        public static SendProfileActionsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SendProfileActionsRequestPrxHelper result = new SendProfileActionsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Writes the proxy through the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SendProfileActionsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Reads through Ice.InputStream, applying the same null rule and unchecked wrap as read__.
        /// </summary>
        public static SendProfileActionsRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SendProfileActionsRequestPrxHelper result = new SendProfileActionsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
