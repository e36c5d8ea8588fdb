/*
 * Carries a request that wraps a single HistoryItemData and moves it across Ice streams. Its only
 * member is a class instance, so write__ sends it by reference with writeObject. read__ hands a
 * Patcher__ to the stream, which assigns ItemData when the object is delivered. The helper class
 * transfers the whole request the same way, and ids__ backs type-identity checks.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SetHistoryItemDataRequestHelper
{
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<SetHistoryItemDataRequest> _pp;

    public SetHistoryItemDataRequestHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<SetHistoryItemDataRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemDataRequest");
    }

    public static void write(Ice.OutputStream outS__, SetHistoryItemDataRequest v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // The decoded request is handed to _pp rather than returned; value then reads it back.
        _in.readObject(_pp);
    }

    public SetHistoryItemDataRequest value
    {
        get
        {
            return (SetHistoryItemDataRequest)_pp.value;
        }
    }
}

[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class SetHistoryItemDataRequest : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public HistoryItemData ItemData;

    public SetHistoryItemDataRequest()
    {
    }

    public SetHistoryItemDataRequest(HistoryItemData ItemData)
    {
        this.ItemData = ItemData;
    }

    public override bool ice_isA(string s)
    {
        // Ordinal BinarySearch over ids__. For example, "::Ice::Object" is at index 1, so it gives
        // true.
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
        // Type id, then ItemData's reference inside one slice, then the base slice; read__ mirrors
        // this order.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeObject(ItemData);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // The type id is read here only when rid__ is true.
            is__.readTypeId();
        }
        is__.startReadSlice();
        // This call does not set ItemData itself. The Patcher__ assigns it once the stream
        // delivers the referenced object.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", this));
        is__.endReadSlice();
        // Passing true makes the base class read its own type id.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeObject(ItemData);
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
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// ItemData is the only field that needs patching, so this patcher takes no member index.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : IceInternal.Patcher<SetHistoryItemDataRequest>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) :
            base(type)
        {
            _instance = (SetHistoryItemDataRequest)instance;
        }

        public override void patch(Ice.Object v)
        {
            try
            {
                _instance.ItemData = (HistoryItemData)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData";
            }
            catch(global::System.InvalidCastException)
            {
                // A delivered object that is not a HistoryItemData makes the cast throw. This
                // reports it as an Ice error using _typeId and the object's own id.
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private SetHistoryItemDataRequest _instance;
        private string _typeId;
    }

    /// <summary>
    /// Kept in ordinal order for ice_isA's BinarySearch, which leaves this class's own id at index
    /// 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemDataRequest",
        "::Ice::Object"
    };
}

}
