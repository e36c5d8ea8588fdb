/*
 * Carries the answer to a request for a resource transfer servant: a ResourceTransferServantPrx in
 * the field ResourceTransferProxy, and a ResultContainer with the outcome.
 * GetResourceTransferServantResult writes type id, its own slice (proxy, then ResultContainer
 * reference) and then the Ice.Object base slice, and the read__ overloads take them back in that
 * order. Patcher__ receives the ResultContainer whenever the stream resolves it.
 * GetResourceTransferServantResultHelper reads or writes one full instance on the public Ice
 * stream API and returns it through value once it has been patched in.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Create one helper per value to read; its patcher keeps only one result.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetResourceTransferServantResultHelper
{

    public GetResourceTransferServantResultHelper(global::Ice.InputStream inS__)
    {
        _in = inS__;
        // The patcher receives this class's static id as the type it expects.
        _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult.ice_staticId());
    }

    /// <summary>
    /// Writes a class reference, so null is written as a nil reference.
    /// </summary>
    public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // Hands the patcher to the stream; the instance can be resolved after this returns,
        // leaving value null until then.
        _in.readObject(_pp);
    }

    public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult value
    {
        get
        {
            // Null if nothing has been patched yet or a nil reference came in.
            return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult)_pp.value;
        }
    }

    private global::Ice.InputStream _in;
    private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult> _pp;
}

/// <summary>
/// A data holder with public fields; ComVisible(false) keeps it away from COM interop.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(false)]
public class GetResourceTransferServantResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResourceTransferServantPrx ResourceTransferProxy;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    #region Slice constructors

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetResourceTransferServantResult()
    {}

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetResourceTransferServantResult(
        ResourceTransferServantPrx ResourceTransferProxy,
        ResultContainer RequestResult)
    {
        this.ResourceTransferProxy = ResourceTransferProxy;
        this.RequestResult = RequestResult;
    }

    #endregion

    #region Object members

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s)
    {
        // Requires ids__ in ordinal order, which holds because "::Braroren..." comes before
        // "::Ice::Object" ('B' 0x42 < 'I' 0x49). "::Ice::Object" is found at index 1 and gives
        // true; any id not present gives false.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s, global::Ice.Current current__)
    {
        // Same search as above; Current is not consulted.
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
        // Element 0 is this class's own id.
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
        // Static, with new hiding the base class's version, so the helper can get the id without
        // an instance.
        return ids__[0];
    }

    #endregion

    #region Marshaling support

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::IceInternal.BasicStream os__)
    {
        // Order is type id, this slice, then the base slice; read__ depends on exactly this
        // sequence.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // The proxy goes out through its own helper's write__, so a null proxy is handled there.
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceTransferServantPrxHelper.write__(os__, ResourceTransferProxy);
        // Only a reference is written; the ResultContainer itself is encoded by the stream apart
        // from this slice.
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        // The base slice comes after this one, most derived first.
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    read__(global::IceInternal.BasicStream is__, bool rid__)
    {
        // rid__ true means the type id still sits in the stream and must be read before the slice.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        ResourceTransferProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceTransferServantPrxHelper.read__(is__);
        // The ResultContainer may be decoded later, so RequestResult can still be null when read__
        // returns; Patcher__ sets it when the stream resolves the reference.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        is__.endReadSlice();
        // True because base.write__ put a type id before the base slice.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::Ice.OutputStream outS__)
    {
        // Uses the same order as the BasicStream overload, through the public OutputStream API.
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceTransferServantPrxHelper.write(outS__, ResourceTransferProxy);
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
        ResourceTransferProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceTransferServantPrxHelper.read(inS__);
        // The reference is patched in later, as in the other read__ overload.
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Delivers a resolved ResultContainer into the RequestResult of one
    /// GetResourceTransferServantResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceTransferServantResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            // Receives this from read__, so the downcast matches.
            _instance = (GetResourceTransferServantResult)instance;
        }

        public override void
        patch(Ice.Object v)
        {
            try
            {
                // A null v casts to null; an object of another class throws InvalidCastException.
                _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(System.InvalidCastException)
            {
                // Turns the cast failure into Ice's unexpected-object exception, reporting the id
                // of the object received.
                global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetResourceTransferServantResult _instance;
        private string _typeId;
    }

    #endregion

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceTransferServantResult",
        "::Ice::Object"
    };
}

}
