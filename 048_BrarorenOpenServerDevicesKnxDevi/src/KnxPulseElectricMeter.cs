/*
 * Models a KNX pulse electric meter that turns raw counter telegrams from the bus into a running
 * energy total. Incoming telegrams arrive through KNXFieldBusMessage, which decodes the counter
 * bytes and adds the increase since the last reading to the accumulated energy. It then pushes
 * that total to property-changed listeners, the history, the per-tariff energy list and the
 * property store. Outgoing commands, such as the dynamic boost, are handed to subscribers of the
 * KnxMessage event rather than written to the bus here. Configuration is read in the constructors
 * and again in UpdateDevice, which first clears cached energy values, tariff totals and registered
 * addresses.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using log4net;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Server.Devices.KnxDevices
{
	public class KnxPulseElectricMeter : APulseElectricMeter, IKnxDevice
	{
		#region Fields

		private static readonly ILog logger = LogManager.GetLogger("Server.Core.DeviceEngine.KNX");

		private const Int32 m_TimerStep = 60000;

		private KnxMessageEventHandler m_KnxMessageHandler;

		/// <summary>
		/// Raw counter value from the previous telegram; the next telegram's increase is measured
		/// against it, so it is updated only after each accumulation.
		/// </summary>
		private Double m_LastEnergyValueReceived;

		/// <summary>
		/// UpdateDevice locks on this list and clears it before the configuration is read again.
		/// </summary>
		private List<String> m_ListOfAddressToRegister;


		/// <summary>
		/// Passed to each outgoing KnxMessage built here; set through the DelayAfterSend
		/// configuration property.
		/// </summary>
		protected Int32 m_DelayAfterSend;

		private DeviceReadingIndication m_DeviceReadingIndication;

		protected String m_ElectricalEnergyAddress;

		protected String m_DynamicBoostAddress;

		protected String m_ElectricalTariffAddress;
		#endregion Fields

        private Object m_Locker = new Object();
		#region Constructor
		public KnxPulseElectricMeter(Int32 deviceID, String friendlyName, XmlDocument configuration) :
			base(deviceID, friendlyName, configuration)
		{
			// The dictionary must exist before any telegram arrives, because KNXFieldBusMessage,
			// SetEnergyData and UpdateDevice all lock on its SyncRoot.
			m_EnergyValues = new Dictionary<Byte, Double>();

			this.InitializeDevice();

			this.ReadConfiguration(configuration);
		}

		public KnxPulseElectricMeter(Int32 deviceID, String urn, String friendlyName, XmlDocument configuration) :
			base(deviceID, urn, friendlyName, configuration)
		{
			m_EnergyValues = new Dictionary<Byte, Double>();

			this.InitializeDevice();

			this.ReadConfiguration(configuration);
		}

		#endregion Constructor

		#region KnxElectricMeter members
			
		/// <summary>
		/// Accessors are synchronized on this instance, so concurrent subscribe and unsubscribe
		/// calls do not lose handlers.
		/// </summary>
		public event KnxMessageEventHandler KnxMessage
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { m_KnxMessageHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { m_KnxMessageHandler -= value; }
		}

		public override void DynamicBoost()
		{
			bool boost = true;
			// Without a configured boost address the call does nothing; otherwise one telegram
			// carrying true is raised through FireKnxMessage with the configured send delay.
			if (m_DynamicBoostAddress != null && m_DynamicBoostAddress != "")
			{
				// this is for writing on the bus
				Braroren.Open.Server.Controllers.KnxTapkoDriver.KnxMessage msg = new Braroren.Open.Server.Controllers.KnxTapkoDriver.KnxMessage(m_DynamicBoostAddress, boost, m_DelayAfterSend);
				FireKnxMessage(msg);
				if (logger.IsDebugEnabled)
				{
					logger.Debug(DateTime.Now + " ElectricalEnergy " + FriendlyName + " URN :  " + Urn + " DynamicBoost : " + boost);
				}
			}
		}

		public override void ReadConfiguration(XmlDocument config)
		{
			ConfigureDevice(config);
		}
							
		public List<String> ListOfAddressToRegister
		{
			get { return m_ListOfAddressToRegister; }
			set { m_ListOfAddressToRegister = value; }
		}
			
		public void KNXFieldBusMessage(Braroren.Open.Server.Controllers.KnxTapkoDriver.KnxMessage knxMessage)
		{
			if (knxMessage == null) return;

			try
			{
				// Types of Energies
				if (knxMessage.GroupAddress == m_ElectricalEnergyAddress &&
				knxMessage.MessageObjects != null)
				{
					// Only 1, 2 or 4 byte payloads are decoded; any other length is ignored and
					// the total stays unchanged.
					if (knxMessage.MessageObjects.Length == 4 || knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
					{

                        lock (((ICollection)m_EnergyValues).SyncRoot)
						{
							Byte[] energyInByte = new Byte[4];
							// KNX sends the most significant byte first, so short payloads are
							// reversed into the low bytes of a zero-filled buffer before an
							// unsigned read on a little-endian host. Example: 0x01 0x02 becomes 02
							// 01 00 00, read as 258.
							if (knxMessage.MessageObjects.Length == 2 || knxMessage.MessageObjects.Length == 1)
							{
								Byte[] knxBytes = new Byte[knxMessage.MessageObjects.Length];
								Array.Copy(knxMessage.MessageObjects, knxBytes, knxMessage.MessageObjects.Length);
								Array.Reverse(knxBytes);
								Array.Copy(knxBytes, energyInByte, knxMessage.MessageObjects.Length);
								EnergyValues = BitConverter.ToUInt32(energyInByte, 0);
							}
							else
							{
								// Four-byte payloads are reversed whole and read as a signed
								// 32-bit value.
								Array.Copy(knxMessage.MessageObjects, energyInByte, knxMessage.MessageObjects.Length);
								Array.Reverse(energyInByte);
								EnergyValues = BitConverter.ToInt32(energyInByte, 0);
							}
						}

						// A NaN total would turn every later addition into NaN, so it is reset to
						// zero before accumulating.
						if (Double.IsNaN(m_Energy)){
							m_Energy = 0;
						}

						// A reading at or above the previous one adds only the difference; a
						// smaller reading is taken as a restarted counter and added in full.
						// Example: last 100, new 130 adds 30; last 130, new 5 adds 5.
						if (EnergyValues >= m_LastEnergyValueReceived)
						{
							m_Energy += (EnergyValues - m_LastEnergyValueReceived);
						}
						else
						{
							m_Energy += EnergyValues;
						}
							
						FirePropertyChangedEvent("Energy", Energy, knxMessage.MessageType);
						UpdateNewHistoryEntries(Energy);
						m_LastEnergyValueReceived = EnergyValues;

						// The accumulated total, not the raw reading, is recorded against the
						// current tariff.
						UpdateEnergyWithTariff(CurrentTariffId, Energy);

						m_Properties.ModifyPropertyValue("Energy", Energy);
						
						// Update the histories
						FireEnergyHistoriesDataChangeEvent(GetEnergyHistory(HistoryMode.FromMidnight));

					}
				}
			}
			catch (ArgumentException ae)
			{
				// Decoding errors are only logged, and only when Info logging is enabled; the
				// total is left as it stood when the exception was thrown.
				if (logger.IsInfoEnabled)
				{
                    string knxMessageBytesString = string.Empty;
                    if (knxMessage.MessageObjects != null)
                    {
                        knxMessageBytesString = " message: " + BitConverter.ToString(knxMessage.MessageObjects) + " ";
                    }
                    
                    logger.Info("Error while converting Knx message GroupAddress: " + knxMessage.GroupAddress + knxMessageBytesString + ae.Message, ae);
				}
			}

		}
		#endregion KnxElectricMeter members

		#region Methods
		/// <summary>
		/// Stores a per-id energy value from a command with a non-zero value; other message types
		/// and zero values are ignored. A first value for an id is treated as a counter start: the
		/// current Energy is kept as the last value and a reset-counter event is raised. A changed
		/// value for a known id updates the history and raises Energy changed; an unchanged one
		/// only refreshes the tariff entry.
		/// </summary>
		private void SetEnergyData(Byte id, Double value, FieldBusMessageType messageType)
		{
			if (messageType == FieldBusMessageType.Command && value != 0)
			{
				Boolean addDataToHistory = false;
				Double oldValue = 0;

				// some server values are < 0. we always need >= 0
				value = Math.Abs(value);

				lock (((ICollection)m_EnergyValues).SyncRoot)
				{
					if (m_EnergyValues.ContainsKey(id))
					{
						oldValue = m_EnergyValues[id];
						m_EnergyValues[id] = value;
					}
					else
					{
						addDataToHistory = true;
						m_EnergyValues.Add(id, value);
					}
				}

				UpdateEnergyWithTariff(id, value);

				if (!addDataToHistory && (oldValue != value))
				{
					// Add the data to the history...
					UpdateNewHistoryEntries(Energy);

					FirePropertyChangedEvent("Energy", Energy, messageType);
				}
				else if (addDataToHistory)
				{
					m_LastEnergyValue = Energy;

					// Fire reset counter event to store last value !
					FireResetCounterEvent(Urn, "Energy", Energy);
				}
			}
		}

		/// <summary>
		/// Writes the value into the tariff entry with the given id, creating it when missing. A
		/// new entry is marked configured and linked to the ID of the TariffsBO item with that
		/// DeviceTariffId when one exists; otherwise it is marked unconfigured with ID 0. Listeners
		/// are notified in every case, inside the lock.
		/// </summary>
		private void UpdateEnergyWithTariff(Int32 tariffId, Double value)
		{
			lock(((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
			{
				ElectricalDeviceTariff elecMeterTariff = m_TypedProperties.TariffEnergyList.Find(delegate(ElectricalDeviceTariff nrj)
				{
					return nrj.TariffId == tariffId;
				});
	
				if (elecMeterTariff != null)
				{
					elecMeterTariff.Energy = value;
				}
				else
				{
					// current tariff is not already known in Energy List then search in
					// Tariff configured in the label
					Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO tariff = TariffsBO.Find(delegate(Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO item)
					{
						return item.DeviceTariffId == tariffId;
					});

					if (tariff != null)
					{
						m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(true, tariff.ID, tariffId, value));
					}
					else
					{
						m_TypedProperties.TariffEnergyList.Add(new ElectricalDeviceTariff(false, 0, tariffId, value));
					}
				}
	
				// MAj property Energy With tariff
				m_TypedProperties.FireTariffEnergyListPropertyChanged();
			}
		}

		#endregion Methods
        
        #region XMLMetaData

        [RegisterProperty]
        [DeviceConfiguration("ElectricalEnergyAddress", AttributeTypeEnum.KnxAddress)]
        public string ElectricalEnergyAddress
        {
            set { m_ElectricalEnergyAddress = value; }
            get { return m_ElectricalEnergyAddress; }
        }

        [DeviceConfiguration("DynamicBoostAddress", AttributeTypeEnum.KnxAddress)]
        public string DynamicBoostAddress
        {
            set { m_DynamicBoostAddress = value; }
            get { return m_DynamicBoostAddress; }
        }

        [RegisterProperty]
        [DeviceConfiguration("ElectricalTariffAddress", AttributeTypeEnum.KnxAddress)]
        public string ElectricalTariffAddress
        {
            set { m_ElectricalTariffAddress = value; }
            get { return m_ElectricalTariffAddress; }
        }

        [DeviceConfiguration("DelayAfterSend", AttributeTypeEnum.Integer)]
        public int DelayAfterSend
        {
            set { m_DelayAfterSend = value; }
            get { return m_DelayAfterSend; }
        }

        #endregion XMLMetaData

		#region Virtual methods
		[DeviceConfiguration("DeviceReadingIndication", AttributeTypeEnum.DeviceReadingIndication)]
		public override DeviceReadingIndication DeviceReadingIndication
		{
			get{ return m_DeviceReadingIndication; }
			set{ m_DeviceReadingIndication = value; }
		}

		/// <summary>
		/// Clears cached energy values, tariff totals (notifying listeners of the empty list) and
		/// registered addresses before reading the new configuration, so entries tied to the old
		/// configuration do not carry over.
		/// </summary>
		public override void UpdateDevice(string friendlyName, XmlDocument config)
		{
			lock (((ICollection)m_EnergyValues).SyncRoot)
			{
				m_EnergyValues.Clear();
			}

			lock (((ICollection)m_TypedProperties.TariffEnergyList).SyncRoot)
			{
				m_TypedProperties.TariffEnergyList.Clear();
				m_TypedProperties.FireTariffEnergyListPropertyChanged();
			}

			lock (this.ListOfAddressToRegister)
			{
				this.ListOfAddressToRegister.Clear();
			}

			FriendlyName = friendlyName;
			ConfigureDevice(config);
            this.ReadMetadataValues(config);
		}

		#endregion

		#region Private methods
		/// <summary>
		/// Metadata is populated first, then the KNX configuration reader is given this device and
		/// the document.
		/// </summary>
		private void ConfigureDevice(XmlDocument config)
		{
            this.PopulateMetadatas(config);
			KnxConfigurationReader.ReadConfiguration(this, config);
		}

		private void FireKnxMessage(Braroren.Open.Server.Controllers.KnxTapkoDriver.KnxMessage knxMessage)
		{
			// With no subscribers the outgoing message is silently dropped.
			if (m_KnxMessageHandler != null)
			{
				m_KnxMessageHandler(knxMessage);
			}
		}
		
		private void InitializeDevice()
		{
			m_ListOfAddressToRegister = new List<string>();
		}

		#endregion Private methods
	}
}
