namespace Braroren.Open.Server.DAL.DALInterfaces.TimeProgram
{
    /// <summary>
    /// Represents time program composite Device data.
    /// </summary>
    public class TimeProgramRDeviceDO : ITimeProgramDO
    {
        /// <summary>
        /// Gets or sets the time program entity identifier.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the time program identifier.
        /// </summary>
        public int TimeProgramId { get; set; }

        /// <summary>
        /// Gets or sets the device UR.
        /// </summary>
        public string DeviceUrn { get; set; }
    }
}
