namespace Braroren.Framework.System
{
    /// <summary>
    /// Event handler delegate for system events
    /// </summary>
    public delegate void SystemEventHandler();

    /// <summary>
    /// Power state
    /// </summary>
    public enum PowerState
    {
        /// <summary>
        /// power is restored 
        /// </summary>
        On,
        /// <summary>
        /// Power is about to be cut
        /// </summary>
        Off
    }
    /// <summary>
    /// Power event handler delegate for power events
    /// </summary>
    /// <param name="newState">new state after this (power) event</param>
    public delegate void PowerEventHandler(PowerState newState);

    /// <summary>
    /// USB mode
    /// </summary>
    public enum USBMode
    {
        /// <summary>
        /// Host mode
        /// </summary>
        Host,
        /// <summary>
        /// Device mode
        /// </summary>
        Device,
        /// <summary>
        /// The USB device mode is chosen according to jumper state
        /// </summary>
        JumperDriven
    }
}
