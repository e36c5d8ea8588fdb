/*
 * Supplies the converter base with a binary output device's description. The constructor passes a
 * default icon, the full device type name and BasicType.BinaryOutput to the base, then fills the
 * address and property tables the base declares.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class BinaryOutputConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput";
		private const string DEFAULT_ICON = "L0_B_B_000_1";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="BinaryOutputConverter"/>.
		/// </summary>
		public BinaryOutputConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.BinaryOutput)
		{
			// There are two address slots, target and status, and both start as empty strings.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"TargetAddress", ""},
			           		{"StatusAddress", ""}
			           	};
			// These are default property values. TimerDuration is written as
			// hours:minutes:seconds, so the default timer is three seconds. DelayAfterSend holds
			// 80 as text, like every value here.
			m_Properties = new Dictionary<string, string>
			               	{
			               		{"TimerActivation", "Disabled"},
			               		{"TimerDuration", "00:00:03"},
			               		{"CustomLabelStart", "BOCustomLabelStart"},
			               		{"CustomLabelON", "BOCustomLabelON"},
			               		{"CustomLabelOFF", "BOCustomLabelOFF"},
			               		{"DeviceReadingIndication", "BusConnection"},
			               		{"DelayAfterSend", "80"}

			               	};
		}
	}
}
