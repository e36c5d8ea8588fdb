/*
 * Sets one named property of a sequence, keyed by sequence id, to a value of any type.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SequenceProperty
    {
        public int SequenceId { get; set; }

        public object PropertyValue { get; set; }

        public string PropertyName { get; set; }
    }
}
