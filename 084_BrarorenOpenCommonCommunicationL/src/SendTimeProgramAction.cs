/*
 * Holds one TimeProgramAction reference and moves it across Ice streams.
 * SendTimeProgramActionHelper reads or writes a whole SendTimeProgramAction as a top-level object,
 * while the class's own write__ and read__ lay out its single slice. On reading, the nested Action
 * is not assigned directly: the stream hands it to a Patcher__, which stores it in the field once
 * the referenced instance arrives and rejects an instance of the wrong type. The BasicStream
 * overloads and the Ice.OutputStream/InputStream overloads use the same layout.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using _System = global::System;
using _Microsoft = global::Microsoft;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SendTimeProgramActionHelper
{
    public static void write(Ice.OutputStream outS__, SendTimeProgramAction v__)
    {
        outS__.writeObject(v__);
    }

    /// <summary>
    /// read only starts unmarshaling; the instance reaches value through the ParamPatcher, so value
    /// reflects it only after the stream has patched it.
    /// </summary>
    public void read()
    {
        _in.readObject(_pp);
    }

    public SendTimeProgramAction value
    {
        get
        {
            return (SendTimeProgramAction)_pp.value;
        }
    }

    public SendTimeProgramActionHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SendTimeProgramAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramAction");
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SendTimeProgramAction> _pp;
}

[global::System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public class SendTimeProgramAction : Ice.ObjectImpl
{
    public TimeProgramAction Action;

    public SendTimeProgramAction()
    {
    }

    public SendTimeProgramAction(TimeProgramAction Action)
    {
        this.Action = Action;
    }

    public override bool
    ice_isA(string s)
    {
        // BinarySearch needs ids__ sorted by ordinal comparison. The "::Braroren..." entry sorts
        // before "::Ice::Object" because 'B' precedes 'I', so looking up "::Ice::Object" finds
        // index 1 and returns true, while an unknown id gives a negative index and false.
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
        // The layout is the type id, then a slice with the Action reference, then the base slice;
        // read__ must consume them in this same order.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeObject(Action);
        os__.endWriteSlice();
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        // rid__ is false when the caller has already consumed the type id. The base call always
        // passes true, so the base class reads its own id.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // The Action reference may be resolved after this call returns, so the patcher assigns the
        // field when the instance arrives.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction", this));
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeObject(Action);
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
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    public static readonly string[] ids__ = new string[]
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramAction",
        "::Ice::Object"
    };

    public sealed class Patcher__ : IceInternal.Patcher<SendTimeProgramAction>
    {
        internal 
        Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            _instance = (SendTimeProgramAction)instance;
        }
        
        public override void patch(Ice.Object v)
        {
            // A received object that is not a TimeProgramAction makes the cast fail, and throwUOE
            // turns that into an Ice error naming the received type id.
            try
            {
                _instance.Action = (TimeProgramAction)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction";
            }
            catch(System.InvalidCastException)
            {
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }
        
        private SendTimeProgramAction _instance;
        private string _typeId;

    }

}

}
