namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetTimeProgramItemsResult : Ice.ObjectImpl
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<TimeProgramItem> Items;

        [GeneratedCode("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [GeneratedCode("slice2cs", "3.4.2")]
        public GetTimeProgramItemsResult()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public GetTimeProgramItemsResult(System.Collections.Generic.List<TimeProgramItem> Items, ResultContainer RequestResult)
        {
            this.Items = Items;
            this.RequestResult = RequestResult;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(Items == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Items.Count);
                for(int ix__ = 0; ix__ < Items.Count; ++ix__)
                {
                    os__.writeObject(Items[ix__]);
                }
            }
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<GetTimeProgramItemsResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (GetTimeProgramItemsResult)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetTimeProgramItemsResult _instance;
            private string _typeId;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int sz__ = is__.readAndCheckSeqSize(4);
            Items = new System.Collections.Generic.List<TimeProgramItem>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<TimeProgramItem> spxItems = new IceInternal.ListPatcher<TimeProgramItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", Items, ix__);
                is__.readObject(spxItems);
            }
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Items == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Items.Count);
                for(int ix__ = 0; ix__ < Items.Count; ++ix__)
                {
                    outS__.writeObject(Items[ix__]);
                }
            }
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__ = inS__.readAndCheckSeqSize(4);
            Items = new System.Collections.Generic.List<TimeProgramItem>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<TimeProgramItem> spxItems = new IceInternal.ListPatcher<TimeProgramItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", Items, ix__);
                inS__.readObject(spxItems);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsResult",
            "::Ice::Object"
        };
    }

    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetTimeProgramItemsHelper
    {
        public GetTimeProgramItemsHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetTimeProgramItems>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems");
        }

        public static void write(Ice.OutputStream outS__, GetTimeProgramItems v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetTimeProgramItems value
        {
            get
            {
                return (GetTimeProgramItems)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetTimeProgramItems> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetTimeProgramItems : Ice.ObjectImpl
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Criteria> Criterias;

        [GeneratedCode("slice2cs", "3.4.2")]
        public int Type;

        [GeneratedCode("slice2cs", "3.4.2")]
        public GetTimeProgramItems()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public GetTimeProgramItems(System.Collections.Generic.List<Criteria> Criterias, int Type)
        {
            this.Criterias = Criterias;
            this.Type = Type;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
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
            os__.writeInt(Type);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int sz__ = is__.readAndCheckSeqSize(4);
            Criterias = new System.Collections.Generic.List<Criteria>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> spxCriterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                is__.readObject(spxCriterias);
            }
            Type = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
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
            outS__.writeInt(Type);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__ = inS__.readAndCheckSeqSize(4);
            Criterias = new System.Collections.Generic.List<Criteria>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> spxCriterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                inS__.readObject(spxCriterias);
            }
            Type = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems",
            "::Ice::Object"
        };
    }

    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetTimeProgramItemsRequestHelper
    {
        public GetTimeProgramItemsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetTimeProgramItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsRequest");
        }

        public static void write(Ice.OutputStream outS__, GetTimeProgramItemsRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetTimeProgramItemsRequest value
        {
            get
            {
                return (GetTimeProgramItemsRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetTimeProgramItemsRequest> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetTimeProgramItemsRequest : Ice.ObjectImpl
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<GetTimeProgramItems> Items;

        [GeneratedCode("slice2cs", "3.4.2")]
        public GetTimeProgramItemsRequest()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public GetTimeProgramItemsRequest(System.Collections.Generic.List<GetTimeProgramItems> Items)
        {
            this.Items = Items;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(Items == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Items.Count);
                for(int ix__ = 0; ix__ < Items.Count; ++ix__)
                {
                    os__.writeObject(Items[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            int sz__ = is__.readAndCheckSeqSize(4);
            Items = new System.Collections.Generic.List<GetTimeProgramItems>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<GetTimeProgramItems> spxItems = new IceInternal.ListPatcher<GetTimeProgramItems>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems", Items, ix__);
                is__.readObject(spxItems);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Items == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Items.Count);
                for(int ix__ = 0; ix__ < Items.Count; ++ix__)
                {
                    outS__.writeObject(Items[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__ = inS__.readAndCheckSeqSize(4);
            Items = new System.Collections.Generic.List<GetTimeProgramItems>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<GetTimeProgramItems> spxItems = new IceInternal.ListPatcher<GetTimeProgramItems>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems", Items, ix__);
                inS__.readObject(spxItems);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsRequest",
            "::Ice::Object"
        };
    }

    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class TimeProgramOperationHelper
    {
        public TimeProgramOperationHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation");
        }

        public static void write(Ice.OutputStream outS__, TimeProgramOperation v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public TimeProgramOperation value
        {
            get
            {
                return (TimeProgramOperation)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<TimeProgramOperation> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class TimeProgramOperation : Ice.ObjectImpl
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public int Operation;

        [GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramItem Item;

        [GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramOperation()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramOperation(int Operation, TimeProgramItem Item)
        {
            this.Operation = Operation;
            this.Item = Item;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Operation);
            os__.writeObject(Item);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<TimeProgramOperation>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (TimeProgramOperation)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.Item = (TimeProgramItem)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private TimeProgramOperation _instance;
            private string _typeId;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Operation = is__.readInt();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Operation);
            outS__.writeObject(Item);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Operation = inS__.readInt();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation",
            "::Ice::Object"
        };
    }

    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class UpdateTimeProgramItemResultHelper
    {
        public UpdateTimeProgramItemResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<UpdateTimeProgramItemResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemResult");
        }

        public static void write(Ice.OutputStream outS__, UpdateTimeProgramItemResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public UpdateTimeProgramItemResult value
        {
            get
            {
                return (UpdateTimeProgramItemResult)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<UpdateTimeProgramItemResult> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class UpdateTimeProgramItemResult : Ice.ObjectImpl
    {
        [GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramOperation Operation;

        [GeneratedCode("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [GeneratedCode("slice2cs", "3.4.2")]
        public UpdateTimeProgramItemResult()
        {
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public UpdateTimeProgramItemResult(TimeProgramOperation Operation, ResultContainer RequestResult)
        {
            this.Operation = Operation;
            this.RequestResult = RequestResult;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Operation);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<UpdateTimeProgramItemResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
            {
                _instance = (UpdateTimeProgramItemResult)instance;
                _member = member;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    switch(_member)
                    {
                    case 0:
                        _instance.Operation = (TimeProgramOperation)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation";
                        break;
                    case 1:
                        _instance.RequestResult = (ResultContainer)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                        break;
                    }
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private UpdateTimeProgramItemResult _instance;
            private int _member;
            private string _typeId;
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Operation);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [GeneratedCode("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemResult",
            "::Ice::Object"
        };
    }

    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class UpdateTimeProgramItemRequestHelper
    {
        public UpdateTimeProgramItemRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<UpdateTimeProgramItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemRequest");
        }

        public static void write(Ice.OutputStream outS__, UpdateTimeProgramItemRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public UpdateTimeProgramItemRequest value
        {
            get
            {
                return (UpdateTimeProgramItemRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<UpdateTimeProgramItemRequest> _pp;
    }
}
