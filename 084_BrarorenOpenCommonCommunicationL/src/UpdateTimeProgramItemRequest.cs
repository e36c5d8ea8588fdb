/*
 * Defines a class value carrying one TimeProgramOperation reference; it has no helper of its own.
 * Its slice holds just that reference, between the type id and the base slice. When reading, the
 * reference is routed through Patcher__, which sets Operation once the stream supplies the
 * instance, so Operation may still be unset right after read__ returns.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using _System = global::System;
using _Microsoft = global::Microsoft;

[global::System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public class UpdateTimeProgramItemRequest : Ice.ObjectImpl
{
    public TimeProgramOperation Operation;

    public UpdateTimeProgramItemRequest()
    {
    }

    public UpdateTimeProgramItemRequest(TimeProgramOperation Operation)
    {
        this.Operation = Operation;
    }

    public override bool
    ice_isA(string s)
    {
        // The binary search depends on this class's id preceding "::Ice::Object" in ordinal order.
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
        os__.writeObject(Operation);
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // The type id is read only when the caller has not already done so; passing true to
            // the base lets Ice.ObjectImpl read its own slice id.
            is__.readTypeId();
        }
        is__.startReadSlice();
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", this));
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeObject(Operation);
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
        // The patcher gets the expected type id and this instance, so it knows which object's
        // field to fill.
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    public static readonly string[] ids__ = new string[]
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemRequest",
        "::Ice::Object"
    };

    public sealed class Patcher__ : IceInternal.Patcher<UpdateTimeProgramItemRequest>
    {
        internal 
        Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            _instance = (UpdateTimeProgramItemRequest)instance;
        }
        
        public override void patch(Ice.Object v)
        {
            try
            {
                // The cast is the type check: an object of another class raises
                // InvalidCastException, which throwUOE reports as an unexpected object together
                // with the received id.
                _instance.Operation = (TimeProgramOperation)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation";
            }
            catch(System.InvalidCastException)
            {
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }
        
        private UpdateTimeProgramItemRequest _instance;
        private string _typeId;

    }

}

}
