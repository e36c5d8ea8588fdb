/*
 * Defines a class value made of two integers and two strings, plus a helper that reads or writes
 * it as a top-level object. The write__ overloads emit a type id and one slice holding Id, Type,
 * Method and Parameters in that order, then the base slice. The read__ overloads fill the fields
 * back from the same layout. Every field is a plain value, so fields are assigned as they are read
 * and no patcher is needed inside the class.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using _System = global::System;
using _Microsoft = global::Microsoft;

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class TimeProgramActionHelper
{
    public static void write(Ice.OutputStream outS__, TimeProgramAction v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public TimeProgramAction value
    {
        get
        {
            return (TimeProgramAction)_pp.value;
        }
    }

    public TimeProgramActionHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<TimeProgramAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction");
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<TimeProgramAction> _pp;
}

[global::System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public class TimeProgramAction : Ice.ObjectImpl
{
    public int Id;

    public int Type;

    public string Method;

    public string Parameters;

    public TimeProgramAction()
    {
    }

    public TimeProgramAction(int Id, int Type, string Method, string Parameters)
    {
        this.Id = Id;
        this.Type = Type;
        this.Method = Method;
        this.Parameters = Parameters;
    }

    public override bool
    ice_isA(string s)
    {
        // ice_isA tests membership with a binary search over ids__, which is valid only while
        // ids__ stays in ordinal order; a new id must be inserted at its sorted position.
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
        // The four fields are written in this fixed order with no names or tags. Reordering,
        // adding or removing one changes the layout and must be mirrored in the other write__
        // overload and in both read__ overloads.
        os__.writeInt(Id);
        os__.writeInt(Type);
        os__.writeString(Method);
        os__.writeString(Parameters);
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
        // Fields are read back in exactly the order write__ emitted them; the stream carries no
        // field names, so any mismatch misreads every later field.
        Id = is__.readInt();
        Type = is__.readInt();
        Method = is__.readString();
        Parameters = is__.readString();
        is__.endReadSlice();
        base.read__(is__, true);
    }

    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeInt(Id);
        outS__.writeInt(Type);
        outS__.writeString(Method);
        outS__.writeString(Parameters);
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
        Id = inS__.readInt();
        Type = inS__.readInt();
        Method = inS__.readString();
        Parameters = inS__.readString();
        inS__.endSlice();
        base.read__(inS__, true);
    }

    public static readonly string[] ids__ = new string[]
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction",
        "::Ice::Object"
    };

}

}
