/*
 * Bundles one AutomationProperties object with a ResultContainer as an Ice class value. Both
 * fields are object references, so they are written with writeObject and read back through
 * Patcher__: readObject is handed a patcher that assigns the field when Ice calls patch with the
 * decoded instance, instead of returning the value. The BasicStream read path tags its patchers
 * with member codes 0 and 1 and the InputStream path with 2 and 3, and patch maps each pair to the
 * same field. Write order and read order must stay identical.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class AutomationPropertiesResult : Ice.ObjectImpl
    {
        public AutomationProperties AutomationPropertiesResponse;

        public ResultContainer RequestResult;

        public AutomationPropertiesResult()
        {
        }

        public AutomationPropertiesResult(AutomationProperties AutomationPropertiesResponse, ResultContainer RequestResult)
        {
            this.AutomationPropertiesResponse = AutomationPropertiesResponse;
            this.RequestResult = RequestResult;
        }

        /// <summary>
        /// Sorted ordinally for the binary search in ice_isA ("::Braroren..." before
        /// "::Ice::Object"); index 0 is the most-derived id returned by ice_id and ice_staticId.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[] { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesResult", "::Ice::Object" };

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

        public static string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(AutomationPropertiesResponse);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // When rid__ is true the type id is still in the stream and is consumed here; the base
            // always gets true so it reads its own type id.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Member code 0 routes the decoded object to AutomationPropertiesResponse and code 1
            // routes the next one to RequestResult; the fields are set inside patch, not by this
            // call.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(AutomationPropertiesResponse);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // This stream API uses codes 2 and 3, which patch handles exactly like 0 and 1.
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties", this, 2));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 3));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Receives a decoded object from Ice and stores it into the field of the owning result
        /// selected by the member code given at construction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<AutomationPropertiesResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
            {
                _instance = (AutomationPropertiesResult)instance;
                _member = member;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // Codes outside 0 to 3 match no case and leave the instance unchanged.
                    switch(_member)
                    {
                        case 0:
                        case 2:
                        {
                            _instance.AutomationPropertiesResponse = (AutomationProperties)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties";
                            break;
                        }
                        case 1:
                        case 3:
                        {
                            _instance.RequestResult = (ResultContainer)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                            break;
                        }
                    }
                }
                catch(global::System.InvalidCastException)
                {
                    // A decoded object of the wrong class makes the cast fail; throwUOE turns that
                    // into an Ice unexpected-object error carrying the received object's id from
                    // v.ice_id().
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private AutomationPropertiesResult _instance;
            /// <summary>
            /// Selects the target field: 0 or 2 for AutomationPropertiesResponse, 1 or 3 for
            /// RequestResult.
            /// </summary>
            private int _member;
            private string _typeId;
        }
    }
}
