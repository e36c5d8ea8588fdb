namespace Braroren.Open.Common.CommunicationLayer.Contracts
{
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public class SessionResult : System.ICloneable
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public SessionInformation SessionInformationResponse;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public Result RequestResult;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public SessionResult()
    {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public SessionResult(SessionInformation SessionInformationResponse, Result RequestResult)
    {
        this.SessionInformationResponse = SessionInformationResponse;
        this.RequestResult = RequestResult;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public object Clone()
    {
        return MemberwiseClone();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override int GetHashCode()
    {
        int h__ = 0;
        if(SessionInformationResponse != null)
        {
            h__ = 5 * h__ + SessionInformationResponse.GetHashCode();
        }
        if(RequestResult != null)
        {
            h__ = 5 * h__ + RequestResult.GetHashCode();
        }
        return h__;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool Equals(object other__)
    {
        if(object.ReferenceEquals(this, other__))
        {
            return true;
        }
        if(other__ == null)
        {
            return false;
        }
        if(GetType() != other__.GetType())
        {
            return false;
        }
        SessionResult o__ = (SessionResult)other__;
        if(SessionInformationResponse == null)
        {
            if(o__.SessionInformationResponse != null)
            {
                return false;
            }
        }
        else
        {
            if(!SessionInformationResponse.Equals(o__.SessionInformationResponse))
            {
                return false;
            }
        }
        if(RequestResult == null)
        {
            if(o__.RequestResult != null)
            {
                return false;
            }
        }
        else
        {
            if(!RequestResult.Equals(o__.RequestResult))
            {
                return false;
            }
        }
        return true;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static bool operator==(SessionResult lhs__, SessionResult rhs__)
    {
        return object.Equals(lhs__, rhs__);
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static bool operator!=(SessionResult lhs__, SessionResult rhs__)
    {
        return !object.Equals(lhs__, rhs__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public void write__(IceInternal.BasicStream os__)
    {
        if(SessionInformationResponse == null)
        {
            SessionInformation tmp__ = new SessionInformation();
            tmp__.write__(os__);
        }
        else
        {
            SessionInformationResponse.write__(os__);
        }
        if(RequestResult == null)
        {
            Result tmp__ = new Result();
            tmp__.write__(os__);
        }
        else
        {
            RequestResult.write__(os__);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public void read__(IceInternal.BasicStream is__)
    {
        if(SessionInformationResponse == null)
        {
            SessionInformationResponse = new SessionInformation();
        }
        SessionInformationResponse.read__(is__);
        if(RequestResult == null)
        {
            RequestResult = new Result();
        }
        RequestResult.read__(is__);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public void ice_write(Ice.OutputStream outS__)
    {
        if(SessionInformationResponse == null)
        {
            SessionInformation tmp__ = new SessionInformation();
            tmp__.ice_write(outS__);
        }
        else
        {
            SessionInformationResponse.ice_write(outS__);
        }
        if(RequestResult == null)
        {
            Result tmp__ = new Result();
            tmp__.ice_write(outS__);
        }
        else
        {
            RequestResult.ice_write(outS__);
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public void ice_read(Ice.InputStream inS__)
    {
        if(SessionInformationResponse == null)
        {
            SessionInformationResponse = new SessionInformation();
        }
        SessionInformationResponse.ice_read(inS__);
        if(RequestResult == null)
        {
            RequestResult = new Result();
        }
        RequestResult.ice_read(inS__);
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SessionServantHelper
{
    public static void write(Ice.OutputStream outS__, SessionServant v__)
    {
        outS__.writeObject(v__);
    }
    
    public void read()
    {
        _in.readObject(_pp);
    }

    public SessionServant value
    {
        get
        {
            return (SessionServant)_pp.value;
        }
    }
    
    public SessionServantHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SessionServant>("::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServant");
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SessionServant> _pp;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SessionServantCallbackHelper
{
    public static void write(Ice.OutputStream outS__, SessionServantCallback v__)
    {
        outS__.writeObject(v__);
    }
    
    public void read()
    {
        _in.readObject(_pp);
    }

    public SessionServantCallback value
    {
        get
        {
            return (SessionServantCallback)_pp.value;
        }
    }
    
    public SessionServantCallbackHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SessionServantCallback>("::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServantCallback");
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SessionServantCallback> _pp;
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ResultDataListHelper
{
    public static void write(IceInternal.BasicStream os__, List<ResultData> v__)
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
                (v__[ix__] == null ? new ResultData() : v__[ix__]).write__(os__);
            }
        }
    }
    
    public static List<ResultData> read(IceInternal.BasicStream is__)
    {
        List<ResultData> v__;
        int szx__ = is__.readAndCheckSeqSize(10);
        v__ = new List<ResultData>(szx__);
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            ResultData iv__;
            iv__ = new ResultData();
            iv__.read__(is__);
            v__.Add(iv__);
        }
        return v__;
    }
    
    public static void write(Ice.OutputStream outS__, List<ResultData> v__)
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
                (v__[ix__] == null ? new ResultData() : v__[ix__]).ice_write(outS__);
            }
        }
    }
    
    public static List<ResultData> read(Ice.InputStream inS__)
    {
        List<ResultData> v__;
        int szx__ = inS__.readAndCheckSeqSize(10);
        v__ = new List<ResultData>(szx__);
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            ResultData iv__;
            iv__ = new ResultData();
            iv__.ice_read(inS__);
            v__.Add(iv__);
        }
        return v__;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class EventSubscriptionInformationListHelper
{
    public static void write(IceInternal.BasicStream os__, List<EventSubscriptionInformation> v__)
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
                (v__[ix__] == null ? new EventSubscriptionInformation() : v__[ix__]).write__(os__);
            }
        }
    }
    
    public static List<EventSubscriptionInformation> read(IceInternal.BasicStream is__)
    {
        List<EventSubscriptionInformation> v__;
        int szx__ = is__.readAndCheckSeqSize(1);
        v__ = new List<EventSubscriptionInformation>(szx__);
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            EventSubscriptionInformation iv__;
            iv__ = new EventSubscriptionInformation();
            iv__.read__(is__);
            v__.Add(iv__);
        }
        return v__;
    }
    
    public static void write(Ice.OutputStream outS__, List<EventSubscriptionInformation> v__)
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
                (v__[ix__] == null ? new EventSubscriptionInformation() : v__[ix__]).ice_write(outS__);
            }
        }
    }
    
    public static List<EventSubscriptionInformation> read(Ice.InputStream inS__)
    {
        List<EventSubscriptionInformation> v__;
        int szx__ = inS__.readAndCheckSeqSize(1);
        v__ = new List<EventSubscriptionInformation>(szx__);
        for(int ix__ = 0; ix__ < szx__; ++ix__)
        {
            EventSubscriptionInformation iv__;
            iv__ = new EventSubscriptionInformation();
            iv__.ice_read(inS__);
            v__.Add(iv__);
        }
        return v__;
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SubscribeToEventsRequestPrxHelper : Ice.ObjectPrxHelperBase, SubscribeToEventsRequestPrx
{
    public static SubscribeToEventsRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        SubscribeToEventsRequestPrx d = b as SubscribeToEventsRequestPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            SubscribeToEventsRequestPrxHelper h = new SubscribeToEventsRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SubscribeToEventsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        SubscribeToEventsRequestPrx d = b as SubscribeToEventsRequestPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            SubscribeToEventsRequestPrxHelper h = new SubscribeToEventsRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SubscribeToEventsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                SubscribeToEventsRequestPrxHelper h = new SubscribeToEventsRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SubscribeToEventsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                SubscribeToEventsRequestPrxHelper h = new SubscribeToEventsRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SubscribeToEventsRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        SubscribeToEventsRequestPrx d = b as SubscribeToEventsRequestPrx;
        if(d == null)
        {
            SubscribeToEventsRequestPrxHelper h = new SubscribeToEventsRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SubscribeToEventsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SubscribeToEventsRequestPrxHelper h = new SubscribeToEventsRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static string ice_staticId()
    {
        return ids__[0];
    }

    public static readonly string[] ids__ = new string[] { "::Braroren::Open::Common::CommunicationLayer::Contracts::SubscribeToEventsRequest", "::Ice::Object" };

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new SubscribeToEventsRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new SubscribeToEventsRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, SubscribeToEventsRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static SubscribeToEventsRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            SubscribeToEventsRequestPrxHelper result = new SubscribeToEventsRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, SubscribeToEventsRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static SubscribeToEventsRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            SubscribeToEventsRequestPrxHelper result = new SubscribeToEventsRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
