namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    public struct ConnectMediaCouplerRequest
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public bool Connect;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ConnectMediaCouplerRequest(bool Connect)
        {
            this.Connect = Connect;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override int GetHashCode()
        {
            int h__ = 0;
            h__ = 5 * h__ + Connect.GetHashCode();
            return h__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool Equals(object other__)
        {
            if(!(other__ is ConnectMediaCouplerRequest))
            {
                return false;
            }
            ConnectMediaCouplerRequest o__ = (ConnectMediaCouplerRequest)other__;
            if(!Connect.Equals(o__.Connect))
            {
                return false;
            }
            return true;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static bool operator ==(ConnectMediaCouplerRequest lhs__, ConnectMediaCouplerRequest rhs__)
        {
            return object.Equals(lhs__, rhs__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static bool operator !=(ConnectMediaCouplerRequest lhs__, ConnectMediaCouplerRequest rhs__)
        {
            return !object.Equals(lhs__, rhs__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public void write__(IceInternal.BasicStream os__)
        {
            os__.writeBool(Connect);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public void read__(IceInternal.BasicStream is__)
        {
            Connect = is__.readBool();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public void ice_write(Ice.OutputStream outS__)
        {
            outS__.writeBool(Connect);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public void ice_read(Ice.InputStream inS__)
        {
            Connect = inS__.readBool();
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class JournalFiltersRequestHelper
    {
        public static void write(Ice.OutputStream outS__, JournalFiltersRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public JournalFiltersRequest value
        {
            get
            {
                return (JournalFiltersRequest)_pp.value;
            }
        }

        public
        JournalFiltersRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<JournalFiltersRequest>(_type);
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<JournalFiltersRequest> _pp;

        private static readonly string _type =
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalFiltersRequest";
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class JournalFiltersRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Criteria> Criterias;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        JournalFiltersRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        JournalFiltersRequest(System.Collections.Generic.List<Criteria> Criterias)
        {
            this.Criterias = Criterias;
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
            if(Criterias == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Criterias.Count);
                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                {
                    os__.writeObject(Criterias[ix__]);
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
            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> spx__ = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                is__.readObject(spx__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Criterias == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Criterias.Count);
                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                {
                    outS__.writeObject(Criterias[ix__]);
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
            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> spx__ = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                inS__.readObject(spx__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalFiltersRequest",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class JournalItemHelper
    {
        public static void write(Ice.OutputStream outS__, JournalItem v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public JournalItem value
        {
            get
            {
                return (JournalItem)_pp.value;
            }
        }

        public
        JournalItemHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<JournalItem>(_type);
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<JournalItem> _pp;

        private static readonly string _type =
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem";
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class JournalItem : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Id;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Type;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string Date;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Category;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Severity;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string Source;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string CameraArchiveId;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int InfoTextId;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string InfoTextValue;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        JournalItem()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        JournalItem(int Id, int Type, string Date, int Category, int Severity, string Source, string CameraArchiveId, int InfoTextId, string InfoTextValue)
        {
            this.Id = Id;
            this.Type = Type;
            this.Date = Date;
            this.Category = Category;
            this.Severity = Severity;
            this.Source = Source;
            this.CameraArchiveId = CameraArchiveId;
            this.InfoTextId = InfoTextId;
            this.InfoTextValue = InfoTextValue;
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
            os__.writeInt(Id);
            os__.writeInt(Type);
            os__.writeString(Date);
            os__.writeInt(Category);
            os__.writeInt(Severity);
            os__.writeString(Source);
            os__.writeString(CameraArchiveId);
            os__.writeInt(InfoTextId);
            os__.writeString(InfoTextValue);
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
            Id = is__.readInt();
            Type = is__.readInt();
            Date = is__.readString();
            Category = is__.readInt();
            Severity = is__.readInt();
            Source = is__.readString();
            CameraArchiveId = is__.readString();
            InfoTextId = is__.readInt();
            InfoTextValue = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
            outS__.writeInt(Type);
            outS__.writeString(Date);
            outS__.writeInt(Category);
            outS__.writeInt(Severity);
            outS__.writeString(Source);
            outS__.writeString(CameraArchiveId);
            outS__.writeInt(InfoTextId);
            outS__.writeString(InfoTextValue);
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
            Id = inS__.readInt();
            Type = inS__.readInt();
            Date = inS__.readString();
            Category = inS__.readInt();
            Severity = inS__.readInt();
            Source = inS__.readString();
            CameraArchiveId = inS__.readString();
            InfoTextId = inS__.readInt();
            InfoTextValue = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetJournalResultHelper
    {
        public static void write(Ice.OutputStream outS__, GetJournalResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetJournalResult value
        {
            get
            {
                return (GetJournalResult)_pp.value;
            }
        }

        public
        GetJournalResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetJournalResult>(_type);
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetJournalResult> _pp;

        private static readonly string _type =
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetJournalResult";
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetJournalResult : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<JournalItem> JournalItems;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        GetJournalResult()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        GetJournalResult(System.Collections.Generic.List<JournalItem> JournalItems, ResultContainer RequestResult)
        {
            this.JournalItems = JournalItems;
            this.RequestResult = RequestResult;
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
            if(JournalItems == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(JournalItems.Count);
                for(int ix__ = 0; ix__ < JournalItems.Count; ++ix__)
                {
                    os__.writeObject(JournalItems[ix__]);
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
            int szx__ = is__.readAndCheckSeqSize(4);
            JournalItems = new System.Collections.Generic.List<JournalItem>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<JournalItem> spx__ = new IceInternal.ListPatcher<JournalItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem", JournalItems, ix__);
                is__.readObject(spx__);
            }
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(JournalItems == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(JournalItems.Count);
                for(int ix__ = 0; ix__ < JournalItems.Count; ++ix__)
                {
                    outS__.writeObject(JournalItems[ix__]);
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
            int szx__ = inS__.readAndCheckSeqSize(4);
            JournalItems = new System.Collections.Generic.List<JournalItem>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<JournalItem> spx__ = new IceInternal.ListPatcher<JournalItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem", JournalItems, ix__);
                inS__.readObject(spx__);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetJournalResult",
            "::Ice::Object"
        };

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        sealed public class Patcher__ : IceInternal.Patcher<GetJournalResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (GetJournalResult)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetJournalResult _instance;
            private string _typeId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetEphemeridesRequestHelper
    {
        public static void write(Ice.OutputStream outS__, GetEphemeridesRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetEphemeridesRequest value
        {
            get
            {
                return (GetEphemeridesRequest)_pp.value;
            }
        }

        public
        GetEphemeridesRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetEphemeridesRequest>(_type);
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetEphemeridesRequest> _pp;

        private static readonly string _type =
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesRequest";
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetEphemeridesRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string StartDate;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string EndDate;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        GetEphemeridesRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public
        GetEphemeridesRequest(string StartDate, string EndDate)
        {
            this.StartDate = StartDate;
            this.EndDate = EndDate;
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
            os__.writeString(StartDate);
            os__.writeString(EndDate);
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
            StartDate = is__.readString();
            EndDate = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(StartDate);
            outS__.writeString(EndDate);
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
            StartDate = inS__.readString();
            EndDate = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesRequest",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetEphemeridesResultHelper
    {
        public static void write(Ice.OutputStream outS__, GetEphemeridesResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetEphemeridesResult value
        {
            get
            {
                return (GetEphemeridesResult)_pp.value;
            }
        }

        public
        GetEphemeridesResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetEphemeridesResult>(_type);
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetEphemeridesResult> _pp;

        private static readonly string _type =
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesResult";
    }
}
