/*
 * Pauses a sequence for a configured time span by asking a scheduler to call back later. The
 * constructor reads the span from the node. Process stores the done and send callbacks, then
 * either sends a scheduler delay message carrying a bookmark or, when the span is not positive,
 * reports completion at once. The scheduler's answer comes back through DelayCallback, which
 * relays it to the stored done callback, so Process must run before any bookmark callback fires.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using log4net;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class Delay : State
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Stays zero when no Param with an expr attribute exists, which makes Process finish
        /// immediately.
        /// </summary>
        private TimeSpan m_DelayTimeSpan;

        public Delay(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            // Only the first Param descendant carrying an expr attribute is used, and its text is
            // converted by the registered TimeSpan converter.
            var param = xmlNode.Descendants("Param").Where(item => item.Attribute("expr") != null).Select(item =>
            {
                return item.Attribute("expr");
            }).FirstOrDefault();

            if (param != null)
            {
                m_DelayTimeSpan = (TimeSpan) ObjectDescriptor.GetConverter(typeof (TimeSpan).Name).ConvertFromString(param.Value);
            }
        }

        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("ProcessDelay : " + m_DelayTimeSpan);
            }
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback; 
            if (!String.IsNullOrEmpty(m_SequenceId))
            {
                // Zero and negative spans both skip the scheduler. Example: a 90-second span is
                // sent with TotalSeconds equal to 90.
                if (m_DelayTimeSpan.Ticks > 0)
                {
                    // The bookmark ties the scheduler's reply to this sequence and routes it to
                    // DelayCallback.
                    var bookmark = new Bookmark(m_SequenceId, DelayCallback);
                    var sequenceDelayMessage = new SequenceDelayMessage();
                    var schedulerDelayMessage = new SchedulerDelayMessage(m_DelayTimeSpan.TotalSeconds, sequenceDelayMessage);
                    if (m_SendMessageCallback != null)
                    {
                        m_SendMessageCallback(schedulerDelayMessage, bookmark);
                    }
                    else
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Delay Process SendMessageCallback null");
                        }
                    }
                }
                else
                {
                    if (m_DoneEventCallback != null)
                    {
                        m_DoneEventCallback(this);
                    }
                    else
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("Delay DelayCallback DoneEventCallback null");
                        }
                    }
                }
                
            }
            else
            {
                // An empty or null sequence id stops processing here, because the bookmark needs
                // it.
                throw new Exception("DelayProcessElement Process: No sequence id found impossible to bookmark");
            }
        }

        public void DelayCallback(object bookmark)
        {
            // Any argument that is not an IBookmark is ignored, and the state keeps waiting.
            if (bookmark is IBookmark)
            {
                if (m_DoneEventCallback != null)
                {
                    m_DoneEventCallback(this);
                }
                else
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Delay DelayCallback DoneEventCallback null");
                    }
                }
            }
        }
    }
}
