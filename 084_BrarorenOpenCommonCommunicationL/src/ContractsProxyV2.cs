using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class CreateResourceRequestPrxHelper : Ice.ObjectPrxHelperBase, CreateResourceRequestPrx
{
    public static CreateResourceRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        CreateResourceRequestPrx d = b as CreateResourceRequestPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            CreateResourceRequestPrxHelper h = new CreateResourceRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CreateResourceRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        CreateResourceRequestPrx d = b as CreateResourceRequestPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            CreateResourceRequestPrxHelper h = new CreateResourceRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CreateResourceRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                CreateResourceRequestPrxHelper h = new CreateResourceRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static CreateResourceRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                CreateResourceRequestPrxHelper h = new CreateResourceRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static CreateResourceRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        CreateResourceRequestPrx d = b as CreateResourceRequestPrx;
        if(d == null)
        {
            CreateResourceRequestPrxHelper h = new CreateResourceRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static CreateResourceRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        CreateResourceRequestPrxHelper h = new CreateResourceRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CreateResourceRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new CreateResourceRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new CreateResourceRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, CreateResourceRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static CreateResourceRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            CreateResourceRequestPrxHelper result = new CreateResourceRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    public static void write(Ice.OutputStream outS__, CreateResourceRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static CreateResourceRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            CreateResourceRequestPrxHelper result = new CreateResourceRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetResourceInfoRequestPrxHelper : Ice.ObjectPrxHelperBase, GetResourceInfoRequestPrx
{
    public static GetResourceInfoRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        GetResourceInfoRequestPrx d = b as GetResourceInfoRequestPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            GetResourceInfoRequestPrxHelper h = new GetResourceInfoRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetResourceInfoRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        GetResourceInfoRequestPrx d = b as GetResourceInfoRequestPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            GetResourceInfoRequestPrxHelper h = new GetResourceInfoRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetResourceInfoRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                GetResourceInfoRequestPrxHelper h = new GetResourceInfoRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetResourceInfoRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                GetResourceInfoRequestPrxHelper h = new GetResourceInfoRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetResourceInfoRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        GetResourceInfoRequestPrx d = b as GetResourceInfoRequestPrx;
        if(d == null)
        {
            GetResourceInfoRequestPrxHelper h = new GetResourceInfoRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetResourceInfoRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        GetResourceInfoRequestPrxHelper h = new GetResourceInfoRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new GetResourceInfoRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new GetResourceInfoRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, GetResourceInfoRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static GetResourceInfoRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            GetResourceInfoRequestPrxHelper result = new GetResourceInfoRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    public static void write(Ice.OutputStream outS__, GetResourceInfoRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static GetResourceInfoRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            GetResourceInfoRequestPrxHelper result = new GetResourceInfoRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetResourceInfoRequestListHelper
{
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> v__)
    {
        if(v__ == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(v__.Count);
            for(int ix__ = 0; ix__ < v__.Count; ++ix__)
            {
                os__.writeObject(v__[ix__]);
            }
        }
    }

    public static System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> v__;
        int sz__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>(sz__);
        for(int i__ = 0; i__ < sz__; ++i__)
        {
            IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> spx = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest", v__, i__);
            is__.readObject(spx);
        }
        return v__;
    }

    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> v__)
    {
        if(v__ == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(v__.Count);
            for(int ix__ = 0; ix__ < v__.Count; ++ix__)
            {
                outS__.writeObject(v__[ix__]);
            }
        }
    }

    public static System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> v__;
        int sz__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>(sz__);
        for(int i__ = 0; i__ < sz__; ++i__)
        {
            IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> spx = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest", v__, i__);
            inS__.readObject(spx);
        }
        return v__;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ResourceInfoListRequestPrxHelper : Ice.ObjectPrxHelperBase, ResourceInfoListRequestPrx
{
    public static ResourceInfoListRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ResourceInfoListRequestPrx d = b as ResourceInfoListRequestPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ResourceInfoListRequestPrxHelper h = new ResourceInfoListRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourceInfoListRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ResourceInfoListRequestPrx d = b as ResourceInfoListRequestPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ResourceInfoListRequestPrxHelper h = new ResourceInfoListRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourceInfoListRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ResourceInfoListRequestPrxHelper h = new ResourceInfoListRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourceInfoListRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                ResourceInfoListRequestPrxHelper h = new ResourceInfoListRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourceInfoListRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ResourceInfoListRequestPrx d = b as ResourceInfoListRequestPrx;
        if(d == null)
        {
            ResourceInfoListRequestPrxHelper h = new ResourceInfoListRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourceInfoListRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ResourceInfoListRequestPrxHelper h = new ResourceInfoListRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ResourceInfoListRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ResourceInfoListRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ResourceInfoListRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ResourceInfoListRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ResourceInfoListRequestPrxHelper result = new ResourceInfoListRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    public static void write(Ice.OutputStream outS__, ResourceInfoListRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ResourceInfoListRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ResourceInfoListRequestPrxHelper result = new ResourceInfoListRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ResourceCapabilitiesPrxHelper : Ice.ObjectPrxHelperBase, ResourceCapabilitiesPrx
{
    public static ResourceCapabilitiesPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ResourceCapabilitiesPrx d = b as ResourceCapabilitiesPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ResourceCapabilitiesPrxHelper h = new ResourceCapabilitiesPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourceCapabilitiesPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ResourceCapabilitiesPrx d = b as ResourceCapabilitiesPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ResourceCapabilitiesPrxHelper h = new ResourceCapabilitiesPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourceCapabilitiesPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ResourceCapabilitiesPrxHelper h = new ResourceCapabilitiesPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourceCapabilitiesPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                ResourceCapabilitiesPrxHelper h = new ResourceCapabilitiesPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ResourceCapabilitiesPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ResourceCapabilitiesPrx d = b as ResourceCapabilitiesPrx;
        if(d == null)
        {
            ResourceCapabilitiesPrxHelper h = new ResourceCapabilitiesPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ResourceCapabilitiesPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ResourceCapabilitiesPrxHelper h = new ResourceCapabilitiesPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ResourceCapabilitiesDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ResourceCapabilitiesDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ResourceCapabilitiesPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ResourceCapabilitiesPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ResourceCapabilitiesPrxHelper result = new ResourceCapabilitiesPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    public static void write(Ice.OutputStream outS__, ResourceCapabilitiesPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ResourceCapabilitiesPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ResourceCapabilitiesPrxHelper result = new ResourceCapabilitiesPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ResourceCapabilitiesListHelper
{
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> v__)
    {
        if(v__ == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(v__.Count);
            for(int ix__ = 0; ix__ < v__.Count; ++ix__)
            {
                os__.writeObject(v__[ix__]);
            }
        }
    }

    public static System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> v__;
        int sz__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>(sz__);
        for(int i__ = 0; i__ < sz__; ++i__)
        {
            IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> spx = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities", v__, i__);
            is__.readObject(spx);
        }
        return v__;
    }

    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> v__)
    {
        if(v__ == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(v__.Count);
            for(int ix__ = 0; ix__ < v__.Count; ++ix__)
            {
                outS__.writeObject(v__[ix__]);
            }
        }
    }

    public static System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> v__;
        int sz__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>(sz__);
        for(int i__ = 0; i__ < sz__; ++i__)
        {
            IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> spx = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities", v__, i__);
            inS__.readObject(spx);
        }
        return v__;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ServerCapabilitiesPrxHelper : Ice.ObjectPrxHelperBase, ServerCapabilitiesPrx
{
    public static ServerCapabilitiesPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerCapabilitiesPrx d = b as ServerCapabilitiesPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ServerCapabilitiesPrxHelper h = new ServerCapabilitiesPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerCapabilitiesPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ServerCapabilitiesPrx d = b as ServerCapabilitiesPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ServerCapabilitiesPrxHelper h = new ServerCapabilitiesPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerCapabilitiesPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ServerCapabilitiesPrxHelper h = new ServerCapabilitiesPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ServerCapabilitiesPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                ServerCapabilitiesPrxHelper h = new ServerCapabilitiesPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ServerCapabilitiesPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerCapabilitiesPrx d = b as ServerCapabilitiesPrx;
        if(d == null)
        {
            ServerCapabilitiesPrxHelper h = new ServerCapabilitiesPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ServerCapabilitiesPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ServerCapabilitiesPrxHelper h = new ServerCapabilitiesPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilities",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ServerCapabilitiesDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ServerCapabilitiesDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, ServerCapabilitiesPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ServerCapabilitiesPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ServerCapabilitiesPrxHelper result = new ServerCapabilitiesPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    public static void write(Ice.OutputStream outS__, ServerCapabilitiesPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ServerCapabilitiesPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ServerCapabilitiesPrxHelper result = new ServerCapabilitiesPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
