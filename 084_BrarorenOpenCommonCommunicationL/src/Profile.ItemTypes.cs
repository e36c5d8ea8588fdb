namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class ProfileItemsChangedServerEvent : ServerEvent
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public List<ProfileItemOperation> Operations;

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProfileItemsChangedServerEvent()
        {
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProfileItemsChangedServerEvent(string EventKind, Dictionary<string, string> EventData, List<ProfileItemOperation> Operations)
            : base(EventKind, EventData)
        {
            this.Operations = Operations;
        }
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
        public static string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ProfileItemsChangedServerEvent.ice_staticId());
            os__.startWriteSlice();
            if (Operations == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Operations.Count);
                for (int _i0 = 0; _i0 < Operations.Count; _i0++)
                {
                    os__.writeObject(Operations[_i0]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int szx = is__.readAndCheckSeqSize(4);
            Operations = new List<ProfileItemOperation>(szx);
            for (var insx = 0; insx < szx; ++insx)
            {
                IceInternal.ListPatcher<ProfileItemOperation> spxProfileItemOperation = new IceInternal.ListPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", Operations, insx);
                is__.readObject(spxProfileItemOperation);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ProfileItemsChangedServerEvent.ice_staticId());
            outS__.startSlice();
            if (Operations == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Operations.Count);
                for (int _i0 = 0; _i0 < Operations.Count; _i0++)
                {
                    outS__.writeObject(Operations[_i0]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int szx = inS__.readAndCheckSeqSize(4);
            Operations = new List<ProfileItemOperation>(szx);
            for (var insx = 0; insx < szx; ++insx)
            {
                IceInternal.ListPatcher<ProfileItemOperation> spxProfileItemOperation = new IceInternal.ListPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", Operations, insx);
                inS__.readObject(spxProfileItemOperation);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemsChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProfileServantHelper
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProfileServantHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProfileServant>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileServant");
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, ProfileServant v__)
        {
            outS__.writeObject(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public void read()
        {
            _in.readObject(_pp);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public ProfileServant value
        {
            get
            {
                return (ProfileServant)_pp.value;
            }
        }
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        private Ice.InputStream _in;
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        private IceInternal.ParamPatcher<ProfileServant> _pp;
    }
    [ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetProfileItemPrxHelper : Ice.ObjectPrxHelperBase, GetProfileItemPrx
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetProfileItemPrx r = b as GetProfileItemPrx;
            if (r == null && b.ice_isA(GetProfileItemPrxHelper.ice_staticId()))
            {
                GetProfileItemPrxHelper h = new GetProfileItemPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            GetProfileItemPrx r = b as GetProfileItemPrx;
            if (r == null && b.ice_isA(GetProfileItemPrxHelper.ice_staticId(), ctx))
            {
                GetProfileItemPrxHelper h = new GetProfileItemPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(GetProfileItemPrxHelper.ice_staticId()))
                {
                    GetProfileItemPrxHelper h = new GetProfileItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(GetProfileItemPrxHelper.ice_staticId(), ctx))
                {
                    GetProfileItemPrxHelper h = new GetProfileItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetProfileItemPrx r = b as GetProfileItemPrx;
            if (r == null)
            {
                GetProfileItemPrxHelper h = new GetProfileItemPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetProfileItemPrxHelper h = new GetProfileItemPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetProfileItemDelM_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetProfileItemDelD_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write__(IceInternal.BasicStream os__, GetProfileItemPrx v__)
        {
            os__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                GetProfileItemPrxHelper result = new GetProfileItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, GetProfileItemPrx v__)
        {
            outS__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                GetProfileItemPrxHelper result = new GetProfileItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem",
            "::Ice::Object"
        };
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetProfileItemListHelper
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(IceInternal.BasicStream os__, List<GetProfileItem> v__)
        {
            if (v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for (int i0 = 0; i0 < v__.Count; i0++)
                {
                    os__.writeObject(v__[i0]);
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static List<GetProfileItem> read(IceInternal.BasicStream is__)
        {
            List<GetProfileItem> v__;
            int szx = is__.readAndCheckSeqSize(4);
            v__ = new List<GetProfileItem>(szx);
            for (var insx = 0; insx < szx; ++insx)
            {
                IceInternal.ListPatcher<GetProfileItem> spxGetProfileItem = new IceInternal.ListPatcher<GetProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem", v__, insx);
                is__.readObject(spxGetProfileItem);
            }
            return v__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, List<GetProfileItem> v__)
        {
            if (v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for (int i0 = 0; i0 < v__.Count; i0++)
                {
                    outS__.writeObject(v__[i0]);
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static List<GetProfileItem> read(Ice.InputStream inS__)
        {
            List<GetProfileItem> v__;
            int szx = inS__.readAndCheckSeqSize(4);
            v__ = new List<GetProfileItem>(szx);
            for (var insx = 0; insx < szx; ++insx)
            {
                IceInternal.ListPatcher<GetProfileItem> spxGetProfileItem = new IceInternal.ListPatcher<GetProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem", v__, insx);
                inS__.readObject(spxGetProfileItem);
            }
            return v__;
        }
    }
    [ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetProfileItemsRequestPrxHelper : Ice.ObjectPrxHelperBase, GetProfileItemsRequestPrx
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetProfileItemsRequestPrx r = b as GetProfileItemsRequestPrx;
            if (r == null && b.ice_isA(GetProfileItemsRequestPrxHelper.ice_staticId()))
            {
                GetProfileItemsRequestPrxHelper h = new GetProfileItemsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            GetProfileItemsRequestPrx r = b as GetProfileItemsRequestPrx;
            if (r == null && b.ice_isA(GetProfileItemsRequestPrxHelper.ice_staticId(), ctx))
            {
                GetProfileItemsRequestPrxHelper h = new GetProfileItemsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(GetProfileItemsRequestPrxHelper.ice_staticId()))
                {
                    GetProfileItemsRequestPrxHelper h = new GetProfileItemsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(GetProfileItemsRequestPrxHelper.ice_staticId(), ctx))
                {
                    GetProfileItemsRequestPrxHelper h = new GetProfileItemsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetProfileItemsRequestPrx r = b as GetProfileItemsRequestPrx;
            if (r == null)
            {
                GetProfileItemsRequestPrxHelper h = new GetProfileItemsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetProfileItemsRequestPrxHelper h = new GetProfileItemsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetProfileItemsRequestDelM_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetProfileItemsRequestDelD_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write__(IceInternal.BasicStream os__, GetProfileItemsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                GetProfileItemsRequestPrxHelper result = new GetProfileItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, GetProfileItemsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static GetProfileItemsRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                GetProfileItemsRequestPrxHelper result = new GetProfileItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsRequest",
            "::Ice::Object"
        };
    }
    [ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProfileItemPrxHelper : Ice.ObjectPrxHelperBase, ProfileItemPrx
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            ProfileItemPrx r = b as ProfileItemPrx;
            if (r == null && b.ice_isA(ProfileItemPrxHelper.ice_staticId()))
            {
                ProfileItemPrxHelper h = new ProfileItemPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            ProfileItemPrx r = b as ProfileItemPrx;
            if (r == null && b.ice_isA(ProfileItemPrxHelper.ice_staticId(), ctx))
            {
                ProfileItemPrxHelper h = new ProfileItemPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ProfileItemPrxHelper.ice_staticId()))
                {
                    ProfileItemPrxHelper h = new ProfileItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ProfileItemPrxHelper.ice_staticId(), ctx))
                {
                    ProfileItemPrxHelper h = new ProfileItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            ProfileItemPrx r = b as ProfileItemPrx;
            if (r == null)
            {
                ProfileItemPrxHelper h = new ProfileItemPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ProfileItemPrxHelper h = new ProfileItemPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProfileItemDelM_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProfileItemDelD_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write__(IceInternal.BasicStream os__, ProfileItemPrx v__)
        {
            os__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                ProfileItemPrxHelper result = new ProfileItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, ProfileItemPrx v__)
        {
            outS__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                ProfileItemPrxHelper result = new ProfileItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem",
            "::Ice::Object"
        };
    }
    [ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProfileItemOperationPrxHelper : Ice.ObjectPrxHelperBase, ProfileItemOperationPrx
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            ProfileItemOperationPrx r = b as ProfileItemOperationPrx;
            if (r == null && b.ice_isA(ProfileItemOperationPrxHelper.ice_staticId()))
            {
                ProfileItemOperationPrxHelper h = new ProfileItemOperationPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            ProfileItemOperationPrx r = b as ProfileItemOperationPrx;
            if (r == null && b.ice_isA(ProfileItemOperationPrxHelper.ice_staticId(), ctx))
            {
                ProfileItemOperationPrxHelper h = new ProfileItemOperationPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ProfileItemOperationPrxHelper.ice_staticId()))
                {
                    ProfileItemOperationPrxHelper h = new ProfileItemOperationPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ProfileItemOperationPrxHelper.ice_staticId(), ctx))
                {
                    ProfileItemOperationPrxHelper h = new ProfileItemOperationPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            ProfileItemOperationPrx r = b as ProfileItemOperationPrx;
            if (r == null)
            {
                ProfileItemOperationPrxHelper h = new ProfileItemOperationPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ProfileItemOperationPrxHelper h = new ProfileItemOperationPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProfileItemOperationDelM_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProfileItemOperationDelD_();
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write__(IceInternal.BasicStream os__, ProfileItemOperationPrx v__)
        {
            os__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                ProfileItemOperationPrxHelper result = new ProfileItemOperationPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, ProfileItemOperationPrx v__)
        {
            outS__.writeProxy(v__);
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static ProfileItemOperationPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                ProfileItemOperationPrxHelper result = new ProfileItemOperationPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation",
            "::Ice::Object"
        };
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProfileItemListHelper
    {
        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(IceInternal.BasicStream os__, List<ProfileItem> v__)
        {
            if (v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for (int i0 = 0; i0 < v__.Count; i0++)
                {
                    os__.writeObject(v__[i0]);
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static List<ProfileItem> read(IceInternal.BasicStream is__)
        {
            List<ProfileItem> v__;
            int szx = is__.readAndCheckSeqSize(4);
            v__ = new List<ProfileItem>(szx);
            for (var insx = 0; insx < szx; ++insx)
            {
                IceInternal.ListPatcher<ProfileItem> spxProfileItem = new IceInternal.ListPatcher<ProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", v__, insx);
                is__.readObject(spxProfileItem);
            }
            return v__;
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static void write(Ice.OutputStream outS__, List<ProfileItem> v__)
        {
            if (v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for (int i0 = 0; i0 < v__.Count; i0++)
                {
                    outS__.writeObject(v__[i0]);
                }
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static List<ProfileItem> read(Ice.InputStream inS__)
        {
            List<ProfileItem> v__;
            int szx = inS__.readAndCheckSeqSize(4);
            v__ = new List<ProfileItem>(szx);
            for (var insx = 0; insx < szx; ++insx)
            {
                IceInternal.ListPatcher<ProfileItem> spxProfileItem = new IceInternal.ListPatcher<ProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", v__, insx);
                inS__.readObject(spxProfileItem);
            }
            return v__;
        }
    }
}
