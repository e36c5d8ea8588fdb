/*
 * Extends DeviceProperties for a PTZ camera by adding a list of CameraPresetProperties, and
 * supplies a helper for using it as a parameter. The camera's own slice carries a preset count
 * followed by one object reference per preset, and then the DeviceProperties part follows. On
 * reading, the count is validated and each preset is placed at its index by a ListPatcher when the
 * stream resolves it. The ids__ table puts this class's own id at index 1, not 0, which is why the
 * id methods here read ids__[1].
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Binds an input stream to a patcher expecting a PTZCameraProperties. The caller calls read,
    /// then takes value after the object has been resolved.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class PTZCameraPropertiesHelper
    {
        public PTZCameraPropertiesHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<PTZCameraProperties>(PTZCameraProperties.ice_staticId());
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<PTZCameraProperties> _pp;

        public static void write(Ice.OutputStream outS__, PTZCameraProperties v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public PTZCameraProperties value
        {
            get
            {
                // The cast fails if the decoded object is not a PTZCameraProperties.
                return (PTZCameraProperties)_pp.value;
            }
        }
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class PTZCameraProperties : DeviceProperties
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<CameraPresetProperties> CameraPresets;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public PTZCameraProperties()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public PTZCameraProperties(string DeviceId, int DeviceType, global::System.Collections.Generic.Dictionary<string, string> Properties, global::System.Collections.Generic.Dictionary<string, string> Metadata, global::System.Collections.Generic.List<CameraPresetProperties> CameraPresets) :
            base(DeviceId, DeviceType, Properties, Metadata)
        {
                this.CameraPresets = CameraPresets;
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
            // Index 1 is this class's own id: in ordinal order "...DeviceProperties" sorts before
            // "...PTZCameraProperties" ('D' before 'P'), which puts the base id first. Any change
            // to ids__ has to keep these three methods pointing at the own id.
            return ids__[1];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[1];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[1];
        }

        #region Slice data members

        /// <summary>
        /// Base id, own id and "::Ice::Object", in ordinal order as the BinarySearch in ice_isA
        /// requires. Because of this order the own id is at index 1.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::PTZCameraProperties", "::Ice::Object" };

        #endregion

        #region Marshaling support

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null preset list is written as count 0 and comes back as an empty list, never
            // null.
            if(CameraPresets == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(CameraPresets.Count);
                for(int ix__ = 0; ix__ < CameraPresets.Count; ++ix__)
                {
                    // Each preset is written as an object reference, matching the per-element
                    // patchers on the read side.
                    os__.writeObject(CameraPresets[ix__]);
                }
            }
            os__.endWriteSlice();
            // The DeviceProperties slices follow this one, so the camera data comes first in the
            // stream.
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
            // Reads the preset count. The stream checks it against the remaining data, with 4 as
            // the least size of one element.
            int sz__ = is__.readAndCheckSeqSize(4);
            CameraPresets = new global::System.Collections.Generic.List<CameraPresetProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Each patcher fills slot ix__ of CameraPresets once that preset is decoded,
                // keeping the written order.
                IceInternal.ListPatcher<CameraPresetProperties> _CameraPresets_prx = new IceInternal.ListPatcher<CameraPresetProperties>(CameraPresetProperties.ice_staticId(), CameraPresets, ix__);
                is__.readObject(_CameraPresets_prx);
            }
            is__.endReadSlice();
            // Reads the DeviceProperties part, with true because that part begins with its own
            // type id.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Same null-as-zero rule as the BasicStream write__, so both paths produce the same
            // encoding.
            if(CameraPresets == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(CameraPresets.Count);
                for(int ix__ = 0; ix__ < CameraPresets.Count; ++ix__)
                {
                    outS__.writeObject(CameraPresets[ix__]);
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
            CameraPresets = new global::System.Collections.Generic.List<CameraPresetProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Same count check and per-index patching as the BasicStream read__, through the
                // public stream API.
                IceInternal.ListPatcher<CameraPresetProperties> _CameraPresets_prx = new IceInternal.ListPatcher<CameraPresetProperties>(CameraPresetProperties.ice_staticId(), CameraPresets, ix__);
                inS__.readObject(_CameraPresets_prx);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion

    }
}
