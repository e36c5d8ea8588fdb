/*
 * Drives a KNX serial interface module on top of the base serial controller. It connects at 38400
 * 8N1, configures the module's echo mode, writes 'tds' and 'trs' frames for sends and reads, and
 * turns lines from the module into response events. Received data frames and data-send
 * confirmations update a cache holding the last payload per group address, and Read serves from it
 * unless forced. Confirmations are matched against the base class's pending-request queue under
 * m_Locker before AckReceived is called. Version and physical-address replies are parsed into
 * properties, and PingTapko waits on the event that the version reply sets.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;

namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public class KnxTapko : ASerialPortController
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.KNX.Communication");

        private const bool GENERATECONFIGURATION = true;
        /// <summary>
        /// Both constants are true, so Configure always adds 1 and 2 to the echo mode.
        /// </summary>
        private const bool SENDACKGROUP = true; 
        private const bool TRANSPARENTMODE = true;

        /// <summary>
        /// Delay used for read requests and for messages built from the cache or from received
        /// frames.
        /// </summary>
        private const int READDELAY = 0;

        /// <summary>
        /// Configure switches on this value to choose the address-format bits.
        /// </summary>
        private GroupAddressMode GROUPADDRESSMODE;

        private string m_TapkoVersion;
        private string m_TapkoPhysicalAddress;

        /// <summary>
        /// ProcessSerialPortData signals this when it parses a version reply; PingTapko resets it
        /// and waits on it.
        /// </summary>
        private AutoResetEvent manualEvent = new AutoResetEvent(false);


        public string Version { get { return m_TapkoVersion; } }
        public string PhysicalAddress { get { return m_TapkoPhysicalAddress; } }

        /// <summary>
        /// Holds the last payload per upper-case group address. ParseKnxMessage writes it, Read
        /// reads it and Connect clears it, always under the collection's SyncRoot lock.
        /// </summary>
        private Dictionary<string, byte[]> m_CachedData = new Dictionary<string, byte[]>(500);

        public override string PortName
        {
            get
            {
                return m_PortName;
            }

            // Connect runs before m_PortName is updated. Its name comparison therefore sees the
            // previous port and reconnects when the name has changed.
            set
            {
                Connect(value);
                m_PortName = value;
            }
        }

        public KnxTapko(bool connect)
        {
            InitializeParameters(connect);
        }

        /// <summary>
        /// Sends 'gci' without waiting for an acknowledgement, then calls Configure at once to
        /// resend the echo-mode setup.
        /// </summary>
        public void ResetTapko()
        {
            this.SendMessage("gci", false);
            Configure();
        }

        public void Connect(string portName)
        {
            // Reconnects only when there is no port, the port is closed or the name differs.
            // Otherwise only the physical-address request below is repeated.
            if (this.m_SerialPort == null || !this.m_SerialPort.IsOpen || portName != this.m_PortName)
            {
                // Cached payloads, version and physical address belong to the previous connection,
                // so they are cleared before reopening.
                lock (((System.Collections.ICollection)m_CachedData).SyncRoot)
                {
                    m_CachedData.Clear();
                }

                this.m_TapkoVersion = "";
                this.m_TapkoPhysicalAddress = "";
                this.ReceptionMode = SerialPortReceiveMode.EndOfMessageChar;

                base.Connect(portName, 38400, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One);

            }
            
            try
            {
                if (this.m_SerialPort != null)
                {
                    if (this.m_SerialPort.IsOpen)
                    {
                        // The 'dag' reply arrives later as a '$'-prefixed line, which
                        // ProcessSerialPortData decodes into PhysicalAddress.
                        GetPhysicalAddress();
                    }
                }
                else
                {
                    if (logger.IsWarnEnabled) logger.Warn("Unable to open serial port (" + portName + ")");
                }

            }
            catch (Exception ex)
            {
                if (logger.IsWarnEnabled) logger.Warn("KnxTapko Connect", ex);
            }
        }

        public override void Disconnect()
        {
            this.m_TapkoVersion = "";
            this.m_TapkoPhysicalAddress = "";
            try
            {
                base.Disconnect();
            }
            catch (Exception ex)
            {
                logger.Error("KnxTapko Disconnect", ex);
            }
        }

        /// <summary>
        /// Builds the 'dts' echo-mode value by adding flags: 1 when SENDACKGROUP is set, 2 when
        /// TRANSPARENTMODE is set, 4 always, then 16 for two-level or 16+32 for three-level
        /// addresses. With both constants true this gives 'dts 55' for three-level, 'dts 23' for
        /// two-level and 'dts 7' for hexadecimal.
        /// </summary>
        public override void Configure()
        {
            this.m_SerialPort.RtsEnable = true;
            this.m_SerialPort.DtrEnable = true;

            byte echoMode = 0;
            if (SENDACKGROUP) echoMode++;
            //TRSPRTMODE always used to receive etach telegram on the bus
            if (TRANSPARENTMODE) echoMode += 2;

            echoMode += 4;
            switch (GROUPADDRESSMODE)
            {
                case GroupAddressMode.ThreeLevel:
                    echoMode += 16;
                    echoMode += 32;
                    break;
                case GroupAddressMode.TwoLevel:
                    echoMode += 16;
                    break;
                case GroupAddressMode.HexaDecimal:
                    break;
                default:
                    break;
            }
            this.SendMessage("dts " + echoMode.ToString(), false);
        }

        /// <summary>
        /// Addresses containing '/' are sent as written, e.g. 'trs(1/2/3)'. Other addresses get a
        /// '$' prefix, e.g. 'trs($0A01)'.
        /// </summary>
        public override void Read(string data, bool forceRead)
        {
            string message;
            if (data.IndexOf('/') != -1)
            {
                message = "trs(" + data + ")";
            }
            else
            {
                message = "trs($" + data + ")";
            }

            byte[] variableValue = null;

            // Unless forceRead is set, a cached payload is returned at once as a Status event and
            // nothing goes to the bus. The lookup uses data as passed while keys are stored in
            // upper case, so only upper-case addresses hit the cache.
            if (!forceRead)
            {
                lock (((System.Collections.ICollection)m_CachedData).SyncRoot)
                {
                    if (m_CachedData.TryGetValue(data, out variableValue))
                    {
                        // The physical address is left empty because the cache keeps only the
                        // payload.
                        KnxMessage knxMessage = new KnxMessage(string.Empty, data.ToUpper(), variableValue, false, READDELAY);
                        knxMessage.MessageType = FieldBusMessageType.Status;
                        FireResponseIndicationEvent(knxMessage);

                        return;
                    }
                }
            }

            // On a cache miss or a forced read, the request is queued as 'trs' and waits for a
            // 'trc' or 'trn' confirmation.
            this.SendMessageWithAck(message, READDELAY, true);
        }

        /// <summary>
        /// Null messages and messages that are not IKnxMessage are ignored. The frame text comes
        /// from the message's ToString, so a KnxMessage sends its 'tds' command.
        /// </summary>
        public override void Send(IControllerMessage controllerMessage)
        {
            if (controllerMessage != null)
            {
                var knxMessage = controllerMessage as IKnxMessage;
                if(knxMessage != null)
                {
                    //if message to be send without queuing
                    if (knxMessage.Immediate)
                    {
                        SendMessageImmediate((controllerMessage).ToString(), controllerMessage.DelayAfterSend);
                    }
                    else
                        this.SendMessageWithAck((controllerMessage).ToString(), controllerMessage.DelayAfterSend, false);
                }
            }
        }

        protected override void ProcessSerialPortData(string command)
        {
            string commandSaved = command;

            try
            {
                // Lines arrive with carriage returns. After trimming, the first three characters
                // select the handler, and a shorter line makes Substring throw into the catch
                // below.
                command = command.Trim(new[] { '\r' });
                if (logger.IsInfoEnabled)
                {
                    logger.Info("<" + DateTime.Now.ToLongTimeString() + "> " + command);
                }
                string commandHeader = command.Substring(0, 3);
                List<string> tabCommand = null;

                switch (commandHeader)
                {
                    // For a data-send confirmation, the waiter is released and the frame parsed
                    // and cached only when an acknowledgement is awaited and the line matches a
                    // queued 'tds' request. An unmatched line is only logged.
                    case "tdc":
                        lock (m_Locker)
                        {
                            if (m_WaitAck)
                            {
                                if (IsWaitedAckCommandAck(command, commandHeader))
                                {
                                    this.AckReceived();
                                    ParseKnxMessage(command, FieldBusMessageType.Command, true);
                                }
                                else
                                {
                                    if (logger.IsDebugEnabled) logger.Debug("No data request sended for : " + command);
                                }
                            }
                        }
                        break;

                    // A read confirmation releases the matching queued 'trs' request; no payload
                    // is parsed from it.
                    case "trc":
                        lock (m_Locker)
                        {
                            if (m_WaitAck)
                            {
                                if (IsWaitedAckCommandAck(command, commandHeader))
                                {
                                    this.AckReceived();
                                }
                                else
                                {
                                    if (logger.IsDebugEnabled) logger.Debug("No read request sended for : " + command);
                                }
                            }
                        }
                        break;

                    // Only lines beginning with '!error' count. The error flag is set before
                    // AckReceived is called.
                    case "!er":
                        if (command.StartsWith("!error"))
                        {
                            // TRSPR with unknown variable
                            lock (m_Locker)
                            {
                                if (m_WaitAck)
                                {
                                    if (IsWaitedAckCommandAck(command, "!error"))
                                    {
                                        m_ErrorReception = true;
                                        this.AckReceived();
                                    }
                                }
                            }
                        }
                        break;

                    // Like 'trc', this releases a queued 'trs' request without parsing anything.
                    case "trn":
                        lock (m_Locker)
                        {
                            if (m_WaitAck)
                            {
                                if (IsWaitedAckCommandAck(command, "trn"))
                                {
                                    this.AckReceived();
                                }
                            }
                        }
                        break;

                    // Like 'tdc', this releases a queued 'tds' request and parses the frame, but
                    // an unmatched line is not logged.
                    case "tdn":
                        lock (m_Locker)
                        {
                            if (m_WaitAck)
                            {
                                if (IsWaitedAckCommandAck(command, "tdn"))
                                {
                                    this.AckReceived();
                                    ParseKnxMessage(command, FieldBusMessageType.Command, true);
                                }
                            }
                        }
                        break;

                    // Indications are parsed and cached outside m_Locker, whether or not an
                    // acknowledgement is awaited.
                    case "tdi":
                        // transparent mode
                        ParseKnxMessage(command, FieldBusMessageType.Command, true);
                        break;

                    case "tei":
                        // transparent mode
                        ParseKnxMessage(command, FieldBusMessageType.Status, true);
                        break;

                    case "gui":
                        FireRestartEvent();
                        break;

                    default:
                        // A single token is the module's physical address in hex. For example,
                        // '$11FF' is 0x11FF = 4607, which splits into 4607/4096 = 1, (4607 %
                        // 4096)/256 = 1 and 4607 % 256 = 255, giving '1.1.255'.
                        if (command.StartsWith("$"))
                        {
                            // Retrieving the TAPKO physical address
                            tabCommand = new List<string>(command.Split('$', ' ', ')', '('));
                            tabCommand.RemoveAll(s => s == "");

                            if (tabCommand.Count == 1)
                            {
                                int intAdr = Convert.ToInt32(tabCommand[0], 16);
                                this.m_TapkoPhysicalAddress = ((intAdr / 4096)).ToString() + "." + ((intAdr % 4096) / 256).ToString() + "." + ((intAdr % 256)).ToString();
                            }
                            // Retrieving the TAPKO Firmware version
                            else if (tabCommand.Count == 3 && tabCommand[0].StartsWith("0001"))
                            {
                                // Three tokens, the first starting with '0001', form the version
                                // reply. The first token is read as hex, and the second token's
                                // two character pairs give major and minor, so '0001', '0105'
                                // gives '1.1.5'. The third token is unused, and a second token
                                // shorter than four characters throws into the catch.
                                int intAsicVersion = Convert.ToInt32(tabCommand[0], 16);
                                string hexMajor = tabCommand[1].Substring(0, 2);
                                string hexMinor = tabCommand[1].Substring(2, 2);
                                int intMajor = Convert.ToInt32(hexMajor, 16);
                                int intMinor = Convert.ToInt32(hexMinor, 16);
                                this.m_TapkoVersion = intAsicVersion + "." + intMajor + "." + intMinor;
                                // Wakes PingTapko only after m_TapkoVersion has been set.
                                manualEvent.Set();
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                logger.Error("KNXTapko ProcessSerialPortData trame " + commandSaved, ex);
            }
        }

        /// <summary>
        /// Splits the line on '$', spaces and parentheses and drops empty pieces. Token 1 becomes
        /// the physical address and token 2 the upper-cased group address; token 3 is skipped, and
        /// every later token is a hex payload byte. For 'tdi ($1101 $0A01 $02) $12 $34' that gives
        /// source '1101', group '0A01' and payload {0x12, 0x34}. Fewer than four tokens makes the
        /// array size negative, which throws.
        /// </summary>
        private void ParseKnxMessage(string knxMessage, FieldBusMessageType fieldBusMessageType, bool cacheData)
        {
            if (!string.IsNullOrEmpty(knxMessage))
            {
                List<string> tabCommand = new List<string>(knxMessage.Split('$', ' ', ')', '('));
                tabCommand.RemoveAll(s => s == "");
                int newLen = tabCommand.Count - 4;
                byte[] bytesCommand = new byte[newLen];
                // The cache gets its own copy, so listeners that change the event's byte array do
                // not change the cached payload.
                byte[] bytesCommandCached = new byte[newLen];
                
                for (int i = 0; i < newLen; i++)
                {
                    bytesCommand[i] = Convert.ToByte(tabCommand[i + 4], 16);
                    bytesCommandCached[i] = bytesCommand[i];
                }

                string data = tabCommand[2].ToUpper();
                
                if (cacheData)
                {
                    lock (((System.Collections.ICollection)m_CachedData).SyncRoot)
                    {
                        m_CachedData[data] = bytesCommandCached;
                    }
                }

                KnxMessage receivedKnxMessage = new KnxMessage(tabCommand[1], data, bytesCommand, false, READDELAY);
                receivedKnxMessage.MessageType = fieldBusMessageType;
                FireResponseIndicationEvent(receivedKnxMessage);
            }
        }


        /// <summary>
        /// Returns an empty string at once. The reply arrives asynchronously and fills Version when
        /// ProcessSerialPortData parses it.
        /// </summary>
        public override string GetVersion()
        {
            SendMessageImmediate("dvg");
            return "";
        }

        public void GetPhysicalAddress()
        {
            this.SendMessage("dag", false);
        }

        /// <summary>
        /// Sends 'das' plus the converted address, e.g. '1.1.1' becomes 'das $1101'. An invalid
        /// address sends nothing, but the address is requested again in both cases.
        /// </summary>
        public override void SetPhysicalAddress(string physicalAddress)
        {
            string physAdr = string.Empty;

            try
            {
                physAdr = ConvertPhysicalAddressToHexa(physicalAddress);

                if (physAdr != string.Empty)
                {
                    this.SendMessage("das" + physAdr, false);
                } 
            }
            catch (Exception ex)
            {
                logger.Error("KnxTapko SetPhysicalAddress", ex);
            }

            this.GetPhysicalAddress();
        }

        /// <summary>
        /// Expects 'area.line.member', with area and line below 16 and member below 256. Each part
        /// is written in lower-case hex and the member is padded to two digits, so '15.3.7' gives '
        /// $f307'. Input that is too large, unparsable or has fewer than three parts returns an
        /// empty string.
        /// </summary>
        private string ConvertPhysicalAddressToHexa(string threePartFormatedAddress)
        {
            string[] arrayAdr = null;
            List<string> arrayAdress = null;

            string hexPhysAdr = string.Empty;

            try
            {
                arrayAdr = threePartFormatedAddress.Split('.');
                arrayAdress = new List<string>(arrayAdr);

                int areaAdr = int.Parse(arrayAdress[0]);
                int lineAdr = int.Parse(arrayAdress[1]);
                int memberAdr = int.Parse(arrayAdress[2]);

                if (areaAdr < 16 && lineAdr < 16 && memberAdr < 256)
                {
                    string hexAreaAdr = Convert.ToString(areaAdr, 16);
                    string hexLineAdr = Convert.ToString(lineAdr, 16);
                    string hexMemberAdr = Convert.ToString(memberAdr, 16);

                    if (hexMemberAdr.Length < 2)
                    {
                        hexMemberAdr = "0" + hexMemberAdr;
                    }

                    hexPhysAdr = " $" + hexAreaAdr + hexLineAdr + hexMemberAdr;
                }
            }
            catch (Exception ex)
            {
                logger.Error("KnxTapko ConvertPhysicalAddressToHexa (" + threePartFormatedAddress + ")", ex);
            }

            return ( hexPhysAdr);
        }

        /// <summary>
        /// Resets the event before sending 'dvg', so an earlier reply cannot satisfy this ping. It
        /// then waits up to 3 s for the version line.
        /// </summary>
        public bool PingTapko()
        {
            bool found = false;

            this.manualEvent.Reset();
            this.GetVersion();
            try
            {
                found = this.manualEvent.WaitOne(3000, false); 
            }
            catch (Exception ex)
            {
                logger.Error("KnxTapko PingTapko", ex);
            }

            return (found);
        }

        public override void Restart()
        {
            this.SendMessage("dr", false);
        }

        /// <summary>
        /// Sends only 'gci'; ResetTapko additionally resends the echo-mode configuration.
        /// </summary>
        public override void Reset()
        {
            this.SendMessage("gci", false);
        }

        private void InitializeParameters(bool connectAfterInit)
        {
            // Reads the controller entry named 'KNX'. When that entry has no configuration, the
            // port name is left unchanged and no connection is attempted.
            ControllerBO knxControllerConfig = DALAccessor.Instance.DataLayer.GetController("KNX");

            if (knxControllerConfig.Configuration != null)
            {
                m_PortName = GetComPortName(knxControllerConfig.Configuration);

                if (connectAfterInit)
                {
                    Connect(m_PortName);
                }
            }
        }

        /// <summary>
        /// Returns the Value text of the first Parameter element whose id is 'COMPort'. Returns an
        /// empty string when no element has both that id and a Value child.
        /// </summary>
        private string GetComPortName(XmlDocument configuration)
        {
            XmlNodeList nodes = configuration.GetElementsByTagName("Parameter");
            if (nodes.Count > 0)
            {
                foreach (XmlNode node in nodes)
                {
                    if ((node.Attributes["id"] != null) && (node["Value"] != null))
                    {
                        if (node.Attributes["id"].Value == "COMPort")
                        {
                            return node["Value"].InnerText;
                        }
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Maps the confirmation header to its request type. It then searches the pending queue for
        /// an entry whose first three characters match that type and whose text after the first
        /// four characters occurs in the confirmation, ignoring case. For example, a queued
        /// 'trs($0A01)' matches a 'trc' line that contains '$0a01)'. An unknown header maps to an
        /// empty type and never matches, and any exception returns false.
        /// </summary>
        protected override bool IsWaitedAckCommandAck(string dataConfirmation, string tapkoCommand)
        {
            bool foundWaitedAck = false;

            try
            {
                if (tapkoCommand != "!error")
                {
                    string typeDataSended = GetTypeDataRequest(tapkoCommand);
                    string matchingRequest = m_QueueCommandAck.Find(x => x.ToLower().Substring(0, 3) == typeDataSended.ToLower() && dataConfirmation.ToLower().IndexOf(x.ToLower().Substring(4)) != -1);
                    foundWaitedAck = !string.IsNullOrEmpty(matchingRequest);
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("KnxTapko IsWaitedAckCommandAck finded request ?  " + foundWaitedAck + " - Request : " + typeDataSended + " - Response : " + dataConfirmation);
                    }
                }
                else
                {
                    // An "!error" frame carries no information about the type of the request sent,
                    // so it is simply taken as the awaited acknowledgement and flagged as an error.
                    foundWaitedAck = true;
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("KnxTapko IsWaitedAckCommandAck response trame ERROR received : " + dataConfirmation );
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("KnxTapko IsWaitedAckCommandAck - ", ex);
            }

            return (foundWaitedAck);
        }

        /// <summary>
        /// Maps each confirmation header to the request it answers: 'tdc' and 'tdn' to 'tds', 'trc'
        /// and 'trn' to 'trs'. Any other header gives an empty string.
        /// </summary>
        private string GetTypeDataRequest(string typeConfirmation)
        {
            string typeAck = string.Empty;

            switch (typeConfirmation)
            {
                case "tdc":
                    typeAck = "tds";
                    break;
                case "trc":
                    typeAck = "trs";
                    break;
                case "trn":
                    typeAck = "trs";
                    break;
                case "tdn":
                    typeAck = "tds";
                    break;
                case "tdi":
                case "tei":
                case "gui":
                default:
                    break;
            }

            return (typeAck);
        }
    }
}
