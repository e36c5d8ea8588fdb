using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using log4net;
using System.Runtime.CompilerServices;

namespace Braroren.Framework.Messaging
{
    /// <summary>
    /// Provides root methods for any treatment that shall be performed on MessageGateway messsages
    /// </summary>
    public abstract class ASubscriber : ISubscriber
    {
        #region DataMembers

        private static readonly ILog logger = LogManager.GetLogger("Framework.Messaging");

        /// <summary>
        /// Declares the MessageFired event. Concrete subscribers shall generate this event for each new message to be sent
        /// to the message gateway
        /// </summary>
        public event MessageFiredEventHandler MessageFired;

        /// <summary>
        /// Declares the MessageAsked event, concrete subscribers shall generate this event when the a new message
        /// is required on the gateway
        /// </summary>
        public event MessageAskedEventHandler MessageAsked;

        /// <summary>
        /// Contains the list of concrete IGatewayMessage types handled by the subscriber as a list of System.Type
        /// </summary>
        protected List<Type> m_SubscribedTypeList;

        /// <summary>
        /// Thread in charge of waiting for (and aknowledging the proper treatment of) incoming messages.
        /// </summary>
        private Thread m_GetMessageThread;

        /// <summary>
        /// Event used by the Enqueue method to unlock the consumer thread
        /// </summary>
        private AutoResetEvent m_MessageReceived;

        /// <summary>
        /// Event set when the message processing thread has terminated
        /// </summary>
        private ManualResetEvent m_ThreadTerminated;

        /// <summary>
        /// The current message treated by a subscriber
        /// </summary>
        private IGatewayMessage m_CurrentMessageGatewayTreat = null;

        /// <summary>
        /// Backstop to know if subscriber treats messages
        /// </summary>
        private int m_LastMessageTreatedTickCount = Int32.MaxValue;

        private bool m_ContinueWhile = true;

        private List<IGatewayMessage> m_MessagesAskedMessageGateway = new List<IGatewayMessage>();
        #endregion

        #region Ctor-Dtor
        /// <summary>
        /// ASubscriber Ctor. Creates the synchronization events used for message processing.
        /// </summary>
        protected ASubscriber()
        {
            m_SubscribedTypeList = new List<Type>();

            m_MessageReceived = new AutoResetEvent(false);
            m_ThreadTerminated = new ManualResetEvent(false);
            m_LastMessageTreatedTickCount = Int32.MaxValue;
        }

        #endregion

        public List<Type> SubscribedTypeList
        {
            get { return m_SubscribedTypeList; }
        }

        #region Message processing (must be protected)

        /// <summary>
        /// Call when starting a message: the gateway compares this tick count with
        /// Environment.TickCount to detect a stalled subscriber.
        /// </summary>
        protected void MarkLastMessageTreat(IGatewayMessage currentMessage)
        {
            m_CurrentMessageGatewayTreat = currentMessage;
            m_LastMessageTreatedTickCount = Environment.TickCount;
        }

        protected void AckLastMessageTreat()
        {
            if (m_MessagesAskedMessageGateway != null)
            {
                // Assumes MarkLastMessageTreat has run first; with no current message this lambda
                // dereferences null.
                int indexMessageTreated = m_MessagesAskedMessageGateway.FindIndex(m => m.Id == m_CurrentMessageGatewayTreat.Id);

                if (indexMessageTreated != -1)
                {
                    this.m_MessagesAskedMessageGateway.RemoveAt(indexMessageTreated);
                }
            }
        }

        public IGatewayMessage CurrentMessageGatewayTreat
        {
            get { return m_CurrentMessageGatewayTreat; }
        }

        public int LastMessageTreatedTickCount { get { return m_LastMessageTreatedTickCount; }
            set { m_LastMessageTreatedTickCount = value; }
        }

        #endregion

        #region MessageFired, MessageReceived methods and events

        public void FireMessage(IGatewayMessage gatewayMessage)
        {
            if (MessageFired != null)
            {
                MessageFired(gatewayMessage);
            }
        }

