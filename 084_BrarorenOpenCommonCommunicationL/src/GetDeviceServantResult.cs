/*
 * Carries the answer to a request for a device servant: a DeviceServantPrx and a ResultContainer
 * describing the request's outcome. GetDeviceServantResult writes type id, then its slice (proxy,
 * then a ResultContainer reference), then the Ice.Object base slice; both read__ overloads consume
 * this order back. The nested Patcher__ stores the ResultContainer once the stream resolves the
 * reference, and GetDeviceServantResultHelper wraps one complete read or write of an instance on
 * the public Ice stream API.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// One helper reads one value; the ParamPatcher it keeps holds exactly that result.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetDeviceServantResultHelper
{

    public GetDeviceServantResultHelper(global::Ice.InputStream inS__)
    {
        _in = inS__;
        // The static type id tells the patcher which class it expects to receive.
        _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult.ice_staticId());
    }

    /// <summary>
    /// The value goes out as a class reference, so null is allowed.
    /// </summary>
    public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult v__)
    {
        outS__.writeObject(v__);
    }

    public void read()
    {
        // Decoding of the instance may finish later than this call, so read value only after the
        // stream has resolved class instances.
        _in.readObject(_pp);
    }

    public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult value
    {
        get
        {
            // Returns null while nothing has been patched in or when a nil reference was received.
            return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult)_pp.value;
        }
    }

    private global::Ice.InputStream _in;
    private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult> _pp;
}

/// <summary>
/// Exposed as public fields; ComVisible(false) hides it from COM.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(false)]
public class GetDeviceServantResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public DeviceServantPrx DeviceServantProxy;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    #region Slice constructors

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetDeviceServantResult()
    {}

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetDeviceServantResult(
        DeviceServantPrx DeviceServantProxy,
        ResultContainer RequestResult)
    {
        this.DeviceServantProxy = DeviceServantProxy;
        this.RequestResult = RequestResult;
    }

    #endregion

    #region Object members

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s)
    {
        // Works because ids__ is ordinally sorted: "::Braroren..." precedes "::Ice::Object" ('B'
        // is 0x42, 'I' is 0x49). "::Ice::Object" yields index 1 and true; a foreign id yields a
        // negative index and false.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s, global::Ice.Current current__)
    {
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
        // Position 0 is the most derived id.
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
        // Static so the helper can reach it without an instance; new hides Ice.ObjectImpl's
        // version.
        return ids__[0];
    }

    #endregion

    #region Marshaling support

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::IceInternal.BasicStream os__)
    {
        // Changing the order of these writes without changing read__ the same way desynchronizes
        // the stream.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceServantPrxHelper.write__(os__, DeviceServantProxy);
        // A reference only; the object's contents are written by the stream elsewhere.
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        // The base slice comes last.
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    read__(global::IceInternal.BasicStream is__, bool rid__)
    {
        // When rid__ is true the type id has not been consumed, so it is read here.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        DeviceServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceServantPrxHelper.read__(is__);
        // RequestResult is assigned by Patcher__ when the stream resolves the reference, possibly
        // after read__ has returned.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        is__.endReadSlice();
        // The base slice begins with the type id that base.write__ wrote, so true is passed.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::Ice.OutputStream outS__)
    {
        // Same field order as the BasicStream overload, written through the public OutputStream
        // API.
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceServantPrxHelper.write(outS__, DeviceServantProxy);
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
        DeviceServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceServantPrxHelper.read(inS__);
        // Same deferred assignment as in the BasicStream overload.
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Puts the decoded ResultContainer into RequestResult of the instance given at construction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDeviceServantResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            // Called only with this from read__, so the cast holds.
            _instance = (GetDeviceServantResult)instance;
        }

        public override void
        patch(Ice.Object v)
        {
            try
            {
                // A null v sets RequestResult to null; any other class makes the cast throw.
                _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(System.InvalidCastException)
            {
                // Turns the cast failure into Ice's unexpected-object exception, naming the id of
                // the object that arrived.
                global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetDeviceServantResult _instance;
        private string _typeId;
    }

    #endregion

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDeviceServantResult",
        "::Ice::Object"
    };
}

}
