#pragma warning disable 1591


namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {

                    using System.Runtime.InteropServices;

                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class DeviceServantDelD_ : Ice.ObjectDelD_, DeviceServantDel_
                    {
                        public DevicesPropertiesResult GetAllDevicesProperties(System.Collections.Generic.Dictionary<string, string> context__)
                        {
                            Ice.Current current__ = new Ice.Current();
                            base.initCurrent__(ref current__, "GetAllDevicesProperties", Ice.OperationMode.Normal, context__);
                            DevicesPropertiesResult result__ = default(DevicesPropertiesResult);
                            IceInternal.Direct.RunDelegate _rdD = delegate(Ice.Object obj__)
                            {
                                DeviceServant obj = null;
                                try
                                {
                                    obj = (DeviceServant)obj__;
                                }
                                catch (System.InvalidCastException)
                                {
                                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                                }
                                result__ = obj.GetAllDevicesProperties(current__);
                                return Ice.DispatchStatus.DispatchOK;
                            }
    ;
                            IceInternal.Direct direct__ = null;
                            try
                            {
                                direct__ = new IceInternal.Direct(current__, _rdD);
                                try
                                {
                                    direct__.servant().collocDispatch__(direct__);
                                }
                                finally
                                {
                                    direct__.destroy();
                                }
                            }
                            catch (Ice.SystemException)
                            {
                                throw;
                            }
                            catch (System.Exception ex__)
                            {
                                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
                            }
                            return result__;
                        }

                        public DevicePropertiesResult GetDeviceProperties(GetDevicePropertiesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
                        {
                            Ice.Current current__ = new Ice.Current();
                            base.initCurrent__(ref current__, "GetDeviceProperties", Ice.OperationMode.Normal, context__);
                            DevicePropertiesResult result__ = default(DevicePropertiesResult);
                            IceInternal.Direct.RunDelegate _rdD = delegate(Ice.Object obj__)
                            {
                                DeviceServant obj = null;
                                try
                                {
                                    obj = (DeviceServant)obj__;
                                }
                                catch (System.InvalidCastException)
                                {
                                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                                }
                                result__ = obj.GetDeviceProperties(request, current__);
                                return Ice.DispatchStatus.DispatchOK;
                            }
    ;
                            IceInternal.Direct direct__ = null;
                            try
                            {
                                direct__ = new IceInternal.Direct(current__, _rdD);
                                try
                                {
                                    direct__.servant().collocDispatch__(direct__);
                                }
                                finally
                                {
                                    direct__.destroy();
                                }
                            }
                            catch (Ice.SystemException)
                            {
                                throw;
                            }
                            catch (System.Exception ex__)
                            {
                                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
                            }
                            return result__;
                        }

                        public DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
                        {
                            Ice.Current current__ = new Ice.Current();
                            base.initCurrent__(ref current__, "GetDevicesProperties", Ice.OperationMode.Normal, context__);
                            DevicesPropertiesResult result__ = default(DevicesPropertiesResult);
                            IceInternal.Direct.RunDelegate _rdD = delegate(Ice.Object obj__)
                            {
                                DeviceServant obj = null;
                                try
                                {
                                    obj = (DeviceServant)obj__;
                                }
                                catch (System.InvalidCastException)
                                {
                                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                                }
                                result__ = obj.GetDevicesProperties(request, current__);
                                return Ice.DispatchStatus.DispatchOK;
                            }
    ;
                            IceInternal.Direct direct__ = null;
                            try
                            {
                                direct__ = new IceInternal.Direct(current__, _rdD);
                                try
                                {
                                    direct__.servant().collocDispatch__(direct__);
                                }
                                finally
                                {
                                    direct__.destroy();
                                }
                            }
                            catch (Ice.SystemException)
                            {
                                throw;
                            }
                            catch (System.Exception ex__)
                            {
                                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
                            }
                            return result__;
                        }

                        public SecurityStatusResult GetSecurityStatus(System.Collections.Generic.Dictionary<string, string> context__)
                        {
                            Ice.Current current__ = new Ice.Current();
                            base.initCurrent__(ref current__, "GetSecurityStatus", Ice.OperationMode.Normal, context__);
                            SecurityStatusResult result__ = default(SecurityStatusResult);
                            IceInternal.Direct.RunDelegate _rdD = delegate(Ice.Object obj__)
                            {
                                DeviceServant obj = null;
                                try
                                {
                                    obj = (DeviceServant)obj__;
                                }
                                catch (System.InvalidCastException)
                                {
                                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                                }
                                result__ = obj.GetSecurityStatus(current__);
                                return Ice.DispatchStatus.DispatchOK;
                            }
    ;
                            IceInternal.Direct direct__ = null;
                            try
                            {
                                direct__ = new IceInternal.Direct(current__, _rdD);
                                try
                                {
                                    direct__.servant().collocDispatch__(direct__);
                                }
                                finally
                                {
                                    direct__.destroy();
                                }
                            }
                            catch (Ice.SystemException)
                            {
                                throw;
                            }
                            catch (System.Exception ex__)
                            {
                                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
                            }
                            return result__;
                        }

                        public SendActionResult SendAction(SendDeviceActionRequest action, System.Collections.Generic.Dictionary<string, string> context__)
                        {
                            Ice.Current current__ = new Ice.Current();
                            base.initCurrent__(ref current__, "SendAction", Ice.OperationMode.Normal, context__);
                            SendActionResult result__ = default(SendActionResult);
                            IceInternal.Direct.RunDelegate _rdD = delegate(Ice.Object obj__)
                            {
                                DeviceServant obj = null;
                                try
                                {
                                    obj = (DeviceServant)obj__;
                                }
                                catch (System.InvalidCastException)
                                {
                                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                                }
                                result__ = obj.SendAction(action, current__);
                                return Ice.DispatchStatus.DispatchOK;
                            }
    ;
                            IceInternal.Direct direct__ = null;
                            try
                            {
                                direct__ = new IceInternal.Direct(current__, _rdD);
                                try
                                {
                                    direct__.servant().collocDispatch__(direct__);
                                }
                                finally
                                {
                                    direct__.destroy();
                                }
                            }
                            catch (Ice.SystemException)
                            {
                                throw;
                            }
                            catch (System.Exception ex__)
                            {
                                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
                            }
                            return result__;
                        }

                        public SendActionsResult SendActions(SendDeviceActionsRequest actionList, System.Collections.Generic.Dictionary<string, string> context__)
                        {
                            Ice.Current current__ = new Ice.Current();
                            base.initCurrent__(ref current__, "SendActions", Ice.OperationMode.Normal, context__);
                            SendActionsResult result__ = default(SendActionsResult);
                            IceInternal.Direct.RunDelegate _rdD = delegate(Ice.Object obj__)
                            {
                                DeviceServant obj = null;
                                try
                                {
                                    obj = (DeviceServant)obj__;
                                }
                                catch (System.InvalidCastException)
                                {
                                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                                }
                                result__ = obj.SendActions(actionList, current__);
                                return Ice.DispatchStatus.DispatchOK;
                            }
    ;
                            IceInternal.Direct direct__ = null;
                            try
                            {
                                direct__ = new IceInternal.Direct(current__, _rdD);
                                try
                                {
                                    direct__.servant().collocDispatch__(direct__);
                                }
                                finally
                                {
                                    direct__.destroy();
                                }
                            }
                            catch (Ice.SystemException)
                            {
                                throw;
                            }
                            catch (System.Exception ex__)
                            {
                                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
                            }
                            return result__;
                        }
                    }

                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public abstract class DeviceServantDisp_ : Ice.ObjectImpl, DeviceServant
                    {
                        public DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesRequest request)
                        {
                            return GetDevicesProperties(request, Ice.ObjectImpl.defaultCurrent);
                        }

                        public abstract DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesRequest request, Ice.Current current__);

                        public DevicesPropertiesResult GetAllDevicesProperties()
                        {
                            return GetAllDevicesProperties(Ice.ObjectImpl.defaultCurrent);
                        }

                        public abstract DevicesPropertiesResult GetAllDevicesProperties(Ice.Current current__);

                        public DevicePropertiesResult GetDeviceProperties(GetDevicePropertiesRequest request)
                        {
                            return GetDeviceProperties(request, Ice.ObjectImpl.defaultCurrent);
                        }

                        public abstract DevicePropertiesResult GetDeviceProperties(GetDevicePropertiesRequest request, Ice.Current current__);

                        public SendActionsResult SendActions(SendDeviceActionsRequest actionList)
                        {
                            return SendActions(actionList, Ice.ObjectImpl.defaultCurrent);
                        }

                        public abstract SendActionsResult SendActions(SendDeviceActionsRequest actionList, Ice.Current current__);

                        public SendActionResult SendAction(SendDeviceActionRequest action)
                        {
                            return SendAction(action, Ice.ObjectImpl.defaultCurrent);
                        }

                        public abstract SendActionResult SendAction(SendDeviceActionRequest action, Ice.Current current__);

                        public SecurityStatusResult GetSecurityStatus()
                        {
                            return GetSecurityStatus(Ice.ObjectImpl.defaultCurrent);
                        }

                        public abstract SecurityStatusResult GetSecurityStatus(Ice.Current current__);

                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }

                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

                        public static readonly string[] ids__ = new string[]
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceServant",
                            "::Ice::Object"
                        };
                        private static string[] all__ = new string[]
                        {
                            "GetAllDevicesProperties",
                            "GetDeviceProperties",
                            "GetDevicesProperties",
                            "GetSecurityStatus",
                            "SendAction",
                            "SendActions",
                            "ice_id",
                            "ice_ids",
                            "ice_isA",
                            "ice_ping"
                        };

                        public static Ice.DispatchStatus GetDevicesProperties___(DeviceServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            checkMode__(Ice.OperationMode.Normal, current__.mode);
                            IceInternal.BasicStream is__ = inS__.istr();
                            is__.startReadEncaps();
                            IceInternal.ParamPatcher<GetDevicesPropertiesRequest> iceP_request = new IceInternal.ParamPatcher<GetDevicesPropertiesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDevicesPropertiesRequest");
                            is__.readObject(iceP_request);
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            IceInternal.BasicStream os__ = inS__.ostr();
                            DevicesPropertiesResult ret__ = obj__.GetDevicesProperties((GetDevicesPropertiesRequest)iceP_request.value, current__);
                            os__.writeObject(ret__);
                            os__.writePendingObjects();
                            return Ice.DispatchStatus.DispatchOK;
                        }

                        public static Ice.DispatchStatus GetAllDevicesProperties___(DeviceServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            checkMode__(Ice.OperationMode.Normal, current__.mode);
                            inS__.istr().skipEmptyEncaps();
                            IceInternal.BasicStream os__ = inS__.ostr();
                            DevicesPropertiesResult ret__ = obj__.GetAllDevicesProperties(current__);
                            os__.writeObject(ret__);
                            os__.writePendingObjects();
                            return Ice.DispatchStatus.DispatchOK;
                        }

                        public static Ice.DispatchStatus GetDeviceProperties___(DeviceServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            checkMode__(Ice.OperationMode.Normal, current__.mode);
                            IceInternal.BasicStream is__ = inS__.istr();
                            is__.startReadEncaps();
                            IceInternal.ParamPatcher<GetDevicePropertiesRequest> iceP_request = new IceInternal.ParamPatcher<GetDevicePropertiesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetDevicePropertiesRequest");
                            is__.readObject(iceP_request);
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            IceInternal.BasicStream os__ = inS__.ostr();
                            DevicePropertiesResult ret__ = obj__.GetDeviceProperties((GetDevicePropertiesRequest)iceP_request.value, current__);
                            os__.writeObject(ret__);
                            os__.writePendingObjects();
                            return Ice.DispatchStatus.DispatchOK;
                        }

                        public static Ice.DispatchStatus SendActions___(DeviceServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            checkMode__(Ice.OperationMode.Normal, current__.mode);
                            IceInternal.BasicStream is__ = inS__.istr();
                            is__.startReadEncaps();
                            IceInternal.ParamPatcher<SendDeviceActionsRequest> iceP_actionList = new IceInternal.ParamPatcher<SendDeviceActionsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionsRequest");
                            is__.readObject(iceP_actionList);
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            IceInternal.BasicStream os__ = inS__.ostr();
                            SendActionsResult ret__ = obj__.SendActions((SendDeviceActionsRequest)iceP_actionList.value, current__);
                            os__.writeObject(ret__);
                            os__.writePendingObjects();
                            return Ice.DispatchStatus.DispatchOK;
                        }

                        public static Ice.DispatchStatus SendAction___(DeviceServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            checkMode__(Ice.OperationMode.Normal, current__.mode);
                            IceInternal.BasicStream is__ = inS__.istr();
                            is__.startReadEncaps();
                            IceInternal.ParamPatcher<SendDeviceActionRequest> iceP_action = new IceInternal.ParamPatcher<SendDeviceActionRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionRequest");
                            is__.readObject(iceP_action);
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            IceInternal.BasicStream os__ = inS__.ostr();
                            SendActionResult ret__ = obj__.SendAction((SendDeviceActionRequest)iceP_action.value, current__);
                            os__.writeObject(ret__);
                            os__.writePendingObjects();
                            return Ice.DispatchStatus.DispatchOK;
                        }

                        public static Ice.DispatchStatus GetSecurityStatus___(DeviceServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            checkMode__(Ice.OperationMode.Normal, current__.mode);
                            inS__.istr().skipEmptyEncaps();
                            IceInternal.BasicStream os__ = inS__.ostr();
                            SecurityStatusResult ret__ = obj__.GetSecurityStatus(current__);
                            os__.writeObject(ret__);
                            os__.writePendingObjects();
                            return Ice.DispatchStatus.DispatchOK;
                        }

                        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
                        {
                            int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
                            if (pos < 0)
                            {
                                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                            }
                            int icePE_ = pos;
                            switch (icePE_)
                            {
                                case 0:
                                    {
                                        return GetAllDevicesProperties___(this, inS__, current__);
                                    }
                                case 1:
                                    {
                                        return GetDeviceProperties___(this, inS__, current__);
                                    }
                                case 2:
                                    {
                                        return GetDevicesProperties___(this, inS__, current__);
                                    }
                                case 3:
                                    {
                                        return GetSecurityStatus___(this, inS__, current__);
                                    }
                                case 4:
                                    {
                                        return SendAction___(this, inS__, current__);
                                    }
                                case 5:
                                    {
                                        return SendActions___(this, inS__, current__);
                                    }
                                case 6:
                                    {
                                        return ice_id___(this, inS__, current__);
                                    }
                                case 7:
                                    {
                                        return ice_ids___(this, inS__, current__);
                                    }
                                case 8:
                                    {
                                        return ice_isA___(this, inS__, current__);
                                    }
                                case 9:
                                    {
                                        return ice_ping___(this, inS__, current__);
                                    }
                            }
                            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                        }

                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(ice_staticId());
                            os__.startWriteSlice();
                            os__.endWriteSlice();
                            base.write__(os__);
                        }

                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if (rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            is__.endReadSlice();
                            base.read__(is__, true);
                        }

                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(ice_staticId());
                            outS__.startSlice();
                            outS__.endSlice();
                            base.write__(outS__);
                        }

                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if (rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            inS__.endSlice();
                            base.read__(inS__, true);
                        }
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class GetHistoryItemRequestHelper
                    {
                        public GetHistoryItemRequestHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            _pp = new IceInternal.ParamPatcher<GetHistoryItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest");
                        }

                        public static void write(Ice.OutputStream outS__, GetHistoryItemRequest v__)
                        {
                            outS__.writeObject(v__);
                        }

                        public void read()
                        {
                            _in.readObject(_pp);
                        }

                        public GetHistoryItemRequest value
                        {
                            get
                            {
                                return (GetHistoryItemRequest)_pp.value;
                            }
                        }

                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<GetHistoryItemRequest> _pp;
                    }

                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public class GetHistoryItemRequest : Ice.ObjectImpl
                    {
                        public GetHistoryItemRequest()
                        {
                        }

                        public GetHistoryItemRequest(System.Collections.Generic.List<Criteria> Criterias, int Type, bool IncludeData)
                        {
                            this.Criterias = Criterias;
                            this.Type = Type;
                            this.IncludeData = IncludeData;
                        }

                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }

                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

                        public static readonly string[] ids__ = new string[]
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest",
                            "::Ice::Object"
                        };

                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(ice_staticId());
                            os__.startWriteSlice();
                            if (Criterias == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                os__.writeSize(Criterias.Count);
                                for (int ix = 0; ix < Criterias.Count; ++ix)
                                {
                                    os__.writeObject(Criterias[ix]);
                                }
                            }
                            os__.writeInt(Type);
                            os__.writeBool(IncludeData);
                            os__.endWriteSlice();
                            base.write__(os__);
                        }

                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if (rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            int szx = is__.readAndCheckSeqSize(4);
                            Criterias = new System.Collections.Generic.List<Criteria>(szx);
                            for (int ix = 0; ix < szx; ++ix)
                            {
                                IceInternal.ListPatcher<Criteria> iceP_Criterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix);
                                is__.readObject(iceP_Criterias);
                            }
                            Type = is__.readInt();
                            IncludeData = is__.readBool();
                            is__.endReadSlice();
                            base.read__(is__, true);
                        }

                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(ice_staticId());
                            outS__.startSlice();
                            if (Criterias == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                outS__.writeSize(Criterias.Count);
                                for (int ix = 0; ix < Criterias.Count; ++ix)
                                {
                                    outS__.writeObject(Criterias[ix]);
                                }
                            }
                            outS__.writeInt(Type);
                            outS__.writeBool(IncludeData);
                            outS__.endSlice();
                            base.write__(outS__);
                        }

                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if (rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            int szx = inS__.readAndCheckSeqSize(4);
                            Criterias = new System.Collections.Generic.List<Criteria>(szx);
                            for (int ix = 0; ix < szx; ++ix)
                            {
                                IceInternal.ListPatcher<Criteria> iceP_Criterias = new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix);
                                inS__.readObject(iceP_Criterias);
                            }
                            Type = inS__.readInt();
                            IncludeData = inS__.readBool();
                            inS__.endSlice();
                            base.read__(inS__, true);
                        }

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public System.Collections.Generic.List<Criteria> Criterias;
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public int Type;
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public bool IncludeData;
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class GetHistoryItemsRequestHelper
                    {
                        public GetHistoryItemsRequestHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            _pp = new IceInternal.ParamPatcher<GetHistoryItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsRequest");
                        }

                        public static void write(Ice.OutputStream outS__, GetHistoryItemsRequest v__)
                        {
                            outS__.writeObject(v__);
                        }

                        public void read()
                        {
                            _in.readObject(_pp);
                        }

                        public GetHistoryItemsRequest value
                        {
                            get
                            {
                                return (GetHistoryItemsRequest)_pp.value;
                            }
                        }

                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<GetHistoryItemsRequest> _pp;
                    }

                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public class GetHistoryItemsRequest : Ice.ObjectImpl
                    {
                        public GetHistoryItemsRequest()
                        {
                        }

                        public GetHistoryItemsRequest(System.Collections.Generic.List<GetHistoryItemRequest> GetHistoryItems)
                        {
                            this.GetHistoryItems = GetHistoryItems;
                        }

                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }

                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

                        public static readonly string[] ids__ = new string[]
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsRequest",
                            "::Ice::Object"
                        };

                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(ice_staticId());
                            os__.startWriteSlice();
                            if (GetHistoryItems == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                os__.writeSize(GetHistoryItems.Count);
                                for (int ix = 0; ix < GetHistoryItems.Count; ++ix)
                                {
                                    os__.writeObject(GetHistoryItems[ix]);
                                }
                            }
                            os__.endWriteSlice();
                            base.write__(os__);
                        }

                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if (rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            int szx = is__.readAndCheckSeqSize(4);
                            GetHistoryItems = new System.Collections.Generic.List<GetHistoryItemRequest>(szx);
                            for (int ix = 0; ix < szx; ++ix)
                            {
                                IceInternal.ListPatcher<GetHistoryItemRequest> iceP_GetHistoryItems = new IceInternal.ListPatcher<GetHistoryItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest", GetHistoryItems, ix);
                                is__.readObject(iceP_GetHistoryItems);
                            }
                            is__.endReadSlice();
                            base.read__(is__, true);
                        }

                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(ice_staticId());
                            outS__.startSlice();
                            if (GetHistoryItems == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                outS__.writeSize(GetHistoryItems.Count);
                                for (int ix = 0; ix < GetHistoryItems.Count; ++ix)
                                {
                                    outS__.writeObject(GetHistoryItems[ix]);
                                }
                            }
                            outS__.endSlice();
                            base.write__(outS__);
                        }

                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if (rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            int szx = inS__.readAndCheckSeqSize(4);
                            GetHistoryItems = new System.Collections.Generic.List<GetHistoryItemRequest>(szx);
                            for (int ix = 0; ix < szx; ++ix)
                            {
                                IceInternal.ListPatcher<GetHistoryItemRequest> iceP_GetHistoryItems = new IceInternal.ListPatcher<GetHistoryItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest", GetHistoryItems, ix);
                                inS__.readObject(iceP_GetHistoryItems);
                            }
                            inS__.endSlice();
                            base.read__(inS__, true);
                        }

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public System.Collections.Generic.List<GetHistoryItemRequest> GetHistoryItems;
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class HistoryItemHelper
                    {
                        public HistoryItemHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            _pp = new IceInternal.ParamPatcher<HistoryItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem");
                        }

                        public static void write(Ice.OutputStream outS__, HistoryItem v__)
                        {
                            outS__.writeObject(v__);
                        }

                        public void read()
                        {
                            _in.readObject(_pp);
                        }

                        public HistoryItem value
                        {
                            get
                            {
                                return (HistoryItem)_pp.value;
                            }
                        }

                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<HistoryItem> _pp;
                    }
                }
            }
        }
    }
}
#pragma warning restore 1591
