namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetResourceInfoRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> Criterias;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ResourceType;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetResourceInfoRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetResourceInfoRequest(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> Criterias, int ResourceType)
        {
            this.Criterias = Criterias;
            this.ResourceType = ResourceType;
        }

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
        public static string ice_staticId()
        {
            return ids__[0];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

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
            os__.writeInt(ResourceType);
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
            int szx__ = is__.readAndCheckSeqSize(4);
            Criterias = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> v__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                is__.readObject(v__);
            }
            ResourceType = is__.readInt();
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
            outS__.writeInt(ResourceType);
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
            int szx__ = inS__.readAndCheckSeqSize(4);
            Criterias = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria> v__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                inS__.readObject(v__);
            }
            ResourceType = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceInfoListRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest> _pp;

        public ResourceInfoListRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListRequest");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest value
        {
            get
            {
                return _pp.value;
            }
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListRequest v__)
        {
            outS__.writeObject(v__);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ResourceInfoListRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> GetResourceInfoRequests;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceInfoListRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceInfoListRequest(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> GetResourceInfoRequests)
        {
            this.GetResourceInfoRequests = GetResourceInfoRequests;
        }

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
        public static string ice_staticId()
        {
            return ids__[0];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListRequest",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(GetResourceInfoRequests == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(GetResourceInfoRequests.Count);
                for(int ix__ = 0; ix__ < GetResourceInfoRequests.Count; ++ix__)
                {
                    os__.writeObject(GetResourceInfoRequests[ix__]);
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
            int szx__ = is__.readAndCheckSeqSize(4);
            GetResourceInfoRequests = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> v__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest", GetResourceInfoRequests, ix__);
                is__.readObject(v__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(GetResourceInfoRequests == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(GetResourceInfoRequests.Count);
                for(int ix__ = 0; ix__ < GetResourceInfoRequests.Count; ++ix__)
                {
                    outS__.writeObject(GetResourceInfoRequests[ix__]);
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
            int szx__ = inS__.readAndCheckSeqSize(4);
            GetResourceInfoRequests = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest> v__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest", GetResourceInfoRequests, ix__);
                inS__.readObject(v__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceCapabilitiesHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> _pp;

        public ResourceCapabilitiesHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities value
        {
            get
            {
                return _pp.value;
            }
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities v__)
        {
            outS__.writeObject(v__);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ResourceCapabilities : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int FreeSpace;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int UsedSpace;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Capacity;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int NumberOfResources;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int MaxNumberOfResources;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool MultipleGetAllowed;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool CompressionAllowed;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int AccessRights;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Type;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceCapabilities()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceCapabilities(int FreeSpace, int UsedSpace, int Capacity, int NumberOfResources, int MaxNumberOfResources, bool MultipleGetAllowed, bool CompressionAllowed, int AccessRights, int Type)
        {
            this.FreeSpace = FreeSpace;
            this.UsedSpace = UsedSpace;
            this.Capacity = Capacity;
            this.NumberOfResources = NumberOfResources;
            this.MaxNumberOfResources = MaxNumberOfResources;
            this.MultipleGetAllowed = MultipleGetAllowed;
            this.CompressionAllowed = CompressionAllowed;
            this.AccessRights = AccessRights;
            this.Type = Type;
        }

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
        public static string ice_staticId()
        {
            return ids__[0];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(FreeSpace);
            os__.writeInt(UsedSpace);
            os__.writeInt(Capacity);
            os__.writeInt(NumberOfResources);
            os__.writeInt(MaxNumberOfResources);
            os__.writeBool(MultipleGetAllowed);
            os__.writeBool(CompressionAllowed);
            os__.writeInt(AccessRights);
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
            FreeSpace = is__.readInt();
            UsedSpace = is__.readInt();
            Capacity = is__.readInt();
            NumberOfResources = is__.readInt();
            MaxNumberOfResources = is__.readInt();
            MultipleGetAllowed = is__.readBool();
            CompressionAllowed = is__.readBool();
            AccessRights = is__.readInt();
            Type = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(FreeSpace);
            outS__.writeInt(UsedSpace);
            outS__.writeInt(Capacity);
            outS__.writeInt(NumberOfResources);
            outS__.writeInt(MaxNumberOfResources);
            outS__.writeBool(MultipleGetAllowed);
            outS__.writeBool(CompressionAllowed);
            outS__.writeInt(AccessRights);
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
            FreeSpace = inS__.readInt();
            UsedSpace = inS__.readInt();
            Capacity = inS__.readInt();
            NumberOfResources = inS__.readInt();
            MaxNumberOfResources = inS__.readInt();
            MultipleGetAllowed = inS__.readBool();
            CompressionAllowed = inS__.readBool();
            AccessRights = inS__.readInt();
            Type = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerCapabilitiesHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities> _pp;

        public ServerCapabilitiesHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilities");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities value
        {
            get
            {
                return _pp.value;
            }
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities v__)
        {
            outS__.writeObject(v__);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ServerCapabilities : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> Capabilities;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerCapabilities()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerCapabilities(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> Capabilities)
        {
            this.Capabilities = Capabilities;
        }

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
        public static string ice_staticId()
        {
            return ids__[0];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilities",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(Capabilities == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Capabilities.Count);
                for(int ix__ = 0; ix__ < Capabilities.Count; ++ix__)
                {
                    os__.writeObject(Capabilities[ix__]);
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
            int szx__ = is__.readAndCheckSeqSize(4);
            Capabilities = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> v__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities", Capabilities, ix__);
                is__.readObject(v__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Capabilities == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Capabilities.Count);
                for(int ix__ = 0; ix__ < Capabilities.Count; ++ix__)
                {
                    outS__.writeObject(Capabilities[ix__]);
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
            int szx__ = inS__.readAndCheckSeqSize(4);
            Capabilities = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities> v__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceCapabilities>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceCapabilities", Capabilities, ix__);
                inS__.readObject(v__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerCapabilitiesResultHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult> _pp;

        public ServerCapabilitiesResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilitiesResult");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult value
        {
            get
            {
                return _pp.value;
            }
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult v__)
        {
            outS__.writeObject(v__);
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ServerCapabilitiesResult : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities Capabilities;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer ResultRequest;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerCapabilitiesResult()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerCapabilitiesResult(Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities Capabilities, Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer ResultRequest)
        {
            this.Capabilities = Capabilities;
            this.ResultRequest = ResultRequest;
        }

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
        public static string ice_staticId()
        {
            return ids__[0];
        }

        #region Slice data members

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilitiesResult",
            "::Ice::Object"
        };

        #endregion

        #region Marshaling support

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Capabilities);
            os__.writeObject(ResultRequest);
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
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilities", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Capabilities);
            outS__.writeObject(ResultRequest);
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
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilities", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilitiesResult>
        {
            internal Patcher__(string type, ServerCapabilitiesResult instance, int member) : base(type)
            {
                _instance = instance;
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
                            _instance.Capabilities = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerCapabilities)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilities";
                            break;
                        }
                        case 1:
                        {
                            _instance.ResultRequest = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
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

            private ServerCapabilitiesResult _instance;
            private int _member;
            private string _typeId;
        }

        #endregion
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeleteResourcesRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest> _pp;

        public DeleteResourcesRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourcesRequest");
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest value
        {
            get
            {
                return _pp.value;
            }
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.DeleteResourcesRequest v__)
        {
            outS__.writeObject(v__);
        }
    }

}
