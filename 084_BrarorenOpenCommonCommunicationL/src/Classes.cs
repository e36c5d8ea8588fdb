namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.Runtime.InteropServices.ComVisible(false)]
    public class HistoryItem : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Id;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Name;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HistoryItem()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HistoryItem(int Id,
                           string Name)
        {
            this.Id = Id;
            this.Name = Name;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[]
        ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string
        ice_id()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string
        ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Id);
            os__.writeString(Name);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readInt();
            Name = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
            outS__.writeString(Name);
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Id = inS__.readInt();
            Name = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TariffHelper
    {
        public TariffHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Tariff>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Tariff");
        }

        public static void write(Ice.OutputStream outS__, Tariff v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Tariff value
        {
            get
            {
                return (Tariff)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Tariff> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class Tariff : HistoryItem
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int DeviceTariffId;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public double Cost;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int SubscriptionId;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int HistorySize;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] History;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsUsed;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Tariff() : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Tariff(int Id,
                      string Name,
                      int DeviceTariffId,
                      double Cost,
                      int SubscriptionId,
                      int HistorySize,
                      byte[] History,
                      bool IsUsed) : base(Id, Name)
        {
            this.DeviceTariffId = DeviceTariffId;
            this.Cost = Cost;
            this.SubscriptionId = SubscriptionId;
            this.HistorySize = HistorySize;
            this.History = History;
            this.IsUsed = IsUsed;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[]
        ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string
        ice_id()
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string
        ice_staticId()
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(DeviceTariffId);
            os__.writeDouble(Cost);
            os__.writeInt(SubscriptionId);
            os__.writeInt(HistorySize);
            os__.writeByteSeq(History);
            os__.writeBool(IsUsed);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            DeviceTariffId = is__.readInt();
            Cost = is__.readDouble();
            SubscriptionId = is__.readInt();
            HistorySize = is__.readInt();
            History = is__.readByteSeq();
            IsUsed = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(DeviceTariffId);
            outS__.writeDouble(Cost);
            outS__.writeInt(SubscriptionId);
            outS__.writeInt(HistorySize);
            outS__.writeByteSeq(History);
            outS__.writeBool(IsUsed);
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            DeviceTariffId = inS__.readInt();
            Cost = inS__.readDouble();
            SubscriptionId = inS__.readInt();
            HistorySize = inS__.readInt();
            History = inS__.readByteSeq();
            IsUsed = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Tariff",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscriptionHelper
    {
        public SubscriptionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Subscription>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Subscription");
        }

        public static void write(Ice.OutputStream outS__, Subscription v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Subscription value
        {
            get
            {
                return (Subscription)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Subscription> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class Subscription : HistoryItem
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Description;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string DeviceTariffUrn;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int CurrentTariffId;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int TariffChangesHistorySize;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int SubscriptionType;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] TariffChangesHistory;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string TemplateId;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Subscription() : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Subscription(int Id,
                            string Name,
                            string Description,
                            string DeviceTariffUrn,
                            int CurrentTariffId,
                            int TariffChangesHistorySize,
                            int SubscriptionType,
                            byte[] TariffChangesHistory,
                            string TemplateId) : base(Id, Name)
        {
            this.Description = Description;
            this.DeviceTariffUrn = DeviceTariffUrn;
            this.CurrentTariffId = CurrentTariffId;
            this.TariffChangesHistorySize = TariffChangesHistorySize;
            this.SubscriptionType = SubscriptionType;
            this.TariffChangesHistory = TariffChangesHistory;
            this.TemplateId = TemplateId;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[]
        ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string
        ice_id()
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string
        ice_staticId()
        {
            return ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Description);
            os__.writeString(DeviceTariffUrn);
            os__.writeInt(CurrentTariffId);
            os__.writeInt(TariffChangesHistorySize);
            os__.writeInt(SubscriptionType);
            os__.writeByteSeq(TariffChangesHistory);
            os__.writeString(TemplateId);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Description = is__.readString();
            DeviceTariffUrn = is__.readString();
            CurrentTariffId = is__.readInt();
            TariffChangesHistorySize = is__.readInt();
            SubscriptionType = is__.readInt();
            TariffChangesHistory = is__.readByteSeq();
            TemplateId = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Description);
            outS__.writeString(DeviceTariffUrn);
            outS__.writeInt(CurrentTariffId);
            outS__.writeInt(TariffChangesHistorySize);
            outS__.writeInt(SubscriptionType);
            outS__.writeByteSeq(TariffChangesHistory);
            outS__.writeString(TemplateId);
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Description = inS__.readString();
            DeviceTariffUrn = inS__.readString();
            CurrentTariffId = inS__.readInt();
            TariffChangesHistorySize = inS__.readInt();
            SubscriptionType = inS__.readInt();
            TariffChangesHistory = inS__.readByteSeq();
            TemplateId = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Subscription",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SubscriptionV2Helper
    {
        public SubscriptionV2Helper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SubscriptionV2>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SubscriptionV2");
        }

        public static void write(Ice.OutputStream outS__, SubscriptionV2 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public SubscriptionV2 value
        {
            get
            {
                return (SubscriptionV2)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SubscriptionV2> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class SubscriptionV2 : Subscription
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsProduction;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsDefault;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SubscriptionV2() : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SubscriptionV2(int Id,
                              string Name,
                              string Description,
                              string DeviceTariffUrn,
                              int CurrentTariffId,
                              int TariffChangesHistorySize,
                              int SubscriptionType,
                              byte[] TariffChangesHistory,
                              string TemplateId,
                              bool IsProduction,
                              bool IsDefault) : base(Id, Name, Description, DeviceTariffUrn, CurrentTariffId, TariffChangesHistorySize, SubscriptionType, TariffChangesHistory, TemplateId)
        {
            this.IsProduction = IsProduction;
            this.IsDefault = IsDefault;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[]
        ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string
        ice_id()
        {
            return ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string
        ice_staticId()
        {
            return ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeBool(IsProduction);
            os__.writeBool(IsDefault);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            IsProduction = is__.readBool();
            IsDefault = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeBool(IsProduction);
            outS__.writeBool(IsDefault);
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            IsProduction = inS__.readBool();
            IsDefault = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Subscription",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SubscriptionV2",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertyHelper
    {
        public DevicePropertyHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<DeviceProperty>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperty");
        }

        public static void write(Ice.OutputStream outS__, DeviceProperty v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public DeviceProperty value
        {
            get
            {
                return (DeviceProperty)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DeviceProperty> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class DeviceProperty : HistoryItem
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int PropertyDataType;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string DeviceUrn;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int SubscriptionId;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsSchedulationEnabled;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int CurrentYear;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] SchedulationDefinition;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string MeasureCreationDate;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int MeasureType;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string MeasurePeriodicity;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int MeasureMaxSize;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsMeasureEnabled;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string MeasureLastGarbage;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string MeasureGarbagePeriodicity;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] MeasureReferenceModes;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int MeasureSavePolicy;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DeviceProperty() : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DeviceProperty(int Id,
                              string Name,
                              int PropertyDataType,
                              string DeviceUrn,
                              int SubscriptionId,
                              bool IsSchedulationEnabled,
                              int CurrentYear,
                              byte[] SchedulationDefinition,
                              string MeasureCreationDate,
                              int MeasureType,
                              string MeasurePeriodicity,
                              int MeasureMaxSize,
                              bool IsMeasureEnabled,
                              string MeasureLastGarbage,
                              string MeasureGarbagePeriodicity,
                              byte[] MeasureReferenceModes,
                              int MeasureSavePolicy) : base(Id, Name)
        {
            this.PropertyDataType = PropertyDataType;
            this.DeviceUrn = DeviceUrn;
            this.SubscriptionId = SubscriptionId;
            this.IsSchedulationEnabled = IsSchedulationEnabled;
            this.CurrentYear = CurrentYear;
            this.SchedulationDefinition = SchedulationDefinition;
            this.MeasureCreationDate = MeasureCreationDate;
            this.MeasureType = MeasureType;
            this.MeasurePeriodicity = MeasurePeriodicity;
            this.MeasureMaxSize = MeasureMaxSize;
            this.IsMeasureEnabled = IsMeasureEnabled;
            this.MeasureLastGarbage = MeasureLastGarbage;
            this.MeasureGarbagePeriodicity = MeasureGarbagePeriodicity;
            this.MeasureReferenceModes = MeasureReferenceModes;
            this.MeasureSavePolicy = MeasureSavePolicy;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[]
        ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string
        ice_id()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string
        ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(PropertyDataType);
            os__.writeString(DeviceUrn);
            os__.writeInt(SubscriptionId);
            os__.writeBool(IsSchedulationEnabled);
            os__.writeInt(CurrentYear);
            os__.writeByteSeq(SchedulationDefinition);
            os__.writeString(MeasureCreationDate);
            os__.writeInt(MeasureType);
            os__.writeString(MeasurePeriodicity);
            os__.writeInt(MeasureMaxSize);
            os__.writeBool(IsMeasureEnabled);
            os__.writeString(MeasureLastGarbage);
            os__.writeString(MeasureGarbagePeriodicity);
            os__.writeByteSeq(MeasureReferenceModes);
            os__.writeInt(MeasureSavePolicy);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            PropertyDataType = is__.readInt();
            DeviceUrn = is__.readString();
            SubscriptionId = is__.readInt();
            IsSchedulationEnabled = is__.readBool();
            CurrentYear = is__.readInt();
            SchedulationDefinition = is__.readByteSeq();
            MeasureCreationDate = is__.readString();
            MeasureType = is__.readInt();
            MeasurePeriodicity = is__.readString();
            MeasureMaxSize = is__.readInt();
            IsMeasureEnabled = is__.readBool();
            MeasureLastGarbage = is__.readString();
            MeasureGarbagePeriodicity = is__.readString();
            MeasureReferenceModes = is__.readByteSeq();
            MeasureSavePolicy = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(PropertyDataType);
            outS__.writeString(DeviceUrn);
            outS__.writeInt(SubscriptionId);
            outS__.writeBool(IsSchedulationEnabled);
            outS__.writeInt(CurrentYear);
            outS__.writeByteSeq(SchedulationDefinition);
            outS__.writeString(MeasureCreationDate);
            outS__.writeInt(MeasureType);
            outS__.writeString(MeasurePeriodicity);
            outS__.writeInt(MeasureMaxSize);
            outS__.writeBool(IsMeasureEnabled);
            outS__.writeString(MeasureLastGarbage);
            outS__.writeString(MeasureGarbagePeriodicity);
            outS__.writeByteSeq(MeasureReferenceModes);
            outS__.writeInt(MeasureSavePolicy);
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            PropertyDataType = inS__.readInt();
            DeviceUrn = inS__.readString();
            SubscriptionId = inS__.readInt();
            IsSchedulationEnabled = inS__.readBool();
            CurrentYear = inS__.readInt();
            SchedulationDefinition = inS__.readByteSeq();
            MeasureCreationDate = inS__.readString();
            MeasureType = inS__.readInt();
            MeasurePeriodicity = inS__.readString();
            MeasureMaxSize = inS__.readInt();
            IsMeasureEnabled = inS__.readBool();
            MeasureLastGarbage = inS__.readString();
            MeasureGarbagePeriodicity = inS__.readString();
            MeasureReferenceModes = inS__.readByteSeq();
            MeasureSavePolicy = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperty",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Ice::Object"
        };
    }
}
