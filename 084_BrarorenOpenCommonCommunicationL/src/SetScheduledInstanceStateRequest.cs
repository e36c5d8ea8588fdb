/*
 * SetScheduledInstanceStateRequest wraps a single Instance reference for transfer over Ice, and
 * its helper writes a whole request as an object or reads one back through a ParamPatcher.
 * Marshaling writes the type id, then one slice holding only the Instance reference, then the base
 * Ice.Object slice. Unmarshaling reads in the same order and leaves the field to a nested
 * Patcher__, which assigns it when the stream resolves the referenced object.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System.Runtime.InteropServices;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SetScheduledInstanceStateRequestHelper
{
    public static void write(Ice.OutputStream outS__, SetScheduledInstanceStateRequest v__)
    {
        outS__.writeObject(v__);
    }
    public void read()
    {
        _in.readObject(_pp);
    }

    public SetScheduledInstanceStateRequest value
    {
        get
        {
            // Cast of the patched value; read it only after the stream has resolved the request
            // object.
            return (SetScheduledInstanceStateRequest)_pp.value;
        }
    }
    
    public SetScheduledInstanceStateRequestHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SetScheduledInstanceStateRequest>(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetScheduledInstanceStateRequest.ice_staticId());
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SetScheduledInstanceStateRequest> _pp;

}

[ComVisible(false)]
public class SetScheduledInstanceStateRequest : Ice.ObjectImpl
{
    public SetScheduledInstanceStateRequest()
    {
    }

    public SetScheduledInstanceStateRequest(Instance InstanceToModify) : base()
    {
        this.InstanceToModify = InstanceToModify;
    }

    public override bool ice_isA(string s)
    {
        // ids__ must stay in ordinal order for this binary search; searching for an id that is not
        // listed returns a negative index, so the result is false.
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
        os__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetScheduledInstanceStateRequest.ice_staticId());
        os__.startWriteSlice();
        // A null InstanceToModify is written as a null reference and patched back as null.
        os__.writeObject(InstanceToModify);
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // Omitted when the caller has already consumed the type id.
            is__.readTypeId();
        }
        is__.startReadSlice();
        // The field is not set here but later by Patcher__, so code that reads InstanceToModify
        // right after read__ may not yet see the decoded Instance.
        is__.readObject(new Patcher__(Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), this));
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetScheduledInstanceStateRequest.ice_staticId());
        outS__.startSlice();
        outS__.writeObject(InstanceToModify);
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
        inS__.readObject(new Patcher__(Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId(), this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : IceInternal.Patcher<SetScheduledInstanceStateRequest>
    {
        /// <summary>
        /// No member index is needed, since the class has one reference field.
        /// </summary>
        internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            _instance = (SetScheduledInstanceStateRequest)instance;
        }

        public override void patch(Ice.Object v)
        {
            try
            {
                // An object that is not an Instance makes this cast throw, and the failure is
                // reported through throwUOE with the received object's type id.
                _instance.InstanceToModify = (Instance)v;
                _typeId = Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance.ice_staticId();
            }
            catch(System.InvalidCastException)
            {
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private SetScheduledInstanceStateRequest _instance;
        private string _typeId;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetScheduledInstanceStateRequest",
        "::Ice::Object"
    };
    /// <summary>
    /// The only field in this class's slice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public Instance InstanceToModify;
}
}
