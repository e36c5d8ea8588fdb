namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using System;
    using System.Diagnostics;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface TimeProgramServant : Ice.Object, TimeProgramServantOperations_, TimeProgramServantOperationsNC_
    {}

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public abstract class TimeProgramServantDisp_ : Ice.ObjectImpl, TimeProgramServant
    {
        #region Slice operations
        public abstract GetCalendarDefinitionResult GetCalendarDefinition(Ice.Current current__);

        public GetCalendarDefinitionResult GetCalendarDefinition()
        {
            return GetCalendarDefinition(Ice.ObjectImpl.defaultCurrent);
        }

        public abstract GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, Ice.Current current__);

        public GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request)
        {
            return this.GetTimeProgramItems(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, Ice.Current current__);

        public UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request)
        {
            return UpdateTimeProgramItem(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, Ice.Current current__);

        public UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request)
        {
            return UpdateTimeProgramItems(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract SendActionResult SendAction(SendTimeProgramAction request, Ice.Current current__);

        public SendActionResult SendAction(SendTimeProgramAction request)
        {
            return SendAction(request, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract SendActionsResult SendActions(SendTimeProgramActions request, Ice.Current current__);

        public SendActionsResult SendActions(SendTimeProgramActions request)
        {
            return SendActions(request, Ice.ObjectImpl.defaultCurrent);
        }
        #endregion
        
        #region Slice type-related members

        public static new readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramServant",
            "::Ice::Object"
        };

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
        #endregion
        
        #region Operation dispatch
        public static Ice.DispatchStatus GetCalendarDefinition___(TimeProgramServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetCalendarDefinitionResult ret__ = obj__.GetCalendarDefinition(current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus GetTimeProgramItems___(TimeProgramServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<GetTimeProgramItemsRequest> request__ = new IceInternal.ParamPatcher<GetTimeProgramItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsRequest");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            GetTimeProgramItemsResult ret__ = obj__.GetTimeProgramItems(request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus UpdateTimeProgramItem___(TimeProgramServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<UpdateTimeProgramItemRequest> request__ = new IceInternal.ParamPatcher<UpdateTimeProgramItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemRequest");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            UpdateTimeProgramItemResult ret__ = obj__.UpdateTimeProgramItem(request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus UpdateTimeProgramItems___(TimeProgramServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<UpdateTimeProgramItemsRequest> request__ = new IceInternal.ParamPatcher<UpdateTimeProgramItemsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsRequest");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            UpdateTimeProgramItemsResult ret__ = obj__.UpdateTimeProgramItems(request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SendAction___(TimeProgramServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<SendTimeProgramAction> request__ = new IceInternal.ParamPatcher<SendTimeProgramAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramAction");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            SendActionResult ret__ = obj__.SendAction(request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SendActions___(TimeProgramServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<SendTimeProgramActions> request__ = new IceInternal.ParamPatcher<SendTimeProgramActions>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramActions");
            istr__.readObject(request__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            SendActionsResult ret__ = obj__.SendActions(request__.value, current__);
            ostr__.writeObject(ret__);
            ostr__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        private static string[] all__ = {
            "GetCalendarDefinition",
            "GetTimeProgramItems",
            "SendAction",
            "SendActions",
            "UpdateTimeProgramItem",
            "UpdateTimeProgramItems",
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
                    return GetCalendarDefinition___(this, inS__, current__);
                }
                case 1:
                {
                    return GetTimeProgramItems___(this, inS__, current__);
                }
                case 2:
                {
                    return SendAction___(this, inS__, current__);
                }
                case 3:
                {
                    return SendActions___(this, inS__, current__);
                }
                case 4:
                {
                    return UpdateTimeProgramItem___(this, inS__, current__);
                }
                case 5:
                {
                    return UpdateTimeProgramItems___(this, inS__, current__);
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

            Debug.Assert(false);
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }
        #endregion
        
        #region Marshaling support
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
