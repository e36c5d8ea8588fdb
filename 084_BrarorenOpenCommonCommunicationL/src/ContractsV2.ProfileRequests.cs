namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class
    SendProfileActionRequestHelper
    {
        public SendProfileActionRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SendProfileActionRequest>(
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendProfileActionRequest");
        }

        public static void
        write(Ice.OutputStream outS__, SendProfileActionRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void
        read()
        {
            _in.readObject(_pp);
        }

        public SendProfileActionRequest
        value
        {
            get
            {
                return (SendProfileActionRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SendProfileActionRequest> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public class SendProfileActionRequest : Ice.ObjectImpl
    {
        public SendProfileActionRequest()
        {
        }

        public SendProfileActionRequest(ProfileAction Action)
        {
            this.Action = Action;
        }

        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool
        ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[]
        ice_ids()
        {
            return ids__;
        }

        public override string[]
        ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string
        ice_id()
        {
            return ids__[0];
        }

        public override string
        ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string
        ice_staticId()
        {
            return ids__[0];
        }

        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Action);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Action);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendProfileActionRequest",
            "::Ice::Object"
        };

        public ProfileAction Action;
        public sealed class Patcher__ : IceInternal.Patcher<SendProfileActionRequest>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) :
                base(type)
            {
                _instance = (SendProfileActionRequest)instance;
            }

            public override void
            patch(Ice.Object v)
            {
                try
                {
                    _instance.Action = (ProfileAction)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
            private SendProfileActionRequest _instance;
            private string _typeId;
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class
    SendProfileActionsRequestHelper
    {
        public SendProfileActionsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SendProfileActionsRequest>(
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendProfileActionsRequest");
        }

        public static void
        write(Ice.OutputStream outS__, SendProfileActionsRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void
        read()
        {
            _in.readObject(_pp);
        }

        public SendProfileActionsRequest
        value
        {
            get
            {
                return (SendProfileActionsRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SendProfileActionsRequest> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public class SendProfileActionsRequest : Ice.ObjectImpl
    {
        public SendProfileActionsRequest()
        {
        }

        public SendProfileActionsRequest(System.Collections.Generic.List<ProfileAction> Actions)
        {
            this.Actions = Actions;
        }

        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool
        ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[]
        ice_ids()
        {
            return ids__;
        }

        public override string[]
        ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string
        ice_id()
        {
            return ids__[0];
        }

        public override string
        ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string
        ice_staticId()
        {
            return ids__[0];
        }

        public override void
        write__(IceInternal.BasicStream os__)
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
                for(int i__0 = 0; i__0 < Actions.Count; i__0++)
                {
                    os__.writeObject(Actions[i__0]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            {
                int szx__0 = is__.readAndCheckSeqSize(4);
                Actions = new System.Collections.Generic.List<ProfileAction>(szx__0);
                for(int i__0 = 0; i__0 < szx__0; i__0++)
                {
                    IceInternal.ListPatcher<ProfileAction> Actions_prx__0 =
                    new IceInternal.ListPatcher<ProfileAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", Actions, i__0);
                    is__.readObject(Actions_prx__0);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void
        write__(Ice.OutputStream outS__)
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
                for(int i__0 = 0; i__0 < Actions.Count; i__0++)
                {
                    outS__.writeObject(Actions[i__0]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            {
                int szx__0 = inS__.readAndCheckSeqSize(4);
                Actions = new System.Collections.Generic.List<ProfileAction>(szx__0);
                for(int i__0 = 0; i__0 < szx__0; i__0++)
                {
                    IceInternal.ListPatcher<ProfileAction> Actions_prx__0 =
                    new IceInternal.ListPatcher<ProfileAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", Actions, i__0);
                    inS__.readObject(Actions_prx__0);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendProfileActionsRequest",
            "::Ice::Object"
        };

        public System.Collections.Generic.List<ProfileAction> Actions;
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class
    CheckPasswordResultMethodHelper
    {
        public CheckPasswordResultMethodHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<CheckPasswordResultMethod>(
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CheckPasswordResultMethod");
        }

        public static void
        write(Ice.OutputStream outS__, CheckPasswordResultMethod v__)
        {
            outS__.writeObject(v__);
        }

        public void
        read()
        {
            _in.readObject(_pp);
        }

        public CheckPasswordResultMethod
        value
        {
            get
            {
                return (CheckPasswordResultMethod)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<CheckPasswordResultMethod> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public class CheckPasswordResultMethod : MethodResult
    {
        public CheckPasswordResultMethod()
        {
        }

        public CheckPasswordResultMethod(bool Result)
        {
            this.Result = Result;
        }

        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool
        ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[]
        ice_ids()
        {
            return ids__;
        }

        public override string[]
        ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string
        ice_id()
        {
            return ids__[0];
        }

        public override string
        ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string
        ice_staticId()
        {
            return ids__[0];
        }

        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeBool(Result);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Result = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeBool(Result);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Result = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CheckPasswordResultMethod",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult",
            "::Ice::Object"
        };

        public bool Result;
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class
    UpdateProfileItemRequestHelper
    {
        public UpdateProfileItemRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<UpdateProfileItemRequest>(
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateProfileItemRequest");
        }

        public static void
        write(Ice.OutputStream outS__, UpdateProfileItemRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void
        read()
        {
            _in.readObject(_pp);
        }

        public UpdateProfileItemRequest
        value
        {
            get
            {
                return (UpdateProfileItemRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<UpdateProfileItemRequest> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public class UpdateProfileItemRequest : Ice.ObjectImpl
    {
        public UpdateProfileItemRequest()
        {
        }

        public UpdateProfileItemRequest(ProfileItemOperation Operation)
        {
            this.Operation = Operation;
        }

        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool
        ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[]
        ice_ids()
        {
            return ids__;
        }

        public override string[]
        ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string
        ice_id()
        {
            return ids__[0];
        }

        public override string
        ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string
        ice_staticId()
        {
            return ids__[0];
        }

        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Operation);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Operation);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateProfileItemRequest",
            "::Ice::Object"
        };

        public ProfileItemOperation Operation;
        public sealed class Patcher__ : IceInternal.Patcher<UpdateProfileItemRequest>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) :
                base(type)
            {
                _instance = (UpdateProfileItemRequest)instance;
            }

            public override void
            patch(Ice.Object v)
            {
                try
                {
                    _instance.Operation = (ProfileItemOperation)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
            private UpdateProfileItemRequest _instance;
            private string _typeId;
        }
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class
    UpdateProfileItemsRequestHelper
    {
        public UpdateProfileItemsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<UpdateProfileItemsRequest>(
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateProfileItemsRequest");
        }

        public static void
        write(Ice.OutputStream outS__, UpdateProfileItemsRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void
        read()
        {
            _in.readObject(_pp);
        }

        public UpdateProfileItemsRequest
        value
        {
            get
            {
                return (UpdateProfileItemsRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<UpdateProfileItemsRequest> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public class UpdateProfileItemsRequest : Ice.ObjectImpl
    {
        public UpdateProfileItemsRequest()
        {
        }

        public UpdateProfileItemsRequest(System.Collections.Generic.List<ProfileItemOperation> Operations)
        {
            this.Operations = Operations;
        }

        public override bool
        ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool
        ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[]
        ice_ids()
        {
            return ids__;
        }

        public override string[]
        ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string
        ice_id()
        {
            return ids__[0];
        }

        public override string
        ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string
        ice_staticId()
        {
            return ids__[0];
        }

        public override void
        write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(Operations == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Operations.Count);
                for(int i__0 = 0; i__0 < Operations.Count; i__0++)
                {
                    os__.writeObject(Operations[i__0]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void
        read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            {
                int szx__0 = is__.readAndCheckSeqSize(4);
                Operations = new System.Collections.Generic.List<ProfileItemOperation>(szx__0);
                for(int i__0 = 0; i__0 < szx__0; i__0++)
                {
                    IceInternal.ListPatcher<ProfileItemOperation> Operations_prx__0 =
                    new IceInternal.ListPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", Operations, i__0);
                    is__.readObject(Operations_prx__0);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void
        write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(Operations == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Operations.Count);
                for(int i__0 = 0; i__0 < Operations.Count; i__0++)
                {
                    outS__.writeObject(Operations[i__0]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void
        read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            {
                int szx__0 = inS__.readAndCheckSeqSize(4);
                Operations = new System.Collections.Generic.List<ProfileItemOperation>(szx__0);
                for(int i__0 = 0; i__0 < szx__0; i__0++)
                {
                    IceInternal.ListPatcher<ProfileItemOperation> Operations_prx__0 =
                    new IceInternal.ListPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", Operations, i__0);
                    inS__.readObject(Operations_prx__0);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateProfileItemsRequest",
            "::Ice::Object"
        };

        public System.Collections.Generic.List<ProfileItemOperation> Operations;
    }
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class
    ProfileItemsChangedServerEventHelper
    {
        public ProfileItemsChangedServerEventHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ProfileItemsChangedServerEvent>(
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemsChangedServerEvent");
        }

        public static void
        write(Ice.OutputStream outS__, ProfileItemsChangedServerEvent v__)
        {
            outS__.writeObject(v__);
        }

        public void
        read()
        {
            _in.readObject(_pp);
        }

        public ProfileItemsChangedServerEvent
        value
        {
            get
            {
                return (ProfileItemsChangedServerEvent)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ProfileItemsChangedServerEvent> _pp;
    }
}
