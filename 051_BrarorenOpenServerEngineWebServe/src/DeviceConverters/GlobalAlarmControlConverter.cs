/*
 * Supplies the converter base with a global alarm control's description. The constructor passes a
 * default icon, the full device type name and BasicType.GlobalAlarmControl, then fills the
 * inherited tables with alarm addresses and code and group settings. Every value, booleans
 * included, is stored as a string.
 */
namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DeviceConverters
{
	using System.Collections.Generic;

	using log4net;

	using Braroren.Open.Common.Enumerations;

	internal class GlobalAlarmControlConverter : ADeviceConverter
	{
		#region Constants
		private const string DEVICE_TYPE = "Braroren.Open.Server.Devices.KnxDevices.KnxGlobalAlarmControl";
		private const string DEFAULT_ICON = "L0_B_H_000_4";
		private static readonly ILog logger = log4net.LogManager.GetLogger("Server.Core.WebServerEngine.MapX");
		#endregion

		/// <summary>
		/// Constructor of <see cref="GlobalAlarmControlConverter"/>.
		/// </summary>
		public GlobalAlarmControlConverter() : base(DEFAULT_ICON, DEVICE_TYPE, BasicType.GlobalAlarmControl)
		{
			// There are eighteen address slots, all starting empty. Ten are alarm and event
			// indications, and the other eight are an on/off address and a status address for each
			// of the four groups G1 to G4.
			m_KnxAddresses = new Dictionary<string, string>
			           	{
			           		{"DoorOpenedAddress", ""},
			                {"AnomalyAddress", ""},
			                {"DiscretePreAlarmAddress", ""},
			                {"FullPreAlarmAddress", ""},
			                {"IntrusionAddress", ""},
			                {"IntrusionConfirmedAddress", ""},
			                {"AlertAddress", ""},
			                {"SilentAlertAddress", ""},
			                {"FireAlarmAddress", ""},
			                {"TechnicalAlarmAddress", ""},
			                {"AlarmOnOffG1", ""},
			                {"AlarmOnOffG2", ""},
			                {"AlarmOnOffG3", ""},
			                {"AlarmOnOffG4", ""},
			                {"AlarmStatusG1", ""},
			                {"AlarmStatusG2", ""},
			                {"AlarmStatusG3", ""},
			                {"AlarmStatusG4", ""}
			           	};
			// The per-group defaults come in matching G1 to G4 sets: each AlarmStateGn starts as
			// the text True and each NAMEGn starts empty. The code source defaults to
			// LocalAndRemote, and the server global code is used by default.
			m_Properties = new Dictionary<string, string>
			               	{
								{"CodeClientSource", "LocalAndRemote"},
			               		{"Code", "0000"},
							    {"UseServerGlobalCode", "True"},
			               		{"AlarmStateG1", "True"},
			                    {"AlarmStateG2", "True"},
			                    {"AlarmStateG3", "True"},
			                    {"AlarmStateG4", "True"},
								{"NAMEG1", ""},
								{"NAMEG2", ""},
								{"NAMEG3", ""},
								{"NAMEG4", ""},
			               		{"DelayAfterSend", "80"},
			               		{"DeviceReadingIndication", "BusConnection"}
			               	};
		}
	}
}
