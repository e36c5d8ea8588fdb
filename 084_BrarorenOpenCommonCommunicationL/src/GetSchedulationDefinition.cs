namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetSchedulationDefinitionHelper
    {
        #region Public API
        public static void write(Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinition v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinition value
        {
            get
            {
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinition)_pp.value;
            }
        }

        #endregion

        #region Constructor

        public GetSchedulationDefinitionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinition");
        }

        #endregion

        #region Variables

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSchedulationDefinition> _pp;

        #endregion
    }

    public partial class GetSchedulationDefinition : Ice.ObjectImpl
    {
        #region Constructors

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public GetSchedulationDefinition()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public GetSchedulationDefinition(int ObjectType, global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> Criterias) : base()
        {
            this.ObjectType = ObjectType;
            this.Criterias = Criterias;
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
            os__.writeInt(ObjectType);
            if(Criterias == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Criterias.Count);
                for(int ix__1 = 0; ix__1 < Criterias.Count; ++ix__1)
                {
                    os__.writeObject(Criterias[ix__1]);
                }
            }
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
            ObjectType = is__.readInt();
            int sz__1 = is__.readAndCheckSeqSize(4);
            Criterias = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>(sz__1);
            for(int ix__1 = 0; ix__1 < sz__1; ++ix__1)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> pp__1 = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__1);
                is__.readObject(pp__1);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(ObjectType);
            if(Criterias == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Criterias.Count);
                for(int ix__1 = 0; ix__1 < Criterias.Count; ++ix__1)
                {
                    outS__.writeObject(Criterias[ix__1]);
                }
            }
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
            ObjectType = inS__.readInt();
            int sz__1 = inS__.readAndCheckSeqSize(4);
            Criterias = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>(sz__1);
            for(int ix__1 = 0; ix__1 < sz__1; ++ix__1)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> pp__1 = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__1);
                inS__.readObject(pp__1);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinition",
            "::Ice::Object"
        };

        #endregion
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class GetSchedulationDefinition : Ice.ObjectImpl
    {
        #region Public Data Members

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int ObjectType;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> Criterias;

        #endregion
    }
}
