/*
 * Device operations every serial-port controller must provide.
 */
using System;
namespace Braroren.Open.Server.Controllers.SerialPortController
{
    public interface IController
    {
        String GetVersion();

        void SetPhysicalAddress(String newPhysicalAddress);

        void Restart();

        void Reset();
    }
}
