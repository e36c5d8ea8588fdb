/*
 * Sends a notification message whose text may embed workflow variables, then reports the state
 * done. The constructor keeps the node's first child element as a template and loads value
 * translations from VariableTranslation descendants. Process takes the Message parameter text;
 * when it holds $name$ pairs, each pair becomes a numbered String.Format placeholder and its name
 * is queued. The variables are then read one at a time through ReadDataModel, with
 * VariableReadDone as the done callback. That callback records a display string and starts the
 * next read. After the last read, the placeholders are filled, a copy of the template gets the
 * final text, and SendNotification sends it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using System.Collections;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Engine.EngineMessage;
using System.Linq;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class Notification : State
    {
        #region Fields
        /// <summary>
        /// Format string assembled by Process from the literal text and {n} placeholders; it is
        /// filled in VariableReadDone once every variable has been read.
        /// </summary>
        private string m_MessageToSend = string.Empty;
        /// <summary>
        /// The message is built up in a field and reset at the start of each Process call.
        /// </summary>
        private IEnumerator<string> m_MessageEnumerator;
        /// <summary>
        /// Display strings of the read variables, in placeholder order, so index n fills {n}.
        /// </summary>
        private List<string> m_VarResponses;
        /// <summary>
        /// Template for the outgoing message. Each send edits a copy, so the replaced Message text
        /// never lands in this element.
        /// </summary>
        protected XElement m_NotificationElement;
        /// <summary>
        /// Keyed by variable id; only the first parsed translation set for an id is kept.
        /// </summary>
        protected Dictionary<int, VariableValueTranslations> m_CustomizedValues = new Dictionary<int, VariableValueTranslations>();

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.SequenceEngine");
        #endregion Fields

        #region Properties

        #endregion Properties

        #region Constructors

        public Notification(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null)
            {
                XAttribute attrNotification = xmlNode.Attribute("isBlocking");
                InitializeState(xmlNode);
                // The first child node must be an element, since it is cast to one.
                m_NotificationElement = (XElement)xmlNode.FirstNode;
                ParseVariableTranslations();
            }
        }

        private void ParseVariableTranslations()
        {
            // Each node needs variableID, datatype and datasubtype attributes, and every
            // descendant element needs key and value. A missing attribute, a non-numeric number, a
            // duplicate key or an id already present throws. That drops the whole node silently,
            // while the other nodes still load.
            foreach (var node in m_WorkflowXml.Descendants("VariableTranslation"))
            {
                try
                {
                    int variableId = int.Parse(node.Attribute("variableID").Value);
                    string datatype = node.Attribute("datatype").Value;
                    int subtype = int.Parse(node.Attribute("datasubtype").Value);
                    var translations = new Dictionary<string, string>();
                    foreach (var child in node.Descendants())
                    {
                        translations.Add(child.Attribute("key").Value, child.Attribute("value").Value);
                    }

                    m_CustomizedValues.Add(variableId, new VariableValueTranslations(variableId, datatype, subtype, translations));

                }
                catch (Exception)
                { }
            }
        }

        #endregion Constructors

        #region Methods

        #region public methods

        public override void Process(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            if (logger.IsDebugEnabled)
            {
                logger.Debug("Process Device Action " + m_SequenceId + " " + m_StateID);
            }
            // The callbacks are kept because the variable reads finish later in VariableReadDone,
            // which needs them to send and to report done.
            m_DoneEventCallback = doneCallback;
            m_SendMessageCallback = sendMessageCallback;
            m_MessageToSend = string.Empty;
            m_VarResponses = null;
            // Every Param must have a name attribute, because the lambda reads it directly. The
            // first Param named Message supplies the text.
            string messageToSend = m_WorkflowXml.Descendants("Param").Where(c => c.Attribute("name").Value == "Message").Select(c => c.Attribute("expr").Value).FirstOrDefault(); ;
            if (!string.IsNullOrEmpty(messageToSend))
            {
                // All underscores are removed before the placeholder scan, so a $my_var$ reference
                // asks for myvar.
                messageToSend = messageToSend.Replace("_", "");
            }
            // Fewer than two $ signs leaves no reference to resolve.
            if (!string.IsNullOrEmpty(messageToSend) && messageToSend.Count(c => c == '$') > 1)
            {
                List<string> varRequestMessage = new List<string>();
                bool readInProgress = false;
                string subString = string.Empty;
                // Example: "Temp $t$ {x}" becomes the format string "Temp {0} {{x}}" with the name
                // list ["t"]; a second pair would become {1}.
                for (int i = 0; i < messageToSend.Length; i++)
                {
                    // Text after an unclosed final $ is dropped. Literal braces in the text are
                    // doubled so String.Format keeps them.
                    if (!readInProgress && messageToSend[i] != '$')
                    {
                        // normal message no variable read from the database
                        m_MessageToSend += messageToSend[i] == '{' ? "{{" : messageToSend[i] == '}' ? "}}" : messageToSend[i].ToString();
                        continue;
                    }
                    else if (!readInProgress && messageToSend[i] == '$')
                    {
                        readInProgress = true;
                    }
                    else if (readInProgress && messageToSend[i] == '$')
                    {
                        // The placeholder index is the number of names queued so far. The first
                        // pair gives {0} and the next {1}, matching the order in which answers are
                        // appended.
                        m_MessageToSend += "{" + varRequestMessage.Count + "}";
                        varRequestMessage.Add(subString);
                        subString = string.Empty;
                        readInProgress = false;
                    }
                    else
                    {
                        subString += messageToSend[i];
                    }
                }
                // This check is always true. A message with a single $ is sent as is by the else
                // branch.
                if (varRequestMessage != null)
                {
                    // Reads are chained: only the first variable is requested here, and each
                    // completion requests the next.
                    m_MessageEnumerator = varRequestMessage.GetEnumerator();
                    m_MessageEnumerator.MoveNext();
                    string varKeyToRead = m_MessageEnumerator.Current;
                    // An empty first name, as in $$, means no read starts, and nothing is sent or
                    // reported done.
                    if (!string.IsNullOrEmpty(varKeyToRead))
                    {
                        ReadDataModel varRequest = new ReadDataModel(m_SequenceId, varKeyToRead);
                        varRequest.Process(VariableReadDone, m_SendMessageCallback);
                    }
                }
            }
            else
            {
                XElement newNodeNotification = new XElement(m_NotificationElement);
                foreach (var param in newNodeNotification.Descendants("Param"))
                {
                    if (param.Attribute("name").Value == "Message")
                    {
                        param.SetAttributeValue(param.Attribute("expr").Name, messageToSend);
                        break;
                    }
                }
                IGatewayMessage notification = MessageFactory.CreateMessage(newNodeNotification);
                SendNotification(notification);
            }
        }

        /// <summary>
        /// Receives the finished ReadDataModel for the variable requested last. A missing response
        /// adds an empty string, so later values keep their placeholder positions.
        /// </summary>
        private void VariableReadDone(Object response)
        {
            ReadDataModel dataModel = response as ReadDataModel;
            if (m_VarResponses == null)
            {
                m_VarResponses = new List<string>();
            }
            if (dataModel != null && dataModel.DataModelResponse != null)
            {
                // Sub-type 0 DateTime values are rendered by the year they carry. Year 2000 shows
                // the month number, 2001 the day-of-week number with Sunday as 0, 2002 the day of
                // the year, and 2006 the day of the month. Any other year shows only the year
                // number when the value is 1 January at 00:00:00, and otherwise the short date.
                if (dataModel.DataModelResponse.VariableType == "DateTime")
                {
                    DateTime variableDateTime = (DateTime)ObjectDescriptor.GetConverter("DateTime").ConvertFromString(dataModel.DataModelResponse.VariableValue);
                    string dateTimeValue = string.Empty;
                    if (dataModel.DataModelResponse.VariableSubType == 0)
                    {
                        switch (variableDateTime.Year)
                        {
                            case 2000:
                                dateTimeValue = variableDateTime.Month.ToString();
                                break;
                            case 2001:
                                dateTimeValue = ((int)variableDateTime.DayOfWeek).ToString();
                                break;
                            case 2002:
                                dateTimeValue = variableDateTime.DayOfYear.ToString();
                                break;
                            case 2006:
                                dateTimeValue = variableDateTime.Day.ToString();
                                break;
                            default:
                                if (variableDateTime.Day == 1 && variableDateTime.Month == 1 && variableDateTime.Hour == 0 && variableDateTime.Minute == 0 && variableDateTime.Second == 0)
                                {
                                    dateTimeValue = variableDateTime.Year.ToString();
                                }
                                else
                                {
                                    dateTimeValue = variableDateTime.ToShortDateString();
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Non-zero sub-types render a time part instead: year 2003 shows the hour,
                        // 2004 the minute, 2005 the second, and any other year the short time. For
                        // example, 2004-01-01 10:07 shows "7".
                        switch (variableDateTime.Year)
                        {
                            case 2003:
                                dateTimeValue = variableDateTime.Hour.ToString();
                                break;
                            case 2004:
                                dateTimeValue = variableDateTime.Minute.ToString();
                                break;
                            case 2005:
                                dateTimeValue = variableDateTime.Second.ToString();
                                break;
                            default:
                                dateTimeValue = variableDateTime.ToShortTimeString();
                                break;
                        }
                    }
                    if (!string.IsNullOrEmpty(dateTimeValue))
                    {
                        m_VarResponses.Add(dateTimeValue);
                    }
                }
                else if (dataModel.DataModelResponse.VariableType == "TimeSpan")
                {
                    // TimeSpan.ToString gives the constant format, such as 1.02:03:04 for one day,
                    // two hours, three minutes and four seconds.
                    TimeSpan variableTimeSpan = (TimeSpan)ObjectDescriptor.GetConverter("TimeSpan").ConvertFromString(dataModel.DataModelResponse.VariableValue);
                    m_VarResponses.Add(variableTimeSpan.ToString());
                }
                else
                {
                    var rawResponse = dataModel.DataModelResponse.VariableValue;
                    // Any other variable type must be a SequenceData, because the response is cast
                    // to it to get the id, type and sub-type used for the translation lookup.
                    var varId = ((SequenceData)dataModel.DataModelResponse).DataBO.Id;
                    var datasubtype = ((SequenceData)dataModel.DataModelResponse).DataBO.DataSubType;
                    var datatype = ((SequenceData)dataModel.DataModelResponse).DataBO.DataType;

                    VariableValueTranslations translation = null;
                    string customizedResponse = null;
                    // A translation applies only when the variable id, data type, sub-type and
                    // exact raw value all match; otherwise the raw value is shown. For example,
                    // raw "1" with an entry "1" to "On" shows On.
                    if (m_CustomizedValues.TryGetValue(varId, out translation)
                        && translation.Datatype == datatype
                        && translation.DataSubType == datasubtype
                        && translation.Translations.TryGetValue(rawResponse, out customizedResponse))
                    {
                        m_VarResponses.Add(customizedResponse);
                    }
                    else
                    {
                        m_VarResponses.Add(dataModel.DataModelResponse.VariableValue);
                    }
                }
            }
            else
            {
                m_VarResponses.Add(string.Empty);
            }
            // Past the last name, the list enumerator's Current is null, which ends the chain and
            // triggers the send.
            m_MessageEnumerator.MoveNext();
            string varKeyToRead = m_MessageEnumerator.Current;
            if (string.IsNullOrEmpty(varKeyToRead))
            {
                // Each {n} is filled from m_VarResponses[n], and the doubled braces written by
                // Process collapse back to single ones here.
                m_MessageToSend = String.Format(m_MessageToSend, m_VarResponses.ToArray());
                XElement newNodeNotification = new XElement(m_NotificationElement);
                foreach (var param in newNodeNotification.Descendants("Param"))
                {
                    if (param.Attribute("name").Value == "Message")
                    {
                        param.SetAttributeValue(param.Attribute("expr").Name, m_MessageToSend);
                        break;
                    }
                }
                IGatewayMessage notification = MessageFactory.CreateMessage(newNodeNotification);
                SendNotification(notification);
            }
            else
            {
                if (!string.IsNullOrEmpty(varKeyToRead))
                {
                    ReadDataModel varRequest = new ReadDataModel(m_SequenceId, varKeyToRead);
                    varRequest.Process(VariableReadDone, m_SendMessageCallback);
                }
            }
        }

        /// <summary>
        /// Sends without a bookmark and then reports the state done. If the message or either
        /// callback is missing, only a debug line is written and the workflow does not advance from
        /// here.
        /// </summary>
        protected virtual void SendNotification(IGatewayMessage messageToSend)
        {
            if (messageToSend != null && m_DoneEventCallback != null && m_SendMessageCallback != null)
            {
                m_SendMessageCallback(messageToSend, null);
                m_DoneEventCallback(this);
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("DeviceAction Process DoneEventCallback null");
                }
            }
        }

        #endregion public methods

        #region protected methods
        #endregion protected methods

        #endregion Methods
    }
}
