/*
 * ScheduledObjectsResult pairs a ScheduledObjectsResponse with a ResultContainer and marshals both
 * as object references over Ice, with a helper that writes or reads a whole result. On reading,
 * each reference goes to a nested Patcher__ tagged with a member index, 0 for Response and 1 for
 * RequestResult, which assigns the field once the stream resolves the object. The write order
 * (Response, then RequestResult) and the index order in read__ must agree, or the fields would be
 * swapped or fail to cast.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ScheduledObjectsResultHelper
{
    public static void write(Ice.OutputStream outS__, ScheduledObjectsResult v__)
    {
        outS__.writeObject(v__);
    }
    /// <summary>
    /// Registers the patcher only; value becomes usable after the stream resolves the result
    /// object.
    /// </summary>
    public void read()
    {
        _in.readObject(_pp);
    }

    public ScheduledObjectsResult value
    {
        get
        {
            return (ScheduledObjectsResult)_pp.value;
        }
    }
    
    public ScheduledObjectsResultHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<ScheduledObjectsResult>(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResult.ice_staticId());
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<ScheduledObjectsResult> _pp;

}

[ComVisible(false)]
public class ScheduledObjectsResult : Ice.ObjectImpl
{
    public ScheduledObjectsResult()
    {
    }

    public ScheduledObjectsResult(ScheduledObjectsResponse Response, ResultContainer RequestResult) : base()
    {
        this.Response = Response;
        this.RequestResult = RequestResult;
    }

    public override bool ice_isA(string s)
    {
        // Works only while ids__ stays ordinally sorted; for example, ice_isA with this class's
        // own id finds index 0 and returns true.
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
        os__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResult.ice_staticId());
        os__.startWriteSlice();
        // Each field goes out as a reference, so a null field is allowed and is read back as null
        // through its patcher.
        os__.writeObject(Response);
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // Skipped when the caller has already read the type id.
            is__.readTypeId();
        }
        is__.startReadSlice();
        // Index 0 tells Patcher__ to fill Response; the type id names the class expected there.
        is__.readObject(new Patcher__(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResponse.ice_staticId(), this, 0));
        // Index 1 fills RequestResult, and it is read second because write__ wrote it second.
        is__.readObject(new Patcher__(Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer.ice_staticId(), this, 1));
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResult.ice_staticId());
        outS__.startSlice();
        outS__.writeObject(Response);
        outS__.writeObject(RequestResult);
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
        inS__.readObject(new Patcher__(Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResponse.ice_staticId(), this, 0));
        inS__.readObject(new Patcher__(Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer.ice_staticId(), this, 1));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Assigns a resolved object to the field chosen by _member; an index other than 0 or 1 assigns
    /// nothing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : IceInternal.Patcher<ScheduledObjectsResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
        {
            _instance = (ScheduledObjectsResult)instance;
            _member = member;
        }

        public override void patch(Ice.Object v)
        {
            try
            {
                switch(_member)
                {
                    case 0:
                    {
                        _instance.Response = (ScheduledObjectsResponse)v;
                        _typeId = Braroren.Open.Common.CommunicationLayer.ContractsV2.ScheduledObjectsResponse.ice_staticId();
                        break;
                    }
    
                    case 1:
                    {
                        _instance.RequestResult = (ResultContainer)v;
                        _typeId = Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer.ice_staticId();
                        break;
                    }
                }
            }
            catch(System.InvalidCastException)
            {
                // A resolved object of the wrong class fails the cast, and the failure is reported
                // through throwUOE with the received object's ice_id().
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private ScheduledObjectsResult _instance;
        /// <summary>
        /// Either 0 or 1, fixed at construction by the read__ call that created this patcher.
        /// </summary>
        private int _member;
        private string _typeId;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObjectsResult",
        "::Ice::Object"
    };
    /// <summary>
    /// Written and read first within this class's slice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ScheduledObjectsResponse Response;
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;
}
}
