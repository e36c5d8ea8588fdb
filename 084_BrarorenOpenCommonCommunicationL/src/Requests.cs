namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetAutomationPropertiesRequestPrxHelper : Ice.ObjectPrxHelperBase, GetAutomationPropertiesRequestPrx
{
    public static GetAutomationPropertiesRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetAutomationPropertiesRequestPrx d = b as GetAutomationPropertiesRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            GetAutomationPropertiesRequestPrxHelper h = new GetAutomationPropertiesRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetAutomationPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetAutomationPropertiesRequestPrx d = b as GetAutomationPropertiesRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            GetAutomationPropertiesRequestPrxHelper h = new GetAutomationPropertiesRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetAutomationPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                GetAutomationPropertiesRequestPrxHelper h = new GetAutomationPropertiesRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetAutomationPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                GetAutomationPropertiesRequestPrxHelper h = new GetAutomationPropertiesRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetAutomationPropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetAutomationPropertiesRequestPrx d = b as GetAutomationPropertiesRequestPrx;
        if(ReferenceEquals(d, null))
        {
            GetAutomationPropertiesRequestPrxHelper h = new GetAutomationPropertiesRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetAutomationPropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        GetAutomationPropertiesRequestPrxHelper h = new GetAutomationPropertiesRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationPropertiesRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new GetAutomationPropertiesRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new GetAutomationPropertiesRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, GetAutomationPropertiesRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static GetAutomationPropertiesRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            GetAutomationPropertiesRequestPrxHelper result = new GetAutomationPropertiesRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, GetAutomationPropertiesRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static GetAutomationPropertiesRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            GetAutomationPropertiesRequestPrxHelper result = new GetAutomationPropertiesRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetAutomationsPropertiesRequestPrxHelper : Ice.ObjectPrxHelperBase, GetAutomationsPropertiesRequestPrx
{
    public static GetAutomationsPropertiesRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetAutomationsPropertiesRequestPrx d = b as GetAutomationsPropertiesRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            GetAutomationsPropertiesRequestPrxHelper h = new GetAutomationsPropertiesRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetAutomationsPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetAutomationsPropertiesRequestPrx d = b as GetAutomationsPropertiesRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            GetAutomationsPropertiesRequestPrxHelper h = new GetAutomationsPropertiesRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetAutomationsPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                GetAutomationsPropertiesRequestPrxHelper h = new GetAutomationsPropertiesRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetAutomationsPropertiesRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                GetAutomationsPropertiesRequestPrxHelper h = new GetAutomationsPropertiesRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetAutomationsPropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetAutomationsPropertiesRequestPrx d = b as GetAutomationsPropertiesRequestPrx;
        if(ReferenceEquals(d, null))
        {
            GetAutomationsPropertiesRequestPrxHelper h = new GetAutomationsPropertiesRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetAutomationsPropertiesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        GetAutomationsPropertiesRequestPrxHelper h = new GetAutomationsPropertiesRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationsPropertiesRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new GetAutomationsPropertiesRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new GetAutomationsPropertiesRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, GetAutomationsPropertiesRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static GetAutomationsPropertiesRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            GetAutomationsPropertiesRequestPrxHelper result = new GetAutomationsPropertiesRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, GetAutomationsPropertiesRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static GetAutomationsPropertiesRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            GetAutomationsPropertiesRequestPrxHelper result = new GetAutomationsPropertiesRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SendAutomationActionsRequestPrxHelper : Ice.ObjectPrxHelperBase, SendAutomationActionsRequestPrx
{
    public static SendAutomationActionsRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SendAutomationActionsRequestPrx d = b as SendAutomationActionsRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            SendAutomationActionsRequestPrxHelper h = new SendAutomationActionsRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SendAutomationActionsRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SendAutomationActionsRequestPrx d = b as SendAutomationActionsRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            SendAutomationActionsRequestPrxHelper h = new SendAutomationActionsRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SendAutomationActionsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                SendAutomationActionsRequestPrxHelper h = new SendAutomationActionsRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SendAutomationActionsRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                SendAutomationActionsRequestPrxHelper h = new SendAutomationActionsRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SendAutomationActionsRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SendAutomationActionsRequestPrx d = b as SendAutomationActionsRequestPrx;
        if(ReferenceEquals(d, null))
        {
            SendAutomationActionsRequestPrxHelper h = new SendAutomationActionsRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SendAutomationActionsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SendAutomationActionsRequestPrxHelper h = new SendAutomationActionsRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionsRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new SendAutomationActionsRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new SendAutomationActionsRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, SendAutomationActionsRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static SendAutomationActionsRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            SendAutomationActionsRequestPrxHelper result = new SendAutomationActionsRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, SendAutomationActionsRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static SendAutomationActionsRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            SendAutomationActionsRequestPrxHelper result = new SendAutomationActionsRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SendAutomationActionRequestPrxHelper : Ice.ObjectPrxHelperBase, SendAutomationActionRequestPrx
{
    public static SendAutomationActionRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SendAutomationActionRequestPrx d = b as SendAutomationActionRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            SendAutomationActionRequestPrxHelper h = new SendAutomationActionRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SendAutomationActionRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SendAutomationActionRequestPrx d = b as SendAutomationActionRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            SendAutomationActionRequestPrxHelper h = new SendAutomationActionRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SendAutomationActionRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                SendAutomationActionRequestPrxHelper h = new SendAutomationActionRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SendAutomationActionRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                SendAutomationActionRequestPrxHelper h = new SendAutomationActionRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SendAutomationActionRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SendAutomationActionRequestPrx d = b as SendAutomationActionRequestPrx;
        if(ReferenceEquals(d, null))
        {
            SendAutomationActionRequestPrxHelper h = new SendAutomationActionRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SendAutomationActionRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SendAutomationActionRequestPrxHelper h = new SendAutomationActionRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionRequest",
        "::Ice::Object"
    };

    public static string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new SendAutomationActionRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new SendAutomationActionRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, SendAutomationActionRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static SendAutomationActionRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            SendAutomationActionRequestPrxHelper result = new SendAutomationActionRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, SendAutomationActionRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static SendAutomationActionRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            SendAutomationActionRequestPrxHelper result = new SendAutomationActionRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
