/*
 * Provides a base for serial-port device controllers. Connect opens the port and lets the subclass
 * Configure it. In FullPort or EndOfMessageChar mode a background thread then reads text lines
 * into ProcessSerialPortData; otherwise the DataReceived event passes raw bytes to
 * ProcessSerialPortBinaryData. SendMessage and SendMessageWithAck put outgoing messages in a
 * command queue or a read queue, and a background sending thread, started on demand, drains them
 * with commands first. For acknowledged messages the sender waits on m_AcknowledgeEvent, which
 * subclasses signal through AckReceived, and retries up to three times; subclasses raise the
 * public events through the Fire* helpers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using log4net;
using System.Threading;
using System.IO.Ports;
using System.Diagnostics;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Controllers.SerialPortController
{
    public abstract class ASerialPortController : IController, IDisposable
    {
        #region private Fields

        /// <summary>
        /// Static, so every controller instance logs to the same "Server.Core.SerialPort" logger.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.SerialPort");


        /// <summary>
        /// Backing delegates for the public events below; subclasses raise them only through the
        /// Fire* helpers.
        /// </summary>
        private RestartSerialPortEventHandler restartSerialPortEvent = null;
        private ResetSerialPortEventHandler resetSerialPortEvent = null;
        private GetSerialPortVersionEventHandler getSerialPortVersionEvent = null;
        private ReceiveMessageEventHandler receiveMessageEvent = null;
        private SerialPortConnectEventHandler serialConnect = null;


        /// <summary>
        /// Replaced on each Connect. It is also the lock object for WriteData and CloseSerialPort,
        /// so a close cannot interleave with a write in progress.
        /// </summary>
        protected SerialPort m_SerialPort = null;
        /// <summary>
        /// Set only through PortName; Connect does not store its portName argument here, so
        /// CloseSerialPortOnError compares the system port list against whatever PortName holds.
        /// </summary>
        protected string m_PortName = null;

        /// <summary>
        /// Created only when Connect runs in FullPort or EndOfMessageChar mode.
        /// </summary>
        protected Thread m_DataReceptionThread = null;
        /// <summary>
        /// ASCII text of acknowledged commands currently being awaited. The sending thread changes
        /// it under m_Locker, and CleanQueueCommandAck keeps it at no more than ACK_WAITED + 1
        /// entries.
        /// </summary>
        protected List<string> m_QueueCommandAck = new List<string>();
        /// <summary>
        /// Auto-reset, so each Set releases one WaitOne. A Set that arrives while nobody waits
        /// stays signalled and satisfies the next wait.
        /// </summary>
        protected AutoResetEvent m_AcknowledgeEvent = new AutoResetEvent(false);


        /// <summary>
        /// The sending thread takes this lock around m_WaitAck, m_ErrorReception and the ack queue;
        /// it is protected so subclasses can take the same lock.
        /// </summary>
        protected object m_Locker = new object();
        /// <summary>
        /// Post-send delays above this many milliseconds are skipped entirely, not clamped: a delay
        /// of 500 gives no sleep at all.
        /// </summary>
        protected const int MAX_DELAYAFTERSEND = 400;
        protected const int MAX_SEND_RETRY = 3;
        /// <summary>
        /// Milliseconds to wait for each attempt's acknowledge, so a message that never gets one
        /// costs about 3 × 300 = 900 ms.
        /// </summary>
        protected const int ACK_RECEIVING_TIME = 300;
        /// <summary>
        /// Size threshold for the ack queue; above it, the oldest entry is dropped before a new one
        /// is added.
        /// </summary>
        protected const int ACK_WAITED = 50;
        /// <summary>
        /// Connect reads this right after Configure, so a subclass can set it inside Configure.
        /// </summary>
        private SerialPortReceiveMode m_receiveMode;
        protected SerialPortReceiveMode ReceptionMode
        {
            get { return m_receiveMode; }
            set { m_receiveMode = value; }
        }
        /// <summary>
        /// True only while the sending thread waits for an acknowledge.
        /// </summary>
        protected bool m_WaitAck = false;
        /// <summary>
        /// If this is true after the wait, the attempt counts as failed even when the acknowledge
        /// event fired.
        /// </summary>
        protected bool m_ErrorReception = false;

        /// <summary>
        /// Created lazily by SendMessage, and created again whenever the previous thread has ended.
        /// </summary>
        private Thread m_SendingThread = null;
        /// <summary>
        /// Cleared by Dispose or by a send error to end the sending loop; each new sending thread
        /// sets it back to true when it starts.
        /// </summary>
        private bool m_Run = true;
        private bool m_Disposed = false;
        /// <summary>
        /// Wakes the sending thread. Because it auto-resets, several SendMessage calls made before
        /// the thread wakes collapse into one wake-up; the thread still drains both whole queues
        /// per wake.
        /// </summary>
        private AutoResetEvent m_RaiseSendingThread = new AutoResetEvent(false);

        private List<MessageItem> m_MessageQueue = new List<MessageItem>();
        /// <summary>
        /// Non-read messages; the sending thread always sends these before read messages.
        /// </summary>
        private List<MessageItem> m_CommandMessageQueue = new List<MessageItem>();
        /// <summary>
        /// Read messages, sent only while no command messages are pending.
        /// </summary>
        private List<MessageItem> m_ReadMessageQueue = new List<MessageItem>();


        #endregion

        #region public Events
        public event RestartSerialPortEventHandler RestartSerialPort
        {
            add { restartSerialPortEvent += value; }
            remove { restartSerialPortEvent -= value; }
        }
        public event ResetSerialPortEventHandler ResetSerialPort
        {
            add { resetSerialPortEvent += value; }
            remove { resetSerialPortEvent -= value; }
        }
        public event GetSerialPortVersionEventHandler GetSerialPortVersion
        {
            add { getSerialPortVersionEvent += value; }
            remove { getSerialPortVersionEvent -= value; }
        }
        /// <summary>
        /// Raised through FireResponseIndicationEvent, with the message object built by the
        /// subclass.
        /// </summary>
        public event ReceiveMessageEventHandler ReceiveMessage
        {
            add { receiveMessageEvent += value; }
            remove { receiveMessageEvent -= value; }
        }
        public event SerialPortConnectEventHandler SerialPortConnect
        {
            add { serialConnect += value; }
            remove { serialConnect -= value; }
        }
        #endregion

        #region constructor

        protected ASerialPortController()
        {

        }
        #endregion

        #region public methods

        /// <summary>
        /// Called by Connect just after the port opens and before reception starts; this is where
        /// ReceptionMode and device-specific port settings are set.
        /// </summary>
        public abstract void Configure();

        /// <summary>
        /// Always closes any previous port first. A null or empty portName leaves the controller
        /// closed. Exceptions from opening or configuring are logged as warnings and swallowed, so
        /// callers must check IsOpen; SerialPortConnect fires only on success.
        /// </summary>
        public virtual void Connect(string portName, Int32 baudRate, System.IO.Ports.Parity parity, Int32 dataBits, System.IO.Ports.StopBits stopBits)
        {
            // Make sure it start with a closed port
            CloseSerialPort();

            if (String.IsNullOrEmpty(portName) == false)
            {
                try
                {
                    m_SerialPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                    m_SerialPort.Open();

                    // Set the specific parameters of device
                    Configure();

                    // FullPort and EndOfMessageChar read whole lines on a dedicated thread; any
                    // other mode reads raw bytes from the DataReceived event.
                    if (m_receiveMode == SerialPortReceiveMode.FullPort || m_receiveMode == SerialPortReceiveMode.EndOfMessageChar)
                    {
                        m_DataReceptionThread = new Thread(new ThreadStart(DataReception));
                        m_DataReceptionThread.IsBackground = true;
                        m_DataReceptionThread.Name = "DataReceptionThread";
                        m_DataReceptionThread.Start();
                    }
                    else
                    {
                        // SerialPort raises DataReceived on its own secondary thread, not on the
                        // caller's thread.
                        m_SerialPort.DataReceived += new SerialDataReceivedEventHandler(m_SerialPort_DataReceived);
                    }
                    // Fired after reception is wired up, so a handler can send right away.
                    if (this.serialConnect != null)
                        this.serialConnect();
                }
                catch (System.Exception e)
                {

                    if (logger.IsWarnEnabled)
                        logger.Warn("ASerialPortController Connect " + e.Message, e);

                }
            }
        }

        /// <summary>
        /// Drains every byte buffered at this moment into one array, so a single call may hold part
        /// of a message or several messages, and the subclass must frame them. If a read fails, the
        /// bytes gathered so far are discarded and CloseSerialPortOnError runs.
        /// </summary>
        private void m_SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            List<byte> allDataReceived = new List<byte>();
            while (this.m_SerialPort.BytesToRead != 0)
            {
                try
                {
                    allDataReceived.Add((byte)this.m_SerialPort.ReadByte());
                }
                catch
                {
                    if (logger.IsInfoEnabled)
                        logger.Info("*************** ASerialPortController DataReceived Thread STOP ***************");

                    this.CloseSerialPortOnError();

                    return;
                }
            }

            this.ProcessSerialPortBinaryData(allDataReceived.ToArray());
        }

        public virtual void Disconnect()
        {
            CloseSerialPort();
        }


        /// <summary>
        /// Exceptions are logged, not thrown, and nothing happens when no port was ever created.
        /// Close is done under the port lock so that it waits for any WriteData in progress.
        /// </summary>
        protected void CloseSerialPort()
        {
            try
            {
                if (m_SerialPort != null)
                {
                    lock (m_SerialPort)
                    {
                        // Call close instead of Dispose to keep connection settings
                        m_SerialPort.Close();
                    }
                }

            }
            catch (Exception e)
            {
                logger.Error("ASerialPortController CloseSerialPort", e);
            }
        }


        /// <summary>
        /// Disconnects only when m_PortName is no longer among the system's port names, for example
        /// after the device is unplugged; otherwise the port is left as it is. A null m_PortName
        /// never matches, so it always disconnects.
        /// </summary>
        protected void CloseSerialPortOnError()
        {
            System.Collections.Generic.List<string> comPorts = new System.Collections.Generic.List<string>(SerialPort.GetPortNames());
            if (comPorts.Exists(delegate(string comPort) { return comPort == m_PortName; }) == false)
            {
                this.Disconnect();
            }
        }


        public bool IsOpen
        {
            get
            {
                return (m_SerialPort != null && m_SerialPort.IsOpen);
            }
        }


        public virtual string PortName
        {
            get { return m_PortName; }
            set { m_PortName = value; }
        }

        /// <summary>
        /// Subclasses call this when the device acknowledges; it releases the sending thread's
        /// WaitOne for the current attempt.
        /// </summary>
        protected void AckReceived()
        {
            m_AcknowledgeEvent.Set();
        }

        /// <summary>
        /// Runs on the reception thread. Each line, without the port's NewLine text, goes to
        /// ProcessSerialPortData on this same thread, so slow processing delays the next read. Any
        /// exception, including a timeout if a subclass sets ReadTimeout, ends the thread after
        /// CloseSerialPortOnError.
        /// </summary>
        protected void DataReception()
        {
            string dataReceived = null;

            do
            {
                try
                {
                    // If the port is closed without an exception, the reception loop ends; dataReceived
                    // only becomes null before the first read.
                    if (m_SerialPort.IsOpen == true)
                    {
                        //Blocking function in DotNet, does not return anything until receives the complete telegram
                        dataReceived = m_SerialPort.ReadLine();
                    }
                    else
                    {
                        break;
                    }
                }
                catch (Exception e)
                {
                    if (logger.IsInfoEnabled)
                        logger.Info("*************** ASerialPortController DataReception Thread STOP *************** " + e);

                    this.CloseSerialPortOnError();

                    return;
                }

                this.ProcessSerialPortData(dataReceived);

            } while (dataReceived != null);

            if (logger.IsInfoEnabled)
                logger.Info("*************** ASerialPortController DataReception Thread STOP ***************");
        }

        /// <summary>
        /// Empty hooks that subclasses override: one receives text lines, the other raw byte
        /// blocks.
        /// </summary>
        protected virtual void ProcessSerialPortData(string incomingData) { }
        protected virtual void ProcessSerialPortBinaryData(byte[] incomingData) { }

        /// <summary>
        /// Sending loop. On each wake it takes snapshots of both queues and works until both
        /// snapshots are empty, sending commands first. While sending reads, it checks after each
        /// read item whether new commands arrived and switches to them. Each item is written,
        /// optionally confirmed by an acknowledge with retries, then followed by its delay.
        /// </summary>
        private void SendMessageThread()
        {
            #region try - Send message
            try
            {

                if (logger.IsDebugEnabled)
                    logger.Debug(DateTime.Now + "SendMessageThread Start Thread ID : " + Thread.CurrentThread.GetHashCode());

                // Measures the acknowledge wait so that time can be deducted from the message's
                // post-send delay.
                Stopwatch ackStopwatch = new Stopwatch();

                m_Run = true;
                while (m_Run)
                {
                    // Blocks until SendMessage, Dispose or the error path sets the event.
                    m_RaiseSendingThread.WaitOne();

                    List<MessageItem> messageReceived = null;
                    List<MessageItem> readMessages = null;
                    // Locks the same SyncRoot that SendMessage uses, so copy-and-clear is atomic
                    // with respect to enqueuing.
                    lock (((System.Collections.ICollection)this.m_CommandMessageQueue).SyncRoot)
                    {
                        messageReceived = new List<MessageItem>(this.m_CommandMessageQueue);
                        this.m_CommandMessageQueue.Clear();
                    }
                    lock (((System.Collections.ICollection)this.m_ReadMessageQueue).SyncRoot)
                    {
                        readMessages = new List<MessageItem>(this.m_ReadMessageQueue);
                        m_ReadMessageQueue.Clear();
                    }
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ASerialPortController Queue command items count : " + messageReceived.Count + " Queue read items count : " + readMessages.Count + " Thread id " + Thread.CurrentThread.GetHashCode());
                    while ((messageReceived != null && messageReceived.Count > 0) || (readMessages != null && readMessages.Count > 0))
                    {
                        List<MessageItem> messagesToSend = null;
                        List<MessageItem> toBeRemoved = new List<MessageItem>();

                        if (messageReceived != null && messageReceived.Count > 0)
                            messagesToSend = messageReceived;
                        else if (readMessages != null && readMessages.Count > 0)
                            messagesToSend = readMessages;

                        // If the port is closed, both snapshots are discarded unsent.
                        if (m_SerialPort != null && m_SerialPort.IsOpen == true)
                        {
                            foreach (MessageItem messageItem in messagesToSend)
                            {
                                // Used both for logging and as the key in the ack queue; bytes
                                // above 127 decode as '?'.
                                string dataString = ASCIIEncoding.ASCII.GetString(messageItem.MessageToSend, 0, messageItem.MessageToSend.Length);

                                if (logger.IsInfoEnabled)
                                    logger.Info("<" + DateTime.Now.ToLongTimeString() + "> " + dataString);

                                try
                                {
                                    if (m_SerialPort.IsOpen == true)
                                    {
                                        Int32 remainingTimeToWait = messageItem.DelayAfterSend;

                                        if (messageItem.Acknowledge == true)
                                        {
                                            bool hasReceived = false;
                                            // RETRY SENDING X TIMES

                                            int i = 0;
                                            // At most MAX_SEND_RETRY (3) writes; the loop stops at
                                            // the first attempt that counts as acknowledged.
                                            for (; hasReceived == false && i < MAX_SEND_RETRY; i++)
                                            {
                                                // Reset runs at the start of each attempt, so after
                                                // the loop the elapsed time covers only the last
                                                // attempt's wait, not the write.
                                                ackStopwatch.Reset();

                                                this.WriteData(messageItem.MessageToSend);
                                                ackStopwatch.Start();
                                                lock (this.m_Locker)
                                                {
                                                    // The flags and the ack key are set before waiting,
                                                    // so reception code can match an incoming
                                                    // acknowledge to this command.
                                                    this.m_WaitAck = true;
                                                    this.m_ErrorReception = false;
                                                    this.AddCommandAck(dataString);
                                                }
                                                hasReceived = this.m_AcknowledgeEvent.WaitOne(ACK_RECEIVING_TIME, false);
                                                lock (this.m_Locker)
                                                {
                                                    if (hasReceived == true)
                                                        this.RemoveCommandAck(dataString);
                                                    if (m_ErrorReception)
                                                        hasReceived = false;
                                                    this.m_WaitAck = false;
                                                }

                                                if (logger.IsDebugEnabled && hasReceived == false)
                                                    logger.Debug("Couldn't Send Command, no Acknowledge was received :" + dataString);
                                            }

                                            // If no acknowledge after x retries clean queue
                                            if (hasReceived == false)
                                            {
                                                lock (m_Locker)
                                                {
                                                    if (logger.IsDebugEnabled)
                                                        logger.Debug("Clean command ack queue, no Acknowledge was received :" + dataString);
                                                    this.RemoveCommandAck(dataString);
                                                }
                                            }

                                            // Example: delay 200, acknowledge after 120 ms →
                                            // sleeps 80 ms. A failed final attempt has used about
                                            // 300 ms, so the remainder is negative and there is no
                                            // sleep.
                                            remainingTimeToWait -= (int)ackStopwatch.ElapsedMilliseconds;
                                            ackStopwatch.Stop();

                                        }
                                        else
                                        {
                                            WriteData(messageItem.MessageToSend);
                                        }

                                        // Wait for a delay after an acknowledge or a send
                                        if (remainingTimeToWait > 0 && remainingTimeToWait <= MAX_DELAYAFTERSEND)
                                        {
                                            Thread.Sleep(remainingTimeToWait);
                                        }

                                    }
                                }
                                catch (System.Exception e)
                                {
                                    // Stops the sending thread, but the foreach and inner while
                                    // still work through the current snapshots. The outer loop
                                    // exits afterwards, and the next SendMessage starts a new
                                    // thread.
                                    if (logger.IsErrorEnabled)
                                        logger.Error("ASerialPortController SendMessageThread", e);

                                    this.CloseSerialPortOnError();
                                    try
                                    {
                                        this.m_Run = false;
                                        this.m_RaiseSendingThread.Set();
                                    }
                                    catch (Exception ex) { logger.Error("CANNOT STOP SEND MESSAGE THREAD: ", ex); }
                                }

                                // Sent read items are recorded one by one, so when the loop
                                // switches to commands the unsent reads stay in readMessages for
                                // the next pass.
                                if (messagesToSend == readMessages)
                                {
                                    toBeRemoved.Add(messageItem);
                                    // Count is checked without the lock as a quick test; the copy
                                    // itself is made under the lock.
                                    if (this.m_CommandMessageQueue.Count > 0)
                                    {
                                        lock (((System.Collections.ICollection)this.m_CommandMessageQueue).SyncRoot)
                                        {
                                            messageReceived = new List<MessageItem>(this.m_CommandMessageQueue);
                                            this.m_CommandMessageQueue.Clear();
                                        }
                                        // messageReceived now holds the new commands, so the next
                                        // inner pass sends them before the remaining reads.
                                        break;
                                    }
                                }
                            }
                            // A command batch is always sent in full, so it is cleared as a whole;
                            // a read batch removes only the items actually sent.
                            if (messagesToSend == messageReceived)
                            {
                                messageReceived.Clear();
                            }
                            else if (messagesToSend == readMessages)
                            {
                                toBeRemoved.ForEach(toRemove => readMessages.Remove(toRemove));
                            }
                        }
                        else
                        {
                            messageReceived.Clear();
                            readMessages.Clear();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                if (logger.IsErrorEnabled)
                    logger.Error("ASerialPortController SendMessageThread", e);
            }
            #endregion - Send message

        }

        /// <summary>
        /// Appends a carriage return to every message and flushes, all under the port lock, so
        /// writes from the sending thread and SendMessageImmediate never interleave. m_SerialPort
        /// must not be null, because lock on null throws.
        /// </summary>
        private void WriteData(byte[] dataToSend)
        {

            lock (m_SerialPort)
            {
                m_SerialPort.Write(dataToSend, 0, dataToSend.Length);
                m_SerialPort.Write(new char[] {'\r'}, 0, 1);
                m_SerialPort.BaseStream.Flush();
            }
        }


        /// <summary>
        /// Overloads without delay pass 0, which means no sleep; string messages are ASCII-encoded.
        /// </summary>
        protected void SendMessage(string msg, Boolean isRead)
        {
            this.SendMessage(msg, 0, isRead);
        }
        protected void SendMessage(string msg, Int32 delay, Boolean isRead)
        {
            this.SendMessage(ASCIIEncoding.ASCII.GetBytes(msg), delay, isRead);
        }
        protected void SendMessage(byte[] msg, Boolean isRead)
        {
            this.SendMessage(msg, 0, isRead);
        }
        protected void SendMessage(byte[] msg, Int32 delay, Boolean isRead)
        {
            this.SendMessage(new MessageItem(msg, delay, isRead));
        }

        protected void SendMessageWithAck(string msg, Boolean isRead)
        {
            this.SendMessageWithAck(msg, 0, isRead);
        }

        protected void SendMessageWithAck(string msg, Int32 delay, Boolean isRead)
        {
            this.SendMessageWithAck(ASCIIEncoding.ASCII.GetBytes(msg), delay, isRead);
        }

        protected void SendMessageWithAck(byte[] msg, Boolean isRead)
        {
            this.SendMessageWithAck(msg, 0, isRead);
        }

        protected void SendMessageWithAck(byte[] msg, Int32 delay, Boolean isRead)
        {
            this.SendMessage(new MessageItem(msg, delay, true, isRead));
        }

        /// <summary>
        /// Routes the item by IsReadMessage. If there is no sending thread, or Join(0) shows the
        /// previous one has ended, it starts a new one, then sets the wake event.
        /// </summary>
        private void SendMessage(MessageItem message)
        {
            if (message.IsReadMessage)
            {
                lock (((System.Collections.ICollection)this.m_ReadMessageQueue).SyncRoot)
                {
                    // Add message directly at the queue bottom
                    this.m_ReadMessageQueue.Add(message);
                }
            }
            else
            {
                lock (((System.Collections.ICollection)this.m_CommandMessageQueue).SyncRoot)
                {
                    // Add message directly at the queue bottom
                    this.m_CommandMessageQueue.Add(message);
                }
            }

            try
            {
                if (m_SendingThread == null || m_SendingThread.Join(0))
                {
                    m_SendingThread = new Thread(new ThreadStart(SendMessageThread));
                    m_SendingThread.IsBackground = true;
                    m_SendingThread.Name = "Serial port sending thread";
                    m_SendingThread.Start();
                }
                this.m_RaiseSendingThread.Set();
            }
            catch (Exception e)
            {
                logger.Error("ASerialPortController SendMessage", e);
            }
        }


        /// <summary>
        /// Writes on the caller's thread, bypassing the queues and acknowledges, and sleeps that
        /// thread for the delay; only the port lock orders it relative to queued sends.
        /// </summary>
        protected void SendMessageImmediate(string msg)
        {
            this.SendMessageImmediate(msg, 0);
        }

        protected void SendMessageImmediate(string msg, Int32 delay)
        {
            this.SendMessageImmediate(ASCIIEncoding.ASCII.GetBytes(msg), delay);
        }

        protected void SendMessageImmediate(byte[] msg)
        {
            this.SendMessageImmediate(msg, 0);
        }

        protected void SendMessageImmediate(byte[] msg, Int32 delay)
        {
            try
            {
                WriteData(msg);

                // Wait for a delay after an acknowledge or a send
                if (delay > 0 && delay <= MAX_DELAYAFTERSEND)
                {
                    Thread.Sleep(delay);
                }
            }
            catch (System.Exception e)
            {
                if (logger.IsErrorEnabled)
                    logger.Error("ASerialPortController SendMessageImmediate", e);

                this.CloseSerialPortOnError();
            }
        }

        /// <summary>
        /// Base version returns a fixed text; device subclasses override it.
        /// </summary>
        public virtual String GetVersion()
        {
            return "Get Version";
        }

        public virtual void Restart() 
        { 
        }

        public virtual void Reset() 
        { 
        }

        public virtual void SetPhysicalAddress(String newPhysicalAddress) 
        { 
        }

        /// <summary>
        /// Handlers run on the calling thread, which is often the reception thread or the
        /// DataReceived event's thread; nothing happens when there are no subscribers.
        /// </summary>
        protected void FireResponseIndicationEvent(IControllerMessage controllerMessage)
        {
            if (receiveMessageEvent != null)
                receiveMessageEvent(controllerMessage);
        }

        protected void FireResetEvent()
        {
            if (resetSerialPortEvent != null)
                resetSerialPortEvent();
        }


        protected void FireRestartEvent()
        {
            if (restartSerialPortEvent != null)
                restartSerialPortEvent();
        }


        protected void FireGetVersionEvent(string version)
        {
            if (getSerialPortVersionEvent != null)
                getSerialPortVersionEvent(version);
        }

        public abstract void Send(IControllerMessage knxMessage);

        public virtual void Read(String data, Boolean forceRead) { }
        #endregion

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the port and signals the sending loop to stop; m_Disposed is set on every call,
        /// so repeated calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.m_Disposed)
            {
                if (disposing)
                {

                    if (m_SerialPort != null)
                        m_SerialPort.Dispose();

                    try
                    {
                        this.m_Run = false;
                        this.m_RaiseSendingThread.Set();
                    }
                    catch (Exception ex) { logger.Error("CANNOT DISPOSE SEND MESSAGE THREAD: ", ex); }
                }
            }

            this.m_Disposed = true;
        }
        #endregion

        #region protected methods
        /// <summary>
        /// Null or empty keys are ignored. Any exception replaces the ack list with a new empty
        /// one.
        /// </summary>
        protected void AddCommandAck(string dataSended)
        {
            try
            {
                if (string.IsNullOrEmpty(dataSended) == false)
                {
                    this.CleanQueueCommandAck();
                    if (logger.IsDebugEnabled)
                        logger.Debug("ASerialPortController AddCommandAck : " + dataSended);
                    m_QueueCommandAck.Add(dataSended);
                }
            }
            catch (Exception e)
            {
                this.m_QueueCommandAck = new List<string>();
                logger.Error("ASerialPortController AddCommandAck (reset Queue) - ", e);
            } 
        }

        /// <summary>
        /// Removes at most one entry per call: with 51 entries one is removed, leaving 50, and the
        /// following Add brings it back to 51.
        /// </summary>
        private void CleanQueueCommandAck()
        {
            try
            {
                if (this.m_QueueCommandAck.Count > ACK_WAITED && this.m_QueueCommandAck[0] != null)
                {
                    if (logger.IsDebugEnabled)
                        logger.Debug("ASerialPortController CleanQueueCommandAck RemoveAt[0]: " + this.m_QueueCommandAck[0]);
                    this.m_QueueCommandAck.RemoveAt(0);
                }

            }
            catch (Exception e)
            {
                this.m_QueueCommandAck = new List<string>();
                logger.Error("ASerialPortController CleanQueueCommandAck (reset Queue) - ", e);
            } 
        }

        /// <summary>
        /// Removes every equal entry, so identical commands awaiting acknowledges are all cleared
        /// at once.
        /// </summary>
        protected void RemoveCommandAck(string dataSended)
        {
            try
            {
                if (this.m_QueueCommandAck.IndexOf(dataSended) != -1)
                {
                    int removedAck = this.m_QueueCommandAck.RemoveAll(t => t == dataSended);
                    if (logger.IsDebugEnabled)
                        logger.Debug("ASerialPortController RemoveCommandAck : " + removedAck.ToString() + " " + dataSended);
                }
            }
            catch (Exception e)
            {
                this.m_QueueCommandAck = new List<string>();
                logger.Error("ASerialPortController RemoveCommandAck (reset Queue) - ", e);
            } 
        }

        /// <summary>
        /// Hook for subclasses; the base version accepts every pair.
        /// </summary>
        protected virtual Boolean IsWaitedAckCommandAck(string tdc, string tapkoCommand)
        {
            return true;
        }
        #endregion


    }

    /// <summary>
    /// Holds one outgoing message: its bytes, the delay after sending, whether an acknowledge is
    /// expected, and which queue it belongs to. Its values are fixed at construction.
    /// </summary>
    class MessageItem
    {
        public MessageItem()
        { }

        public MessageItem(byte[] msg, Boolean isRead)
            : this(msg, 0, false, isRead)
        { }
        public MessageItem(byte[] msg, Boolean ack, Boolean isRead)
            : this(msg, 0, ack, isRead)
        { }

        public MessageItem(byte[] msg, Int32 delay, Boolean isRead)
            : this(msg, delay, false, isRead)
        { }

        /// <summary>
        /// The other constructors chain here with delay 0 and/or ack false.
        /// </summary>
        public MessageItem(byte[] msg, Int32 delay, Boolean ack, Boolean isRead)
        {
            this.m_MsgToSend = msg;
            this.m_DelayAfterSend = delay;
            this.m_Acknowledge = ack;
            this.m_IsReadMessage = isRead;
        }

        private byte[] m_MsgToSend;
        private Int32 m_DelayAfterSend;
        private Boolean m_Acknowledge;
        private Boolean m_IsReadMessage;

        public byte[] MessageToSend
        {
            get { return this.m_MsgToSend; }
        }

        public Int32 DelayAfterSend
        {
            get { return this.m_DelayAfterSend; }
        }

        public Boolean Acknowledge
        {
            get { return this.m_Acknowledge; }
        }

        public Boolean IsReadMessage
        {
            get
            {
                return this.m_IsReadMessage;
            }
        }
    }
}
