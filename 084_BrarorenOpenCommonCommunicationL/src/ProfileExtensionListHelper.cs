namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using IceInternal;
    using Ice;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ProfileExtensionListHelper {
        public static void write(BasicStream os__, System.Collections.Generic.List<ProfileExtension> v__) {
            if ((v__ == null)) {
                os__.writeSize(0);
            }
            else {
                os__.writeSize(v__.Count);
                for (int ix__ = 0; (ix__ < v__.Count); ++ix__) {
                    os__.writeObject(v__[ix__]);
                }
            }
        }

        public static System.Collections.Generic.List<ProfileExtension> read(BasicStream is__) {
            System.Collections.Generic.List<ProfileExtension> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<ProfileExtension>(sz__);
            for (int ix__ = 0; (ix__ < sz__); ++ix__) {
                ListPatcher<ProfileExtension> p = new ListPatcher<ProfileExtension>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileExtension", v__, ix__);
                is__.readObject(p);
            }
            return v__;
        }

        public static void write(OutputStream outS__, System.Collections.Generic.List<ProfileExtension> v__) {
            if ((v__ == null)) {
                outS__.writeSize(0);
            }
            else {
                outS__.writeSize(v__.Count);
                for (int ix__ = 0; (ix__ < v__.Count); ++ix__) {
                    outS__.writeObject(v__[ix__]);
                }
            }
        }
        public static System.Collections.Generic.List<ProfileExtension> read(InputStream inS__) {
            System.Collections.Generic.List<ProfileExtension> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<ProfileExtension>(sz__);
            for (int ix__ = 0; (ix__ < sz__); ++ix__) {
                ListPatcher<ProfileExtension> p = new ListPatcher<ProfileExtension>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileExtension", v__, ix__);
                inS__.readObject(p);
            }
            return v__;
        }
    }
}
