namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;

#pragma warning disable 1591 // Missing XML Comment

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ResourcesUpdatedServerEventPrxHelper : Ice.ObjectPrxHelperBase, ResourcesUpdatedServerEventPrx
{
    public static ResourcesUpdatedServerEventPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesUpdatedServerEventPrx d = b as ResourcesUpdatedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            ResourcesUpdatedServerEventPrxHelper h = new ResourcesUpdatedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesUpdatedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesUpdatedServerEventPrx d = b as ResourcesUpdatedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            ResourcesUpdatedServerEventPrxHelper h = new ResourcesUpdatedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesUpdatedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ResourcesUpdatedServerEventPrxHelper h = new ResourcesUpdatedServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourcesUpdatedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                ResourcesUpdatedServerEventPrxHelper h = new ResourcesUpdatedServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourcesUpdatedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesUpdatedServerEventPrx d = b as ResourcesUpdatedServerEventPrx;
        if(ReferenceEquals(d, null))
        {
            ResourcesUpdatedServerEventPrxHelper h = new ResourcesUpdatedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesUpdatedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ResourcesUpdatedServerEventPrxHelper h = new ResourcesUpdatedServerEventPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesUpdatedServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[1];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ResourcesUpdatedServerEventDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ResourcesUpdatedServerEventDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ResourcesUpdatedServerEventPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ResourcesUpdatedServerEventPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ResourcesUpdatedServerEventPrxHelper result = new ResourcesUpdatedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ResourcesUpdatedServerEventPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ResourcesUpdatedServerEventPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ResourcesUpdatedServerEventPrxHelper result = new ResourcesUpdatedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
