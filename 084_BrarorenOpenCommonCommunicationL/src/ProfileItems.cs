namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetProfileItemHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetProfileItem> _pp;

        public GetProfileItemHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem");
        }

        public static void write(Ice.OutputStream outS__, GetProfileItem v__)
        {
            outS__.writeObject(v__);
        }
        public void read()
        {
            _in.readObject((Ice.ReadObjectCallback)_pp);
        }

        public GetProfileItem value
        {
            get
            {
                return (GetProfileItem)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetProfileItem : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Criteria> Criterias;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IncludeSortingOrder;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Type;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetProfileItem()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetProfileItem(List<Criteria> Criterias, bool IncludeSortingOrder, int Type)
        {
            this.Criterias = Criterias;
            this.IncludeSortingOrder = IncludeSortingOrder;
            this.Type = Type;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        new public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem",
            "::Ice::Object"
        };

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        #region Marshalling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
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
            os__.writeBool(IncludeSortingOrder);
            os__.writeInt(Type);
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
            int szCriterias = is__.readAndCheckSeqSize(4);
            Criterias = new List<Criteria>(szCriterias);
            {
                for(int ix__ = 0; ix__ < szCriterias; ++ix__)
                {
                    IceInternal.ListPatcher<Criteria> spCriterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                    is__.readObject(spCriterias);
                }
            }
            IncludeSortingOrder = is__.readBool();
            Type = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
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
            outS__.writeBool(IncludeSortingOrder);
            outS__.writeInt(Type);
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
            int szCriterias = inS__.readAndCheckSeqSize(4);
            Criterias = new List<Criteria>(szCriterias);
            {
                for(int ix__ = 0; ix__ < szCriterias; ++ix__)
                {
                    IceInternal.ListPatcher<Criteria> spCriterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                    inS__.readObject((Ice.ReadObjectCallback)spCriterias);
                }
            }
            IncludeSortingOrder = inS__.readBool();
            Type = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetProfileItemsRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetProfileItemsRequest> _pp;

        public GetProfileItemsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetProfileItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsRequest");
        }

        public static void write(Ice.OutputStream outS__, GetProfileItemsRequest v__)
        {
            outS__.writeObject(v__);
        }
        public void read()
        {
            _in.readObject((Ice.ReadObjectCallback)_pp);
        }

        public GetProfileItemsRequest value
        {
            get
            {
                return (GetProfileItemsRequest)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetProfileItemsRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<GetProfileItem> GetProfileItems;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetProfileItemsRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetProfileItemsRequest(List<GetProfileItem> GetProfileItems)
        {
            this.GetProfileItems = GetProfileItems;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        new public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsRequest",
            "::Ice::Object"
        };

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        #region Marshalling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(GetProfileItems == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(GetProfileItems.Count);
                for(int ix__ = 0; ix__ < GetProfileItems.Count; ++ix__)
                {
                    os__.writeObject(GetProfileItems[ix__]);
                }
            }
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
            int szGetProfileItems = is__.readAndCheckSeqSize(4);
            GetProfileItems = new List<GetProfileItem>(szGetProfileItems);
            {
                for(int ix__ = 0; ix__ < szGetProfileItems; ++ix__)
                {
                    IceInternal.ListPatcher<GetProfileItem> spGetProfileItems = new IceInternal.ListPatcher<GetProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem", GetProfileItems, ix__);
                    is__.readObject(spGetProfileItems);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(GetProfileItems == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(GetProfileItems.Count);
                for(int ix__ = 0; ix__ < GetProfileItems.Count; ++ix__)
                {
                    outS__.writeObject(GetProfileItems[ix__]);
                }
            }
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
            int szGetProfileItems = inS__.readAndCheckSeqSize(4);
            GetProfileItems = new List<GetProfileItem>(szGetProfileItems);
            {
                for(int ix__ = 0; ix__ < szGetProfileItems; ++ix__)
                {
                    IceInternal.ListPatcher<GetProfileItem> spGetProfileItems = new IceInternal.ListPatcher<GetProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItem", GetProfileItems, ix__);
                    inS__.readObject((Ice.ReadObjectCallback)spGetProfileItems);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileItemHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProfileItem> _pp;

        public ProfileItemHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem");
        }

        public static void write(Ice.OutputStream outS__, ProfileItem v__)
        {
            outS__.writeObject(v__);
        }
        public void read()
        {
            _in.readObject((Ice.ReadObjectCallback)_pp);
        }

        public ProfileItem value
        {
            get
            {
                return (ProfileItem)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ProfileItem : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Id;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProfileItem()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProfileItem(int Id)
        {
            this.Id = Id;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        new public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem",
            "::Ice::Object"
        };

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        #region Marshalling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Id);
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
            Id = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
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
            Id = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileItemOperationHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProfileItemOperation> _pp;

        public ProfileItemOperationHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation");
        }

        public static void write(Ice.OutputStream outS__, ProfileItemOperation v__)
        {
            outS__.writeObject(v__);
        }
        public void read()
        {
            _in.readObject((Ice.ReadObjectCallback)_pp);
        }

        public ProfileItemOperation value
        {
            get
            {
                return (ProfileItemOperation)_pp.value;
            }
        }
    }
}
