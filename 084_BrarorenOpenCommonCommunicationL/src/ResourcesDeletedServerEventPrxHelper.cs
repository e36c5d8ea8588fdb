namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;

#pragma warning disable 1591 // Missing XML Comment

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ResourcesDeletedServerEventPrxHelper : Ice.ObjectPrxHelperBase, ResourcesDeletedServerEventPrx
{
    public static ResourcesDeletedServerEventPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesDeletedServerEventPrx d = b as ResourcesDeletedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            ResourcesDeletedServerEventPrxHelper h = new ResourcesDeletedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesDeletedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesDeletedServerEventPrx d = b as ResourcesDeletedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            ResourcesDeletedServerEventPrxHelper h = new ResourcesDeletedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesDeletedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ResourcesDeletedServerEventPrxHelper h = new ResourcesDeletedServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourcesDeletedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                ResourcesDeletedServerEventPrxHelper h = new ResourcesDeletedServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourcesDeletedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        ResourcesDeletedServerEventPrx d = b as ResourcesDeletedServerEventPrx;
        if(ReferenceEquals(d, null))
        {
            ResourcesDeletedServerEventPrxHelper h = new ResourcesDeletedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourcesDeletedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ResourcesDeletedServerEventPrxHelper h = new ResourcesDeletedServerEventPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesDeletedServerEvent",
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
        return new ResourcesDeletedServerEventDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ResourcesDeletedServerEventDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ResourcesDeletedServerEventPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ResourcesDeletedServerEventPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ResourcesDeletedServerEventPrxHelper result = new ResourcesDeletedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ResourcesDeletedServerEventPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ResourcesDeletedServerEventPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ResourcesDeletedServerEventPrxHelper result = new ResourcesDeletedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
