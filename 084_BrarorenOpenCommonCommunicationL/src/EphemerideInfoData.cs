#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EphemerideInfoDataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<EphemerideInfoData> _pp;

        public EphemerideInfoDataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<EphemerideInfoData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData");
        }

        public static void write(Ice.OutputStream outS__, EphemerideInfoData v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public EphemerideInfoData value
        {
            get
            {
                return (EphemerideInfoData)_pp.value;
            }
        }
    }


    [System.Runtime.InteropServices.ComVisible(false)]
    public class EphemerideInfoData : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Date;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string MidnightTime;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string NoonTime;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string SunriseTime;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string SunsetTime;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public EphemerideInfoData()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public EphemerideInfoData(string Date, string MidnightTime, string NoonTime, string SunriseTime, string SunsetTime)
        {
            this.Date = Date;
            this.MidnightTime = MidnightTime;
            this.NoonTime = NoonTime;
            this.SunriseTime = SunriseTime;
            this.SunsetTime = SunsetTime;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch((System.Array)EphemerideInfoData.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch((System.Array)EphemerideInfoData.ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return EphemerideInfoData.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return EphemerideInfoData.ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return EphemerideInfoData.ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return EphemerideInfoData.ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return EphemerideInfoData.ids__[0];
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Date);
            os__.writeString(MidnightTime);
            os__.writeString(NoonTime);
            os__.writeString(SunriseTime);
            os__.writeString(SunsetTime);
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
            Date = is__.readString();
            MidnightTime = is__.readString();
            NoonTime = is__.readString();
            SunriseTime = is__.readString();
            SunsetTime = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Date);
            outS__.writeString(MidnightTime);
            outS__.writeString(NoonTime);
            outS__.writeString(SunriseTime);
            outS__.writeString(SunsetTime);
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
            Date = inS__.readString();
            MidnightTime = inS__.readString();
            NoonTime = inS__.readString();
            SunriseTime = inS__.readString();
            SunsetTime = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData",
            "::Ice::Object"
        };
    }
}
#pragma warning restore 1591
