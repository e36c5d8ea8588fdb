namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using IceInternal;

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), ComVisible(false)]
    public class ServerInfoDataV4 : ServerInfoDataV3
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public string TimeZoneInformation;

        [GeneratedCode("slice2cs", "3.4.2")]
        public ServerInfoDataV4()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public ServerInfoDataV4(string CurrencySymbol, string DataBaseVersion, string LastStartTime, int MaxMeasures, string OSVersion, int PlatformIdentifier, string ServerName, string ServerUrn, string Version, string BaseUrl, double Latitude, double Longitude, int UtcOffset, string TimeZoneInformation) :
            base(CurrencySymbol, DataBaseVersion, LastStartTime, MaxMeasures, OSVersion, PlatformIdentifier, ServerName, ServerUrn, Version, BaseUrl, Latitude, Longitude, UtcOffset)
        {
            this.TimeZoneInformation = TimeZoneInformation;
        }

        #region ICE Support Methods
        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[3];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[3];
        }

        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "Ice generated entity.")]
        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[3];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(TimeZoneInformation);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }

            is__.startReadSlice();
            TimeZoneInformation = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(TimeZoneInformation);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }

            inS__.startSlice();
            TimeZoneInformation = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV2",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV3",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV4",
            "::Ice::Object"
        };
        #endregion
    }

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataV5Helper
    {
        private Ice.InputStream _in;

        private IceInternal.ParamPatcher<ServerInfoDataV5> _pp;

        public ServerInfoDataV5Helper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerInfoDataV5>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV5");
        }

        public static void write(Ice.OutputStream outS__, ServerInfoDataV5 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ServerInfoDataV5 value
        {
            get
            {
                return (ServerInfoDataV5)_pp.value;
            }
        }
    }

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), ComVisible(false)]
    public class ServerInfoDataV5 : ServerInfoDataV4
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public double GasCoefficient;

        [GeneratedCode("slice2cs", "3.4.2")]
        public ServerInfoDataV5()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public ServerInfoDataV5(string CurrencySymbol, string DataBaseVersion, string LastStartTime, int MaxMeasures, string OSVersion, int PlatformIdentifier, string ServerName, string ServerUrn, string Version, string BaseUrl, double Latitude, double Longitude, int UtcOffset, string TimeZoneInformation, double GasCoefficient) :
            base(CurrencySymbol, DataBaseVersion, LastStartTime, MaxMeasures, OSVersion, PlatformIdentifier, ServerName, ServerUrn, Version, BaseUrl, Latitude, Longitude, UtcOffset, TimeZoneInformation)
        {
            this.GasCoefficient = GasCoefficient;
        }

        #region ICE Support Methods
        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[4];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[4];
        }

        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "Ice generated entity.")]
        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[4];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeDouble(GasCoefficient);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }

            is__.startReadSlice();
            GasCoefficient = is__.readDouble();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeDouble(GasCoefficient);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }

            inS__.startSlice();
            GasCoefficient = inS__.readDouble();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV2",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV3",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV4",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV5",
            "::Ice::Object"
        };
        #endregion
    }
}
