namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class TimeProgramWithData : TimeProgram
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Step> Steps;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramWithData()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramWithData(int Id, string Name, string Description, string Icon, int State, System.Collections.Generic.List<int> StepIds, System.Collections.Generic.List<Step> Steps) :
            base(Id, Name, Description, Icon, State, StepIds)
        {
            this.Steps = Steps;
        }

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
        public override System.String[] ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override System.String[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[2];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly System.String[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramWithData",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(Steps == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Steps.Count);
                for(int ix__ = 0; ix__ < Steps.Count; ix__++)
                {
                    os__.writeObject(Steps[ix__]);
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
            int szx__ = is__.readAndCheckSeqSize(4);
            Steps = new System.Collections.Generic.List<Step>(szx__);
            for(int ix__ = 0; ix__ < szx__; ix__++)
            {
                IceInternal.ListPatcher<Step> Pix__ = new IceInternal.ListPatcher<Step>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step", Steps, ix__);
                is__.readObject(Pix__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Steps == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Steps.Count);
                for(int ix__ = 0; ix__ < Steps.Count; ix__++)
                {
                    outS__.writeObject(Steps[ix__]);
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
            int szx__ = inS__.readAndCheckSeqSize(4);
            Steps = new System.Collections.Generic.List<Step>(szx__);
            for(int ix__ = 0; ix__ < szx__; ix__++)
            {
                IceInternal.ListPatcher<Step> Pix__ = new IceInternal.ListPatcher<Step>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step", Steps, ix__);
                inS__.readObject(Pix__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
