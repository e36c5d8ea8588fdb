namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ServerInfoDataV3PrxHelper : Ice.ObjectPrxHelperBase, ServerInfoDataV3Prx
{
    public static ServerInfoDataV3Prx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerInfoDataV3Prx d = b as ServerInfoDataV3Prx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ServerInfoDataV3PrxHelper h = new ServerInfoDataV3PrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerInfoDataV3Prx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ServerInfoDataV3Prx d = b as ServerInfoDataV3Prx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ServerInfoDataV3PrxHelper h = new ServerInfoDataV3PrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerInfoDataV3Prx checkedCast(Ice.ObjectPrx b, string f)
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
                ServerInfoDataV3PrxHelper h = new ServerInfoDataV3PrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ServerInfoDataV3Prx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                ServerInfoDataV3PrxHelper h = new ServerInfoDataV3PrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException ex)
        {
        }
        return null;
    }

    public static ServerInfoDataV3Prx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerInfoDataV3Prx d = b as ServerInfoDataV3Prx;
        if(d == null)
        {
            ServerInfoDataV3PrxHelper h = new ServerInfoDataV3PrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerInfoDataV3Prx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ServerInfoDataV3PrxHelper h = new ServerInfoDataV3PrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV2",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV3",
        "::Ice::Object"
    }
    ;

    public static string ice_staticId()
    {
        return ids__[2];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ServerInfoDataV3DelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ServerInfoDataV3DelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ServerInfoDataV3Prx v__)
    {
        os__.writeProxy(v__);
    }

    public static ServerInfoDataV3Prx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ServerInfoDataV3PrxHelper result = new ServerInfoDataV3PrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ServerInfoDataV3Prx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ServerInfoDataV3Prx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ServerInfoDataV3PrxHelper result = new ServerInfoDataV3PrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
