namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[ComVisible(false)]
public sealed class ServerInfoDataPrxHelper : Ice.ObjectPrxHelperBase, ServerInfoDataPrx
{
    public static ServerInfoDataPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerInfoDataPrx d = b as ServerInfoDataPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ServerInfoDataPrxHelper h = new ServerInfoDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerInfoDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ServerInfoDataPrx d = b as ServerInfoDataPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ServerInfoDataPrxHelper h = new ServerInfoDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerInfoDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ServerInfoDataPrxHelper h = new ServerInfoDataPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ServerInfoDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                ServerInfoDataPrxHelper h = new ServerInfoDataPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException ex)
        {
        }
        return null;
    }

    public static ServerInfoDataPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerInfoDataPrx d = b as ServerInfoDataPrx;
        if(d == null)
        {
            ServerInfoDataPrxHelper h = new ServerInfoDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerInfoDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ServerInfoDataPrxHelper h = new ServerInfoDataPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
        "::Ice::Object"
    }
    ;

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ServerInfoDataDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ServerInfoDataDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ServerInfoDataPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ServerInfoDataPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ServerInfoDataPrxHelper result = new ServerInfoDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ServerInfoDataPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ServerInfoDataPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ServerInfoDataPrxHelper result = new ServerInfoDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
