/*
 * SetScheduledInstancesStateRequest carries a list of Instance references over Ice, with a helper
 * that writes or reads a whole request as an object. Its write__ overloads emit the type id, then
 * a slice with the list count and each element reference in list order, then the base Ice.Object
 * slice. The read__ overloads read these in the same order and let one ListPatcher per element
 * fill its list slot once the stream resolves it. Both stream families must be changed together to
 * stay wire-compatible.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SetScheduledInstancesStateRequestHelper
{
    public static void write(Ice.OutputStream outS__, SetScheduledInstancesStateRequest v__)
    {
        outS__.writeObject(v__);
    }
    public void read()
    {
        // Registers the patcher; value is set when the stream resolves the request.
        _in.readObject(_pp);
    }

    public SetScheduledInstancesStateRequest value
    {
        get
        {
            return (SetScheduledInstancesStateRequest)_pp.value;
        }
    }
    
    public SetScheduledInstancesStateRequestHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SetScheduledInstancesStateRequest>(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetScheduledInstancesStateRequest.ice_staticId());
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SetScheduledInstancesStateRequest> _pp;

}

[ComVisible(false)]
public class SetScheduledInstancesStateRequest : Ice.ObjectImpl
{
    public SetScheduledInstancesStateRequest()
    {
    }

    public SetScheduledInstancesStateRequest(System.Collections.Generic.List<Instance> InstancesToModify) : base()
    {
        this.InstancesToModify = InstancesToModify;
    }

    public override bool ice_isA(string s)
    {
        // Ordinal binary search over the two sorted ids; for example, asking for "::Ice::Object"
        // finds index 1 and returns true.
        return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    public override bool ice_isA(string s, Ice.Current current__)
    {
        return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    public override string[] ice_ids()
    {
        return ids__;
    }

    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    public override string ice_id()
    {
        return ids__[0];
    }

    public override string ice_id(Ice.Current current__)
    {
        return ids__[0];
    }

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetScheduledInstancesStateRequest.ice_staticId());
        os__.startWriteSlice();
        // Writing count 0 for null means a null list round-trips as an empty one. With three
        // elements, the slice holds count 3 and then three references in index order.
        if(InstancesToModify == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(InstancesToModify.Count);
            for(int ix__ = 0; ix__ < InstancesToModify.Count; ++ix__)
            {
                os__.writeObject(InstancesToModify[ix__]);
            }
        }
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // Read only when the caller has not already taken the type id.
            is__.readTypeId();
        }
        is__.startReadSlice();
        // A minimum element size of 4 lets the stream reject a count larger than the remaining
        // bytes could encode.
        int sz__ = is__.readAndCheckSeqSize(4);
        // Created with capacity only; the patchers below supply the elements.
        InstancesToModify = new System.Collections.Generic.List<Instance>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            // Index ix__ ties each patcher to one list position, which keeps the received order
            // even if references resolve later.
            IceInternal.ListPatcher<Instance> spx__ = new IceInternal.ListPatcher<Instance>(Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), InstancesToModify, ix__);
            is__.readObject(spx__);
        }
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetScheduledInstancesStateRequest.ice_staticId());
        outS__.startSlice();
        // Same null-as-empty rule as the BasicStream overload.
        if(InstancesToModify == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(InstancesToModify.Count);
            for(int ix__ = 0; ix__ < InstancesToModify.Count; ++ix__)
            {
                outS__.writeObject(InstancesToModify[ix__]);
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
        int sz__ = inS__.readAndCheckSeqSize(4);
        InstancesToModify = new System.Collections.Generic.List<Instance>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<Instance> spx__ = new IceInternal.ListPatcher<Instance>(Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), InstancesToModify, ix__);
            inS__.readObject(spx__);
        }
        inS__.endSlice();
        // The base slice comes last, mirroring write__.
        base.read__(inS__, true);
    }

    /// <summary>
    /// Sorted ordinally with the most-derived id at index 0, which ice_id and ice_staticId return.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetScheduledInstancesStateRequest",
        "::Ice::Object"
    };
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public System.Collections.Generic.List<Instance> InstancesToModify;
}
}
