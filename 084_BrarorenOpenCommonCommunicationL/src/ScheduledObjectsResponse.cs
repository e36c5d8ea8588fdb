/*
 * ScheduledObjectsResponse carries a list of ScheduledObject instances over Ice, and its helper
 * writes one as an object reference and reads one back through a ParamPatcher. The class writes
 * its type id, then a single slice with the list count and each element reference, then the base
 * Ice.Object slice; read__ follows that order exactly. Because the elements are references,
 * patchers fill in the list as the stream resolves each ScheduledObject, not necessarily during
 * read__ itself.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ScheduledObjectsResponseHelper
{
    public static void write(Ice.OutputStream outS__, ScheduledObjectsResponse v__)
    {
        outS__.writeObject(v__);
    }
    public void read()
    {
        // Only registers the patcher; the instance is assigned when the stream resolves the
        // reference.
        _in.readObject(_pp);
    }

    public ScheduledObjectsResponse value
    {
        get
        {
            // Cast of whatever the patcher received, which is meaningful only after the stream has
            // resolved the instance.
            return (ScheduledObjectsResponse)_pp.value;
        }
    }
    
    public ScheduledObjectsResponseHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<ScheduledObjectsResponse>(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResponse.ice_staticId());
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<ScheduledObjectsResponse> _pp;

}

[ComVisible(false)]
public class ScheduledObjectsResponse : Ice.ObjectImpl
{
    public ScheduledObjectsResponse()
    {
    }

    public ScheduledObjectsResponse(System.Collections.Generic.List<ScheduledObject> ScheduledInstances) : base()
    {
        this.ScheduledInstances = ScheduledInstances;
    }

    public override bool ice_isA(string s)
    {
        // The binary search needs ids__ to stay in ordinal order. Any string not listed, such as a
        // derived type's id, gives a negative index and false.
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
        os__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResponse.ice_staticId());
        os__.startWriteSlice();
        // Null and empty lists encode the same way, as count 0, so a receiver always gets a
        // non-null list, possibly empty.
        if(ScheduledInstances == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(ScheduledInstances.Count);
            for(int ix__ = 0; ix__ < ScheduledInstances.Count; ++ix__)
            {
                os__.writeObject(ScheduledInstances[ix__]);
            }
        }
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // Skipped when the caller has already read the type id to pick this class.
            is__.readTypeId();
        }
        is__.startReadSlice();
        // The 4 is the minimum bytes per element that the stream checks the count against, so an
        // oversized count fails here before the list is allocated.
        int sz__ = is__.readAndCheckSeqSize(4);
        ScheduledInstances = new System.Collections.Generic.List<ScheduledObject>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            // This patcher sets slot ix__ of ScheduledInstances when the referenced
            // ScheduledObject is unmarshaled.
            IceInternal.ListPatcher<ScheduledObject> spx__ = new IceInternal.ListPatcher<ScheduledObject>(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject.ice_staticId(), ScheduledInstances, ix__);
            is__.readObject(spx__);
        }
        is__.endReadSlice();
        // The base slice follows this class's slice on the wire, in the order write__ produced.
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResponse.ice_staticId());
        outS__.startSlice();
        if(ScheduledInstances == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(ScheduledInstances.Count);
            for(int ix__ = 0; ix__ < ScheduledInstances.Count; ++ix__)
            {
                outS__.writeObject(ScheduledInstances[ix__]);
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
        ScheduledInstances = new System.Collections.Generic.List<ScheduledObject>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<ScheduledObject> spx__ = new IceInternal.ListPatcher<ScheduledObject>(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject.ice_staticId(), ScheduledInstances, ix__);
            inS__.readObject(spx__);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObjectsResponse",
        "::Ice::Object"
    };
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public System.Collections.Generic.List<ScheduledObject> ScheduledInstances;
}
}
