namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.Runtime.InteropServices.ComVisible(false)]
    public class SendAutomationActionsRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<AutomationAction> Actions;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SendAutomationActionsRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SendAutomationActionsRequest(System.Collections.Generic.List<AutomationAction> Actions)
        {
            this.Actions = Actions;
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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(Actions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Actions.Count);
                for(int ix__ = 0; ix__ < Actions.Count; ++ix__)
                {
                    os__.writeObject(Actions[ix__]);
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
            Actions = new System.Collections.Generic.List<AutomationAction>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<AutomationAction> spxActions = new IceInternal.ListPatcher<AutomationAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", Actions, ix__);  is__.readObject(spxActions);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Actions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Actions.Count);
                for(int ix__ = 0; ix__ < Actions.Count; ++ix__)
                {
                    outS__.writeObject(Actions[ix__]);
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
            Actions = new System.Collections.Generic.List<AutomationAction>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<AutomationAction> spxActions = new IceInternal.ListPatcher<AutomationAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", Actions, ix__);  inS__.readObject(spxActions);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionsRequest",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SendAutomationActionRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SendAutomationActionRequest> _pp;

        public SendAutomationActionRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SendAutomationActionRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionRequest");
        }

        public static void write(Ice.OutputStream outS__, SendAutomationActionRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public SendAutomationActionRequest value
        {
            get
            {
                return (SendAutomationActionRequest)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class SendAutomationActionRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public AutomationAction Action;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SendAutomationActionRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SendAutomationActionRequest(AutomationAction Action)
        {
            this.Action = Action;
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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Action);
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
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Action);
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
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed new class Patcher__ : IceInternal.Patcher<SendAutomationActionRequest>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (SendAutomationActionRequest)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.Action = (AutomationAction)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private SendAutomationActionRequest _instance;
            private string _typeId;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionRequest",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetScheduledObjectHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetScheduledObject> _pp;

        public GetScheduledObjectHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetScheduledObject>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObject");
        }

        public static void write(Ice.OutputStream outS__, GetScheduledObject v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetScheduledObject value
        {
            get
            {
                return (GetScheduledObject)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetScheduledObject : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ObjectType;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<Criteria> Criterias;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetScheduledObject()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetScheduledObject(int ObjectType, System.Collections.Generic.List<Criteria> Criterias)
        {
            this.ObjectType = ObjectType;
            this.Criterias = Criterias;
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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(ObjectType);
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
            ObjectType = is__.readInt();
            int szx__ = is__.readAndCheckSeqSize(4);
            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> spxCriterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);  is__.readObject(spxCriterias);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(ObjectType);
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
            ObjectType = inS__.readInt();
            int szx__ = inS__.readAndCheckSeqSize(4);
            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> spxCriterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);  inS__.readObject(spxCriterias);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObject",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetScheduledObjectsRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetScheduledObjectsRequest> _pp;

        public GetScheduledObjectsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetScheduledObjectsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObjectsRequest");
        }

        public static void write(Ice.OutputStream outS__, GetScheduledObjectsRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetScheduledObjectsRequest value
        {
            get
            {
                return (GetScheduledObjectsRequest)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetScheduledObjectsRequest : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<GetScheduledObject> GetScheduledObjects;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetScheduledObjectsRequest()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetScheduledObjectsRequest(System.Collections.Generic.List<GetScheduledObject> GetScheduledObjects)
        {
            this.GetScheduledObjects = GetScheduledObjects;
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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(GetScheduledObjects == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(GetScheduledObjects.Count);
                for(int ix__ = 0; ix__ < GetScheduledObjects.Count; ++ix__)
                {
                    os__.writeObject(GetScheduledObjects[ix__]);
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
            GetScheduledObjects = new System.Collections.Generic.List<GetScheduledObject>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<GetScheduledObject> spxGetScheduledObjects = new IceInternal.ListPatcher<GetScheduledObject>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObject", GetScheduledObjects, ix__);  is__.readObject(spxGetScheduledObjects);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(GetScheduledObjects == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(GetScheduledObjects.Count);
                for(int ix__ = 0; ix__ < GetScheduledObjects.Count; ++ix__)
                {
                    outS__.writeObject(GetScheduledObjects[ix__]);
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
            GetScheduledObjects = new System.Collections.Generic.List<GetScheduledObject>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<GetScheduledObject> spxGetScheduledObjects = new IceInternal.ListPatcher<GetScheduledObject>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObject", GetScheduledObjects, ix__);  inS__.readObject(spxGetScheduledObjects);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObjectsRequest",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class InstanceHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Instance> _pp;

        public InstanceHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Instance>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance");
        }

        public static void write(Ice.OutputStream outS__, Instance v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Instance value
        {
            get
            {
                return (Instance)_pp.value;
            }
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class Instance : Ice.ObjectImpl
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string PatternId;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string OriginalDate;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string ScheduledDate;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int State;

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Instance()
        {
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Instance(string PatternId, string OriginalDate, string ScheduledDate, int State)
        {
            this.PatternId = PatternId;
            this.OriginalDate = OriginalDate;
            this.ScheduledDate = ScheduledDate;
            this.State = State;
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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(PatternId);
            os__.writeString(OriginalDate);
            os__.writeString(ScheduledDate);
            os__.writeInt(State);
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
            PatternId = is__.readString();
            OriginalDate = is__.readString();
            ScheduledDate = is__.readString();
            State = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(PatternId);
            outS__.writeString(OriginalDate);
            outS__.writeString(ScheduledDate);
            outS__.writeInt(State);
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
            PatternId = inS__.readString();
            OriginalDate = inS__.readString();
            ScheduledDate = inS__.readString();
            State = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ScheduledObjectHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ScheduledObject> _pp;

        public ScheduledObjectHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ScheduledObject>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObject");
        }

        public static void write(Ice.OutputStream outS__, ScheduledObject v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public ScheduledObject value
        {
            get
            {
                return (ScheduledObject)_pp.value;
            }
        }
    }

}
