namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class HistoryServantDisp_ : Ice.ObjectImpl, HistoryServant
    {
        protected HistoryServantDisp_()
        {
        }

        new public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryServant",
            "::Ice::Object"
        };

        public abstract GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request, Ice.Current current__);

        public abstract ResultContainer SetHistoryItems(SetHistoryItemsRequest request, Ice.Current current__);

        public abstract ResultContainer SetHistoryItem(SetHistoryItemRequest request, Ice.Current current__);

        public abstract GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request, Ice.Current current__);

        public abstract ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request, Ice.Current current__);

        public static new Ice.DispatchStatus GetHistoryItems___(HistoryServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();

            var __p_request = new IceInternal.ParamPatcher<GetHistoryItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsRequest");
            istr__.readObject(__p_request);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetHistoryItemsResult result = ((HistoryServantOperations_)obj__).GetHistoryItems((GetHistoryItemsRequest)__p_request.value,current__);
            ostr__.writeObject(result);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request)
        {
            return GetHistoryItems(request, Ice.ObjectImpl.defaultCurrent);
        }
        public static new Ice.DispatchStatus SetHistoryItems___(HistoryServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();

            var __p_request = new IceInternal.ParamPatcher<SetHistoryItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemsRequest");
            istr__.readObject(__p_request);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            ResultContainer result = ((HistoryServantOperations_)obj__).SetHistoryItems((SetHistoryItemsRequest)__p_request.value,current__);
            ostr__.writeObject(result);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        public ResultContainer SetHistoryItems(SetHistoryItemsRequest request)
        {
            return SetHistoryItems(request, Ice.ObjectImpl.defaultCurrent);
        }

        public static new Ice.DispatchStatus SetHistoryItem___(HistoryServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();

            var __p_request = new IceInternal.ParamPatcher<SetHistoryItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemRequest");
            istr__.readObject(__p_request);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            ResultContainer result = ((HistoryServantOperations_)obj__).SetHistoryItem((SetHistoryItemRequest)__p_request.value,current__);
            ostr__.writeObject(result);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        public ResultContainer SetHistoryItem(SetHistoryItemRequest request)
        {
            return SetHistoryItem(request, Ice.ObjectImpl.defaultCurrent);
        }

        public static new Ice.DispatchStatus GetHistoryItemData___(HistoryServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();

            var __p_request = new IceInternal.ParamPatcher<GetHistoryItemDataRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataRequest");
            istr__.readObject(__p_request);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetHistoryItemDataResult result = ((HistoryServantOperations_)obj__).GetHistoryItemData((GetHistoryItemDataRequest)__p_request.value,current__);
            ostr__.writeObject(result);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request)
        {
            return GetHistoryItemData(request, Ice.ObjectImpl.defaultCurrent);
        }

        public static new Ice.DispatchStatus SetHistoryItemData___(HistoryServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();

            var __p_request = new IceInternal.ParamPatcher<SetHistoryItemDataRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemDataRequest");
            istr__.readObject(__p_request);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            ResultContainer result = ((HistoryServantOperations_)obj__).SetHistoryItemData((SetHistoryItemDataRequest)__p_request.value,current__);
            ostr__.writeObject(result);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        public ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request)
        {
            return SetHistoryItemData(request, Ice.ObjectImpl.defaultCurrent);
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

        private static string[] all__ =
        {
            "GetHistoryItemData",
            "GetHistoryItems",
            "SetHistoryItem",
            "SetHistoryItemData",
            "SetHistoryItems",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    return GetHistoryItemData___(this, inS__, current__);
                }
                case 1:
                {
                    return GetHistoryItems___(this, inS__, current__);
                }
                case 2:
                {
                    return SetHistoryItem___(this, inS__, current__);
                }
                case 3:
                {
                    return SetHistoryItemData___(this, inS__, current__);
                }
                case 4:
                {
                    return SetHistoryItems___(this, inS__, current__);
                }
                case 5:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 6:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 7:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 8:
                {
                    return ice_ping___(this, inS__, current__);
                }
            }

            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        #region Marshalling support

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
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
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
