namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetHouseConfigurationRequestHelper
    {
        public static void write(Ice.OutputStream outS__, GetHouseConfigurationRequest v__)
        {
            outS__.writeObject(v__);
        }

        public GetHouseConfigurationRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher
                  <GetHouseConfigurationRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHouseConfigurationRequest");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetHouseConfigurationRequest value
        {
            get
            {
                return (GetHouseConfigurationRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetHouseConfigurationRequest> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetHouseConfigurationRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int ElementTypes;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public bool Compressed;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public GetHouseConfigurationRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public GetHouseConfigurationRequest(int ElementTypes, bool Compressed)
        {
            this.ElementTypes = ElementTypes;
            this.Compressed = Compressed;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHouseConfigurationRequest",
            "::Ice::Object"
        };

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

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(ElementTypes);
            os__.writeBool(Compressed);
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
            ElementTypes = is__.readInt();
            Compressed = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(ElementTypes);
            outS__.writeBool(Compressed);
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
            ElementTypes = inS__.readInt();
            Compressed = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResponseHelper
    {
        public static void write(Ice.OutputStream outS__, HouseConfigurationResponse v__)
        {
            outS__.writeObject(v__);
        }

        public HouseConfigurationResponseHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher
                  <HouseConfigurationResponse>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResponse");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public HouseConfigurationResponse value
        {
            get
            {
                return (HouseConfigurationResponse)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<HouseConfigurationResponse> _pp;
    }
}
