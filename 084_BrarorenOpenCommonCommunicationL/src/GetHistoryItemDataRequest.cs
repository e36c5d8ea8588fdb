/*
 * Carries a request that names a history item by an integer Type, a DataName string and an integer
 * Id, and moves it across Ice streams. The helper sends the whole object with writeObject and
 * reads it back through a patcher. The class itself encodes its fields as one slice tagged with
 * its type id, followed by the base Ice::Object slice. Every read must consume the fields in
 * exactly the order the writes emit them: Type, DataName, Id.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetHistoryItemDataRequestHelper
{
    /// <summary>
    /// _in is the stream that read() pulls from, and _pp receives the decoded instance once the
    /// stream supplies it.
    /// </summary>
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<GetHistoryItemDataRequest> _pp;

    public GetHistoryItemDataRequestHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        // The patcher is given this class's type id, so it knows which class of object it expects
        // from the stream.
        _pp = new IceInternal.ParamPatcher<GetHistoryItemDataRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataRequest");
    }

    public static void write(Ice.OutputStream outS__, GetHistoryItemDataRequest v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // readObject hands the decoded instance to _pp instead of returning it, so value is only
        // meaningful after the stream has delivered it.
        _in.readObject(_pp);
    }

    public GetHistoryItemDataRequest value
    {
        get
        {
            return (GetHistoryItemDataRequest)_pp.value;
        }
    }
}

[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class GetHistoryItemDataRequest : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public int Type;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public string DataName;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public int Id;

    public GetHistoryItemDataRequest()
    {
    }

    public GetHistoryItemDataRequest(int Type, string DataName, int Id)
    {
        this.Type = Type;
        this.DataName = DataName;
        this.Id = Id;
    }

    public override bool ice_isA(string s)
    {
        // BinarySearch only works because ids__ is in ordinal order. For example, "::Ice::Object"
        // is found at index 1 and gives true, while an id not in the array gives a negative index
        // and false.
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
        // The type id goes first, then the three fields inside one slice, then base.write__ adds
        // the Ice::Object slice; read__ depends on this exact sequence.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeInt(Type);
        os__.writeString(DataName);
        os__.writeInt(Id);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        // When rid__ is true the type id is still on the stream and is consumed here; when false,
        // the caller has already read it.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        Type = is__.readInt();
        DataName = is__.readString();
        Id = is__.readInt();
        is__.endReadSlice();
        // Passing true makes the base class read its own type id before its slice.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeInt(Type);
        outS__.writeString(DataName);
        outS__.writeInt(Id);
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
        Type = inS__.readInt();
        DataName = inS__.readString();
        Id = inS__.readInt();
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Must stay sorted ordinally for the BinarySearch in ice_isA. Because "::Braroren..." sorts
    /// before "::Ice::Object", index 0 holds this class's own id, which is what ice_id and
    /// ice_staticId return.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataRequest",
        "::Ice::Object"
    };
}

}
