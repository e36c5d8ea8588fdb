namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using IceInternal;

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ControllerStatusResultHelper
    {
        private Ice.InputStream _in;

        private IceInternal.ParamPatcher<ControllerStatusResult> _pp;

        public ControllerStatusResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ControllerStatusResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusResult");
        }

        public static void write(Ice.OutputStream outS__, ControllerStatusResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ControllerStatusResult value
        {
            get
            {
                return (ControllerStatusResult)_pp.value;
            }
        }
    }

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), ComVisible(false)]
    public class ControllerStatusResult : Ice.ObjectImpl
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public ControllerStatusData ControllerStatus;

        [GeneratedCode("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [GeneratedCode("slice2cs", "3.4.2")]
        public ControllerStatusResult()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public ControllerStatusResult(ControllerStatusData ControllerStatus, ResultContainer RequestResult)
        {
            this.ControllerStatus = ControllerStatus;
            this.RequestResult = RequestResult;
        }

        #region ICE Support Methods
        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "Ice generated entity.")]
        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ControllerStatus);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }

            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusData", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ControllerStatus);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }

            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusData", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<ControllerStatusResult>
        {
            private ControllerStatusResult _instance;

            private int _member;

            private string _typeId;

            internal Patcher__(string type, Ice.ObjectImpl instance, int member) :
                base(type)
            {
                _instance = (ControllerStatusResult)instance;
                _member = member;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    switch(_member)
                    {
                        case 0:
                        {
                            _instance.ControllerStatus = (ControllerStatusData)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusData";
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
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusResult",
            "::Ice::Object"
        };
        #endregion
    }
}
