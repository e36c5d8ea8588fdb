/*
 * Wraps one ContactInfoBO in the field ContacInfo, which is null until assigned.
 */
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ContactInfoData
    {
        public ContactInfoBO ContacInfo;
    }
}
