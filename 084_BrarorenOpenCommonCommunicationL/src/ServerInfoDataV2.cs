#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataV2Helper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ServerInfoDataV2> _pp;

        public ServerInfoDataV2Helper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerInfoDataV2>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV2");
        }

        public static void write(Ice.OutputStream outS__, ServerInfoDataV2 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ServerInfoDataV2 value
        {
            get
            {
                return (ServerInfoDataV2)_pp.value;
            }
        }
    }


    [System.Runtime.InteropServices.ComVisible(false)]
    public class ServerInfoDataV2 : Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerInfoData
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public double Latitude;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public double Longitude;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerInfoDataV2() : base()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerInfoDataV2(string CurrencySymbol, string DataBaseVersion, string LastStartTime, int MaxMeasures, string OSVersion, int PlatformIdentifier, string ServerName, string ServerUrn, string Version, string BaseUrl, double Latitude, double Longitude) : base(CurrencySymbol, DataBaseVersion, LastStartTime, MaxMeasures, OSVersion, PlatformIdentifier, ServerName, ServerUrn, Version, BaseUrl)
        {
            this.Latitude = Latitude;
            this.Longitude = Longitude;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch((System.Array)ServerInfoDataV2.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch((System.Array)ServerInfoDataV2.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ServerInfoDataV2.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ServerInfoDataV2.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ServerInfoDataV2.ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ServerInfoDataV2.ids__[1];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ServerInfoDataV2.ids__[1];
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeDouble(Latitude);
            os__.writeDouble(Longitude);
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
            Latitude = is__.readDouble();
            Longitude = is__.readDouble();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeDouble(Latitude);
            outS__.writeDouble(Longitude);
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
            Latitude = inS__.readDouble();
            Longitude = inS__.readDouble();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataV2",
            "::Ice::Object"
        };
    }
}
#pragma warning restore 1591
