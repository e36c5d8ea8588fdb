/*
 * Wraps a list of DeviceProperties objects as a response value, along with a helper for reading
 * and writing it as a parameter. Writing emits the type id, then a slice with the element count
 * and one object reference per element, then the Ice.ObjectImpl base part. Reading validates the
 * count and gives each index its own ListPatcher, so the list is fully filled only once the stream
 * has resolved every referenced object. The BasicStream and public-API paths encode identically.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Binds an input stream to a ParamPatcher expecting a DevicesPropertiesResponse. The caller
    /// calls read, then takes value once the object has been resolved.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicesPropertiesResponseHelper
    {
        public DevicesPropertiesResponseHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<DevicesPropertiesResponse>(DevicesPropertiesResponse.ice_staticId());
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DevicesPropertiesResponse> _pp;

        public static void write(Ice.OutputStream outS__, DevicesPropertiesResponse v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public DevicesPropertiesResponse value
        {
            get
            {
                // The cast fails if the decoded object is of another class.
                return (DevicesPropertiesResponse)_pp.value;
            }
        }
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class DevicesPropertiesResponse : global::Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<DeviceProperties> Properties;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicesPropertiesResponse()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicesPropertiesResponse(global::System.Collections.Generic.List<DeviceProperties> Properties)
        {
                // Keeps the caller's list reference as given, so later edits to that list change
                // what gets written.
                this.Properties = Properties;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

        #region Slice data members

        /// <summary>
        /// Ordinal order of own id then "::Ice::Object" is what the BinarySearch in ice_isA depends
        /// on.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResponse", "::Ice::Object" };

        #endregion

        #region Marshaling support

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list is sent as count 0. For example, Properties = null is written as 0 and
            // read back as an empty list with Count 0.
            if(Properties == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Properties.Count);
                for(int ix__ = 0; ix__ < Properties.Count; ++ix__)
                {
                    // Elements are written as object references, so subclasses such as
                    // PTZCameraProperties keep their extra slices.
                    os__.writeObject(Properties[ix__]);
                }
            }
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
            // Reads the count, checked against the remaining bytes with 4 as the least size of one
            // element, so a corrupt count fails before allocation.
            int sz__ = is__.readAndCheckSeqSize(4);
            Properties = new global::System.Collections.Generic.List<DeviceProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Each patcher targets slot ix__ of Properties, so elements keep their written
                // order even when they are resolved later.
                IceInternal.ListPatcher<DeviceProperties> _Properties_prx = new IceInternal.ListPatcher<DeviceProperties>(DeviceProperties.ice_staticId(), Properties, ix__);
                is__.readObject(_Properties_prx);
            }
            is__.endReadSlice();
            // true makes the base read consume the type id that the base write__ emitted.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Null handling matches the BasicStream overload, so both paths produce identical
            // bytes for the same value.
            if(Properties == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Properties.Count);
                for(int ix__ = 0; ix__ < Properties.Count; ++ix__)
                {
                    outS__.writeObject(Properties[ix__]);
                }
            }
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
            int sz__ = inS__.readAndCheckSeqSize(4);
            Properties = new global::System.Collections.Generic.List<DeviceProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Same per-index patching as the BasicStream read__, through the public stream
                // API.
                IceInternal.ListPatcher<DeviceProperties> _Properties_prx = new IceInternal.ListPatcher<DeviceProperties>(DeviceProperties.ice_staticId(), Properties, ix__);
                inS__.readObject(_Properties_prx);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion

    }
}
