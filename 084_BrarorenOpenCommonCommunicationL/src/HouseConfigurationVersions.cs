/*
 * Carries eight version strings for the parts of a house configuration and marshals them for Ice.
 * A helper reads or writes an instance as an object parameter. The writers put a type id and one
 * slice holding the eight strings in a fixed order, then the Ice::Object part, and the readers
 * take them back in that order. V2 and V3 extend this class by writing their own slices before
 * calling this writer, so this slice layout is the tail that every derived instance relies on.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Runtime.InteropServices;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsHelper
    {
        /// <summary>
        /// Both fields are set once in the constructor; read() and value share _pp.
        /// </summary>
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseConfigurationVersions> _pp;

        public HouseConfigurationVersionsHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the type id of the object it expects.
            _pp = new global::IceInternal.ParamPatcher<HouseConfigurationVersions>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions");
        }

        public static void write(global::Ice.OutputStream outS__, HouseConfigurationVersions v__)
        {
            // Because V2 and V3 derive from this class, an instance of either can be passed here
            // too.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Hands _pp to the stream so it can be filled; value is meaningful only after this
            // call.
            _in.readObject(_pp);
        }

        public HouseConfigurationVersions value
        {
            get
            {
                // Because V2 and V3 derive from this class, the cast also accepts instances of
                // them; any unrelated type throws InvalidCastException.
                return (HouseConfigurationVersions)_pp.value;
            }
        }
    }

    [ComVisible(false)]
    public class HouseConfigurationVersions : global::Ice.ObjectImpl
    {
        /// <summary>
        /// Each version field is a plain string; nothing here parses or compares them, and an unset
        /// field stays null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string HouseConfigurationVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string GroupsVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string DevicesVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string CamerasVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string SequencesVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string ServerSettingsVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string HouseStatusesVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string TariffsVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationVersions()
        {
        }

        /// <summary>
        /// Assigns each argument to the field of the same name; the V2 constructor chains to this
        /// one with the same eight values.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationVersions(
            string HouseConfigurationVersion,
            string GroupsVersion,
            string DevicesVersion,
            string CamerasVersion,
            string SequencesVersion,
            string ServerSettingsVersion,
            string HouseStatusesVersion,
            string TariffsVersion)
        {
            this.HouseConfigurationVersion = HouseConfigurationVersion;
            this.GroupsVersion = GroupsVersion;
            this.DevicesVersion = DevicesVersion;
            this.CamerasVersion = CamerasVersion;
            this.SequencesVersion = SequencesVersion;
            this.ServerSettingsVersion = ServerSettingsVersion;
            this.HouseStatusesVersion = HouseStatusesVersion;
            this.TariffsVersion = TariffsVersion;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            // BinarySearch relies on ids__ being in ordinal order: '::Braroren...' before
            // '::Ice::Object'. A negative result means the id is not in the list.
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
            // Returns the shared static array, not a copy, so changing it would also change what
            // ice_isA finds.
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
            // Index 0 is this type's own id because it sorts ahead of '::Ice::Object'.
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
            // The eight strings go out in declaration order, and that order is the contract with
            // read__. Since every field is a string, swapping two lines would raise no error and
            // would only move one version into another's field.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(HouseConfigurationVersion);
            os__.writeString(GroupsVersion);
            os__.writeString(DevicesVersion);
            os__.writeString(CamerasVersion);
            os__.writeString(SequencesVersion);
            os__.writeString(ServerSettingsVersion);
            os__.writeString(HouseStatusesVersion);
            os__.writeString(TariffsVersion);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                // rid__ is false when the caller has already read the type id to choose this
                // class.
                is__.readTypeId();
            }
            is__.startReadSlice();
            HouseConfigurationVersion = is__.readString();
            GroupsVersion = is__.readString();
            DevicesVersion = is__.readString();
            CamerasVersion = is__.readString();
            SequencesVersion = is__.readString();
            ServerSettingsVersion = is__.readString();
            HouseStatusesVersion = is__.readString();
            TariffsVersion = is__.readString();
            is__.endReadSlice();
            // true because the base part starts with its own type id.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            // Same layout as the BasicStream writer; change both together.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(HouseConfigurationVersion);
            outS__.writeString(GroupsVersion);
            outS__.writeString(DevicesVersion);
            outS__.writeString(CamerasVersion);
            outS__.writeString(SequencesVersion);
            outS__.writeString(ServerSettingsVersion);
            outS__.writeString(HouseStatusesVersion);
            outS__.writeString(TariffsVersion);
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
            // Must follow the exact write order above, field by field.
            HouseConfigurationVersion = inS__.readString();
            GroupsVersion = inS__.readString();
            DevicesVersion = inS__.readString();
            CamerasVersion = inS__.readString();
            SequencesVersion = inS__.readString();
            ServerSettingsVersion = inS__.readString();
            HouseStatusesVersion = inS__.readString();
            TariffsVersion = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// V2 and V3 hide this array with longer ones of their own; this one lists only this type
        /// and Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions",
            "::Ice::Object"
        };
    }
}
