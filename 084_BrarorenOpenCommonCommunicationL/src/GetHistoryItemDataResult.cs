/*
 * Holds a reply that pairs a HistoryItemData with a ResultContainer and moves it across Ice
 * streams. Both members are class instances, so write__ sends them by reference with writeObject.
 * Reading cannot assign them directly: each readObject call gets a Patcher__ that stores the
 * decoded instance into the matching field when the stream delivers it. The helper class handles
 * transfer of the whole reply, and ids__ backs every type-identity query.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetHistoryItemDataResultHelper
{
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<GetHistoryItemDataResult> _pp;

    public GetHistoryItemDataResultHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<GetHistoryItemDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataResult");
    }

    public static void write(Ice.OutputStream outS__, GetHistoryItemDataResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // The decoded reply reaches _pp instead of being returned, so value reflects only what the
        // stream has patched in.
        _in.readObject(_pp);
    }

    public GetHistoryItemDataResult value
    {
        get
        {
            return (GetHistoryItemDataResult)_pp.value;
        }
    }
}

[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class GetHistoryItemDataResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public HistoryItemData ItemData;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    public GetHistoryItemDataResult()
    {
    }

    public GetHistoryItemDataResult(HistoryItemData ItemData, ResultContainer RequestResult)
    {
        this.ItemData = ItemData;
        this.RequestResult = RequestResult;
    }

    public override bool ice_isA(string s)
    {
        // This relies on ids__ being in ordinal order. For example,
        // "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataResult" is
        // found at index 0, giving true.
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
        // ItemData must be written before RequestResult because read__ registers its patchers in
        // that same order.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeObject(ItemData);
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // The type id is read here only when rid__ is true; otherwise the caller has already
            // taken it.
            is__.readTypeId();
        }
        is__.startReadSlice();
        // Member index 0 routes the decoded object to ItemData and index 1 routes it to
        // RequestResult. These numbers must match the cases in Patcher__.patch, or the object
        // lands in the wrong field.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", this, 0));
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
        is__.endReadSlice();
        // Passing true makes the base class consume its own type id.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        // These object writes mirror the two readObject calls in read__, with the same order and
        // the same count.
        outS__.writeObject(ItemData);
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
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", this, 0));
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Links the stream's object delivery to one field of a GetHistoryItemDataResult. The field is
    /// chosen by the member index given at construction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : IceInternal.Patcher<GetHistoryItemDataResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance, int member) :
            base(type)
        {
            _instance = (GetHistoryItemDataResult)instance;
            _member = member;
        }

        public override void patch(Ice.Object v)
        {
            try
            {
                // An index other than 0 or 1 matches no case, so the delivered object is ignored
                // without an error.
                switch (_member)
                {
                case 0:
                {
                    _instance.ItemData = (HistoryItemData)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData";
                    break;
                }
                case 1:
                {
                    _instance.RequestResult = (ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                    break;
                }
                }
            }
            catch(global::System.InvalidCastException)
            {
                // A delivered object of the wrong class makes the cast throw. This turns the cast
                // failure into an Ice error that carries _typeId and the id the object reports
                // about itself.
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetHistoryItemDataResult _instance;
        private int _member;
        private string _typeId;
    }

    /// <summary>
    /// Kept in ordinal order so that BinarySearch in ice_isA works and index 0 is this class's own
    /// id.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataResult",
        "::Ice::Object"
    };
}

}
