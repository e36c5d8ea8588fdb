namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class WeekModelHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<WeekModel> _pp;

        public WeekModelHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<WeekModel>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel");
        }

        public static void write(Ice.OutputStream outS__, WeekModel v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public WeekModel value
        {
            get
            {
                return (WeekModel)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class WeekModel : TimeProgramItem
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string Name;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string Description;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public Color WeekColor;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<ProgramIdsByDay> ProgramIdsByDay;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public WeekModel()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public WeekModel(int Id, string Name, string Description, Color WeekColor, System.Collections.Generic.List<ProgramIdsByDay> ProgramIdsByDay) :
            base(Id)
        {
            this.Name = Name;
            this.Description = Description;
            this.WeekColor = WeekColor;
            this.ProgramIdsByDay = ProgramIdsByDay;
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
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Name);
            os__.writeString(Description);
            os__.writeObject(WeekColor);
            if(ProgramIdsByDay == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(ProgramIdsByDay.Count);
                for(int ix__ = 0; ix__ < ProgramIdsByDay.Count; ix__++)
                {
                    os__.writeObject(ProgramIdsByDay[ix__]);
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
            Name = is__.readString();
            Description = is__.readString();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Color", this));
            int szx__ = is__.readAndCheckSeqSize(4);
            ProgramIdsByDay = new System.Collections.Generic.List<ProgramIdsByDay>(szx__);
            for(int ix__ = 0; ix__ < szx__; ix__++)
            {
                IceInternal.ListPatcher<ProgramIdsByDay> Pix__ = new IceInternal.ListPatcher<ProgramIdsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay", ProgramIdsByDay, ix__);
                is__.readObject(Pix__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        // Sealed type
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<WeekModel>
        {
            private WeekModel _instance;
            private string _typeId;

            internal Patcher__(string type, Ice.ObjectImpl instance) :
                base(type)
            {
                this._instance = (WeekModel)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.WeekColor = (Color)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Color";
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
            outS__.writeString(Name);
            outS__.writeString(Description);
            outS__.writeObject(WeekColor);
            if(ProgramIdsByDay == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(ProgramIdsByDay.Count);
                for(int ix__ = 0; ix__ < ProgramIdsByDay.Count; ix__++)
                {
                    outS__.writeObject(ProgramIdsByDay[ix__]);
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
            Name = inS__.readString();
            Description = inS__.readString();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Color", this));
            int szx__ = inS__.readAndCheckSeqSize(4);
            ProgramIdsByDay = new System.Collections.Generic.List<ProgramIdsByDay>(szx__);
            for(int ix__ = 0; ix__ < szx__; ix__++)
            {
                IceInternal.ListPatcher<ProgramIdsByDay> Pix__ = new IceInternal.ListPatcher<ProgramIdsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay", ProgramIdsByDay, ix__);
                inS__.readObject(Pix__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
