namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[ComVisible(false)]
public sealed class EphemerideInfoDataPrxHelper : Ice.ObjectPrxHelperBase, EphemerideInfoDataPrx
{
    public static EphemerideInfoDataPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        EphemerideInfoDataPrx d = b as EphemerideInfoDataPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            EphemerideInfoDataPrxHelper h = new EphemerideInfoDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static EphemerideInfoDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        EphemerideInfoDataPrx d = b as EphemerideInfoDataPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            EphemerideInfoDataPrxHelper h = new EphemerideInfoDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static EphemerideInfoDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                EphemerideInfoDataPrxHelper h = new EphemerideInfoDataPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static EphemerideInfoDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                EphemerideInfoDataPrxHelper h = new EphemerideInfoDataPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException ex)
        {
        }
        return null;
    }

    public static EphemerideInfoDataPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        EphemerideInfoDataPrx d = b as EphemerideInfoDataPrx;
        if(d == null)
        {
            EphemerideInfoDataPrxHelper h = new EphemerideInfoDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static EphemerideInfoDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        EphemerideInfoDataPrxHelper h = new EphemerideInfoDataPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData",
        "::Ice::Object"
    }
    ;

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new EphemerideInfoDataDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new EphemerideInfoDataDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, EphemerideInfoDataPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static EphemerideInfoDataPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            EphemerideInfoDataPrxHelper result = new EphemerideInfoDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, EphemerideInfoDataPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static EphemerideInfoDataPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            EphemerideInfoDataPrxHelper result = new EphemerideInfoDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
