namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class TimeProgramItemChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, TimeProgramItemChangedServerEventPrx
{
    /// <summary>
    ///   Checks whether a given proxy indirectly supports this object's interface.
    /// </summary>
    /// <param name="b">The proxy to check.</param>
    /// <returns>A new proxy that supports this object's interface, or the null proxy if the given proxy does not support this object's type.</returns>
    public static TimeProgramItemChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        TimeProgramItemChangedServerEventPrx d = b as TimeProgramItemChangedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            TimeProgramItemChangedServerEventPrxHelper h = new TimeProgramItemChangedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Checks whether a given proxy indirectly supports this object's interface.
    /// </summary>
    /// <param name="b">The proxy to check.</param>
    /// <param name="ctx">The Context map to send with the invocation.</param>
    /// <returns>A new proxy that supports this object's interface, or the null proxy if the given proxy does not support this object's type.</returns>
    public static TimeProgramItemChangedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        TimeProgramItemChangedServerEventPrx d = b as TimeProgramItemChangedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            TimeProgramItemChangedServerEventPrxHelper h = new TimeProgramItemChangedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Checks whether a given proxy indirectly supports this object's interface.
    /// </summary>
    /// <param name="b">The proxy to check.</param>
    /// <param name="f">The facet to use when checking the proxy.</param>
    /// <returns>A new proxy for the specified facet that supports this object's interface, or the null proxy if the given proxy and facet do not
    /// denote an object with this type.</returns>
    public static TimeProgramItemChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId()))
            {
                TimeProgramItemChangedServerEventPrxHelper h = new TimeProgramItemChangedServerEventPrxHelper();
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
    /// Checks whether a given proxy indirectly supports this object's interface.
    /// </summary>
    /// <param name="b">The proxy to check.</param>
    /// <param name="f">The facet to use when checking the proxy.</param>
    /// <param name="ctx">The Context map to send with the invocation.</param>
    /// <returns>A new proxy for the specified facet that supports this object's interface, or the null proxy if the given proxy and facet do not
    /// denote an object with this type.</returns>
    public static TimeProgramItemChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                TimeProgramItemChangedServerEventPrxHelper h = new TimeProgramItemChangedServerEventPrxHelper();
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
    /// Casts a proxy to <see cref="TimeProgramItemChangedServerEventPrx"/>.
    /// </summary>
    /// <param name="b">The proxy to cast to <see cref="TimeProgramItemChangedServerEventPrx"/>.</param>
    /// <returns>The typed proxy.</returns>
    public static TimeProgramItemChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        TimeProgramItemChangedServerEventPrx d = b as TimeProgramItemChangedServerEventPrx;
        if(ReferenceEquals(d, null))
        {
            TimeProgramItemChangedServerEventPrxHelper h = new TimeProgramItemChangedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Unchecked cast operation; creates a proxy with the same properties as the supplied proxy,
    /// but with the specified facet.
    /// </summary>
    /// <param name="b">The proxy to cast to <see cref="TimeProgramItemChangedServerEventPrx"/>.</param>
    /// <param name="f">The target facet.</param>
    /// <returns>The typed proxy with the specified facet.</returns>
    public static TimeProgramItemChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        TimeProgramItemChangedServerEventPrxHelper h = new TimeProgramItemChangedServerEventPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItemChangedServerEvent",
        "::Ice::Object"
    };

    /// <summary>
    /// Returns the Slice type ID of the interface supported by this object.
    /// </summary>
    /// <returns>The return value is always <c>::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItemChangedServerEvent</c>.</returns>
    public static string ice_staticId()
    {
        return ids__[1];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new TimeProgramItemChangedServerEventDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new TimeProgramItemChangedServerEventDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, TimeProgramItemChangedServerEventPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static TimeProgramItemChangedServerEventPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            TimeProgramItemChangedServerEventPrxHelper result = new TimeProgramItemChangedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, TimeProgramItemChangedServerEventPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static TimeProgramItemChangedServerEventPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            TimeProgramItemChangedServerEventPrxHelper result = new TimeProgramItemChangedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}
}
