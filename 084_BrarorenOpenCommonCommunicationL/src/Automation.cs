namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationsPropertiesResultPrxHelper : Ice.ObjectPrxHelperBase, AutomationsPropertiesResultPrx
{
    public static AutomationsPropertiesResultPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        AutomationsPropertiesResultPrx d = b as AutomationsPropertiesResultPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            AutomationsPropertiesResultPrxHelper h = new AutomationsPropertiesResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static AutomationsPropertiesResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        AutomationsPropertiesResultPrx d = b as AutomationsPropertiesResultPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            AutomationsPropertiesResultPrxHelper h = new AutomationsPropertiesResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static AutomationsPropertiesResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                AutomationsPropertiesResultPrxHelper h = new AutomationsPropertiesResultPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static AutomationsPropertiesResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                AutomationsPropertiesResultPrxHelper h = new AutomationsPropertiesResultPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static AutomationsPropertiesResultPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        AutomationsPropertiesResultPrx d = b as AutomationsPropertiesResultPrx;
        if(ReferenceEquals(d, null))
        {
            AutomationsPropertiesResultPrxHelper h = new AutomationsPropertiesResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static AutomationsPropertiesResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        AutomationsPropertiesResultPrxHelper h = new AutomationsPropertiesResultPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationsPropertiesResult",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new AutomationsPropertiesResultDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new AutomationsPropertiesResultDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, AutomationsPropertiesResultPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static AutomationsPropertiesResultPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            AutomationsPropertiesResultPrxHelper result = new AutomationsPropertiesResultPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, AutomationsPropertiesResultPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static AutomationsPropertiesResultPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            AutomationsPropertiesResultPrxHelper result = new AutomationsPropertiesResultPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationActionPrxHelper : Ice.ObjectPrxHelperBase, AutomationActionPrx
{
    public static AutomationActionPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        AutomationActionPrx d = b as AutomationActionPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            AutomationActionPrxHelper h = new AutomationActionPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static AutomationActionPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        AutomationActionPrx d = b as AutomationActionPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            AutomationActionPrxHelper h = new AutomationActionPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static AutomationActionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                AutomationActionPrxHelper h = new AutomationActionPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static AutomationActionPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                AutomationActionPrxHelper h = new AutomationActionPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static AutomationActionPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        AutomationActionPrx d = b as AutomationActionPrx;
        if(ReferenceEquals(d, null))
        {
            AutomationActionPrxHelper h = new AutomationActionPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static AutomationActionPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        AutomationActionPrxHelper h = new AutomationActionPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new AutomationActionDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new AutomationActionDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, AutomationActionPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static AutomationActionPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            AutomationActionPrxHelper result = new AutomationActionPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, AutomationActionPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static AutomationActionPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            AutomationActionPrxHelper result = new AutomationActionPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class AutomationActionListHelper
{
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<AutomationAction> v__)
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

    public static System.Collections.Generic.List<AutomationAction> read(IceInternal.BasicStream is__)
    {
        int szx__ = is__.readAndCheckSeqSize(4);
        System.Collections.Generic.List<AutomationAction> v__;
        v__ = new System.Collections.Generic.List<AutomationAction>(szx__);
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            IceInternal.ListPatcher<AutomationAction> pp__ = new IceInternal.ListPatcher<AutomationAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", v__, ix__);
            is__.readObject(pp__);
        }
        return v__;
    }

    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<AutomationAction> v__)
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

    public static System.Collections.Generic.List<AutomationAction> read(Ice.InputStream inS__)
    {
        int szx__ = inS__.readAndCheckSeqSize(4);
        System.Collections.Generic.List<AutomationAction> v__;
        v__ = new System.Collections.Generic.List<AutomationAction>(szx__);
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            IceInternal.ListPatcher<AutomationAction> pp__ = new IceInternal.ListPatcher<AutomationAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", v__, ix__);
            inS__.readObject(pp__);
        }
        return v__;
    }
}

}
