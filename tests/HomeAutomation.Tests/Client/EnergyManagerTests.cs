using System;
using System.Runtime.InteropServices;
using Braroren.Open.Client.SystemManagement.Common.Energy;
using Xunit;

namespace HomeAutomation.Tests.Client
{
    /// <summary>
    /// 006's EnergyManager wakes the display with SendInput (user32, which Mono lacks), giving the marshalled size of
    /// its input array's element; Windows takes only the native INPUT's size: 28 bytes in a 32-bit process, 40 in a
    /// 64-bit one, where the union follows Type at offset 8.
    /// </summary>
    public class EnergyManagerTests
    {
        [Fact]
        public void TheWakeUpInputIsMarshalledAsTheNativeInput()
        {
            Type input = typeof(EnergyManager).Assembly.GetType("Braroren.Open.Client.SystemManagement.Common.Interop.Input");

            Assert.Equal(IntPtr.Size == 8 ? 40 : 28, Marshal.SizeOf(input));
        }
    }
}
