/*
 * Declares a contract that exposes a list of address strings to register.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public interface IKnxAddresses
    {
        List<string> AddressToRegister { get; }
    }

}
