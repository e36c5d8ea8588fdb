#pragma warning disable 1591

#region Includes

using Ice;


#endregion

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class DeleteResourcesRequest : global::Ice.ObjectImpl
    {
        public global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo> ResourcesInfo;

        public DeleteResourcesRequest()
        {
        }

        public DeleteResourcesRequest(global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo> ResourcesInfo)
        {
            this.ResourcesInfo = ResourcesInfo;
        }

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(ResourcesInfo == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(ResourcesInfo.Count);
                for(int ix__ = 0; ix__ < ResourcesInfo.Count; ++ix__)
                {
                    os__.writeObject(ResourcesInfo[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int sz__ = is__.readAndCheckSeqSize(4);
            ResourcesInfo = new global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo> spatch__ =
                    new global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", ResourcesInfo, ix__);
                is__.readObject(spatch__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(ResourcesInfo == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(ResourcesInfo.Count);
                for(int ix__ = 0; ix__ < ResourcesInfo.Count; ++ix__)
                {
                    outS__.writeObject(ResourcesInfo[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__ = inS__.readAndCheckSeqSize(4);
            ResourcesInfo = new global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo> spatch__ =
                    new global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", ResourcesInfo, ix__);
                inS__.readObject(spatch__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourcesRequest",
            "::Ice::Object"
        };

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeleteResourceRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DeleteResourceRequest> _pp;

        public DeleteResourceRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<DeleteResourceRequest>(
                DeleteResourceRequest.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, DeleteResourceRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public DeleteResourceRequest value
        {
            get
            {
                return (DeleteResourceRequest)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class DeleteResourceRequest : global::Ice.ObjectImpl
    {
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo ResourceInfo;

        public DeleteResourceRequest()
        {
        }

        public DeleteResourceRequest(Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo ResourceInfo)
        {
            this.ResourceInfo = ResourceInfo;
        }

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ResourceInfo);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ResourceInfo);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourceRequest",
            "::Ice::Object"
        };

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<DeleteResourceRequest>
        {
            private DeleteResourceRequest _instance;
            private string _typeId;

            internal Patcher__(string type, global::Ice.ObjectImpl instance)
                : base(type)
            {
                _instance = (DeleteResourceRequest)instance;
            }

            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.ResourceInfo = (Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceInfo)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo";
                }
                catch(global::System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AResourceMetadataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<AResourceMetadata> _pp;

        public AResourceMetadataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<AResourceMetadata>(
                AResourceMetadata.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, AResourceMetadata v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public AResourceMetadata value
        {
            get
            {
                return (AResourceMetadata)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class AResourceMetadata : global::Ice.ObjectImpl
    {
        public string Id;

        public AResourceMetadata()
        {
        }

        public AResourceMetadata(string Id)
        {
            this.Id = Id;
        }

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Id);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Id);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Id = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata",
            "::Ice::Object"
        };

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CustomResourceMetadataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<CustomResourceMetadata> _pp;

        public CustomResourceMetadataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<CustomResourceMetadata>(
                CustomResourceMetadata.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, CustomResourceMetadata v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public CustomResourceMetadata value
        {
            get
            {
                return (CustomResourceMetadata)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class CustomResourceMetadata : Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata
    {
        public string FriendlyName;

        public CustomResourceMetadata()
        {
        }

        public CustomResourceMetadata(string Id, string FriendlyName)
            :
            base(Id)
        {
            this.FriendlyName = FriendlyName;
        }

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }

        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(FriendlyName);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            FriendlyName = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(FriendlyName);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            FriendlyName = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CustomResourceMetadata",
            "::Ice::Object"
        };

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetResourcesMetadataRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SetResourcesMetadataRequest> _pp;

        public SetResourcesMetadataRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SetResourcesMetadataRequest>(
                SetResourcesMetadataRequest.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, SetResourcesMetadataRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public SetResourcesMetadataRequest value
        {
            get
            {
                return (SetResourcesMetadataRequest)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class SetResourcesMetadataRequest : global::Ice.ObjectImpl
    {
        public global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> ResourcesMetadata;

        public SetResourcesMetadataRequest()
        {
        }

        public SetResourcesMetadataRequest(global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> ResourcesMetadata)
        {
            this.ResourcesMetadata = ResourcesMetadata;
        }

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(ResourcesMetadata == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(ResourcesMetadata.Count);
                for(int ix__ = 0; ix__ < ResourcesMetadata.Count; ++ix__)
                {
                    os__.writeObject(ResourcesMetadata[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int sz__ = is__.readAndCheckSeqSize(4);
            ResourcesMetadata = new global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> spatch__ =
                    new global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata.ice_staticId(), ResourcesMetadata, ix__);
                is__.readObject(spatch__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(ResourcesMetadata == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(ResourcesMetadata.Count);
                for(int ix__ = 0; ix__ < ResourcesMetadata.Count; ++ix__)
                {
                    outS__.writeObject(ResourcesMetadata[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__ = inS__.readAndCheckSeqSize(4);
            ResourcesMetadata = new global::System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> spatch__ =
                    new global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata.ice_staticId(), ResourcesMetadata, ix__);
                inS__.readObject(spatch__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetResourcesMetadataRequest",
            "::Ice::Object"
        };

    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetResourceMetadataRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SetResourceMetadataRequest> _pp;

        public SetResourceMetadataRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SetResourceMetadataRequest>(
                SetResourceMetadataRequest.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, SetResourceMetadataRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public SetResourceMetadataRequest value
        {
            get
            {
                return (SetResourceMetadataRequest)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class SetResourceMetadataRequest : global::Ice.ObjectImpl
    {
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata ResourceMetadata;

        public SetResourceMetadataRequest()
        {
        }

        public SetResourceMetadataRequest(Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata ResourceMetadata)
        {
            this.ResourceMetadata = ResourceMetadata;
        }

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ResourceMetadata);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ResourceMetadata);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetResourceMetadataRequest",
            "::Ice::Object"
        };

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<SetResourceMetadataRequest>
        {
            private SetResourceMetadataRequest _instance;
            private string _typeId;

            internal Patcher__(string type, global::Ice.ObjectImpl instance)
                : base(type)
            {
                _instance = (SetResourceMetadataRequest)instance;
            }

            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.ResourceMetadata = (Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata";
                }
                catch(global::System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
        }
    }
}

#pragma warning restore 1591
