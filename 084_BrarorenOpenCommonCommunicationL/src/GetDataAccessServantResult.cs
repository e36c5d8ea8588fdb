/*
 * Carries the answer to a request for a data access servant: a proxy to the servant and a
 * ResultContainer telling how the request went. GetDataAccessServantResult writes its own slice
 * (proxy first, then a class reference to the ResultContainer) before the Ice.Object base slice,
 * and reads the same order back. The ResultContainer arrives through the nested Patcher__, which
 * may run after read__ has returned. GetDataAccessServantResultHelper reads or writes one whole
 * instance on the public stream API and exposes the decoded object once it has been patched in.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Used once per value on the read side, because the patcher it creates holds a single decoded
/// result.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetDataAccessServantResultHelper
{

    public GetDataAccessServantResultHelper(global::Ice.InputStream inS__)
    {
        _in = inS__;
        // The patcher is given this class's type id as the type it expects when the stream
        // resolves the instance.
        _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult.ice_staticId());
    }

    /// <summary>
    /// Sends the instance as a class reference, so a null value is written as a nil reference.
    /// </summary>
    public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // Registers the patcher with the stream; the instance itself may be resolved later, so
        // value is not guaranteed to be set when this returns.
        _in.readObject(_pp);
    }

    public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult value
    {
        get
        {
            // Null until the patcher has received an instance, or if a nil reference was sent.
            return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult)_pp.value;
        }
    }

    private global::Ice.InputStream _in;
    private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult> _pp;
}

/// <summary>
/// Public fields with no validation; any caller may set them before writing, and read__ overwrites
/// them when decoding.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(false)]
public class GetDataAccessServantResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public DataAccessServantPrx DataAccessServantProxy;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    #region Slice constructors

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetDataAccessServantResult()
    {}

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetDataAccessServantResult(
        DataAccessServantPrx DataAccessServantProxy,
        ResultContainer RequestResult)
    {
        this.DataAccessServantProxy = DataAccessServantProxy;
        this.RequestResult = RequestResult;
    }

    #endregion

    #region Object members

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s)
    {
        // ids__ is sorted ordinally ("::Braroren..." before "::Ice::Object", since 'B' < 'I'),
        // which BinarySearch needs. A match gives index 0 or 1 and true; an unknown id gives a
        // negative index and false.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s, global::Ice.Current current__)
    {
        // The Current argument is not used.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[]
    ice_ids()
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[]
    ice_ids(global::Ice.Current current__)
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string
    ice_id()
    {
        // Entry 0 is this class's own id.
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string
    ice_id(global::Ice.Current current__)
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public new static string
    ice_staticId()
    {
        // Static and hidden with new so the helper can pass the id to its patcher without an
        // instance.
        return ids__[0];
    }

    #endregion

    #region Marshaling support

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::IceInternal.BasicStream os__)
    {
        // Type id, this slice, then the base slice: this is the exact order read__ expects.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DataAccessServantPrxHelper.write__(os__, DataAccessServantProxy);
        // Writes only a reference; the ResultContainer body is encoded by the stream on its own.
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        // The base slice follows this one, keeping the most derived data first.
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    read__(global::IceInternal.BasicStream is__, bool rid__)
    {
        // When rid__ is true the caller has not consumed the type id yet, so it is read and
        // dropped here.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        DataAccessServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DataAccessServantPrxHelper.read__(is__);
        // RequestResult is set when the stream resolves this reference, which may be after this
        // method returns, so do not depend on it here.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        is__.endReadSlice();
        // True because base.write__ wrote a type id ahead of the base slice.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::Ice.OutputStream outS__)
    {
        // Mirrors the BasicStream overload in the same field order, through the public
        // OutputStream API.
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DataAccessServantPrxHelper.write(outS__, DataAccessServantProxy);
        outS__.writeObject(RequestResult);
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    read__(global::Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        DataAccessServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DataAccessServantPrxHelper.read(inS__);
        // Same patcher mechanism as the BasicStream overload; RequestResult may still be null
        // after the slice ends.
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Stores the ResultContainer for one GetDataAccessServantResult when the stream hands it over.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDataAccessServantResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            // Only ever given this by the read__ overloads, so the cast matches.
            _instance = (GetDataAccessServantResult)instance;
        }

        public override void
        patch(Ice.Object v)
        {
            try
            {
                // Null v leaves RequestResult null; an object of another type throws
                // InvalidCastException, which is caught below.
                _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(System.InvalidCastException)
            {
                // Reports the id of the object that arrived through Ice's unexpected-object
                // exception instead of letting the cast exception escape.
                global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetDataAccessServantResult _instance;
        private string _typeId;
    }

    #endregion

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDataAccessServantResult",
        "::Ice::Object"
    };
}

}
