namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProgramExceptionHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProgramException> _pp;

        public ProgramExceptionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProgramException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException");
        }

        public static void write(Ice.OutputStream outS__, ProgramException v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ProgramException value
        {
            get
            {
                return (ProgramException)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProgramException : TimeProgramItem
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string BeginDate;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string EndDate;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Type;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string Target;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProgramException()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProgramException(int Id, string BeginDate, string EndDate, int Type, string Target) :
            base(Id)
        {
            this.BeginDate = BeginDate;
            this.EndDate = EndDate;
            this.Type = Type;
            this.Target = Target;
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

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly System.String[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException",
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
            os__.writeString(BeginDate);
            os__.writeString(EndDate);
            os__.writeInt(Type);
            os__.writeString(Target);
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
            BeginDate = is__.readString();
            EndDate = is__.readString();
            Type = is__.readInt();
            Target = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(BeginDate);
            outS__.writeString(EndDate);
            outS__.writeInt(Type);
            outS__.writeString(Target);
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
            BeginDate = inS__.readString();
            EndDate = inS__.readString();
            Type = inS__.readInt();
            Target = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
