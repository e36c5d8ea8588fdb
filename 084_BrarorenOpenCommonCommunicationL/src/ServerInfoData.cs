#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ServerInfoData> _pp;

        public ServerInfoDataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerInfoData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData");
        }

        public static void write(Ice.OutputStream outS__, ServerInfoData v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ServerInfoData value
        {
            get
            {
                return (ServerInfoData)_pp.value;
            }
        }
    }


    [System.Runtime.InteropServices.ComVisible(false)]
    public class ServerInfoData : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string CurrencySymbol;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string DataBaseVersion;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string LastStartTime;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int MaxMeasures;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string OSVersion;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int PlatformIdentifier;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string ServerName;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string ServerUrn;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Version;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string BaseUrl;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerInfoData()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerInfoData(string CurrencySymbol, string DataBaseVersion, string LastStartTime, int MaxMeasures, string OSVersion, int PlatformIdentifier, string ServerName, string ServerUrn, string Version, string BaseUrl)
        {
            this.CurrencySymbol = CurrencySymbol;
            this.DataBaseVersion = DataBaseVersion;
            this.LastStartTime = LastStartTime;
            this.MaxMeasures = MaxMeasures;
            this.OSVersion = OSVersion;
            this.PlatformIdentifier = PlatformIdentifier;
            this.ServerName = ServerName;
            this.ServerUrn = ServerUrn;
            this.Version = Version;
            this.BaseUrl = BaseUrl;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch((System.Array)ServerInfoData.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch((System.Array)ServerInfoData.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ServerInfoData.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ServerInfoData.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ServerInfoData.ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ServerInfoData.ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return ServerInfoData.ids__[0];
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(CurrencySymbol);
            os__.writeString(DataBaseVersion);
            os__.writeString(LastStartTime);
            os__.writeInt(MaxMeasures);
            os__.writeString(OSVersion);
            os__.writeInt(PlatformIdentifier);
            os__.writeString(ServerName);
            os__.writeString(ServerUrn);
            os__.writeString(Version);
            os__.writeString(BaseUrl);
            os__.endWriteSlice();
            base.write__(os__);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            CurrencySymbol = is__.readString();
            DataBaseVersion = is__.readString();
            LastStartTime = is__.readString();
            MaxMeasures = is__.readInt();
            OSVersion = is__.readString();
            PlatformIdentifier = is__.readInt();
            ServerName = is__.readString();
            ServerUrn = is__.readString();
            Version = is__.readString();
            BaseUrl = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(CurrencySymbol);
            outS__.writeString(DataBaseVersion);
            outS__.writeString(LastStartTime);
            outS__.writeInt(MaxMeasures);
            outS__.writeString(OSVersion);
            outS__.writeInt(PlatformIdentifier);
            outS__.writeString(ServerName);
            outS__.writeString(ServerUrn);
            outS__.writeString(Version);
            outS__.writeString(BaseUrl);
            outS__.endSlice();
            base.write__(outS__);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            CurrencySymbol = inS__.readString();
            DataBaseVersion = inS__.readString();
            LastStartTime = inS__.readString();
            MaxMeasures = inS__.readInt();
            OSVersion = inS__.readString();
            PlatformIdentifier = inS__.readInt();
            ServerName = inS__.readString();
            ServerUrn = inS__.readString();
            Version = inS__.readString();
            BaseUrl = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
            "::Ice::Object"
        };
    }
}
#pragma warning restore 1591
