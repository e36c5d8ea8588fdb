/*
 * Holds a house-configuration payload (a byte array, a compression flag and a version string) and
 * marshals it for Ice. Each of the two stream APIs gets a write__/read__ pair. The writer emits
 * one slice tagged with this type's id, and the reader consumes it before handing off to the base
 * class for the Ice::Object part. Readers must take the fields in exactly the order the writers
 * emit them: Data, Compressed, Version.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Runtime.InteropServices;

    [ComVisible(false)]
    public class HouseConfigurationResponse : global::Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] Data;

        /// <summary>
        /// Only carried alongside Data; nothing in this class compresses or expands the bytes.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool Compressed;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Version;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationResponse()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseConfigurationResponse(byte[] Data, bool Compressed, string Version)
        {
            this.Data = Data;
            this.Compressed = Compressed;
            this.Version = Version;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            // BinarySearch needs ids__ sorted by ordinal comparison. '::Braroren...' sorts before
            // '::Ice::Object' because 'B' precedes 'I'. A hit returns an index of 0 or more, and a
            // miss a negative value.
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
            // Returns the shared static array itself, not a copy, so a caller that changes it also
            // changes what ice_isA searches.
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
            // Index 0 is this type's own id only because it sorts before '::Ice::Object' in ids__.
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
            // The type id goes first so a reader can pick the class; this class's fields follow
            // inside one slice, and base.write__ appends the Ice::Object part after it.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeByteSeq(Data);
            os__.writeBool(Compressed);
            os__.writeString(Version);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            // rid__ is false when the caller has already consumed the type id to choose this
            // class; when it is true, this method reads the id itself.
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Data = is__.readByteSeq();
            Compressed = is__.readBool();
            Version = is__.readString();
            is__.endReadSlice();
            // Passes true because the base part carries its own type id, written by the base
            // write__.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            // Same layout as the BasicStream writer above; change both together or the two stream
            // APIs stop agreeing on the format.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeByteSeq(Data);
            outS__.writeBool(Compressed);
            outS__.writeString(Version);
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
            // Reads in the write order; reordering these lines would put bytes from one field into
            // another.
            Data = inS__.readByteSeq();
            Compressed = inS__.readBool();
            Version = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationResponse",
            "::Ice::Object"
        };
    }
}
