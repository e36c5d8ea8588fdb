/*
 * Wraps a list of ContactInfoBO objects in the field ContacInfos, which is null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ContactInfosData
    {
        public List<ContactInfoBO> ContacInfos;
    }
}
