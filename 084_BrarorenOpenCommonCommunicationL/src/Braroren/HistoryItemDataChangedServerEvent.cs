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
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class HistoryItemDataChangedServerEventHelper
                    {
                        public static void write(Ice.OutputStream outS__, HistoryItemDataChangedServerEvent v__)
                        {
                            outS__.writeObject(v__);
                        }
                        
                        public HistoryItemDataChangedServerEventHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            _pp = new IceInternal.ParamPatcher<HistoryItemDataChangedServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemDataChangedServerEvent");
                        }
                        
                        public HistoryItemDataChangedServerEvent value
                        {
                            get
                            {
                                return (HistoryItemDataChangedServerEvent)_pp.value;
                            }
                        }
                        
                        public void read()
                        {
                             _in.readObject(_pp);
                        }
                        
                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<HistoryItemDataChangedServerEvent> _pp;
                    }
                    
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public class HistoryItemDataChangedServerEvent : ServerEvent
                    {
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public System.Collections.Generic.List<HistoryItemData> HistoryDataItems;

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public HistoryItemDataChangedServerEvent()
                        {
                        }

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public HistoryItemDataChangedServerEvent(string EventKind, System.Collections.Generic.Dictionary<string, string> EventData, System.Collections.Generic.List<HistoryItemData> HistoryDataItems) :
                            base(EventKind, EventData)
                        {
                            this.HistoryDataItems = HistoryDataItems;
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
                        public static readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemDataChangedServerEvent",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
                            "::Ice::Object"
                        };

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(ice_staticId());
                            os__.startWriteSlice();
                            if(HistoryDataItems == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                os__.writeSize(HistoryDataItems.Count);
                                for(int ix__ = 0; ix__ < HistoryDataItems.Count; ++ix__)
                                {
                                    os__.writeObject(HistoryDataItems[ix__]);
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
                            HistoryDataItems = new System.Collections.Generic.List<HistoryItemData>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                IceInternal.ListPatcher<HistoryItemData> iceP_HistoryDataItems = new IceInternal.ListPatcher<HistoryItemData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", HistoryDataItems, ix__);
                                is__.readObject(iceP_HistoryDataItems);
                            }
                            is__.endReadSlice();
                            base.read__(is__, true);
                        }
                        
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(ice_staticId());
                            outS__.startSlice();
                            if(HistoryDataItems == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                outS__.writeSize(HistoryDataItems.Count);
                                for(int ix__ = 0; ix__ < HistoryDataItems.Count; ++ix__)
                                {
                                    outS__.writeObject(HistoryDataItems[ix__]);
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
                            HistoryDataItems = new System.Collections.Generic.List<HistoryItemData>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                IceInternal.ListPatcher<HistoryItemData> iceP_HistoryDataItems = new IceInternal.ListPatcher<HistoryItemData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", HistoryDataItems, ix__);
                                inS__.readObject(iceP_HistoryDataItems);
                            }
                            inS__.endSlice();
                            base.read__(inS__, true);
                        }
                    }
                }
            }
        }
    }
}
