/*
 * Carries a list of TimeProgramOperation references, along with a helper that reads or writes the
 * request as a top-level object. Writing emits a count and then one object reference per entry.
 * Reading rebuilds the list and attaches a ListPatcher to each slot, so each operation lands at
 * its own index even when instances are resolved after the call. A null list goes out as an empty
 * sequence, so the receiver gets an empty list rather than null.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using _System = global::System;
using _Microsoft = global::Microsoft;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class UpdateTimeProgramItemsRequestHelper
{
    public static void write(Ice.OutputStream outS__, UpdateTimeProgramItemsRequest v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public UpdateTimeProgramItemsRequest value
    {
        get
        {
            return (UpdateTimeProgramItemsRequest)_pp.value;
        }
    }

    public UpdateTimeProgramItemsRequestHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<UpdateTimeProgramItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsRequest");
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<UpdateTimeProgramItemsRequest> _pp;
}

[global::System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public class UpdateTimeProgramItemsRequest : Ice.ObjectImpl
{
    public System.Collections.Generic.List<TimeProgramOperation> Operations;

    public UpdateTimeProgramItemsRequest()
    {
    }

    public UpdateTimeProgramItemsRequest(System.Collections.Generic.List<TimeProgramOperation> Operations)
    {
        this.Operations = Operations;
    }

    public override bool
    ice_isA(string s)
    {
        // Binary search over ids__ relies on its ordinal order.
        return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    public override bool
    ice_isA(string s, Ice.Current current__)
    {
        return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    public override string[]
    ice_ids()
    {
        return ids__;
    }

    public override string[]
    ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    public override string
    ice_id()
    {
        return ids__[0];
    }

    public override string
    ice_id(Ice.Current current__)
    {
        return ids__[0];
    }

    public static new string
    ice_staticId()
    {
        return ids__[0];
    }

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // Null and empty both become size 0. For example, a list of three operations writes size 3
        // followed by three references, while a null list writes only size 0.
        if(Operations == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(Operations.Count);
            for(int ix__o0 = 0; ix__o0 < Operations.Count; ++ix__o0)
            {
                // Each entry goes out as an object reference, not inline, so the stream can encode
                // a null entry and can share an instance that appears more than once.
                os__.writeObject(Operations[ix__o0]);
            }
        }
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // readAndCheckSeqSize takes 4 as the least number of bytes per element and rejects a count
        // the remaining data cannot hold. For example, a declared count of 1000 needs at least
        // 4000 bytes left.
        int szOperations__ = is__.readAndCheckSeqSize(4);
        Operations = new System.Collections.Generic.List<TimeProgramOperation>(szOperations__);
        for(int ix__Operations = 0; ix__Operations < szOperations__; ++ix__Operations)
        {
            // Each ListPatcher is given the list and its index, so the instance it receives is
            // placed at that position rather than appended in arrival order.
            IceInternal.ListPatcher<TimeProgramOperation> iO__1 = new IceInternal.ListPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", Operations, ix__Operations);
            is__.readObject(iO__1);
        }
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        if(Operations == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(Operations.Count);
            for(int ix__o0 = 0; ix__o0 < Operations.Count; ++ix__o0)
            {
                outS__.writeObject(Operations[ix__o0]);
            }
        }
        outS__.endSlice();
        base.write__(outS__);
    }

    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        // Same bounds check and index-bound patching as the BasicStream overload.
        int szOperations__ = inS__.readAndCheckSeqSize(4);
        Operations = new System.Collections.Generic.List<TimeProgramOperation>(szOperations__);
        for(int ix__Operations = 0; ix__Operations < szOperations__; ++ix__Operations)
        {
            IceInternal.ListPatcher<TimeProgramOperation> iO__1 = new IceInternal.ListPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", Operations, ix__Operations);
            inS__.readObject(iO__1);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    public static readonly string[] ids__ = new string[]
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsRequest",
        "::Ice::Object"
    };

}

}
