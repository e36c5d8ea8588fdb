/*
 * Converts a ConnectMediaCouplerRequest to and from Ice streams, with the value's own ice_write
 * and ice_read methods doing the field-level encoding.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.CodeDom.Compiler;
    using System.Diagnostics.CodeAnalysis;
    using IceInternal;

    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Ice generated code"), GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ConnectMediaCouplerRequestHelper
    {
        public static void write(Ice.OutputStream outS__, ConnectMediaCouplerRequest v__)
        {
            v__.ice_write(outS__);
        }

        public static ConnectMediaCouplerRequest read(Ice.InputStream inS__)
        {
            ConnectMediaCouplerRequest v__;
            // A fresh instance is needed because ice_read fills an existing object rather than
            // returning one.
            v__ = new ConnectMediaCouplerRequest();
            v__.ice_read(inS__);
            return v__;
        }
    }
}
