namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;

#pragma warning disable 1591 // Missing XML Comment

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ResourcesServerEventPrxHelper : Ice.ObjectPrxHelperBase, ResourcesServerEventPrx
{
    public static ResourcesServerEventPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesServerEventPrx d = b as ResourcesServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            ResourcesServerEventPrxHelper h = new ResourcesServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesServerEventPrx d = b as ResourcesServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            ResourcesServerEventPrxHelper h = new ResourcesServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ResourcesServerEventPrxHelper h = new ResourcesServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourcesServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                ResourcesServerEventPrxHelper h = new ResourcesServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourcesServerEventPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesServerEventPrx d = b as ResourcesServerEventPrx;
        if(ReferenceEquals(d, null))
        {
            ResourcesServerEventPrxHelper h = new ResourcesServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ResourcesServerEventPrxHelper h = new ResourcesServerEventPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ResourcesServerEventDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ResourcesServerEventDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ResourcesServerEventPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ResourcesServerEventPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ResourcesServerEventPrxHelper result = new ResourcesServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ResourcesServerEventPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ResourcesServerEventPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ResourcesServerEventPrxHelper result = new ResourcesServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
