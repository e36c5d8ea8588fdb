namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    public partial class UpdateSchedulationDefinitionsRequest : Ice.ObjectImpl
    {
        #region Constructors

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public UpdateSchedulationDefinitionsRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public UpdateSchedulationDefinitionsRequest(global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation> Operations) : base()
        {
            this.Operations = Operations;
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
            if(Operations == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Operations.Count);
                for(int ix__1 = 0; ix__1 < Operations.Count; ++ix__1)
                {
                    os__.writeObject(Operations[ix__1]);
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
            int sz__1 = is__.readAndCheckSeqSize(4);
            Operations = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation>(sz__1);
            for(int ix__1 = 0; ix__1 < sz__1; ++ix__1)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation> pp__1 = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation", Operations, ix__1);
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
            if(Operations == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Operations.Count);
                for(int ix__1 = 0; ix__1 < Operations.Count; ++ix__1)
                {
                    outS__.writeObject(Operations[ix__1]);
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
            int sz__1 = inS__.readAndCheckSeqSize(4);
            Operations = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation>(sz__1);
            for(int ix__1 = 0; ix__1 < sz__1; ++ix__1)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation> pp__1 = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation", Operations, ix__1);
                inS__.readObject(pp__1);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsRequest",
            "::Ice::Object"
        };

        #endregion
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class UpdateSchedulationDefinitionsRequest : Ice.ObjectImpl
    {
        #region Public Data Members

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SchedulationDefinitionOperation> Operations;

        #endregion
    }
}
