namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {


                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusDataDelM_ : Ice.ObjectDelM_, SecurityStatusDataDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusDataDelD_ : Ice.ObjectDelD_, SecurityStatusDataDel_
                    {
                    }

                }

            }

        }

    }

}
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {


                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusChangedServerEventDelM_ : Ice.ObjectDelM_, SecurityStatusChangedServerEventDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusChangedServerEventDelD_ : Ice.ObjectDelD_, SecurityStatusChangedServerEventDel_
                    {
                    }

                }

            }

        }

    }

}
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {


                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusResultDelM_ : Ice.ObjectDelM_, SecurityStatusResultDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusResultDelD_ : Ice.ObjectDelD_, SecurityStatusResultDel_
                    {
                    }

                }

            }

        }

    }

}
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {


                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class CheckCodeMethodResultDelM_ : Ice.ObjectDelM_, CheckCodeMethodResultDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class CheckCodeMethodResultDelD_ : Ice.ObjectDelD_, CheckCodeMethodResultDel_
                    {
                    }

                }

            }

        }

    }

}
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {


                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ChangeCodeMethodResultDelM_ : Ice.ObjectDelM_, ChangeCodeMethodResultDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ChangeCodeMethodResultDelD_ : Ice.ObjectDelD_, ChangeCodeMethodResultDel_
                    {
                    }

                }

            }

        }

    }

}
