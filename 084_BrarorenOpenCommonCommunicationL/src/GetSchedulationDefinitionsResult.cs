namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetSchedulationDefinitionsResultHelper
    {
        #region Public API
        public static void write(Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult value
        {
            get
            {
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult)_pp.value;
            }
        }

        #endregion

        #region Constructor

        public GetSchedulationDefinitionsResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsResult");
        }

        #endregion

        #region Variables

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult> _pp;

        #endregion
    }

    public partial class GetSchedulationDefinitionsResult : Ice.ObjectImpl
    {
        #region Constructors

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public GetSchedulationDefinitionsResult()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public GetSchedulationDefinitionsResult(global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition> SchedulationDefinitions, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult) : base()
        {
            this.SchedulationDefinitions = SchedulationDefinitions;
            this.RequestResult = RequestResult;
        }

        #endregion

        #region ICE operations

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(SchedulationDefinitions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(SchedulationDefinitions.Count);
                for(int ix__1 = 0; ix__1 < SchedulationDefinitions.Count; ++ix__1)
                {
                    os__.writeObject(SchedulationDefinitions[ix__1]);
                }
            }
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int sz__1 = is__.readAndCheckSeqSize(4);
            SchedulationDefinitions = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition>(sz__1);
            for(int ix__1 = 0; ix__1 < sz__1; ++ix__1)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition> pp__1 = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition", SchedulationDefinitions, ix__1);
                is__.readObject(pp__1);
            }
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinitionsResult _instance;
            private string _typeId;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(SchedulationDefinitions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(SchedulationDefinitions.Count);
                for(int ix__1 = 0; ix__1 < SchedulationDefinitions.Count; ++ix__1)
                {
                    outS__.writeObject(SchedulationDefinitions[ix__1]);
                }
            }
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__1 = inS__.readAndCheckSeqSize(4);
            SchedulationDefinitions = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition>(sz__1);
            for(int ix__1 = 0; ix__1 < sz__1; ++ix__1)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition> pp__1 = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition", SchedulationDefinitions, ix__1);
                inS__.readObject(pp__1);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsResult",
            "::Ice::Object"
        };

        #endregion
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class GetSchedulationDefinitionsResult : Ice.ObjectImpl
    {
        #region Public Data Members

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinition> SchedulationDefinitions;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult;

        #endregion
    }
}
