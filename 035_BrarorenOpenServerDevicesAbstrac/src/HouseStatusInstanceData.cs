/*
 * Wraps one HouseStatusInstanceBO in a public field, which is null until assigned.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class HouseStatusInstanceData
    {
        public HouseStatusInstanceBO HouseStatusInstance;
    }
}
