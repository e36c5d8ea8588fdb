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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesDelM_ : Ice.ObjectDelM_, DevicePropertiesDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesDelD_ : Ice.ObjectDelD_, DevicePropertiesDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ElectricalDeviceTariffDelM_ : Ice.ObjectDelM_, ElectricalDeviceTariffDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ElectricalDeviceTariffDelD_ : Ice.ObjectDelD_, ElectricalDeviceTariffDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class EnergyHistoryDataDelM_ : Ice.ObjectDelM_, EnergyHistoryDataDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class EnergyHistoryDataDelD_ : Ice.ObjectDelD_, EnergyHistoryDataDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ElectricalEnergyPropertiesDelM_ : Ice.ObjectDelM_, ElectricalEnergyPropertiesDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ElectricalEnergyPropertiesDelD_ : Ice.ObjectDelD_, ElectricalEnergyPropertiesDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class CameraPresetPropertiesDelM_ : Ice.ObjectDelM_, CameraPresetPropertiesDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class CameraPresetPropertiesDelD_ : Ice.ObjectDelD_, CameraPresetPropertiesDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class PTZCameraPropertiesDelM_ : Ice.ObjectDelM_, PTZCameraPropertiesDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class PTZCameraPropertiesDelD_ : Ice.ObjectDelD_, PTZCameraPropertiesDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicesPropertiesResponseDelM_ : Ice.ObjectDelM_, DevicesPropertiesResponseDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicesPropertiesResponseDelD_ : Ice.ObjectDelD_, DevicesPropertiesResponseDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesResponseDelM_ : Ice.ObjectDelM_, DevicePropertiesResponseDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesResponseDelD_ : Ice.ObjectDelD_, DevicePropertiesResponseDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesChangedServerEventDelM_ : Ice.ObjectDelM_, DevicePropertiesChangedServerEventDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesChangedServerEventDelD_ : Ice.ObjectDelD_, DevicePropertiesChangedServerEventDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class GetDevicesPropertiesRequestDelM_ : Ice.ObjectDelM_, GetDevicesPropertiesRequestDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class GetDevicesPropertiesRequestDelD_ : Ice.ObjectDelD_, GetDevicesPropertiesRequestDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class GetDevicePropertiesRequestDelM_ : Ice.ObjectDelM_, GetDevicePropertiesRequestDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class GetDevicePropertiesRequestDelD_ : Ice.ObjectDelD_, GetDevicePropertiesRequestDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicesPropertiesResultDelM_ : Ice.ObjectDelM_, DevicesPropertiesResultDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicesPropertiesResultDelD_ : Ice.ObjectDelD_, DevicesPropertiesResultDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesResultDelM_ : Ice.ObjectDelM_, DevicePropertiesResultDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DevicePropertiesResultDelD_ : Ice.ObjectDelD_, DevicePropertiesResultDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DeviceActionDelM_ : Ice.ObjectDelM_, DeviceActionDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DeviceActionDelD_ : Ice.ObjectDelD_, DeviceActionDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SetAlarmGroupTargetDeviceActionDelM_ : Ice.ObjectDelM_, SetAlarmGroupTargetDeviceActionDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SetAlarmGroupTargetDeviceActionDelD_ : Ice.ObjectDelD_, SetAlarmGroupTargetDeviceActionDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SetMetadatasDeviceActionDelM_ : Ice.ObjectDelM_, SetMetadatasDeviceActionDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SetMetadatasDeviceActionDelD_ : Ice.ObjectDelD_, SetMetadatasDeviceActionDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendDeviceActionsRequestDelM_ : Ice.ObjectDelM_, SendDeviceActionsRequestDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendDeviceActionsRequestDelD_ : Ice.ObjectDelD_, SendDeviceActionsRequestDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendDeviceActionRequestDelM_ : Ice.ObjectDelM_, SendDeviceActionRequestDel_
                    {
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendDeviceActionRequestDelD_ : Ice.ObjectDelD_, SendDeviceActionRequestDel_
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

                    using System;
                    using System.Collections.Generic;

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DeviceServantDelM_ : Ice.ObjectDelM_, DeviceServantDel_
                    {
                        public DevicesPropertiesResult
                        GetAllDevicesProperties(Dictionary<string, string> context__)
                        {
                            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetAllDevicesProperties", Ice.OperationMode.Normal, context__);
                            try
                            {
                                bool ok__ = outgoing__.invoke();
                                try
                                {
                                    if (!ok__)
                                    {
                                        try
                                        {
                                            outgoing__.throwUserException();
                                        }
                                        catch (Ice.UserException ex__)
                                        {
                                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                        }
                                    }
                                    IceInternal.BasicStream is__ = outgoing__.istr();
                                    is__.startReadEncaps();
                                    DevicesPropertiesResult ret__;
                                    IceInternal.ParamPatcher<DevicesPropertiesResult> __ret = new IceInternal.ParamPatcher<DevicesPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResult");
                                    is__.readObject(__ret);
                                    is__.readPendingObjects();
                                    is__.endReadEncaps();
                                    try
                                    {
                                        ret__ = (DevicesPropertiesResult)__ret.value;
                                    }
                                    catch (System.InvalidCastException)
                                    {
                                        ret__ = null;
                                        IceInternal.Ex.throwUOE(__ret.type(), __ret.value.ice_id());
                                    }
                                    return ret__;
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                                }
                            }
                            finally
                            {
                                handler__.reclaimOutgoing(outgoing__);
                            }
                        }

                        public DevicePropertiesResult
                        GetDeviceProperties(GetDevicePropertiesRequest request, Dictionary<string, string> context__)
                        {
                            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetDeviceProperties", Ice.OperationMode.Normal, context__);
                            try
                            {
                                IceInternal.BasicStream os__ = outgoing__.ostr();
                                try
                                {
                                    os__.writeObject(request);
                                    os__.writePendingObjects();
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    outgoing__.abort(ex__);
                                }
                                bool ok__ = outgoing__.invoke();
                                try
                                {
                                    if (!ok__)
                                    {
                                        try
                                        {
                                            outgoing__.throwUserException();
                                        }
                                        catch (Ice.UserException ex__)
                                        {
                                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                        }
                                    }
                                    IceInternal.BasicStream is__ = outgoing__.istr();
                                    is__.startReadEncaps();
                                    DevicePropertiesResult ret__;
                                    IceInternal.ParamPatcher<DevicePropertiesResult> __ret = new IceInternal.ParamPatcher<DevicePropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesResult");
                                    is__.readObject(__ret);
                                    is__.readPendingObjects();
                                    is__.endReadEncaps();
                                    try
                                    {
                                        ret__ = (DevicePropertiesResult)__ret.value;
                                    }
                                    catch (System.InvalidCastException)
                                    {
                                        ret__ = null;
                                        IceInternal.Ex.throwUOE(__ret.type(), __ret.value.ice_id());
                                    }
                                    return ret__;
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                                }
                            }
                            finally
                            {
                                handler__.reclaimOutgoing(outgoing__);
                            }
                        }

                        public DevicesPropertiesResult
                        GetDevicesProperties(GetDevicesPropertiesRequest request, Dictionary<string, string> context__)
                        {
                            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetDevicesProperties", Ice.OperationMode.Normal, context__);
                            try
                            {
                                IceInternal.BasicStream os__ = outgoing__.ostr();
                                try
                                {
                                    os__.writeObject(request);
                                    os__.writePendingObjects();
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    outgoing__.abort(ex__);
                                }
                                bool ok__ = outgoing__.invoke();
                                try
                                {
                                    if (!ok__)
                                    {
                                        try
                                        {
                                            outgoing__.throwUserException();
                                        }
                                        catch (Ice.UserException ex__)
                                        {
                                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                        }
                                    }
                                    IceInternal.BasicStream is__ = outgoing__.istr();
                                    is__.startReadEncaps();
                                    DevicesPropertiesResult ret__;
                                    IceInternal.ParamPatcher<DevicesPropertiesResult> __ret = new IceInternal.ParamPatcher<DevicesPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResult");
                                    is__.readObject(__ret);
                                    is__.readPendingObjects();
                                    is__.endReadEncaps();
                                    try
                                    {
                                        ret__ = (DevicesPropertiesResult)__ret.value;
                                    }
                                    catch (System.InvalidCastException)
                                    {
                                        ret__ = null;
                                        IceInternal.Ex.throwUOE(__ret.type(), __ret.value.ice_id());
                                    }
                                    return ret__;
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                                }
                            }
                            finally
                            {
                                handler__.reclaimOutgoing(outgoing__);
                            }
                        }

                        public SecurityStatusResult
                        GetSecurityStatus(Dictionary<string, string> context__)
                        {
                            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetSecurityStatus", Ice.OperationMode.Normal, context__);
                            try
                            {
                                bool ok__ = outgoing__.invoke();
                                try
                                {
                                    if (!ok__)
                                    {
                                        try
                                        {
                                            outgoing__.throwUserException();
                                        }
                                        catch (Ice.UserException ex__)
                                        {
                                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                        }
                                    }
                                    IceInternal.BasicStream is__ = outgoing__.istr();
                                    is__.startReadEncaps();
                                    SecurityStatusResult ret__;
                                    IceInternal.ParamPatcher<SecurityStatusResult> __ret = new IceInternal.ParamPatcher<SecurityStatusResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusResult");
                                    is__.readObject(__ret);
                                    is__.readPendingObjects();
                                    is__.endReadEncaps();
                                    try
                                    {
                                        ret__ = (SecurityStatusResult)__ret.value;
                                    }
                                    catch (System.InvalidCastException)
                                    {
                                        ret__ = null;
                                        IceInternal.Ex.throwUOE(__ret.type(), __ret.value.ice_id());
                                    }
                                    return ret__;
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                                }
                            }
                            finally
                            {
                                handler__.reclaimOutgoing(outgoing__);
                            }
                        }

                        public SendActionResult
                        SendAction(SendDeviceActionRequest action, Dictionary<string, string> context__)
                        {
                            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("SendAction", Ice.OperationMode.Normal, context__);
                            try
                            {
                                IceInternal.BasicStream os__ = outgoing__.ostr();
                                try
                                {
                                    os__.writeObject(action);
                                    os__.writePendingObjects();
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    outgoing__.abort(ex__);
                                }
                                bool ok__ = outgoing__.invoke();
                                try
                                {
                                    if (!ok__)
                                    {
                                        try
                                        {
                                            outgoing__.throwUserException();
                                        }
                                        catch (Ice.UserException ex__)
                                        {
                                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                        }
                                    }
                                    IceInternal.BasicStream is__ = outgoing__.istr();
                                    is__.startReadEncaps();
                                    SendActionResult ret__;
                                    IceInternal.ParamPatcher<SendActionResult> __ret = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
                                    is__.readObject(__ret);
                                    is__.readPendingObjects();
                                    is__.endReadEncaps();
                                    try
                                    {
                                        ret__ = (SendActionResult)__ret.value;
                                    }
                                    catch (System.InvalidCastException)
                                    {
                                        ret__ = null;
                                        IceInternal.Ex.throwUOE(__ret.type(), __ret.value.ice_id());
                                    }
                                    return ret__;
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                                }
                            }
                            finally
                            {
                                handler__.reclaimOutgoing(outgoing__);
                            }
                        }

                        public SendActionsResult
                        SendActions(SendDeviceActionsRequest actionList, Dictionary<string, string> context__)
                        {
                            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("SendActions", Ice.OperationMode.Normal, context__);
                            try
                            {
                                IceInternal.BasicStream os__ = outgoing__.ostr();
                                try
                                {
                                    os__.writeObject(actionList);
                                    os__.writePendingObjects();
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    outgoing__.abort(ex__);
                                }
                                bool ok__ = outgoing__.invoke();
                                try
                                {
                                    if (!ok__)
                                    {
                                        try
                                        {
                                            outgoing__.throwUserException();
                                        }
                                        catch (Ice.UserException ex__)
                                        {
                                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                        }
                                    }
                                    IceInternal.BasicStream is__ = outgoing__.istr();
                                    is__.startReadEncaps();
                                    SendActionsResult ret__;
                                    IceInternal.ParamPatcher<SendActionsResult> __ret = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
                                    is__.readObject(__ret);
                                    is__.readPendingObjects();
                                    is__.endReadEncaps();
                                    try
                                    {
                                        ret__ = (SendActionsResult)__ret.value;
                                    }
                                    catch (System.InvalidCastException)
                                    {
                                        ret__ = null;
                                        IceInternal.Ex.throwUOE(__ret.type(), __ret.value.ice_id());
                                    }
                                    return ret__;
                                }
                                catch (Ice.LocalException ex__)
                                {
                                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                                }
                            }
                            finally
                            {
                                handler__.reclaimOutgoing(outgoing__);
                            }
                        }
                    }

                }
            }
        }
    }
}
