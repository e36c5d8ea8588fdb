/*
 * Wraps a list of GroupBO objects in one public field, which is null until assigned.
 */
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GroupsData
    {
        public List<GroupBO> Groups;
    }
}
