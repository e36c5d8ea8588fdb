/*
 * Pairs a list of TimeProgramOperation references with a ResultContainer reference, along with a
 * helper that reads or writes the result as a top-level object. Its slice holds the operation
 * count, the operation references and then the RequestResult reference, in that order. On reading,
 * list entries are placed through ListPatchers bound to their index, while RequestResult goes
 * through Patcher__. Both may be assigned after read__ returns, when the referenced instances are
 * resolved.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using _System = global::System;
using _Microsoft = global::Microsoft;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class UpdateTimeProgramItemsResultHelper
{
    public static void write(Ice.OutputStream outS__, UpdateTimeProgramItemsResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // read passes the ParamPatcher to the stream, which fills value once the result instance
        // is available.
        _in.readObject(_pp);
    }

    public UpdateTimeProgramItemsResult value
    {
        get
        {
            return (UpdateTimeProgramItemsResult)_pp.value;
        }
    }

    public UpdateTimeProgramItemsResultHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<UpdateTimeProgramItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsResult");
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<UpdateTimeProgramItemsResult> _pp;
}

[global::System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public class UpdateTimeProgramItemsResult : Ice.ObjectImpl
{
    public System.Collections.Generic.List<TimeProgramOperation> Operations;

    public ResultContainer RequestResult;

    public UpdateTimeProgramItemsResult()
    {
    }

    public UpdateTimeProgramItemsResult(System.Collections.Generic.List<TimeProgramOperation> Operations, ResultContainer RequestResult)
    {
        this.Operations = Operations;
        this.RequestResult = RequestResult;
    }

    public override bool
    ice_isA(string s)
    {
        // Binary search requires ids__ in ordinal order; "::Braroren..." precedes "::Ice::Object",
        // so both ids are found.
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
        // A null list is written as size 0 and comes back as an empty list. For two operations,
        // the slice holds size 2, then two references, then RequestResult.
        if(Operations == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(Operations.Count);
            for(int ix__o0 = 0; ix__o0 < Operations.Count; ++ix__o0)
            {
                os__.writeObject(Operations[ix__o0]);
            }
        }
        // RequestResult follows the list, so the reader must finish all list entries before
        // reading it; swapping these two writes would break the matching read__ overloads.
        os__.writeObject(RequestResult);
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
        // A count larger than the remaining bytes allow at 4 bytes per element is rejected before
        // the list is allocated, so a corrupt count cannot request a huge capacity.
        int szOperations__ = is__.readAndCheckSeqSize(4);
        Operations = new System.Collections.Generic.List<TimeProgramOperation>(szOperations__);
        for(int ix__Operations = 0; ix__Operations < szOperations__; ++ix__Operations)
        {
            IceInternal.ListPatcher<TimeProgramOperation> iO__1 = new IceInternal.ListPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", Operations, ix__Operations);
            is__.readObject(iO__1);
        }
        // Only RequestResult uses Patcher__; list elements use ListPatcher because they are placed
        // by index rather than into a named field.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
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
        outS__.writeObject(RequestResult);
        outS__.endSlice();
        base.write__(outS__);
    }

    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            // rid__ is false when the caller has already consumed the type id.
            inS__.readTypeId();
        }
        inS__.startSlice();
        int szOperations__ = inS__.readAndCheckSeqSize(4);
        Operations = new System.Collections.Generic.List<TimeProgramOperation>(szOperations__);
        for(int ix__Operations = 0; ix__Operations < szOperations__; ++ix__Operations)
        {
            IceInternal.ListPatcher<TimeProgramOperation> iO__1 = new IceInternal.ListPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", Operations, ix__Operations);
            inS__.readObject(iO__1);
        }
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    public static readonly string[] ids__ = new string[]
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsResult",
        "::Ice::Object"
    };

    public sealed class Patcher__ : IceInternal.Patcher<UpdateTimeProgramItemsResult>
    {
        internal 
        Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            _instance = (UpdateTimeProgramItemsResult)instance;
        }
        
        public override void patch(Ice.Object v)
        {
            try
            {
                // The cast is the type check: a received object that is not a ResultContainer
                // raises InvalidCastException, which throwUOE reports with the received id.
                _instance.RequestResult = (ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(System.InvalidCastException)
            {
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }
        
        private UpdateTimeProgramItemsResult _instance;
        private string _typeId;

    }

}

}
