namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProgramIdsByDayHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProgramIdsByDay> _pp;

        public ProgramIdsByDayHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProgramIdsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay");
        }

        public static void write(Ice.OutputStream outS__, ProgramIdsByDay v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ProgramIdsByDay value
        {
            get
            {
                return (ProgramIdsByDay)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProgramIdsByDay : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Day;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<int> ProgramIds;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProgramIdsByDay()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProgramIdsByDay(int Day, System.Collections.Generic.List<int> ProgramIds)
        {
            this.Day = Day;
            this.ProgramIds = ProgramIds;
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
        public static readonly System.String[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Day);
            if(ProgramIds == null)
            {
                os__.writeIntSeq(0, null);
            }
            else
            {
                os__.writeIntSeq(ProgramIds.Count, ProgramIds);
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
            Day = is__.readInt();
            is__.readIntSeq(out ProgramIds);
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Day);
            outS__.writeIntSeq(ProgramIds == null ? null : ProgramIds.ToArray());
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
            Day = inS__.readInt();
            ProgramIds = new System.Collections.Generic.List<int>(inS__.readIntSeq());
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
