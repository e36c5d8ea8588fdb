/*
 * Pairs a profile item of any subclass with the change event to apply to it, the element type of
 * UpdateProfileItemsRequest's list. The parameterless constructor leaves both unset.
 */
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ProfileItemOperation
    {
        public ProfileItem Item { get; set; }
        public ChangeActionEvent Operation { get; set; }

        public ProfileItemOperation()
        {
        }

        public ProfileItemOperation(ProfileItem item, ChangeActionEvent operation)
        {
            Item = item;
            Operation = operation;
        }
    }
}
