/*
 * Holds a reply made of a list of HistoryItem objects plus a ResultContainer, and moves it across
 * Ice streams. On write, the list goes out as a count followed by one object reference per
 * element, and then the result container. On read, the count is checked against the stream and a
 * new list is sized to it. Each element slot gets its own ListPatcher, while the container gets a
 * Patcher__. Because a null list is written as size 0, it reads back as an empty list rather than
 * null.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetHistoryItemsResultHelper
{
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<GetHistoryItemsResult> _pp;

    public GetHistoryItemsResultHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<GetHistoryItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsResult");
    }

    public static void write(Ice.OutputStream outS__, GetHistoryItemsResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public GetHistoryItemsResult value
    {
        get
        {
            // Casts whatever the patcher holds to the reply type.
            return (GetHistoryItemsResult)_pp.value;
        }
    }
}

[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class GetHistoryItemsResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public System.Collections.Generic.List<HistoryItem> HistoryItems;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    public GetHistoryItemsResult()
    {
    }

    public GetHistoryItemsResult(System.Collections.Generic.List<HistoryItem> HistoryItems, ResultContainer RequestResult)
    {
        this.HistoryItems = HistoryItems;
        this.RequestResult = RequestResult;
    }

    public override bool ice_isA(string s)
    {
        // Ordinal BinarySearch over ids__. For example, "::Ice::Object" matches at index 1, so it
        // gives true.
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    public override bool ice_isA(string s, Ice.Current current__)
    {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // A null list and an empty list encode identically, as a single size of 0 with no elements
        // after it.
        if(HistoryItems == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(HistoryItems.Count);
            // One object reference is written per element, in list order, so that the index each
            // element gets on read matches its position here.
            for(int ix__ = 0; ix__ < HistoryItems.Count; ++ix__)
            {
                os__.writeObject(HistoryItems[ix__]);
            }
        }
        // RequestResult follows the elements; read__ expects to find it right after the last one.
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // The type id is consumed here only when rid__ is true.
            is__.readTypeId();
        }
        is__.startReadSlice();
        int ix__4;
        // The declared count is checked against what the stream can still hold, with 4 as the
        // minimum size per element, before it is used as a list capacity.
        ix__4 = is__.readAndCheckSeqSize(4);
        // A new list replaces any earlier one on each read. Its slots are filled by the patchers,
        // not by this loop.
        HistoryItems = new System.Collections.Generic.List<HistoryItem>(ix__4);
        for(int ix__ = 0; ix__ < ix__4; ++ix__)
        {
            // Each ListPatcher records its index ix__, so an element lands in its original
            // position even if the stream delivers it later. For example, a count of 3 registers
            // patchers for indices 0, 1 and 2 in turn.
            IceInternal.ListPatcher<HistoryItem> spx__ = new IceInternal.ListPatcher<HistoryItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem", HistoryItems, ix__);
            is__.readObject(spx__);
        }
        // Read after the list because write__ emits RequestResult after the elements.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        is__.endReadSlice();
        // Passing true makes the base class read its own type id.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        if(HistoryItems == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            // The count is written before the elements, which is what readAndCheckSeqSize expects
            // to read first.
            outS__.writeSize(HistoryItems.Count);
            for(int ix__ = 0; ix__ < HistoryItems.Count; ++ix__)
            {
                outS__.writeObject(HistoryItems[ix__]);
            }
        }
        outS__.writeObject(RequestResult);
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        int ix__4;
        ix__4 = inS__.readAndCheckSeqSize(4);
        HistoryItems = new System.Collections.Generic.List<HistoryItem>(ix__4);
        for(int ix__ = 0; ix__ < ix__4; ++ix__)
        {
            IceInternal.ListPatcher<HistoryItem> spx__ = new IceInternal.ListPatcher<HistoryItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem", HistoryItems, ix__);
            inS__.readObject(spx__);
        }
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Apart from the list, the only class-typed field is RequestResult, so this patcher takes no
    /// member index and always assigns that field.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : IceInternal.Patcher<GetHistoryItemsResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) :
            base(type)
        {
            _instance = (GetHistoryItemsResult)instance;
        }

        public override void patch(Ice.Object v)
        {
            try
            {
                _instance.RequestResult = (ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(global::System.InvalidCastException)
            {
                // A delivered object that is not a ResultContainer makes the cast throw. This
                // reports it as an Ice error using _typeId and the object's own id.
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetHistoryItemsResult _instance;
        private string _typeId;
    }

    /// <summary>
    /// Ordinal order here is required by ice_isA's BinarySearch, and it leaves this class's own id
    /// at index 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsResult",
        "::Ice::Object"
    };
}

}
