namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using _System = global::System;
    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class HouseConfigurationVersionsChangedServerEvent : ServerEvent
    {
        public HouseConfigurationVersions ConfigurationVersions;

        public HouseConfigurationVersionsChangedServerEvent()
        {
        }

        public HouseConfigurationVersionsChangedServerEvent(string EventKind, Dictionary<string, string> EventData, HouseConfigurationVersions ConfigurationVersions)
            : base(EventKind, EventData)
        {
            this.ConfigurationVersions = ConfigurationVersions;
        }

        public override bool ice_isA(string s)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ConfigurationVersions);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ConfigurationVersions);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        public sealed class Patcher__ : IceInternal.Patcher<HouseConfigurationVersionsChangedServerEvent>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance)
                : base(type)
            {
                _instance = (HouseConfigurationVersionsChangedServerEvent)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.ConfigurationVersions = (HouseConfigurationVersions)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private HouseConfigurationVersionsChangedServerEvent _instance;
            private string _typeId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsResultHelper
    {
        public HouseConfigurationVersionsResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<HouseConfigurationVersionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsResult");
        }

        public static void write(Ice.OutputStream outS__, HouseConfigurationVersionsResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public HouseConfigurationVersionsResult value
        {
            get
            {
                return (HouseConfigurationVersionsResult)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<HouseConfigurationVersionsResult> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class HouseConfigurationVersionsResult : Ice.ObjectImpl
    {
        public HouseConfigurationVersions ConfigurationVersions;
        public ResultContainer RequestResult;

        public HouseConfigurationVersionsResult()
        {
        }

        public HouseConfigurationVersionsResult(HouseConfigurationVersions ConfigurationVersions, ResultContainer RequestResult)
        {
            this.ConfigurationVersions = ConfigurationVersions;
            this.RequestResult = RequestResult;
        }

        public override bool ice_isA(string s)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return _System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ConfigurationVersions);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ConfigurationVersions);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsResult",
            "::Ice::Object"
        };

        public sealed class Patcher__ : IceInternal.Patcher<HouseConfigurationVersionsResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance, int member)
                : base(type)
            {
                _instance = (HouseConfigurationVersionsResult)instance;
                _member = member;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    switch(_member)
                    {
                        case 0:
                        {
                            _instance.ConfigurationVersions = (HouseConfigurationVersions)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions";
                            break;
                        }
                        case 1:
                        {
                            _instance.RequestResult = (ResultContainer)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                            break;
                        }
                    }
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private HouseConfigurationVersionsResult _instance;
            private int _member;
            private string _typeId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DataAccessServantHelper
    {
        public DataAccessServantHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<DataAccessServant>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DataAccessServant");
        }

        public static void write(Ice.OutputStream outS__, DataAccessServant v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public DataAccessServant value
        {
            get
            {
                return (DataAccessServant)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DataAccessServant> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetHouseConfigurationRequestPrxHelper : Ice.ObjectPrxHelperBase, GetHouseConfigurationRequestPrx
    {
        public static GetHouseConfigurationRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetHouseConfigurationRequestPrx d = b as GetHouseConfigurationRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetHouseConfigurationRequestPrxHelper h = new GetHouseConfigurationRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static GetHouseConfigurationRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetHouseConfigurationRequestPrx d = b as GetHouseConfigurationRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetHouseConfigurationRequestPrxHelper h = new GetHouseConfigurationRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static GetHouseConfigurationRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    GetHouseConfigurationRequestPrxHelper d = new GetHouseConfigurationRequestPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static GetHouseConfigurationRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    GetHouseConfigurationRequestPrxHelper d = new GetHouseConfigurationRequestPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static GetHouseConfigurationRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetHouseConfigurationRequestPrx d = b as GetHouseConfigurationRequestPrx;
            if(d == null)
            {
                GetHouseConfigurationRequestPrxHelper h = new GetHouseConfigurationRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static GetHouseConfigurationRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetHouseConfigurationRequestPrxHelper d = new GetHouseConfigurationRequestPrxHelper();
            d.copyFrom__(bb);
            return d;
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHouseConfigurationRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetHouseConfigurationRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetHouseConfigurationRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, GetHouseConfigurationRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetHouseConfigurationRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetHouseConfigurationRequestPrxHelper result = new GetHouseConfigurationRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, GetHouseConfigurationRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetHouseConfigurationRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetHouseConfigurationRequestPrxHelper result = new GetHouseConfigurationRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResponsePrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationResponsePrx
    {
        public static HouseConfigurationResponsePrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationResponsePrx d = b as HouseConfigurationResponsePrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationResponsePrxHelper h = new HouseConfigurationResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationResponsePrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationResponsePrx d = b as HouseConfigurationResponsePrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationResponsePrxHelper h = new HouseConfigurationResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationResponsePrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    HouseConfigurationResponsePrxHelper d = new HouseConfigurationResponsePrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationResponsePrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    HouseConfigurationResponsePrxHelper d = new HouseConfigurationResponsePrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationResponsePrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationResponsePrx d = b as HouseConfigurationResponsePrx;
            if(d == null)
            {
                HouseConfigurationResponsePrxHelper h = new HouseConfigurationResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationResponsePrxHelper d = new HouseConfigurationResponsePrxHelper();
            d.copyFrom__(bb);
            return d;
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResponse",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationResponseDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationResponseDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, HouseConfigurationResponsePrx v__)
        {
            os__.writeProxy(v__);
        }

        public static HouseConfigurationResponsePrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationResponsePrxHelper result = new HouseConfigurationResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, HouseConfigurationResponsePrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static HouseConfigurationResponsePrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationResponsePrxHelper result = new HouseConfigurationResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResultPrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationResultPrx
    {
        public static HouseConfigurationResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationResultPrx d = b as HouseConfigurationResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationResultPrxHelper h = new HouseConfigurationResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationResultPrx d = b as HouseConfigurationResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationResultPrxHelper h = new HouseConfigurationResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    HouseConfigurationResultPrxHelper d = new HouseConfigurationResultPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    HouseConfigurationResultPrxHelper d = new HouseConfigurationResultPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationResultPrx d = b as HouseConfigurationResultPrx;
            if(d == null)
            {
                HouseConfigurationResultPrxHelper h = new HouseConfigurationResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationResultPrxHelper d = new HouseConfigurationResultPrxHelper();
            d.copyFrom__(bb);
            return d;
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, HouseConfigurationResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static HouseConfigurationResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationResultPrxHelper result = new HouseConfigurationResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, HouseConfigurationResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static HouseConfigurationResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationResultPrxHelper result = new HouseConfigurationResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsPrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationVersionsPrx
    {
        public static HouseConfigurationVersionsPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsPrx d = b as HouseConfigurationVersionsPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationVersionsPrxHelper h = new HouseConfigurationVersionsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsPrx d = b as HouseConfigurationVersionsPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationVersionsPrxHelper h = new HouseConfigurationVersionsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    HouseConfigurationVersionsPrxHelper d = new HouseConfigurationVersionsPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    HouseConfigurationVersionsPrxHelper d = new HouseConfigurationVersionsPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsPrx d = b as HouseConfigurationVersionsPrx;
            if(d == null)
            {
                HouseConfigurationVersionsPrxHelper h = new HouseConfigurationVersionsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationVersionsPrxHelper d = new HouseConfigurationVersionsPrxHelper();
            d.copyFrom__(bb);
            return d;
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationVersionsDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationVersionsDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, HouseConfigurationVersionsPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static HouseConfigurationVersionsPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsPrxHelper result = new HouseConfigurationVersionsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, HouseConfigurationVersionsPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static HouseConfigurationVersionsPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsPrxHelper result = new HouseConfigurationVersionsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
