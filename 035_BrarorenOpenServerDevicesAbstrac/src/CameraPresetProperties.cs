/*
 * Describes a camera preset by id, order and display name.
 */
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CameraPresetProperties
    {
        public int Id {
            get;
            set;
        }

        public int Order {
            get;
            set;
        }

        public string FriendlyName {
            get;
            set;
        }

        public CameraPresetProperties ()
        {
        }

        /// <summary>
        /// Assigns the three values as given without validation, so duplicate ids or orders are not
        /// rejected here.
        /// </summary>
        public CameraPresetProperties (int id, int order, string friendlyName)
        {
            Id = id;
            Order = order;
            FriendlyName = friendlyName;
        }
    }
}
