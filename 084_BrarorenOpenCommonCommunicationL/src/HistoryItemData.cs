/*
 * Carries one history item's identifying fields (Type, DataName, Id) together with its raw byte
 * payload, and moves them across Ice streams. All four members are plain values, so read__ assigns
 * them directly without patchers. It reads them in the same order write__ emits them: Type,
 * DataName, Id, Data. GetHistoryItemDataResult and SetHistoryItemDataRequest hold this class as a
 * field and send it by object reference.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryItemDataHelper
{
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<HistoryItemData> _pp;

    public HistoryItemDataHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        // The patcher expects an object whose type id is HistoryItemData's.
        _pp = new IceInternal.ParamPatcher<HistoryItemData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData");
    }

    public static void write(Ice.OutputStream outS__, HistoryItemData v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // The decoded instance is delivered to _pp, and value then reads it back.
        _in.readObject(_pp);
    }

    public HistoryItemData value
    {
        get
        {
            return (HistoryItemData)_pp.value;
        }
    }
}

[global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
public class HistoryItemData : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public int Type;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public string DataName;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public int Id;

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public byte[] Data;

    public HistoryItemData()
    {
    }

    public HistoryItemData(int Type, string DataName, int Id, byte[] Data)
    {
        this.Type = Type;
        this.DataName = DataName;
        this.Id = Id;
        this.Data = Data;
    }

    public override bool ice_isA(string s)
    {
        // Ordinal BinarySearch over the sorted ids__. For example, "::Ice::Object" is found at
        // index 1 and gives true.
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
        // The order here (type id, Type, DataName, Id, Data, then the base slice) is the contract
        // that both read__ overloads follow.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        os__.writeInt(Type);
        os__.writeString(DataName);
        os__.writeInt(Id);
        // The payload goes out as a size-prefixed byte sequence, so the reader learns its length
        // from the stream.
        os__.writeByteSeq(Data);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        // The type id is consumed only when rid__ is true; otherwise the caller has already read
        // it.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        Type = is__.readInt();
        DataName = is__.readString();
        Id = is__.readInt();
        Data = is__.readByteSeq();
        is__.endReadSlice();
        // Passing true lets the base class read its own type id.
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
        outS__.writeByteSeq(Data);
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
        Data = inS__.readByteSeq();
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Must remain in ordinal order for ice_isA, which also keeps this class's id at index 0 for
    /// ice_id and ice_staticId.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData",
        "::Ice::Object"
    };
}

}
