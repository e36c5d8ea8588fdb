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
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public class HistoryItemOperation : Ice.ObjectImpl
                    {
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public int Operation;

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public HistoryItem Item;

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public HistoryItemOperation()
                        {
                        }

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public HistoryItemOperation(int Operation, HistoryItem Item)
                        {
                            this.Operation = Operation;
                            this.Item = Item;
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
                        public sealed class Patcher__ : IceInternal.Patcher<HistoryItemOperation>
                        {
                            internal Patcher__(string type, Ice.ObjectImpl instance) :
                                base(type)
                            {
                                _instance = (HistoryItemOperation)instance;
                            }

                            public override void patch(Ice.Object v)
                            {
                                try
                                {
                                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem";
                                    _instance.Item = (HistoryItem)v;
                                }
                                catch(System.InvalidCastException)
                                {
                                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                                }
                            }
                            
                            private HistoryItemOperation _instance;
                            private string _typeId;
                        }

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemOperation",
                            "::Ice::Object"
                        };

                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(ice_staticId());
                            os__.startWriteSlice();
                            os__.writeInt(Operation);
                            os__.writeObject(Item);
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
                            Operation = is__.readInt();
                            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem", this));
                            is__.endReadSlice();
                            base.read__(is__, true);
                        }
                        
                        [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(ice_staticId());
                            outS__.startSlice();
                            outS__.writeInt(Operation);
                            outS__.writeObject(Item);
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
                            Operation = inS__.readInt();
                            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem", this));
                            inS__.endSlice();
                            base.read__(inS__, true);
                        }
                    }
                }
            }
        }
    }
}
