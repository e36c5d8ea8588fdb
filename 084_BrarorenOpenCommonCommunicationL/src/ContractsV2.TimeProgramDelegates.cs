namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramItemDelM_ : Ice.ObjectDelM_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public TimeProgramItemDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class WeekHistoryDelM_ : Ice.ObjectDelM_, WeekHistoryDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public WeekHistoryDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class StepActionDelM_ : Ice.ObjectDelM_, StepActionDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public StepActionDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class StepDelM_ : Ice.ObjectDelM_, StepDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public StepDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramDelM_ : Ice.ObjectDelM_, TimeProgramDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public TimeProgramDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramWithDataDelM_ : Ice.ObjectDelM_, TimeProgramWithDataDel_, TimeProgramDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public TimeProgramWithDataDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramExceptionDelM_ : Ice.ObjectDelM_, ProgramExceptionDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public ProgramExceptionDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramExceptionWithDataDelM_ : Ice.ObjectDelM_, ProgramExceptionWithDataDel_, ProgramExceptionDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public ProgramExceptionWithDataDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramIdsByDayDelM_ : Ice.ObjectDelM_, ProgramIdsByDayDel_, Ice.ObjectDel_ {
        public ProgramIdsByDayDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class WeekModelDelM_ : Ice.ObjectDelM_, WeekModelDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public WeekModelDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramsByDayDelM_ : Ice.ObjectDelM_, ProgramsByDayDel_, Ice.ObjectDel_ {
        public ProgramsByDayDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class WeekModelWithDataDelM_ : Ice.ObjectDelM_, WeekModelWithDataDel_, WeekModelDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public WeekModelWithDataDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramIdsByStateDelM_ : Ice.ObjectDelM_, ProgramIdsByStateDel_, Ice.ObjectDel_ {
        public ProgramIdsByStateDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HouseStatusProgramsDelM_ : Ice.ObjectDelM_, HouseStatusProgramsDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public HouseStatusProgramsDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramsByStateDelM_ : Ice.ObjectDelM_, ProgramsByStateDel_, Ice.ObjectDel_ {
        public ProgramsByStateDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HouseStatusProgramsWithDataDelM_ : Ice.ObjectDelM_, HouseStatusProgramsWithDataDel_, HouseStatusProgramsDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public HouseStatusProgramsWithDataDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramCalendarDelM_ : Ice.ObjectDelM_, ProgramCalendarDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public ProgramCalendarDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CalendarDefinitionDelM_ : Ice.ObjectDelM_, CalendarDefinitionDel_, Ice.ObjectDel_ {
        public CalendarDefinitionDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetCalendarDefinitionResultDelM_ : Ice.ObjectDelM_, GetCalendarDefinitionResultDel_, Ice.ObjectDel_ {
        public GetCalendarDefinitionResultDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetTimeProgramItemsResultDelM_ : Ice.ObjectDelM_, GetTimeProgramItemsResultDel_, Ice.ObjectDel_ {
        public GetTimeProgramItemsResultDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsDelM_ : Ice.ObjectDelM_, GetTimeProgramItemsDel_, Ice.ObjectDel_ {
        public GetTimeProgramItemsDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetTimeProgramItemsRequestDelM_ : Ice.ObjectDelM_, GetTimeProgramItemsRequestDel_, Ice.ObjectDel_ {
        public GetTimeProgramItemsRequestDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramOperationDelM_ : Ice.ObjectDelM_, TimeProgramOperationDel_, Ice.ObjectDel_ {
        public TimeProgramOperationDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemResultDelM_ : Ice.ObjectDelM_, UpdateTimeProgramItemResultDel_, Ice.ObjectDel_ {
        public UpdateTimeProgramItemResultDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemRequestDelM_ : Ice.ObjectDelM_, UpdateTimeProgramItemRequestDel_, Ice.ObjectDel_ {
        public UpdateTimeProgramItemRequestDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UpdateTimeProgramItemsRequestDelM_ : Ice.ObjectDelM_, UpdateTimeProgramItemsRequestDel_, Ice.ObjectDel_ {
        public UpdateTimeProgramItemsRequestDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemsResultDelM_ : Ice.ObjectDelM_, UpdateTimeProgramItemsResultDel_, Ice.ObjectDel_ {
        public UpdateTimeProgramItemsResultDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramActionDelM_ : Ice.ObjectDelM_, TimeProgramActionDel_, Ice.ObjectDel_ {
        public TimeProgramActionDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendTimeProgramActionDelM_ : Ice.ObjectDelM_, SendTimeProgramActionDel_, Ice.ObjectDel_ {
        public SendTimeProgramActionDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SendTimeProgramActionsDelM_ : Ice.ObjectDelM_, SendTimeProgramActionsDel_, Ice.ObjectDel_ {
        public SendTimeProgramActionsDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramItemChangedServerEventDelM_ : Ice.ObjectDelM_, TimeProgramItemChangedServerEventDel_, ServerEventDel_, Ice.ObjectDel_ {
        public TimeProgramItemChangedServerEventDelM_() {
        }
    }
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramServantDelM_ : Ice.ObjectDelM_, TimeProgramServantDel_, Ice.ObjectDel_ {
        public GetCalendarDefinitionResult GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> context__) {
            IceInternal.Outgoing outAsync__ = handler__.getOutgoing("GetCalendarDefinition", Ice.OperationMode.Normal, context__);
            try {
                bool ok__ = outAsync__.invoke();
                try {
                    if(!ok__) {
                        try {
                            outAsync__.throwUserException();
                        } catch(Ice.UserException ex__) {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream inS__ = outAsync__.istr();
                    inS__.startReadEncaps();
                    GetCalendarDefinitionResult ret__;
                    IceInternal.ParamPatcher<GetCalendarDefinitionResult> iceP_ret__ = new IceInternal.ParamPatcher<GetCalendarDefinitionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetCalendarDefinitionResult");
                    inS__.readObject(iceP_ret__);
                    inS__.readPendingObjects();
                    inS__.endReadEncaps();
                    try {
                        ret__ = (GetCalendarDefinitionResult)iceP_ret__.value;
                    } catch(System.InvalidCastException) {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(iceP_ret__.type(), iceP_ret__.value.ice_id());
                    }
                    return ret__;
                } catch(Ice.LocalException ex__) {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            } finally {
                handler__.reclaimOutgoing(outAsync__);
            }
        }
        public GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__) {
            IceInternal.Outgoing outAsync__ = handler__.getOutgoing("GetTimeProgramItems", Ice.OperationMode.Normal, context__);
            try {
                try {
                    IceInternal.BasicStream os__ = outAsync__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                } catch(Ice.LocalException ex__) {
                    outAsync__.abort(ex__);
                }
                bool ok__ = outAsync__.invoke();
                try {
                    if(!ok__) {
                        try {
                            outAsync__.throwUserException();
                        } catch(Ice.UserException ex__) {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream inS__ = outAsync__.istr();
                    inS__.startReadEncaps();
                    GetTimeProgramItemsResult ret__;
                    IceInternal.ParamPatcher<GetTimeProgramItemsResult> iceP_ret__ = new IceInternal.ParamPatcher<GetTimeProgramItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsResult");
                    inS__.readObject(iceP_ret__);
                    inS__.readPendingObjects();
                    inS__.endReadEncaps();
                    try {
                        ret__ = (GetTimeProgramItemsResult)iceP_ret__.value;
                    } catch(System.InvalidCastException) {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(iceP_ret__.type(), iceP_ret__.value.ice_id());
                    }
                    return ret__;
                } catch(Ice.LocalException ex__) {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            } finally {
                handler__.reclaimOutgoing(outAsync__);
            }
        }
        public SendActionResult SendAction(SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> context__) {
            IceInternal.Outgoing outAsync__ = handler__.getOutgoing("SendAction", Ice.OperationMode.Normal, context__);
            try {
                try {
                    IceInternal.BasicStream os__ = outAsync__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                } catch(Ice.LocalException ex__) {
                    outAsync__.abort(ex__);
                }
                bool ok__ = outAsync__.invoke();
                try {
                    if(!ok__) {
                        try {
                            outAsync__.throwUserException();
                        } catch(Ice.UserException ex__) {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream inS__ = outAsync__.istr();
                    inS__.startReadEncaps();
                    SendActionResult ret__;
                    IceInternal.ParamPatcher<SendActionResult> iceP_ret__ = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
                    inS__.readObject(iceP_ret__);
                    inS__.readPendingObjects();
                    inS__.endReadEncaps();
                    try {
                        ret__ = (SendActionResult)iceP_ret__.value;
                    } catch(System.InvalidCastException) {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(iceP_ret__.type(), iceP_ret__.value.ice_id());
                    }
                    return ret__;
                } catch(Ice.LocalException ex__) {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            } finally {
                handler__.reclaimOutgoing(outAsync__);
            }
        }
        public SendActionsResult SendActions(SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> context__) {
            IceInternal.Outgoing outAsync__ = handler__.getOutgoing("SendActions", Ice.OperationMode.Normal, context__);
            try {
                try {
                    IceInternal.BasicStream os__ = outAsync__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                } catch(Ice.LocalException ex__) {
                    outAsync__.abort(ex__);
                }
                bool ok__ = outAsync__.invoke();
                try {
                    if(!ok__) {
                        try {
                            outAsync__.throwUserException();
                        } catch(Ice.UserException ex__) {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream inS__ = outAsync__.istr();
                    inS__.startReadEncaps();
                    SendActionsResult ret__;
                    IceInternal.ParamPatcher<SendActionsResult> iceP_ret__ = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
                    inS__.readObject(iceP_ret__);
                    inS__.readPendingObjects();
                    inS__.endReadEncaps();
                    try {
                        ret__ = (SendActionsResult)iceP_ret__.value;
                    } catch(System.InvalidCastException) {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(iceP_ret__.type(), iceP_ret__.value.ice_id());
                    }
                    return ret__;
                } catch(Ice.LocalException ex__) {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            } finally {
                handler__.reclaimOutgoing(outAsync__);
            }
        }
        public UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> context__) {
            IceInternal.Outgoing outAsync__ = handler__.getOutgoing("UpdateTimeProgramItem", Ice.OperationMode.Normal, context__);
            try {
                try {
                    IceInternal.BasicStream os__ = outAsync__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                } catch(Ice.LocalException ex__) {
                    outAsync__.abort(ex__);
                }
                bool ok__ = outAsync__.invoke();
                try {
                    if(!ok__) {
                        try {
                            outAsync__.throwUserException();
                        } catch(Ice.UserException ex__) {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream inS__ = outAsync__.istr();
                    inS__.startReadEncaps();
                    UpdateTimeProgramItemResult ret__;
                    IceInternal.ParamPatcher<UpdateTimeProgramItemResult> iceP_ret__ = new IceInternal.ParamPatcher<UpdateTimeProgramItemResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemResult");
                    inS__.readObject(iceP_ret__);
                    inS__.readPendingObjects();
                    inS__.endReadEncaps();
                    try {
                        ret__ = (UpdateTimeProgramItemResult)iceP_ret__.value;
                    } catch(System.InvalidCastException) {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(iceP_ret__.type(), iceP_ret__.value.ice_id());
                    }
                    return ret__;
                } catch(Ice.LocalException ex__) {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            } finally {
                handler__.reclaimOutgoing(outAsync__);
            }
        }
        public UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__) {
            IceInternal.Outgoing outAsync__ = handler__.getOutgoing("UpdateTimeProgramItems", Ice.OperationMode.Normal, context__);
            try {
                try {
                    IceInternal.BasicStream os__ = outAsync__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                } catch(Ice.LocalException ex__) {
                    outAsync__.abort(ex__);
                }
                bool ok__ = outAsync__.invoke();
                try {
                    if(!ok__) {
                        try {
                            outAsync__.throwUserException();
                        } catch(Ice.UserException ex__) {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream inS__ = outAsync__.istr();
                    inS__.startReadEncaps();
                    UpdateTimeProgramItemsResult ret__;
                    IceInternal.ParamPatcher<UpdateTimeProgramItemsResult> iceP_ret__ = new IceInternal.ParamPatcher<UpdateTimeProgramItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsResult");
                    inS__.readObject(iceP_ret__);
                    inS__.readPendingObjects();
                    inS__.endReadEncaps();
                    try {
                        ret__ = (UpdateTimeProgramItemsResult)iceP_ret__.value;
                    } catch(System.InvalidCastException) {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(iceP_ret__.type(), iceP_ret__.value.ice_id());
                    }
                    return ret__;
                } catch(Ice.LocalException ex__) {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            } finally {
                handler__.reclaimOutgoing(outAsync__);
            }
        }
        public TimeProgramServantDelM_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramItemDelD_ : Ice.ObjectDelD_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public TimeProgramItemDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class WeekHistoryDelD_ : Ice.ObjectDelD_, WeekHistoryDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public WeekHistoryDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class StepActionDelD_ : Ice.ObjectDelD_, StepActionDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public StepActionDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class StepDelD_ : Ice.ObjectDelD_, StepDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public StepDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramDelD_ : Ice.ObjectDelD_, TimeProgramDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public TimeProgramDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramWithDataDelD_ : Ice.ObjectDelD_, TimeProgramWithDataDel_, TimeProgramDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public TimeProgramWithDataDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramExceptionDelD_ : Ice.ObjectDelD_, ProgramExceptionDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public ProgramExceptionDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramExceptionWithDataDelD_ : Ice.ObjectDelD_, ProgramExceptionWithDataDel_, ProgramExceptionDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public ProgramExceptionWithDataDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramIdsByDayDelD_ : Ice.ObjectDelD_, ProgramIdsByDayDel_, Ice.ObjectDel_ {
        public ProgramIdsByDayDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class WeekModelDelD_ : Ice.ObjectDelD_, WeekModelDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public WeekModelDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramsByDayDelD_ : Ice.ObjectDelD_, ProgramsByDayDel_, Ice.ObjectDel_ {
        public ProgramsByDayDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class WeekModelWithDataDelD_ : Ice.ObjectDelD_, WeekModelWithDataDel_, WeekModelDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public WeekModelWithDataDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramIdsByStateDelD_ : Ice.ObjectDelD_, ProgramIdsByStateDel_, Ice.ObjectDel_ {
        public ProgramIdsByStateDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HouseStatusProgramsDelD_ : Ice.ObjectDelD_, HouseStatusProgramsDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public HouseStatusProgramsDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramsByStateDelD_ : Ice.ObjectDelD_, ProgramsByStateDel_, Ice.ObjectDel_ {
        public ProgramsByStateDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HouseStatusProgramsWithDataDelD_ : Ice.ObjectDelD_, HouseStatusProgramsWithDataDel_, HouseStatusProgramsDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public HouseStatusProgramsWithDataDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProgramCalendarDelD_ : Ice.ObjectDelD_, ProgramCalendarDel_, TimeProgramItemDel_, Ice.ObjectDel_ {
        public ProgramCalendarDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CalendarDefinitionDelD_ : Ice.ObjectDelD_, CalendarDefinitionDel_, Ice.ObjectDel_ {
        public CalendarDefinitionDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetCalendarDefinitionResultDelD_ : Ice.ObjectDelD_, GetCalendarDefinitionResultDel_, Ice.ObjectDel_ {
        public GetCalendarDefinitionResultDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsResultDelD_ : Ice.ObjectDelD_, GetTimeProgramItemsResultDel_, Ice.ObjectDel_ {
        public GetTimeProgramItemsResultDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsDelD_ : Ice.ObjectDelD_, GetTimeProgramItemsDel_, Ice.ObjectDel_ {
        public GetTimeProgramItemsDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsRequestDelD_ : Ice.ObjectDelD_, GetTimeProgramItemsRequestDel_, Ice.ObjectDel_ {
        public GetTimeProgramItemsRequestDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramOperationDelD_ : Ice.ObjectDelD_, TimeProgramOperationDel_, Ice.ObjectDel_ {
        public TimeProgramOperationDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemResultDelD_ : Ice.ObjectDelD_, UpdateTimeProgramItemResultDel_, Ice.ObjectDel_ {
        public UpdateTimeProgramItemResultDelD_() {
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemRequestDelD_ : Ice.ObjectDelD_, UpdateTimeProgramItemRequestDel_, Ice.ObjectDel_ {
        public UpdateTimeProgramItemRequestDelD_() {
        }
    }
}
