using System;

namespace Braroren.Open.Client.SystemManagement.Common.Energy
{
    /// <summary>
    /// The power state changed (true when the system runs)
    /// </summary>
    public class PowerOnChangedEventArgs : EventArgs
    {
        public bool PowerOn { get; private set; }

        public PowerOnChangedEventArgs(bool powerOn)
        {
            this.PowerOn = powerOn;
        }
    }

    /// <summary>
    /// The monitor state changed (true when the display is on)
    /// </summary>
    public class MonitorOnChangedEventArgs : EventArgs
    {
        public bool MonitorOn { get; private set; }

        public MonitorOnChangedEventArgs(bool monitorOn)
        {
            this.MonitorOn = monitorOn;
        }
    }
}