        /// <summary>
        /// Method providing a mechanism by which a subscriber can get IGatewayMessage(s)
        /// from the MessageGateway
        /// </summary>
        /// <returns>The list of IGatewayMessage</returns>
        public List<IGatewayMessage> AskMessage(bool unqueueMessage)
        {
            List<IGatewayMessage> messages = null;

            if (MessageAsked != null)
            {
                messages = MessageAsked(this, unqueueMessage);
            }
            return (messages);
        }

        public List<IGatewayMessage> MessagesAskedMessageGateway
        {
            get
            {
                return m_MessagesAskedMessageGateway;
            }
        }

        /// <summary>
        /// Only wakes the worker thread; the messages are pulled from the gateway by
        /// GetMessageProc. AutoResetEvent coalesces several wake-ups into one pass.
        /// </summary>
        public virtual void TreatMessages(Object stateInfo)
        {
            m_MessageReceived.Set();
        }

        #endregion

        #region Message processing (must be private)

        /// <summary>
        /// Message gateway method invoked by a delegate used for message queue handling
        /// </summary>
        /// <param name="gatewayMessages"></param>
        public abstract void TreatMessage(List<IGatewayMessage> gatewayMessages);

        /// <summary>
        /// This thread function waits untill a message is available for retrieval
        /// It then calls the GetMessage and tries to call ProcessMessage wrapper methods
        /// </summary>
        private void GetMessageProc()
        {
            try
            {
                List<IGatewayMessage> messages = null;

                m_ThreadTerminated.Reset();
                do
                {
                    // The inner loop drains the queue until it returns nothing, so one signal can
                    // process many batches.
                    m_MessageReceived.WaitOne();
                    do
                    {
                        messages = AskMessage(true);
                        if (messages != null && messages.Count > 0)
                        {
                            // A copy of the batch is kept so the gateway can re-fire
                            // unacknowledged messages through RestartMessageQueue.
                            m_MessagesAskedMessageGateway = new List<IGatewayMessage>(messages);
                            TreatMessage(messages);
                        }

                    } while (messages != null && messages.Count > 0);
                } while (m_ContinueWhile);
            }
            catch (ThreadAbortException)
            {
                logger.WarnFormat("GetMessageProc Thread Aborted for {0}", this.GetType());
            }
            catch (System.Exception ex)
            {
                logger.Error("GetMessageProc Thread " + ex.Message, ex);
            }
            finally
            {
                // Also reached if TreatMessage throws or the thread is aborted, so
                // StopMessageProcessing does not wait forever.
                m_ThreadTerminated.Set();
            }
        }

        public void RestartMessageProcessing()
        {
            if (m_GetMessageThread != null)
            {
                try
                {
                    // Abort raises ThreadAbortException in the worker, logged as a warning there;
                    // Join waits up to 5 s before a new thread is started.
                    m_GetMessageThread.Abort();
                }
                catch (Exception ex)
                {
                    logger.WarnFormat("{0} GetMessageThread : {1}", this.GetType(), ex.Message);
                }
                finally { this.m_GetMessageThread.Join(5000); }
            }
            m_LastMessageTreatedTickCount = Int32.MaxValue;
            StartMessageProcessing();
        }

        protected void StartMessageProcessing()
        {
            m_GetMessageThread = new Thread(new ThreadStart(GetMessageProc));
            m_GetMessageThread.Name = "Message gateway subscriber message processing thread for " + this.GetType().ToString();
            m_GetMessageThread.IsBackground = true;
            m_ContinueWhile = true;
            m_GetMessageThread.Start();
        }

        /// <summary>
        /// Blocks until the worker leaves its loop; the Set lets a waiting worker see the cleared
        /// flag.
        /// </summary>
        protected void StopMessageProcessing()
        {
            m_ContinueWhile = false;
            m_MessageReceived.Set();
            m_ThreadTerminated.WaitOne();
        }

        #endregion
    }
}
