/*
 * Carries the answer to a request for a server servant: a ServerServantPrx and a ResultContainer
 * with the outcome. GetServerServantResult writes type id, then its own slice (proxy, then
 * ResultContainer reference), then the Ice.Object base slice, and reads them back in the same
 * order, with the ResultContainer delivered later through the nested Patcher__. Unlike the other
 * result classes, it has no stream helper class, so it is written and read only through the stream
 * methods on the class itself.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Runtime.InteropServices;

/// <summary>
/// Public fields with no checks; read__ overwrites both on decoding.
/// </summary>
[global::System.Runtime.InteropServices.ComVisible(false)]
public class GetServerServantResult : Ice.ObjectImpl
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ServerServantPrx ServerServantProxy;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ResultContainer RequestResult;

    #region Slice constructors

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetServerServantResult()
    {}

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public GetServerServantResult(
        ServerServantPrx ServerServantProxy,
        ResultContainer RequestResult)
    {
        this.ServerServantProxy = ServerServantProxy;
        this.RequestResult = RequestResult;
    }

    #endregion

    #region Object members

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool
    ice_isA(string s)
    {
        // Needs ids__ ordinally sorted, which holds ('B' < 'I'). A lookup of "::Ice::Object" gives
        // index 1 and true; an unrelated id gives a negative result and false.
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
        // Index 0 is the most derived id.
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
        // Static, so the id can be obtained without an instance.
        return ids__[0];
    }

    #endregion

    #region Marshaling support

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::IceInternal.BasicStream os__)
    {
        // The sequence type id, this slice and base slice must match read__ exactly.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerServantPrxHelper.write__(os__, ServerServantProxy);
        // Writes only a reference; the stream encodes the object body separately.
        os__.writeObject(RequestResult);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    read__(global::IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            // Consumes the type id only when the caller has not.
            is__.readTypeId();
        }
        is__.startReadSlice();
        ServerServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerServantPrxHelper.read__(is__);
        // RequestResult may stay null until the stream resolves this reference and calls
        // Patcher__.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        is__.endReadSlice();
        // The base slice starts with its own type id, so true is passed.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void
    write__(global::Ice.OutputStream outS__)
    {
        // Same order as the BasicStream overload, through the public OutputStream API.
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerServantPrxHelper.write(outS__, ServerServantProxy);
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
        ServerServantProxy = global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerServantPrxHelper.read(inS__);
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Stores the resolved ResultContainer in the RequestResult of the instance it was built for.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServerServantResult>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
        {
            _instance = (GetServerServantResult)instance;
        }

        public override void
        patch(Ice.Object v)
        {
            try
            {
                // Null passes through as null; a wrong class makes the cast throw.
                _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
            }
            catch(System.InvalidCastException)
            {
                // Raises Ice's unexpected-object exception with the id of the object that arrived.
                global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private GetServerServantResult _instance;
        private string _typeId;
    }

    #endregion

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServerServantResult",
        "::Ice::Object"
    };
}

}
