/*
 * Extends HouseConfigurationVersions with a time-programs version string, marshaled as an extra
 * slice in front of the base slice. write__ emits the V2 type id and its one string, then calls
 * the base writer, which adds the eight base strings and the Ice::Object part. read__ consumes
 * them in that same order. A helper reads or writes a V2 instance as an object parameter.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Runtime.InteropServices;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV2Helper
    {
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseConfigurationVersionsV2> _pp;

        public HouseConfigurationVersionsV2Helper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the V2 type id it expects to receive.
            _pp = new global::IceInternal.ParamPatcher<HouseConfigurationVersionsV2>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV2");
        }

        public static void write(global::Ice.OutputStream outS__, HouseConfigurationVersionsV2 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Hands _pp to the stream; value is meaningful only after this call.
            _in.readObject(_pp);
        }

        public HouseConfigurationVersionsV2 value
        {
            get
            {
                // The cast accepts V2 and V3 instances and throws for anything else.
                return (HouseConfigurationVersionsV2)_pp.value;
            }
        }
    }

    [ComVisible(false)]
    public class HouseConfigurationVersionsV2 : HouseConfigurationVersions
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string TimeProgramsVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationVersionsV2()
        {
        }

        /// <summary>
        /// The base constructor sets the eight inherited fields before TimeProgramsVersion is
        /// assigned.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationVersionsV2(
            string HouseConfigurationVersion,
            string GroupsVersion,
            string DevicesVersion,
            string CamerasVersion,
            string SequencesVersion,
            string ServerSettingsVersion,
            string HouseStatusesVersion,
            string TariffsVersion,
            string TimeProgramsVersion) : 
                base(HouseConfigurationVersion, GroupsVersion, DevicesVersion, CamerasVersion, SequencesVersion, ServerSettingsVersion, HouseStatusesVersion, TariffsVersion)
        {
            this.TimeProgramsVersion = TimeProgramsVersion;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            // ids__ here names V2's own hiding array, so this returns true for the base id, the V2
            // id and '::Ice::Object'.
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
            // The own id sits at index 1. The base id '...HouseConfigurationVersions' is a prefix
            // of '...HouseConfigurationVersionsV2', so it sorts first and index 0 would name the
            // base type.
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

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            // The resulting layout is: V2 type id, a slice holding TimeProgramsVersion, then the
            // base type id with its eight-string slice, then the Ice::Object part.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(TimeProgramsVersion);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                // rid__ is false when the caller has already read the V2 type id.
                is__.readTypeId();
            }
            is__.startReadSlice();
            TimeProgramsVersion = is__.readString();
            is__.endReadSlice();
            // true because the base slice begins with the base type id written by base.write__.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            // Same layout as the BasicStream writer; keep the two in step.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(TimeProgramsVersion);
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
            // Read before the base fields, matching the write order.
            TimeProgramsVersion = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// new hides the base array, so the inherited methods keep using theirs. This one must stay
        /// in ordinal order for BinarySearch.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV2",
            "::Ice::Object"
        };
    }
}
