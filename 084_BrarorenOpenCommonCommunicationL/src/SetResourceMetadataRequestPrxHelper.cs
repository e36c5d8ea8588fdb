namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;

#pragma warning disable 1591 // Missing XML Comment

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SetResourceMetadataRequestPrxHelper : Ice.ObjectPrxHelperBase, SetResourceMetadataRequestPrx
{
    public static SetResourceMetadataRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SetResourceMetadataRequestPrx d = b as SetResourceMetadataRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            SetResourceMetadataRequestPrxHelper h = new SetResourceMetadataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SetResourceMetadataRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SetResourceMetadataRequestPrx d = b as SetResourceMetadataRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            SetResourceMetadataRequestPrxHelper h = new SetResourceMetadataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SetResourceMetadataRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                SetResourceMetadataRequestPrxHelper h = new SetResourceMetadataRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SetResourceMetadataRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                SetResourceMetadataRequestPrxHelper h = new SetResourceMetadataRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SetResourceMetadataRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SetResourceMetadataRequestPrx d = b as SetResourceMetadataRequestPrx;
        if(ReferenceEquals(d, null))
        {
            SetResourceMetadataRequestPrxHelper h = new SetResourceMetadataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SetResourceMetadataRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SetResourceMetadataRequestPrxHelper h = new SetResourceMetadataRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetResourceMetadataRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new SetResourceMetadataRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new SetResourceMetadataRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, SetResourceMetadataRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static SetResourceMetadataRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            SetResourceMetadataRequestPrxHelper result = new SetResourceMetadataRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, SetResourceMetadataRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static SetResourceMetadataRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            SetResourceMetadataRequestPrxHelper result = new SetResourceMetadataRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
