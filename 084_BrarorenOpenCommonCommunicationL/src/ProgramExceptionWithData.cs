namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProgramExceptionWithDataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProgramExceptionWithData> _pp;

        public ProgramExceptionWithDataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProgramExceptionWithData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramExceptionWithData");
        }

        public static void write(Ice.OutputStream outS__, ProgramExceptionWithData v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ProgramExceptionWithData value
        {
            get
            {
                return (ProgramExceptionWithData)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProgramExceptionWithData : ProgramException
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramItem Item;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProgramExceptionWithData()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProgramExceptionWithData(int Id, string BeginDate, string EndDate, int Type, string Target, TimeProgramItem Item) :
            base(Id, BeginDate, EndDate, Type, Target)
        {
            this.Item = Item;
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
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[1];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly System.String[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramExceptionWithData",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Item);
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
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<ProgramExceptionWithData>
        {
            private ProgramExceptionWithData _instance;
            private string _typeId;

            internal Patcher__(string type, Ice.ObjectImpl instance) :
                base(type)
            {
                this._instance = (ProgramExceptionWithData)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.Item = (TimeProgramItem)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Item);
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
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
