/*
 * Wraps a single DeviceProperties object as a response value, along with a helper for reading and
 * writing it as a parameter. The member is encoded as an object reference, so reading goes through
 * the nested Patcher__. The stream calls Patcher__ with the decoded object, and it casts the
 * object and stores it into Properties. Both stream flavours write the type id, one slice with
 * that reference, and then the Ice.ObjectImpl base part.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    /// <summary>
    /// Binds an input stream to a patcher that expects a DevicePropertiesResponse. The caller uses
    /// read and then value, once the stream has resolved the object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesResponseHelper
    {
        public DevicePropertiesResponseHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<DevicePropertiesResponse>(DevicePropertiesResponse.ice_staticId());
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DevicePropertiesResponse> _pp;

        public static void write(Ice.OutputStream outS__, DevicePropertiesResponse v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Queues the object read into _pp. The result reaches the patcher when the stream
            // resolves the object.
            _in.readObject(_pp);
        }

        public DevicePropertiesResponse value
        {
            get
            {
                // The cast fails if the patcher received an object of another class.
                return (DevicePropertiesResponse)_pp.value;
            }
        }
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class DevicePropertiesResponse : global::Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DeviceProperties Properties;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicePropertiesResponse()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicePropertiesResponse(DeviceProperties Properties)
        {
                // Stores the reference as given. Any DeviceProperties subclass, such as
                // PTZCameraProperties, can be held here.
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
        /// Own id at index 0 and "::Ice::Object" at index 1, kept in ordinal order for the
        /// BinarySearch in ice_isA.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesResponse", "::Ice::Object" };

        #endregion

        #region Marshaling support

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // The member is written as an object reference, so a derived DeviceProperties is
            // encoded with its own slices.
            os__.writeObject(Properties);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Receives the decoded object for Properties. It casts the object to DeviceProperties,
        /// stores it into the owning response, and turns a failed cast into an Ice error through
        /// throwUOE using the received object's ice_id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<DevicePropertiesResponse>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                // The owner is cast once here, so this patcher can only be used with a
                // DevicePropertiesResponse instance.
                _instance = (DevicePropertiesResponse)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.Properties = (DeviceProperties)v;
                    _typeId = DeviceProperties.ice_staticId();
                }
                catch(InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
            
            private DevicePropertiesResponse _instance;
            private String _typeId;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The patcher is bound to this instance, so Properties is assigned when the stream
            // resolves the reference, which may happen after read__ returns.
            DevicePropertiesResponse.Patcher__ Properties_prx = new DevicePropertiesResponse.Patcher__(DeviceProperties.ice_staticId(), this);
            is__.readObject(Properties_prx);
            is__.endReadSlice();
            // Reads the base part that write__ appended after this slice.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Same layout as the BasicStream overload: the type id, one slice holding the
            // Properties reference, then the base part.
            outS__.writeObject(Properties);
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
            // Uses the same Patcher__ as the BasicStream path, so both read paths fill Properties
            // in the same deferred way.
            DevicePropertiesResponse.Patcher__ Properties_prx = new DevicePropertiesResponse.Patcher__(DeviceProperties.ice_staticId(), this);
            inS__.readObject(Properties_prx);
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion

    }
}
