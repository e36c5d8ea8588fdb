/*
 * Defines a result that pairs a HouseConfigurationResponse with a ResultContainer, plus a helper
 * that reads or writes it as a parameter. Both members travel as Ice object references rather than
 * inline fields. On write, each goes out through writeObject. On read, each is handed to a
 * Patcher__ tagged with a member index, and the stream calls patch with the decoded object, which
 * stores it into HouseConfiguration (0) or RequestResult (1). The helper applies the same
 * mechanism to a whole HouseConfigurationResult: read() registers its ParamPatcher, and value
 * returns what that patcher received.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Runtime.InteropServices;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationResultHelper
    {
        /// <summary>
        /// Both fields are set once in the constructor; read() and value share _pp.
        /// </summary>
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseConfigurationResult> _pp;

        public HouseConfigurationResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the type id of the object it expects to receive.
            _pp = new global::IceInternal.ParamPatcher<HouseConfigurationResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResult");
        }

        public static void write(global::Ice.OutputStream outS__, HouseConfigurationResult v__)
        {
            // Writes the whole result as an object reference rather than as inline data.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Hands _pp to the stream, which fills it through the patcher; value is meaningful
            // only after this call.
            _in.readObject(_pp);
        }

        public HouseConfigurationResult value
        {
            get
            {
                // The cast throws InvalidCastException if the patcher holds an object of another
                // type; a null value casts to null.
                return (HouseConfigurationResult)_pp.value;
            }
        }
    }

    [ComVisible(false)]
    public class HouseConfigurationResult : global::Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationResponse HouseConfiguration;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationResult()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationResult(HouseConfigurationResponse HouseConfiguration, ResultContainer RequestResult)
        {
            this.HouseConfiguration = HouseConfiguration;
            this.RequestResult = RequestResult;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Both members go out as object references, not inline data. Their order here fixes
            // the member indices 0 and 1 that read__ and Patcher__ use.
            os__.writeObject(HouseConfiguration);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Indices 0 and 1 must match the write order above and the switch in Patcher__.patch.
            // This line does not assign the field itself; the assignment happens when patch is
            // called.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResponse",
                this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            // true because the base part begins with its own type id.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            // Same layout as the BasicStream writer; keep the two in step.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(HouseConfiguration);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Same member indices as the BasicStream reader above.
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResponse",
                this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Sorted ordinally for the BinarySearch in ice_isA, with this type's own id at index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResult",
            "::Ice::Object"
        };

        /// <summary>
        /// Routes one decoded object into one field of a HouseConfigurationResult, chosen by the
        /// member index fixed at construction.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<HouseConfigurationResult>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance, int member)
                : base(type)
            {
                // This cast throws if the Patcher__ is built with any other ObjectImpl.
                _instance = (HouseConfigurationResult)instance;
                _member = member;
            }

            public override void patch(global::Ice.Object v)
            {
                try
                {
                    // An index other than 0 or 1 matches no case, so the object is dropped and
                    // nothing is assigned.
                    switch (_member)
                    {
                    case 0:
                        // A null v casts without error and leaves the field null.
                        _instance.HouseConfiguration = (HouseConfigurationResponse)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResponse";
                        break;
                    case 1:
                        _instance.RequestResult = (ResultContainer)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                        break;
                    }
                }
                catch (InvalidCastException)
                {
                    // A failed cast is reported through throwUOE, with _typeId and the id of the
                    // object actually received.
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private HouseConfigurationResult _instance;
            private int _member;
            private string _typeId;
        }
    }
}
