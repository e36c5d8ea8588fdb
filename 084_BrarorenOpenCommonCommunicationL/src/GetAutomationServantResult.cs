/*
 * Carries the answer to a request for an automation servant across Ice: a proxy to that servant
 * plus a ResultContainer instance describing how the request went. GetAutomationServantResult
 * writes itself as one slice holding the proxy and then a reference to the ResultContainer, and
 * then hands over to the Ice.Object base slice. Reading follows the same order. The
 * ResultContainer reference is filled in by the nested Patcher__ once the stream resolves it.
 * GetAutomationServantResultHelper wraps a single read or write of a whole instance on the public
 * stream API and holds the decoded value until the caller fetches it.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Handles one GetAutomationServantResult on Ice.InputStream or Ice.OutputStream; use a new helper
/// per value read, because its patcher holds a single result.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetAutomationServantResultHelper
{

    public GetAutomationServantResultHelper(global::Ice.InputStream inS__)
    {
        _in = inS__;
        // The patcher is given this class's type id as the type it expects to receive when the
        // instance is resolved.
        _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult.ice_staticId());
    }

    /// <summary>
    /// Static, so writing needs no helper instance; the value is sent as a class reference, which
    /// lets null be written as a nil reference.
    /// </summary>
    public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // This only starts decoding. Because class instances can be resolved later in the stream,
        // value may stay null after this returns until the patcher has been called.
        _in.readObject(_pp);
    }

    public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult value
    {
        get
        {
            // Null if nothing has been patched in yet, or if the sender wrote a null reference.
            return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult)_pp.value;
        }
    }

    private global::Ice.InputStream _in;
    private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult> _pp;
}

/// <summary>
/// A plain data holder with public fields; ComVisible(false) keeps it out of COM interop, and
/// Ice.ObjectImpl supplies the identity and marshaling hooks overridden below.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(false)]
public class GetAutomationServantResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public AutomationServantPrx AutomationServantProxy;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    #region Slice constructors

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetAutomationServantResult()
    {}

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetAutomationServantResult(
        AutomationServantPrx AutomationServantProxy,
        ResultContainer RequestResult)
    {
        this.AutomationServantProxy = AutomationServantProxy;
        this.RequestResult = RequestResult;
    }

    #endregion

    #region Object members

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s)
    {
        // BinarySearch works only because ids__ is in ordinal order: the "::Braroren..." id sorts
        // before "::Ice::Object" because 'B' (0x42) comes before 'I' (0x49). So
        // ice_isA("::Ice::Object") finds index 1 and returns true, and any id not in the array
        // gets a negative index and returns false.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s, global::Ice.Current current__)
    {
        // Ignores the Current argument and gives the same answer as the overload above.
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
        // Index 0 holds this class's own, most derived id.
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
        // Static, so the helper and write__ can get the id without an instance; new hides the base
        // class's static id.
        return ids__[0];
    }

    #endregion

    #region Marshaling support

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::IceInternal.BasicStream os__)
    {
        // Wire order is type id, then this slice (proxy, then class reference), then the base
        // slice. read__ must consume exactly this order, so a field change has to be made on both
        // sides.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.AutomationServantPrxHelper.write__(os__, AutomationServantProxy);
        // Only a reference goes here; the ResultContainer itself is encoded by the stream
        // separately.
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        // The base class writes its own slice after this one, so the most derived slice comes
        // first.
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    read__(global::IceInternal.BasicStream is__, bool rid__)
    {
        // rid__ says whether the type id still has to be consumed; when true it is read and
        // discarded here.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        AutomationServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.AutomationServantPrxHelper.read__(is__);
        // The ResultContainer may not be decoded yet, so Patcher__ sets RequestResult when the
        // stream resolves it; the field can still be null right after read__ returns.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        is__.endReadSlice();
        // Passes true because the base slice begins with its own type id, written by base.write__.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::Ice.OutputStream outS__)
    {
        // Same order as the BasicStream overload, written through the public OutputStream API.
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.AutomationServantPrxHelper.write(outS__, AutomationServantProxy);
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
        // The proxy is read in place, in the same position write__ put it.
        AutomationServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.AutomationServantPrxHelper.read(inS__);
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Delivers the decoded ResultContainer to one particular GetAutomationServantResult by storing
    /// it in RequestResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetAutomationServantResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            // Both call sites pass this, so the cast matches the enclosing class.
            _instance = (GetAutomationServantResult)instance;
        }

        public override void
        patch(Ice.Object v)
        {
            try
            {
                // A null v casts to null and leaves RequestResult null; an object of another class
                // raises InvalidCastException.
                _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(System.InvalidCastException)
            {
                // Turns the failed cast into Ice's unexpected-object exception, reporting the id
                // of the object that actually arrived.
                global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetAutomationServantResult _instance;
        private string _typeId;
    }

    #endregion

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationServantResult",
        "::Ice::Object"
    };
}

}
