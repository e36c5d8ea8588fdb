/*
 * ScheduledObject is a class carried over Ice with two integers and a list of Instance objects.
 * Each write__ overload emits the type id, then one slice holding Id, ObjectType, the list count
 * and every element reference, then passes on to the base Ice.Object slice. Each read__ overload
 * reads the same fields in the same order. The BasicStream pair serves the runtime's own
 * marshaling and the OutputStream/InputStream pair serves the public streaming API, so a field
 * change must be made in all four. The identity methods answer from the sorted ids__ array.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System.Runtime.InteropServices;

[ComVisible(false)]
public class ScheduledObject : Ice.ObjectImpl
{
    public ScheduledObject()
    {
    }

    public ScheduledObject(int Id, int ObjectType, System.Collections.Generic.List<Instance> Instances) : base()
    {
        this.Id = Id;
        this.ObjectType = ObjectType;
        this.Instances = Instances;
    }

    /// <summary>
    /// Binary search works only because ids__ is sorted ordinally: '::Braroren…' sorts before
    /// '::Ice::Object' since 'B' precedes 'I', so ice_isA("::Ice::Object") lands on index 1 and
    /// returns true.
    /// </summary>
    public override bool ice_isA(string s)
    {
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
        os__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject.ice_staticId());
        os__.startWriteSlice();
        os__.writeInt(Id);
        os__.writeInt(ObjectType);
        // A null list is written as count 0, so it reads back as an empty list, not null.
        if(Instances == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(Instances.Count);
            for(int ix__ = 0; ix__ < Instances.Count; ++ix__)
            {
                os__.writeObject(Instances[ix__]);
            }
        }
        os__.endWriteSlice();
        // The base slice goes last, matching read__, which reads this class's slice before calling
        // base.read__.
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        // rid__ is false when the caller has already consumed the type id, so the id must not be
        // read twice.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        Id = is__.readInt();
        ObjectType = is__.readInt();
        // 4 is passed as the minimum encoded size per element, so the stream can reject a count
        // that the remaining bytes cannot hold.
        int sz__ = is__.readAndCheckSeqSize(4);
        Instances = new System.Collections.Generic.List<Instance>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            // Each element is unmarshaled by reference. The patcher carries the list and the slot
            // index, so the Instance is stored at position ix__ once the stream resolves it, which
            // may be after this method returns.
            IceInternal.ListPatcher<Instance> spx__ = new IceInternal.ListPatcher<Instance>(Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), Instances, ix__);
            is__.readObject(spx__);
        }
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObject.ice_staticId());
        outS__.startSlice();
        outS__.writeInt(Id);
        outS__.writeInt(ObjectType);
        if(Instances == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(Instances.Count);
            for(int ix__ = 0; ix__ < Instances.Count; ++ix__)
            {
                outS__.writeObject(Instances[ix__]);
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
        Id = inS__.readInt();
        ObjectType = inS__.readInt();
        int sz__ = inS__.readAndCheckSeqSize(4);
        Instances = new System.Collections.Generic.List<Instance>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<Instance> spx__ = new IceInternal.ListPatcher<Instance>(Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), Instances, ix__);
            inS__.readObject(spx__);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// The most-derived id comes first, because ice_id and ice_staticId return element 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObject",
        "::Ice::Object"
    };
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public int Id;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public int ObjectType;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public System.Collections.Generic.List<Instance> Instances;
}
}
