/*
 * Drives one of six board LEDs exposed as stream devices named LED1: to LED6:, each holding a
 * single ASCII digit. The constructor fixes the LED number once. Every get or set of Value opens
 * the device exclusively, transfers one byte and closes it. Any I/O or parse failure is wrapped in
 * InvalidOperationException.
 */
using System;
using System.IO;
using System.Text;

namespace Braroren.Framework.System
{
    /// <summary>
    /// This class abstracts the access to the board leds.
    /// </summary>
    public class LED
    {
        /// <summary>
        /// Always between 1 and 6 after construction. It forms the device name, so 3 gives "LED3:".
        /// </summary>
        private int m_ledNumber;

        public LED(int ledNumber)
        {
            if (ledNumber < 1 || ledNumber > 6)
            {
                throw new ArgumentOutOfRangeException("ledNumber", "LED number must be an integer between 1 and 6");
            }
            m_ledNumber = ledNumber;
        }

        /// <summary>
        /// Get and set the state of the led.
        /// </summary>
        public int Value
        {
            get
            {
                try
                {
                    using (FileStream file = new FileStream("LED" + m_ledNumber + ":", FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        // The byte is read as an ASCII digit, so '5' (0x35) yields 5. At end of
                        // stream ReadByte's -1 becomes byte 255, which is not a digit, so parsing
                        // fails and the catch reports it.
                        return int.Parse(Encoding.ASCII.GetString(new byte[] { (byte) file.ReadByte() }, 0, 1));
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to get LED #" + m_ledNumber 
                        + " state value (possibly not an BrarorenBox)", e);
                }
            }
            set
            {
                // Checked before the device is opened, so an out-of-range value surfaces as
                // ArgumentOutOfRangeException rather than the wrapped exception.
                if (value < 0 || value > 9)
                {
                    throw new ArgumentOutOfRangeException("value", "LED value must be an integer between 0 (always off) and 9 (always on)");
                }

                try
                {
                    using (FileStream file = new FileStream("LED" + m_ledNumber + ":", FileMode.Open, FileAccess.Write, FileShare.None))
                    {
                        // A single digit's text is one ASCII byte: 7 becomes "7", which is written
                        // as 0x37.
                        file.WriteByte((Encoding.ASCII.GetBytes(value.ToString()))[0]);
                    }
                }
                catch (Exception e)
                {
                    throw new InvalidOperationException("Unable to set LED #" + m_ledNumber + " state value (possibly not an BrarorenBox)", e);
                }
            }
        }
    }
}
