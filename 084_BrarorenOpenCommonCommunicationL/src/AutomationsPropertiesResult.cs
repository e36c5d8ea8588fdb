/*
 * Carries a list of AutomationProperties objects together with one ResultContainer as an Ice class
 * value. The list is encoded as a size followed by one object reference per element, and
 * RequestResult as a single object reference, inside one slice before the base part. On decoding,
 * each list element gets its own ListPatcher bound to its index, and RequestResult gets a
 * Patcher__, so the values are stored when Ice calls patch rather than returned by readObject. A
 * null list is sent as size 0 and therefore arrives as an empty list, not null.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class AutomationsPropertiesResult : Ice.ObjectImpl
    {
        /// <summary>
        /// May be null when sending; after decoding it is always a new list, possibly empty.
        /// </summary>
        public System.Collections.Generic.List<AutomationProperties> AutomationPropertiesResponse;

        public ResultContainer RequestResult;

        public AutomationsPropertiesResult()
        {
        }

        public AutomationsPropertiesResult(System.Collections.Generic.List<AutomationProperties> AutomationPropertiesResponse, ResultContainer RequestResult)
        {
            this.AutomationPropertiesResponse = AutomationPropertiesResponse;
            this.RequestResult = RequestResult;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[] { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationsPropertiesResult", "::Ice::Object" };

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
            // A null list and an empty one both encode as size 0, so the receiver cannot tell them
            // apart.
            if(AutomationPropertiesResponse == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(AutomationPropertiesResponse.Count);
                for(int ix__ = 0; ix__ < AutomationPropertiesResponse.Count; ++ix__)
                {
                    // Each element is written as an object reference; the matching read installs
                    // one ListPatcher per position.
                    os__.writeObject(AutomationPropertiesResponse[ix__]);
                }
            }
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Reads the element count and checks it against the remaining bytes, counting at least
            // 4 bytes per element, so a corrupt count fails here instead of allocating a huge
            // list.
            int szx__ = is__.readAndCheckSeqSize(4);
            // The size only sets capacity; the elements themselves are stored by the ListPatchers
            // below.
            AutomationPropertiesResponse = new System.Collections.Generic.List<AutomationProperties>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // Bound to index ix__, so for a count of 3 the patchers for 0, 1 and 2 each place
                // their decoded object at their own position.
                IceInternal.ListPatcher<AutomationProperties> spxx__ = new IceInternal.ListPatcher<AutomationProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties", AutomationPropertiesResponse, ix__);
                is__.readObject(spxx__);
            }
            // RequestResult is the only object field filled by Patcher__, so no member code is
            // needed.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(AutomationPropertiesResponse == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(AutomationPropertiesResponse.Count);
                for(int ix__ = 0; ix__ < AutomationPropertiesResponse.Count; ++ix__)
                {
                    outS__.writeObject(AutomationPropertiesResponse[ix__]);
                }
            }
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
            // Same decoding as the BasicStream read above, kept in the same order as the
            // OutputStream write.
            int szx__ = inS__.readAndCheckSeqSize(4);
            AutomationPropertiesResponse = new System.Collections.Generic.List<AutomationProperties>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<AutomationProperties> spxx__ = new IceInternal.ListPatcher<AutomationProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties", AutomationPropertiesResponse, ix__);
                inS__.readObject(spxx__);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Stores a decoded ResultContainer into RequestResult of the owning result once Ice calls
        /// patch.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<AutomationsPropertiesResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (AutomationsPropertiesResult)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(global::System.InvalidCastException)
                {
                    // Raised when the decoded object is not a ResultContainer; the error carries
                    // the received object's id.
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private AutomationsPropertiesResult _instance;
            private string _typeId;
        }
    }
}
