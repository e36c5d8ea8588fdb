/*
 * Adds a profiles version string to HouseConfigurationVersionsV2 and marshals it as the outermost
 * of three slices. A V3 write emits, in order: its own id and ProfilesVersion; the V2 id and
 * TimeProgramsVersion; the base id and eight strings; then the Ice::Object part. read__ consumes
 * these in the same order, passing true down the chain so each level reads its own type id. A
 * helper reads or writes a V3 instance as an object parameter.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Runtime.InteropServices;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV3Helper
    {
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseConfigurationVersionsV3> _pp;

        public HouseConfigurationVersionsV3Helper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the V3 type id it expects to receive.
            _pp = new global::IceInternal.ParamPatcher<HouseConfigurationVersionsV3>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV3");
        }

        public static void write(global::Ice.OutputStream outS__, HouseConfigurationVersionsV3 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Hands _pp to the stream; value is meaningful only after this call.
            _in.readObject(_pp);
        }

        public HouseConfigurationVersionsV3 value
        {
            get
            {
                // The cast throws if the patcher holds a V2, a base instance or any other type.
                return (HouseConfigurationVersionsV3)_pp.value;
            }
        }
    }

    [ComVisible(false)]
    public class HouseConfigurationVersionsV3 : HouseConfigurationVersionsV2
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string ProfilesVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationVersionsV3()
        {
        }

        /// <summary>
        /// Nine values go to the V2 constructor, which passes eight on to the base, before
        /// ProfilesVersion is set.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationVersionsV3(
            string HouseConfigurationVersion,
            string GroupsVersion,
            string DevicesVersion,
            string CamerasVersion,
            string SequencesVersion,
            string ServerSettingsVersion,
            string HouseStatusesVersion,
            string TariffsVersion,
            string TimeProgramsVersion,
            string ProfilesVersion) :
                base(HouseConfigurationVersion, GroupsVersion, DevicesVersion, CamerasVersion, SequencesVersion, ServerSettingsVersion, HouseStatusesVersion, TariffsVersion, TimeProgramsVersion)
        {
            this.ProfilesVersion = ProfilesVersion;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            // Returns true for four ids: the base, V2, V3 and '::Ice::Object'.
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
            // Index 2 is correct because the ordinal order is '...Versions', '...VersionsV2',
            // '...VersionsV3', '::Ice::Object', which puts this type's own id third.
            return ids__[2];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[2];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[2];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Only ProfilesVersion goes in this slice; base.write__ then adds the V2 slice, the
            // base slice and the Ice::Object part.
            os__.writeString(ProfilesVersion);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                // rid__ is false when the caller has already read the V3 type id.
                is__.readTypeId();
            }
            is__.startReadSlice();
            ProfilesVersion = is__.readString();
            is__.endReadSlice();
            // true because the V2 slice begins with the V2 type id.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            // Same layout as the BasicStream writer; change both together.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(ProfilesVersion);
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
            // Read first, matching the outermost slice written first.
            ProfilesVersion = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Hides the V2 array and must stay in ordinal order for BinarySearch; this type's own id
        /// is at index 2.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV2",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV3",
            "::Ice::Object"
        };
    }
}
