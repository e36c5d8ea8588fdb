/*
 * Connects the server's device engine to the KNX field bus through a KnxTapko driver created in
 * Start and released in Stop. Devices are created and updated on thread-pool work items; the
 * after-create and after-update hooks record each device's group addresses in m_CallbackAddresses
 * and issue initial reads. Incoming telegrams go first to the devices registered for their group
 * address, then to the gateway messages waiting in m_RegisteredGatewayMessages, which become read
 * responses. Outgoing gateway messages are routed by type in TreatFieldBusMessage. The clock keeps
 * three prepared action messages with cyclic scheduler messages, started on Connect and
 * reconfigured through SetClockConfiguration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Devices.KnxDevices;
using log4net;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Converters;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;

namespace Braroren.Open.Server.Controllers.KnxDeviceController
{
    /// <summary>
    /// Controller of the devices on the KNX field bus.
    /// </summary>
    public class KnxDeviceController : ADeviceController
    {
        #region Constants

        /// <summary>
        /// Name of the KNX controller.
        /// </summary>
        private const string CONTROLLER_ID = "KNX";
        /// <summary>
        /// Assembly name handed to Assembly.Load in LoadDeviceAssemblies; if the load fails it is
        /// only logged.
        /// </summary>
        private const string DEVICE_ASSEMBLY_NAME = "Braroren.Open.Server.Devices.KnxDevices";

        /// <summary>
        /// This factor defines a set of configuration information of the controller that will be used in the logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger( "Server.Core.KNX" );

        public const int READSLEEP = 200;
        /// <summary>
        /// Key looked up in the Connect parameter dictionary; ResetKnxModule builds a dictionary
        /// with this key to reconnect on the same port.
        /// </summary>
        public static string PORTNAME_PARAMETER = "PortName";
        
        #endregion

        #region Members

        /// <summary>
        /// This member indicates if the controller must reconnect to the serial port when the connection is lost.
        /// </summary>
        private bool m_AutoReconnect = true;

        /// <summary>
        /// Passed to the KnxTapko constructor in Start; when false, Start also clears
        /// m_AutoReconnect so Ping does not open the port until Connect is called.
        /// </summary>
        private bool m_ConnectOnStart = true;

        /// <summary>
        /// This member represents the serial port controller.
        /// </summary>
        private KnxTapko m_KNXController;

        /// <summary>
        /// Messages register for groupaddress source.
        /// </summary>
        private Dictionary<string, List<IFieldBusMessage>> m_RegisteredGatewayMessages;

        /// <summary>
        /// This member represents the thread that will reset the module used by this controller.
        /// </summary>
        private Thread m_ResetKNXThread;

        #region Clock

        /// <summary>
        /// Action messages that SendFieldBusAction turns into telegrams; each carries expr,
        /// groupAddress, Immediate and DatapointType parameters. Date uses DatapointType11, time
        /// DatapointType10, the combined one DatapointType19.
        /// </summary>
        private FieldBusActionMessage m_ClockDateMessage;
        private FieldBusActionMessage m_ClockTimeMessage;
        private FieldBusActionMessage m_ClockTogetherMessage;

        /// <summary>
        /// Cyclic scheduler messages, each wrapping the matching action message above; EnableClock
        /// hands them out with FireGatewayMessage and DisableClock unsubscribes them by their Id.
        /// </summary>
        private SchedulerCyclicMessage m_ClockDateSchedulerMessage;
        private SchedulerCyclicMessage m_ClockTimeSchedulerMessage;
        private SchedulerCyclicMessage m_ClockTogetherSchedulerMessage;

        /// <summary>
        /// Controller row read with CONTROLLER_ID; its Configuration string is rewritten and saved
        /// through SetController in Connect and SetClockConfiguration.
        /// </summary>
        private ControllerBO m_KnxControllerBO;
        /// <summary>
        /// Deserialized form of the controller row, holding the port name and the clock
        /// configuration read by the clock methods and Connect.
        /// </summary>
        private KnxControllerConfigurationBO m_KnxConfigurationBO;

        /// <summary>
        /// Defaults handed to the deserializer: clock off, separate date and time telegrams, sent
        /// once an hour.
        /// </summary>
        private Dictionary<string, object> m_ClockConfigurationDefaultValues = new Dictionary<string, object>(){
            {"ClockEnabled", false},
            {"ClockFormat", KNXClockSendFormat.SeparateDateAndTime},
            {"SendFrequency",KNXClockFrequency.OneHour}
        };

        #endregion

        #endregion

        #region Methods

        public override FieldBusType Type { get { return FieldBusType.KNX; } }

        /// <summary>
        /// Null before Start and after Stop.
        /// </summary>
        public KnxTapko KNXController { get { return m_KNXController; } }

        #region Constructors : Destructors

        /// <summary>
        /// Initializes a new instance of the KnxDeviceController class.
        /// </summary>
        /// <param name="connectOnStart">Indicates if the controller connects to the bus when it starts.</param>
        public KnxDeviceController( bool connectOnStart )
        {
            // Only stored here; Start reads it when it builds the driver.
            m_ConnectOnStart = connectOnStart;
            
            // Group address to list of device URNs; filled through SubscribeToAddressEvent in
            // RegisterAddresses and read when telegrams arrive and when ReadKNXAddresses issues
            // reads.
            m_CallbackAddresses = new Dictionary<string, List<string>>();
            // Group address to the gateway messages (reads and subscriptions) waiting for a
            // telegram on that address.
            m_RegisteredGatewayMessages = new Dictionary<string, List<IFieldBusMessage>>();
            
            //Get the configuration of the controller in the database
            m_KnxControllerBO = DALAccessor.Instance.DataLayer.GetController( CONTROLLER_ID );

            // When no row exists for CONTROLLER_ID, m_KnxConfigurationBO stays null.
            if ( m_KnxControllerBO != null )
            {
                // The defaults dictionary is handed to the deserializer alongside the stored
                // configuration string.
                m_KnxConfigurationBO = KnxConfigurationSerializer.Deserialize( m_KnxControllerBO.Configuration, m_ClockConfigurationDefaultValues );
            }
            
            // Must come after the configuration is loaded, since the clock messages read their
            // addresses and frequency from it.
            GenerateClockMessages();

            // Loads the KNX device assembly into m_deviceAssembly.
            LoadDeviceAssemblies();
        }

        #endregion
        
        #region private

        /// <summary>
        /// The message are update to send to the group address in the configuration
        /// </summary>
        private void UpdateClockMessages()
        {
            //The message
            m_ClockDateMessage.Parameters["groupAddress"] = m_KnxConfigurationBO.ClockConfiguration.KnxAddressDate;
            //The scheduler
            m_ClockDateSchedulerMessage.CyclicTimeSpan = this.GetTimespanFromClockFrequency( m_KnxConfigurationBO.ClockConfiguration.ClockFrequency );
            
            //The message
            m_ClockTimeMessage.Parameters["groupAddress"] = m_KnxConfigurationBO.ClockConfiguration.KnxAddressTime;
            //The scheduler
            m_ClockTimeSchedulerMessage.CyclicTimeSpan = this.GetTimespanFromClockFrequency( m_KnxConfigurationBO.ClockConfiguration.ClockFrequency );

            //The combined date and time message
            m_ClockTogetherMessage.Parameters["groupAddress" ] = m_KnxConfigurationBO.ClockConfiguration.KnxAddressDate;
            //The scheduler
            m_ClockTogetherSchedulerMessage.CyclicTimeSpan = this.GetTimespanFromClockFrequency( m_KnxConfigurationBO.ClockConfiguration.ClockFrequency );
        }

        /// <summary>
        /// Create the message used to send date and time to the knx bus
        /// </summary>
        private void GenerateClockMessages() 
        {
            // One interval shared by all three schedulers; for example OneHour gives a one-hour
            // cycle for each of them.
            TimeSpan freqTimeSpan = this.GetTimespanFromClockFrequency( m_KnxConfigurationBO.ClockConfiguration.ClockFrequency );

            #region Date message and scheduler
            // FBType is set to KNX so TreatFieldBusMessage accepts the message if it is routed
            // back to this controller.
            m_ClockDateMessage = new FieldBusActionMessage() { FBType = FieldBusType.KNX };
            m_ClockDateMessage.Parameters.Add( "expr", "Server.Date" );
            m_ClockDateMessage.Parameters.Add( "groupAddress", m_KnxConfigurationBO.ClockConfiguration.KnxAddressDate );
            m_ClockDateMessage.Parameters.Add( "Immediate", true );
            // Stored as an int; SendFieldBusAction reads it back through the string indexer and
            // parses it with int.Parse.
            m_ClockDateMessage.Parameters.Add( "DatapointType" , (int)( DatapointType.DatapointType11 ));
            // The cyclic message only wraps the action message here; nothing is scheduled until
            // EnableClock fires it.
            m_ClockDateSchedulerMessage = new SchedulerCyclicMessage( freqTimeSpan, m_ClockDateMessage );
            #endregion

            #region Time message and scheduler
            m_ClockTimeMessage = new FieldBusActionMessage() { FBType = FieldBusType.KNX };
            m_ClockTimeMessage.Parameters.Add( "expr", "Server.Time" );
            m_ClockTimeMessage.Parameters.Add( "groupAddress", m_KnxConfigurationBO.ClockConfiguration.KnxAddressTime );
            m_ClockTimeMessage.Parameters.Add( "Immediate", true );
            m_ClockTimeMessage.Parameters.Add( "DatapointType", (int)(DatapointType.DatapointType10) );
            m_ClockTimeSchedulerMessage = new SchedulerCyclicMessage( freqTimeSpan, m_ClockTimeMessage );
            #endregion
            
            #region Combined date and time message and scheduler
            // The combined message reuses the date group address and the "Server.Date" expression
            // but is typed DatapointType19.
            m_ClockTogetherMessage = new FieldBusActionMessage() { FBType = FieldBusType.KNX };
            m_ClockTogetherMessage.Parameters.Add( "expr", "Server.Date" );
            m_ClockTogetherMessage.Parameters.Add( "groupAddress", m_KnxConfigurationBO.ClockConfiguration.KnxAddressDate );
            m_ClockTogetherMessage.Parameters.Add( "Immediate", true );
            m_ClockTogetherMessage.Parameters.Add( "DatapointType", (int)(DatapointType.DatapointType19) );
            m_ClockTogetherSchedulerMessage = new SchedulerCyclicMessage( freqTimeSpan, m_ClockTogetherMessage );
            #endregion
        }

        /// <summary>
        /// Adds a device to the collection.
        /// </summary>
        /// <param name="newDevice">New device to add.</param>
        public override void AddDeviceBO( AObjectBO newDevice )
        {
            // Verify the type
            if ( newDevice is DeviceBO )
            {
                // Creation runs on a thread-pool work item, so this returns before the device
                // exists; AfterDeviceCreated then wires it to the bus. Objects that are not
                // DeviceBO are ignored without a log.
                ThreadPool.QueueUserWorkItem( CreateDevice, newDevice );

                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " KNXDeviceController Device Added : " + newDevice.Name);
            }
        }

        /// <summary>
        /// Maps the frequency enum to an interval, e.g. QuarterHour gives 15 minutes and
        /// TwentyFourHours 24 hours. A value not listed in the switch leaves the zero TimeSpan
        /// built on the first line.
        /// </summary>
        private TimeSpan GetTimespanFromClockFrequency( KNXClockFrequency freq ) 
        {
            TimeSpan timeSpan = new TimeSpan();
            switch ( freq ) 
            {
                case KNXClockFrequency.QuarterHour:  {
                    timeSpan = TimeSpan.FromMinutes( 15 );
                    break;
                }
                case KNXClockFrequency.HalfHour:  {
                    timeSpan = TimeSpan.FromMinutes( 30 );
                    break;
                }
                case KNXClockFrequency.OneHour:  {
                    timeSpan = TimeSpan.FromHours( 1 );
                    break;
                }
                case KNXClockFrequency.SixHours:  {
                    timeSpan = TimeSpan.FromHours( 6 );
                    break;
                }
                case KNXClockFrequency.TwelveHours:  {
                    timeSpan = TimeSpan.FromHours( 12 );
                    break;
                }
                case KNXClockFrequency.TwentyFourHours: {
                    timeSpan = TimeSpan.FromHours( 24 );
                    break;
                }
            }
            return timeSpan;
        }

        /// <summary>
        /// Changes the object in the collection.
        /// </summary>
        /// <param name="device">The device that contains the information.</param>
        /// <param name="basicDevice">The updated device.</param>
        public override void ChangeDeviceBO( AObjectBO device, IBasicDevice basicDevice )
        {
            // Verify null
            if ( device != null && device is DeviceBO && basicDevice != null )
            {
                // The BO and the live device travel together in a DeviceUpdate to the work item;
                // AfterDeviceUpdated runs once the update is applied.
                ThreadPool.QueueUserWorkItem( this.UpdateDevice, new DeviceUpdate( device, basicDevice ) );

                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " KNXDeviceController Device Changed : " + basicDevice.Urn);
            }
        }

        /// <summary>
        /// Removes an object according to its id.
        /// </summary>
        /// <param name="basicDevice">The device to remove.</param>
        public override void RemoveDeviceBO( IBasicDevice basicDevice )
        {
            // A null device is ignored.
            if ( basicDevice != null )
            {
                if ( logger.IsInfoEnabled )
                {
                    logger.Info( "KNXDeviceController Device Remove : " + basicDevice.Urn );
                }

                //Don't inform the device that he is being removed.
                //It wil be destroyed after having done his job
                ThreadPool.QueueUserWorkItem( this.RemoveDevice, basicDevice );


                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + " KNXDeviceController Device Changed : " + basicDevice.Urn);
            }
        }

        /// <summary>
        /// Only IKnxDevice devices are wired: their KnxMessage event is routed to the driver, their
        /// group addresses are recorded, and their current values are read once. The base hook runs
        /// after this wiring.
        /// </summary>
        protected override void AfterDeviceCreated( IBasicDevice basicDevice, AObjectBO objectBO )
        {
            if (basicDevice is IKnxDevice)
            {
                IKnxDevice knxDevice = (IKnxDevice)basicDevice;

                // Telegrams a device raises itself go to SendKnxMessage, which drops them while no
                // driver exists.
                knxDevice.KnxMessage += new KnxMessageEventHandler(SendKnxMessage);
                this.RegisterAddresses(knxDevice);

                // Not forced; the read is skipped when the device's reading indication is Never or
                // it has no addresses.
                ReadDeviceKNXAddresses(knxDevice, false);
            }

            base.AfterDeviceCreated(basicDevice, objectBO);
        }

        /// <summary>
        /// Unlike AfterDeviceCreated, this does not attach the KnxMessage handler; it only
        /// registers the device's addresses and reads them again.
        /// </summary>
        protected override void AfterDeviceUpdated( IBasicDevice basicDevice )
        {
            if (basicDevice is IKnxDevice)
            {
                IKnxDevice knxDevice = (IKnxDevice)basicDevice;

                this.RegisterAddresses(knxDevice);

                ReadDeviceKNXAddresses(knxDevice, false);
            }

            base.AfterDeviceUpdated( basicDevice );
        }

        /// <summary>
        /// Locks the device's own address list, the same object ReadDeviceKNXAddresses locks, and
        /// registers each address against the device URN. A null list is only logged at debug
        /// level.
        /// </summary>
        private void RegisterAddresses(IKnxDevice knxDevice)
        {
            if (knxDevice.ListOfAddressToRegister != null)
            {
                lock (knxDevice.ListOfAddressToRegister)
                {
                    knxDevice.ListOfAddressToRegister.ForEach( address => {

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(DateTime.Now + "KnxDeviceController : Register address = " + address +  ", deviceUrn = "+ knxDevice.Urn );
                        }

                        this.SubscribeToAddressEvent(address, knxDevice.Urn);

                    });
                }
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug(DateTime.Now + "KnxDeviceController : Error registering address !!!!");
                }
            }
        }

        /// <summary>
        /// Handler for device-raised telegrams; with no driver (before Start or after Stop) the
        /// message is dropped without a log.
        /// </summary>
        private void SendKnxMessage(KnxMessage knxMessage)
        {
            if (null != m_KNXController)
            {
                m_KNXController.Send(knxMessage);
            }
        }

        #region services

        /// <summary>
        /// On failure only the message is logged and m_deviceAssembly is not assigned here.
        /// </summary>
        protected override void LoadDeviceAssemblies()
        {
            try
            {
                m_deviceAssembly = Assembly.Load( DEVICE_ASSEMBLY_NAME );
            }
            catch ( Exception ex )
            {

                logger.Error( "Loading assemblies for knx devices" + ex.Message );
            }

        
        }

        /// <summary>
        /// Starts the activities of the device engine.
        /// </summary>
        public override void Start()
        {
            if (logger.IsInfoEnabled)
                logger.Info("KNXDeviceController DeviceEngine Start");

            try
            {
                // A new driver is built on every Start; the two handlers attached here are the
                // ones Stop detaches.
                m_KNXController = new KnxTapko(m_ConnectOnStart);
                m_KNXController.ReceiveMessage += new ReceiveMessageEventHandler(m_KNXController_ResponseIndicationEvent);
                // After the serial port connects, m_KNXController_SerialPortConnect refreshes the
                // connection state and re-reads the registered addresses.
                m_KNXController.SerialPortConnect += new SerialPortConnectEventHandler(m_KNXController_SerialPortConnect);

                // Pings first so the connection state is current, then requests the value of each
                // registered group address.
                if ( m_ConnectOnStart )
                {
                    this.Ping();
                    ReadKNXAddresses();
                }
                else
                {
                    // Without connect-on-start, Ping must not reopen the port; Connect sets the
                    // flag back to true.
                    m_AutoReconnect = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception is only logged; the driver field may already be assigned at this
                // point.
                logger.Error("KNXController Start" + ex.Message);
            }
        }

        /// <summary>
        /// Stops the activities of the device engine.
        /// </summary>
        public override void Stop()
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("KNXDeviceController DeviceEngine Stop");
            }

            try
            {
                // The handlers are removed before the port is closed, so this controller no longer
                // receives ReceiveMessage or SerialPortConnect from this driver instance.
                m_KNXController.ReceiveMessage -= new ReceiveMessageEventHandler(m_KNXController_ResponseIndicationEvent);
                m_KNXController.SerialPortConnect -= new SerialPortConnectEventHandler(m_KNXController_SerialPortConnect);

                // Lock on the dictionary's SyncRoot, the same lock taken by the receive handler
                // and ReadKNXAddresses.
                lock (((ICollection)m_CallbackAddresses).SyncRoot)
                {
                    if (m_CallbackAddresses != null && m_CallbackAddresses.Count > 0)
                    {
                        m_CallbackAddresses.Clear();
                    }
                }
                // After this the field is null; SendKnxMessage, SendFieldBusRead,
                // SendFieldBusAction, ReadKNXAddresses, ReadDeviceKNXAddresses, Ping and Version
                // check for null before using it.
                m_KNXController.Disconnect();
                m_KNXController.Dispose();
                m_KNXController = null;
                // The device dictionary is cleared under its SyncRoot lock.
                lock (((ICollection)m_DeviceDictionnary).SyncRoot)
                {
                    m_DeviceDictionnary.Clear();
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and the remaining teardown steps after it are skipped.
                logger.Error("KNXController Stop" + e.Message);
            }
        }

        /// <summary>
        /// Send a ping to the controller and return if it is connected or not.
        /// </summary>
        /// <returns>Returns if the controller is connected or not.</returns>
        public override bool Ping()
        {
            // When the port is closed and auto reconnect is on, it first reconnects on the
            // driver's current port name, then refreshes the connection state. The result is
            // whether the port is open afterwards; with no driver it is false.
            if (m_KNXController != null)
            {
                if (!m_KNXController.IsOpen && m_AutoReconnect)
                {
                    m_KNXController.Connect(m_KNXController.PortName);
                }
                PingWithoutAutoReconnect();

                return m_KNXController.IsOpen;
            }

            return false;
        }

        /// <summary>
        /// Requires a driver. Open and answering PingTapko gives Connected, open but not answering
        /// gives Disconnected, closed gives NotConnected.
        /// </summary>
        private void PingWithoutAutoReconnect()
        {
            FieldBusConnectionState newState;
            bool isOpen = m_KNXController.IsOpen;

            if (isOpen)
            {
                if (m_KNXController.PingTapko())
                {
                    newState = FieldBusConnectionState.Connected;
                }
                else
                {
                    newState = FieldBusConnectionState.Disconnected;
                }
            }
            else
            {
                newState = FieldBusConnectionState.NotConnected;
            }

            //Prevents repetitiveping events
            if (newState != m_CurrentFieldBusConnectionState)
            {
                // The state is stored before the event fires, so a handler reading the current
                // state sees the new value.
                m_CurrentFieldBusConnectionState = newState;
                FireFieldBusConnectionStateModification(newState);
            }

        }

        /// <summary>
        /// Handles the response indication event of the port serial component.
        /// </summary>
        /// <param name="controllerMessage">Message returned by the driver receive indication.</param>
        private void m_KNXController_ResponseIndicationEvent(IControllerMessage controllerMessage)
        {
            // Null messages and messages that are not KnxMessage are ignored.
            if (controllerMessage != null)
            {
                if (controllerMessage is KnxMessage)
                {
                    try
                    {
                        KnxMessage message = (KnxMessage)controllerMessage;

                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug(DateTime.Now + " KNXController Received " + message.GroupAddress + " " + message.MessageObjects[0]);
                        }

                        // Each device's KNXFieldBusMessage runs while this lock is held.
                        lock (((ICollection)m_CallbackAddresses).SyncRoot)
                        {
                            List<string> listOfDeviceUrns;

                            // Only devices registered for this telegram's group address are
                            // notified.
                            if (m_CallbackAddresses.TryGetValue(message.GroupAddress, out listOfDeviceUrns))
                            {
                                listOfDeviceUrns.ForEach(urn =>
                                {
                                    // A URN can point to a device no longer present, so the lookup
                                    // result is checked for null.
                                    IBasicDevice basicDevice = this[urn];

                                    if (basicDevice != null && basicDevice is IKnxDevice)
                                    {
                                        ((IKnxDevice)basicDevice).KNXFieldBusMessage(message);
                                    }

                                });
                            }
                        }

                        // After the devices, waiting gateway messages are answered, then the
                        // telegram is published with FireFieldBusMessageEvent.
                        this.ReceivedFieldBusMessage((IKnxMessage)controllerMessage);

                        this.FireFieldBusMessageEvent(message);
                    }
                    catch (FormatException fe)
                    {
                        if (logger.IsWarnEnabled)
                        {
                            logger.Warn("KNXDeviceController m_KNXController_ResponseIndicationEvent", fe);
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.Error("KNXDeviceController m_KNXController_ResponseIndicationEvent", ex);
                    }
                }
            }
        }


        /// <summary>
        /// The port has just connected, so the state is refreshed without a reconnect attempt and
        /// the registered addresses are read.
        /// </summary>
        private void m_KNXController_SerialPortConnect()
        {
            this.PingWithoutAutoReconnect();
            ReadKNXAddresses();
        }

        /// <summary>
        /// Start the clock
        /// </summary>
        private void EnableClock()
        {
            // Sends the current value at once and then hands the scheduler message out for the
            // following cycles. A failed first send is logged and the scheduler is still enabled.
            // A format other than the two handled here does nothing.
            if (m_KnxConfigurationBO.ClockConfiguration.ClockFormat == KNXClockSendFormat.DateTimeTogether)
            {
                // Send the first message
                try
                {
                    SendFieldBusAction(m_ClockTogetherMessage);
                }
                catch (Exception e)
                {
                    logger.Error("Unable to send date/time information on the bus", e);
                }

                // Enable the scheduler
                FireGatewayMessage( m_ClockTogetherSchedulerMessage );
            }
            else if (m_KnxConfigurationBO.ClockConfiguration.ClockFormat == KNXClockSendFormat.SeparateDateAndTime)
            {
                // Send the first message
                try
                {
                    SendFieldBusAction(m_ClockDateMessage);
                    SendFieldBusAction(m_ClockTimeMessage);
                }
                catch (Exception e)
                {
                    logger.Error("Unable to send date/time information on the bus", e);
                }
                // Enable the scheduler
                FireGatewayMessage(m_ClockDateSchedulerMessage);
                FireGatewayMessage(m_ClockTimeSchedulerMessage);
            }
            
        }

        /// <summary>
        /// Stop the clock
        /// </summary>
        private void DisableClock() 
        {
            // Unsubscribes the scheduler messages by Id according to the current format, so it
            // must run before the format in the configuration is replaced.
            if (m_KnxConfigurationBO.ClockConfiguration.ClockFormat == KNXClockSendFormat.DateTimeTogether)
            {
                FireGatewayMessage(new SequenceUnsubscriptionMessage(m_ClockTogetherSchedulerMessage.Id));
            }
            else if (m_KnxConfigurationBO.ClockConfiguration.ClockFormat == KNXClockSendFormat.SeparateDateAndTime)
            {
                FireGatewayMessage(new SequenceUnsubscriptionMessage(m_ClockDateSchedulerMessage.Id));
                FireGatewayMessage(new SequenceUnsubscriptionMessage(m_ClockTimeSchedulerMessage.Id));
            }
        }

        /// <summary>
        /// The keys are copied to a list before iterating. For each address one read is issued if
        /// any registered device's reading indication is BusConnection; e.g. two such devices on
        /// one address still give a single read because of the break.
        /// </summary>
        private void ReadKNXAddresses()
        {
            lock (((ICollection)m_CallbackAddresses).SyncRoot)
            {
                new List<string>(m_CallbackAddresses.Keys).ForEach(addr =>
                {
                    if (this.m_KNXController != null)
                    {
                        foreach (string urn in m_CallbackAddresses[addr])
                        {
                            IBasicDevice device = this[urn];

                            if (device.DeviceReadingIndication == DeviceReadingIndication.BusConnection)
                            {
                                m_KNXController.Read(addr, false);
                                break;
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Reads every address the device registers and returns how many it has, e.g. 3 for a
        /// device with three addresses. It returns 0 for a null device, a Never reading indication,
        /// or a null or empty list.
        /// </summary>
        private int ReadDeviceKNXAddresses(IKnxDevice device, bool forceRead)
        {
            IBasicDevice basicDevice = device as IBasicDevice;
            int count = 0;

            if (device != null && basicDevice.DeviceReadingIndication != DeviceReadingIndication.Never && device.ListOfAddressToRegister != null && device.ListOfAddressToRegister.Count > 0)
            {
                lock (device.ListOfAddressToRegister)
                {
                    device.ListOfAddressToRegister.ForEach(addr =>
                    {
                        // The driver is checked for null here, as in SendFieldBusRead, so nothing
                        // is read before Start or after Stop.
                        KnxTapko controller = m_KNXController;
                        if (controller != null)
                        {
                            controller.Read(addr, forceRead);
                        }
                    });

                    // The count includes addresses whose read was skipped because no driver was
                    // present.
                    count = device.ListOfAddressToRegister.Count;
                }
            }

            return count;
        }
        
        /// <summary>
        /// Signature matching WaitCallback so Disconnect can queue a Ping on the thread pool.
        /// </summary>
        private void Ping( Object param ) 
        {
            Ping();
        }

        public KnxClockConfigurationBO GetClockConfiguration() 
        {
            return m_KnxConfigurationBO.ClockConfiguration;
        }

        /// <summary>
        /// A null configuration is ignored. Otherwise the old schedules are stopped, the new
        /// configuration is stored and persisted, the clock messages are updated, and the clock
        /// restarts if enabled, whether or not the bus is connected.
        /// </summary>
        public void SetClockConfiguration( KnxClockConfigurationBO config ) 
        {
            if ( config != null ) 
            {
                // Runs first because DisableClock chooses which scheduler Ids to unsubscribe from
                // the format still in the old configuration.
                this.DisableClock();

                // A new KnxClockConfigurationBO is built from the argument rather than storing the
                // argument itself.
                m_KnxConfigurationBO.ClockConfiguration = new KnxClockConfigurationBO( config );

                //Store the configuration in persistant storage
                m_KnxControllerBO.Configuration = KnxConfigurationSerializer.Serialize( m_KnxConfigurationBO );
                // Persists the whole controller configuration, including the port name, not only
                // the clock part.
                DALAccessor.Instance.DataLayer.SetController( m_KnxControllerBO );

                // The same message objects are reused, so their Ids stay the same and only
                // addresses and intervals change.
                this.UpdateClockMessages();

                if (m_KnxConfigurationBO.ClockConfiguration.ClockEnabled)
                {
                    this.EnableClock();
                }
            }
        }

        #endregion

        #region KNX control

        /// <summary>
        /// Connects to the field bus.
        /// </summary>
        /// <param name="parameters">name of the serial port to use : "PortName"</param>
        public override void Connect( Dictionary<string, object> parameters )
        {
            // Returns without doing anything while a module reset is running. ResetKnxModule
            // itself calls Connect only after it has left the Pending state.
            if ( this.m_CurrentResetStatus == ResetStatus.Pending )
            {
                // This process executing reset cycle, prevent others attempts
                return;
            }

            
            // Receives the port name when the parameters contain one.
            object param = null;

            // Without the PortName key the driver keeps its current port name.
            if (parameters != null && parameters.TryGetValue(PORTNAME_PARAMETER, out param))
            {
                string newPortName = param as string;
                // A value that is not a string gives a null port name here.
                this.m_KNXController.PortName = newPortName;
                this.m_KnxConfigurationBO.PortName = newPortName;
            }

            //Store the configuration in persistant storage
            m_KnxControllerBO.Configuration = KnxConfigurationSerializer.Serialize( m_KnxConfigurationBO );
            // The configuration is saved on every Connect, even when the port name is unchanged.
            DALAccessor.Instance.DataLayer.SetController( m_KnxControllerBO );
                
            // Clears the state set by Disconnect or by Start without connect-on-start, so Ping may
            // reconnect again.
            m_AutoReconnect = true;
            m_KNXController.Connect(m_KNXController.PortName);

            // The clock starts on every successful Connect, including the reconnect at the end of
            // ResetKnxModule.
            if ( m_KnxConfigurationBO.ClockConfiguration.ClockEnabled ) 
            {
                this.EnableClock();
            }
        }

        /// <summary>
        /// Disconnects to the field bus.
        /// </summary>
        public override void Disconnect()
        {
            // Clock schedules are stopped before the port closes.
            if ( m_KnxConfigurationBO.ClockConfiguration.ClockEnabled ) 
            {
                this.DisableClock();
            }

            // Cleared before disconnecting so the queued Ping and later Ping calls do not reopen
            // the port.
            m_AutoReconnect = false;
            m_KNXController.Disconnect();
            // The state update runs on the thread pool, so the NotConnected change is raised after
            // this returns.
            ThreadPool.QueueUserWorkItem(this.Ping);
        }

        /// <summary>
        /// Passed straight to the driver, without the null check some other members make.
        /// </summary>
        public override void ResetController()
        {
            m_KNXController.Reset();
        }

        public override void RestartController()
        {
            m_KNXController.Restart();
        }

        public override void SetPhysicalAddress( string newPhysicalAddress )
        {
            m_KNXController.SetPhysicalAddress( newPhysicalAddress );
        }

        /// <summary>
        /// Starts a reset only when no reset thread exists or the previous one has ended (Join(0)
        /// returns true once it has terminated). A call while a reset is running returns false and
        /// starts nothing.
        /// </summary>
        public override bool Reset()
        {
            if (m_ResetKNXThread == null || m_ResetKNXThread.Join(0))
            {
                m_ResetKNXThread = new Thread(new ThreadStart(ResetKnxModule));
                // A background thread does not keep the process alive.
                m_ResetKNXThread.IsBackground = true;
                m_ResetKNXThread.Name = "RESET_KNX_THREAD";
                m_ResetKNXThread.Start();

                return true;
            }

            return false;
        }

        /// <summary>
        /// Empty string while no driver exists.
        /// </summary>
        public override string Version { get { return (m_KNXController != null) ? m_KNXController.Version : string.Empty; } }

        public override string PhysicalAddress { get { return m_KNXController.PhysicalAddress; } }

        /// <summary>
        /// Runs on the background reset thread. The status is set to Pending first, so Connect
        /// ignores connection attempts made during the cycle. The status is changed before the
        /// final Connect is called, which lets that call go through.
        /// </summary>
        private void ResetKnxModule()
        {
            try
            {
                m_CurrentResetStatus = ResetStatus.Pending;

                // Disconnect clears m_AutoReconnect, so the Ping it queues does not reopen the
                // port during the module search.
                Disconnect();

                // Searches on the driver's current port name; a null result means no module was
                // found and leads to NoModuleFound.
                SerialPortConfiguration conf = KnxModuleSeeker.SearchForDefectuousModule(m_KNXController.PortName);

                if (conf != null)
                {
                    bool reset = KnxModuleSeeker.ResetModule(conf);
                    if (reset)
                    {
                        m_CurrentResetStatus = ResetStatus.Succeeded;
                    }
                    else
                    {
                        m_CurrentResetStatus = ResetStatus.ResetFailed;
                    }
                }
                else
                {
                    m_CurrentResetStatus = ResetStatus.NoModuleFound;
                }

                // Reconnects on the same port whatever the outcome, so Succeeded, ResetFailed and NoModuleFound
                // all leave the controller connected again. If an exception is thrown, the status
                // is set to UnknownError and no reconnect is attempted.
                Dictionary<string, object> parameters = new Dictionary<string, object>();
                // The same port name is passed back so the save in Connect keeps it.
                parameters.Add( PORTNAME_PARAMETER, m_KNXController.PortName );
                Connect( parameters );
            }
            catch( Exception e )
            {
                logger.Error( "Error during Reset of KNX Module", e );

                // The status is set after logging; the port stays disconnected in this case.
                m_CurrentResetStatus = ResetStatus.UnknownError;
            }
        }


        #region FieldBus

        /// <summary>
        /// Handles a message in order to read/write on KNX devices.
        /// </summary>
        /// <param name="fieldBusMessage">IGatewayMessage</param>
        public override void TreatFieldBusMessage(IGatewayMessage fieldBusMessage)
        {
            // Routing compares exact runtime types, so a subclass of one of these message types
            // reaches the unknown-type log. Non-KNX messages are handled only when they are
            // SequenceUnsubscriptionMessage or DeviceListReadMessage; others are ignored.
            if (fieldBusMessage != null)
            {
                if (fieldBusMessage is IFieldBusMessage && ((IFieldBusMessage)fieldBusMessage).FBType == FieldBusType.KNX)
                {
                    if (fieldBusMessage.GetType() == typeof(FieldBusActionMessage))
                    {
                        SendFieldBusAction((FieldBusActionMessage)fieldBusMessage);
                    }
                    else if (fieldBusMessage.GetType() == typeof(FieldBusReadMessage))
                    {
                        SendFieldBusRead((FieldBusReadMessage)fieldBusMessage);
                    }
                    else if (fieldBusMessage.GetType() == typeof(FieldBusSubscribeMessage))
                    {
                        // The message is stored until an unsubscribe with its Id arrives; only
                        // read messages are dropped after a telegram.
                        SubscribeToMessage((IFieldBusMessage)fieldBusMessage);
                    }
                    else if (fieldBusMessage.GetType() == typeof(FieldBusUnsubscribeMessage))
                    {
                        // The cast selects the overload that removes matches only under the
                        // message's own group address.
                        UnsubscribeToMessage((IFieldBusMessage)fieldBusMessage);
                    }
                    else
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("KnxDeviceController TreatFieldBusMessage unknown IFieldBusMessage type " + fieldBusMessage.GetType());
                        }
                    }
                }
                else
                {
                    if (fieldBusMessage is SequenceUnsubscriptionMessage)
                    {
                        // The IGatewayMessage overload searches every group address for the
                        // correlation id.
                        UnsubscribeToMessage(fieldBusMessage);
                    }
                    else if ( fieldBusMessage is DeviceListReadMessage )
                    {
                        this.UpdateDeviceList( (DeviceListReadMessage)fieldBusMessage );
                    }
                }
            }
        }

        /// <summary>
        /// Reads device addresses in list order and stops once the running total passes 50. With
        /// devices of 20, 20 and 15 addresses the totals are 20, 40 and 55, so it stops after the
        /// third, whose reads are already issued. GetNext returning String.Empty ends the walk.
        /// </summary>
        private void UpdateDeviceList( DeviceListReadMessage lst ) 
        {
            lock (((ICollection)lst.Devices).SyncRoot)
            {
                int count = 0;

                lst.StartEnum();
                string deviceUrn = lst.GetNext();
                while (deviceUrn != String.Empty)
                {
                    // A URN with no device gives a null device, for which ReadDeviceKNXAddresses
                    // returns 0.
                    count += ReadDeviceKNXAddresses( (IKnxDevice)this[deviceUrn], lst.ForceRead );

                    if (count > 50)
                    {
                        break;
                    }

                    deviceUrn = lst.GetNext();
                }
            }
        }

        /// <summary>
        /// Files the message under its group address, creating the list on first use; the same
        /// message is not added twice. Without a group address the message is only logged.
        /// </summary>
        private void SubscribeToMessage(IFieldBusMessage fieldBusMessage)
        {
            if (!string.IsNullOrEmpty(fieldBusMessage["groupAddress"]))
            {
                string groupAddr = fieldBusMessage["groupAddress"];

                lock (((ICollection)m_RegisteredGatewayMessages).SyncRoot)
                {
                    if (!m_RegisteredGatewayMessages.ContainsKey(groupAddr))
                    {
                        m_RegisteredGatewayMessages.Add(groupAddr, new List<IFieldBusMessage>());
                    }
                    
                    if (!m_RegisteredGatewayMessages[groupAddr].Contains(fieldBusMessage))
                    {
                        m_RegisteredGatewayMessages[groupAddr].Add(fieldBusMessage);
                    }
                }
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("KnxDeviceController SubscribeToMessage no group address");
                }
            }
        }

        /// <summary>
        /// Removes every registered message whose Id equals the correlation id, under any group
        /// address.
        /// </summary>
        private void UnsubscribeToMessage(IGatewayMessage fieldBusMessage)
        {
            if (fieldBusMessage != null)
            {
                lock (((ICollection)m_RegisteredGatewayMessages).SyncRoot)
                {
                    List<string> emptyGroupAddress = new List<string>();

                    foreach (KeyValuePair<string, List<IFieldBusMessage>> entry in m_RegisteredGatewayMessages)
                    {
                        entry.Value.RemoveAll(m => m.Id == fieldBusMessage.CorrelationId);

                        if (entry.Value.Count == 0)
                        {
                            // Emptied keys are collected and removed after the loop because the
                            // dictionary cannot be changed while foreach enumerates it.
                            emptyGroupAddress.Add(entry.Key);
                        }
                    }

                    emptyGroupAddress.ForEach(grp => { m_RegisteredGatewayMessages.Remove(grp); });
                }
            }
        }

        private void UnsubscribeToMessage( IFieldBusMessage fieldBusMessage ) 
        {
            string groupAddr = ((IGatewayMessage)fieldBusMessage)["groupAddress"];

            lock (((ICollection)m_RegisteredGatewayMessages).SyncRoot)
            {
                // A missing group address or an address with nothing registered leaves the
                // dictionary unchanged.
                if (!string.IsNullOrEmpty(groupAddr) && m_RegisteredGatewayMessages.TryGetValue(groupAddr, out List<IFieldBusMessage> messageRegistered))
                {
                    messageRegistered.RemoveAll(msg => msg.Id == fieldBusMessage.CorrelationId);

                    if (messageRegistered.Count == 0)
                    {
                        m_RegisteredGatewayMessages.Remove(groupAddr);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one response from the first registered message and copies its value, type and
        /// MessageType into a response for each other registered message. Reads are then dropped
        /// while subscriptions stay. E.g. [read A, subscribe B] yields two responses, then only B
        /// remains.
        /// </summary>
        private void ReceivedFieldBusMessage(IKnxMessage messageReceived)
        {
            List<IFieldBusMessage> responseMessages = new List<IFieldBusMessage>();

            lock (((ICollection)m_RegisteredGatewayMessages).SyncRoot)
            {
                if (m_RegisteredGatewayMessages.TryGetValue(messageReceived.GroupAddress, out List<IFieldBusMessage> messageRegistered))
                {
                    // If no response can be built, or one of the three parameters is missing, no
                    // message on this address gets a response, but the reads are still removed
                    // below.
                    IFieldBusMessage firstResponseMessage = CreateResponseMessage(messageReceived, messageRegistered[0]);

                    if (firstResponseMessage != null)
                    {
                        object value;
                        object type;
                        object messageType;

                        if (firstResponseMessage.Parameters.TryGetValue("value", out value) &&
                            firstResponseMessage.Parameters.TryGetValue("type", out type) &&
                            firstResponseMessage.Parameters.TryGetValue("MessageType", out messageType))
                        {
                            responseMessages.Add(firstResponseMessage);

                            for (int i = 1; i < messageRegistered.Count; ++i)
                            {
                                IFieldBusMessage responseMessage = new FieldBusReadResponseMessage(messageRegistered[i]);

                                responseMessage.Parameters.Add("value", value);
                                responseMessage.Parameters.Add("type", type);
                                responseMessage.Parameters.Add("MessageType", messageType);
                                responseMessages.Add(responseMessage);
                            }
                        }
                    }

                    // Read messages are answered once; subscription messages stay registered for
                    // later telegrams.
                    messageRegistered.RemoveAll(msg => msg.GetType() == typeof(FieldBusReadMessage));

                    if (messageRegistered.Count == 0)
                    {
                        // The key is removed once nothing is left under it.
                        m_RegisteredGatewayMessages.Remove(messageReceived.GroupAddress);
                    }
                }
            }

            // Responses are fired after the lock is released, so the dictionary is not held while
            // gateway handlers run.
            responseMessages.ForEach(responseMessage =>
            {
                this.FireGatewayMessage(responseMessage);
            });
        }

        /// <summary>
        /// Picks the converter by EIS when that key is present, otherwise by DatapointType. Parse
        /// failures and converter exceptions are logged and give null.
        /// </summary>
        private FieldBusReadResponseMessage CreateResponseMessage(IKnxMessage messageReceived, IFieldBusMessage fieldBusMessage)
        {
            FieldBusReadResponseMessage responseMessage = null;

            CreateFieldBusResponseMessageCallback createFieldBusResponseMessageCallback = null;

            if (fieldBusMessage.Parameters.ContainsKey("EIS"))
            {
                string eisStr = fieldBusMessage["EIS"];

                if (!String.IsNullOrEmpty(eisStr))
                {
                    try
                    {
                        // Casting a parsed int to the enum accepts any integer, including values
                        // the enum does not name.
                        EIS eis = (EIS)int.Parse(eisStr, NumberFormatInfo.InvariantInfo);

                        createFieldBusResponseMessageCallback = KnxMessageConverter.Instance.GetCreateFieldBusResponseMessageMethod(eis);
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateResponseMessage eis impossible to convert to enum " + eisStr, e);
                    }
                }
            }
            else if (fieldBusMessage.Parameters.ContainsKey("DatapointType"))
            {
                string dpt = fieldBusMessage["DatapointType"];

                if (!String.IsNullOrEmpty(dpt))
                {
                    try
                    {
                        DatapointType datapointType = (DatapointType)int.Parse(dpt, NumberFormatInfo.InvariantInfo);

                        createFieldBusResponseMessageCallback = KnxMessageConverter.Instance.GetCreateFieldBusResponseMessageMethod(datapointType);

                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController CreateResponseMessage eis impossible to convert to enum " + dpt, e);
                    }
                }
            }

            if (createFieldBusResponseMessageCallback != null)
            {
                try
                {
                    responseMessage = createFieldBusResponseMessageCallback(messageReceived, fieldBusMessage);
                }
                catch (Exception e)
                {
                    logger.Error("KnxDeviceController CreateResponseMessage createFieldBusResponseMessageCallback", e);
                }
            }

            return responseMessage;
        }

        /// <summary>
        /// Registers the read before asking the bus, so the answering telegram finds it in
        /// ReceivedFieldBusMessage. With no driver the registration is kept but no read is issued.
        /// </summary>
        private void SendFieldBusRead(FieldBusReadMessage fieldBusMessage)
        {
            if (!string.IsNullOrEmpty(fieldBusMessage["groupAddress"]))
            {
                string groupAddr = fieldBusMessage["groupAddress"];

                if (!String.IsNullOrEmpty(groupAddr))
                {
                    this.SubscribeToMessage(fieldBusMessage);

                    if (null != m_KNXController)
                    {
                        // Not forced, unlike UpdateDeviceList reads that pass the list's ForceRead
                        // flag.
                        m_KNXController.Read(groupAddr, false);
                    }
                }
                else if (logger.IsDebugEnabled)
                {
                    logger.Debug("KnxDeviceController SendFieldBusRead no group address");
                }
            }
            else if (logger.IsDebugEnabled)
            {
                logger.Debug("KnxDeviceController SendFieldBusMessage no group address");
            }
        }

        /// <summary>
        /// DatapointType takes precedence over EIS here, the reverse of CreateResponseMessage. An
        /// unparsable value logs and returns. An empty expression or "useVariable" builds no
        /// telegram.
        /// </summary>
        private void SendFieldBusAction(FieldBusActionMessage fieldBusActionMessage)
        {
            if (!string.IsNullOrEmpty(fieldBusActionMessage["groupAddress"]))
            {
                CreateKnxMessageCallback createKnxMessageCallback = null;
                
                if (fieldBusActionMessage.Parameters.ContainsKey("DatapointType"))
                {
                    string dpt = fieldBusActionMessage["DatapointType"];

                    if (!String.IsNullOrEmpty(dpt))
                    {
                        DatapointType datapointType;

                        try
                        {
                            // int.Parse with the invariant culture throws on non-numeric text,
                            // which ends the method through the return in the catch.
                            datapointType = (DatapointType)int.Parse(dpt, NumberFormatInfo.InvariantInfo);
                        }
                        catch (Exception e)
                        {
                            logger.Error("KnxDeviceController SendFieldBusAction impossible to convert the value into DatapointType " + dpt, e);
                            return;
                        }

                        createKnxMessageCallback = KnxMessageConverter.Instance.GetCreateMessageMethod(datapointType);
                    }
                }
                else if (fieldBusActionMessage.Parameters.ContainsKey("EIS"))
                {
                    string eisStr = fieldBusActionMessage["EIS"];

                    if (!String.IsNullOrEmpty(eisStr))
                    {
                        EIS eis;

                        try
                        {
                            eis = (EIS)int.Parse(eisStr, NumberFormatInfo.InvariantInfo);
                        }
                        catch (Exception e)
                        {
                            logger.Error("KnxDeviceController SendFieldBusAction impossible to convert the value into EIS " + eisStr, e);
                            return;
                        }

                        createKnxMessageCallback = KnxMessageConverter.Instance.GetCreateMessageMethod(eis);
                    }
                }
                else if (logger.IsDebugEnabled)
                {
                    logger.Debug("KnxDeviceController SendFieldBusAction no EIS or DatapointType");
                }

                if (createKnxMessageCallback != null)
                {
                    IKnxMessage knxMessage = null;

                    try
                    {
                        string expression = fieldBusActionMessage["expr"];

                        // Only then is a telegram built from the message.
                        if (!String.IsNullOrEmpty(expression) && expression != "useVariable" )
                        {
                            knxMessage = createKnxMessageCallback(fieldBusActionMessage);
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error("KnxDeviceController SendFieldBusAction createKnxMessageCallback", e);
                    }

                    // A built telegram is dropped with a debug log when no driver exists.
                    if (knxMessage != null && m_KNXController != null)
                    {
                        m_KNXController.Send(knxMessage);
                    }
                    else if ( logger.IsDebugEnabled ) 
                    {
                        logger.Debug( "KnxDeviceController SendFieldBusAction the Knx Message is empty" );
                    }
                }
            }
            else if (logger.IsDebugEnabled)
            {
                logger.Debug("KnxDeviceController SendFieldBusAction no group address");
            }
        }

        #endregion

        #endregion

        #endregion

        #endregion
        
        
    }
}
