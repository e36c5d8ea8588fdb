#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataV3Helper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ServerInfoDataV3> _pp;

        public ServerInfoDataV3Helper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerInfoDataV3>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV3");
        }

        public static void write(Ice.OutputStream outS__, ServerInfoDataV3 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ServerInfoDataV3 value
        {
            get
            {
                return (ServerInfoDataV3)_pp.value;
            }
        }
    }


    [System.Runtime.InteropServices.ComVisible(false)]
    public class ServerInfoDataV3 : Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerInfoDataV2
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int UtcOffset;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerInfoDataV3() : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerInfoDataV3(string CurrencySymbol, string DataBaseVersion, string LastStartTime, int MaxMeasures, string OSVersion, int PlatformIdentifier, string ServerName, string ServerUrn, string Version, string BaseUrl, double Latitude, double Longitude, int UtcOffset) : base(CurrencySymbol, DataBaseVersion, LastStartTime, MaxMeasures, OSVersion, PlatformIdentifier, ServerName, ServerUrn, Version, BaseUrl, Latitude, Longitude)
        {
            this.UtcOffset = UtcOffset;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch((System.Array)ServerInfoDataV3.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch((System.Array)ServerInfoDataV3.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ServerInfoDataV3.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ServerInfoDataV3.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ServerInfoDataV3.ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ServerInfoDataV3.ids__[2];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ServerInfoDataV3.ids__[2];
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(UtcOffset);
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
            UtcOffset = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(UtcOffset);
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
            UtcOffset = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV2",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV3",
            "::Ice::Object"
        };
    }
}
#pragma warning restore 1591
