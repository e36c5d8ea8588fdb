/*
 * Turns one XML element of a sequence definition into the matching workflow element object,
 * choosing the class from the element's local name. CreateObject passes the sequence id and the
 * element itself to the chosen constructor, so each class parses its own XML. A null element or an
 * unrecognized name yields null. The file also defines SequenceProcessObject, which carries the
 * engine's done and send-message callbacks as one object. SequenceWorkflow.Process(Object) unpacks
 * it and forwards both callbacks to the typed Process overload.
 */
using System;
using System.Xml.Linq;
using log4net;
using Braroren.Open.Server.Sequence.SequenceWorkflow.Data;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    /// <summary>
    /// Keeps no state between calls: every call builds a new element and holds no reference to it.
    /// </summary>
    public static class SequenceObjectFactory
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        /// <summary>
        /// Create a sequence workflow objet using the XML definition
        /// </summary>
        /// <param name="sequenceId">the sequence ID</param>
        /// <param name="xmlNode">the xml element defining the object</param>
        /// <returns>the sequence element</returns>
        public static IWorkflowElement CreateObject(String sequenceId, XElement xmlNode)
        {
            // Stays null for a null element or an unknown name, and that null is what callers
            // receive in those cases.
            IWorkflowElement sequenceObject = null;
            if (xmlNode != null)
            {
                switch (xmlNode.Name.LocalName)
                {
                    // Start and Rollback elements both become a StartState, which reads a
                    // transition from the same element and exposes its target.
                    case "Start":
                    case "Rollback":
                        sequenceObject = new StartState(sequenceId, xmlNode);
                        break;
                    case "State":
                        // A State is typed by its first child node, and the cast requires that
                        // node to be an element. Any child name not listed falls back to a plain
                        // State. For example, <State><Delay .../></State> yields a Delay built
                        // from the whole State element.
                        switch (((XElement)xmlNode.FirstNode).Name.LocalName)
                        {
                            // Five action kinds share one class; the kind that was written stays
                            // only in the XML passed to it.
                            case "DeviceAction":
                            case "FieldBusAction":
                            case "CameraAction":
                            case "SequenceAction":
                            case "HouseStatusAction":
                                sequenceObject = new DeviceAction(sequenceId, xmlNode);
                                break;
                            case "Delay":
                                sequenceObject = new Delay(sequenceId, xmlNode);
                                break;
                            case "WebRequest":
                                sequenceObject = new WFWebRequest(sequenceId, xmlNode);
                                break;
                            case "Assign":
                                sequenceObject = new Assign(sequenceId, xmlNode);
                                break;
                            case "Notification":
                                sequenceObject = new Notification(sequenceId, xmlNode);
                                break;
                            case "StopSequenceAction":
                                sequenceObject = new StopSequenceAction(sequenceId, xmlNode);
                                break;
                            case "TariffAction":
                                sequenceObject = new TariffAction(sequenceId, xmlNode);
                                break;
                            default:
                                sequenceObject = new State(sequenceId, xmlNode);
                                break;
                        }
                        break;
                    case "Final":
                        sequenceObject = new FinalState(sequenceId, xmlNode);
                        break;
                    case "ExtendedNotification":
                        sequenceObject = new ExtendedNotification(sequenceId, xmlNode);
                        break;
                    case "Log":
                        sequenceObject = new LogMessage(sequenceId, xmlNode);
                        break;
                    case "MathematicalOperation":
                        sequenceObject = new MathematicalOperation(sequenceId, xmlNode);
                        break;
                    case "Read":
                        sequenceObject = new ReadDataModel(sequenceId, xmlNode);
                        break;
                    case "If":
                        sequenceObject = new IfControlFlow(sequenceId, xmlNode);
                        break;
                    case "While":
                        sequenceObject = new WhileControlFlow(sequenceId, xmlNode);
                        break;
                    case "BooleanOperation":
                        sequenceObject = new BooleanOperation(sequenceId, xmlNode);
                        break;
                    // Four read kinds map to DeviceRead, so the created class alone does not show
                    // which one was written; CameraEvent and DeviceEvent below are merged the same
                    // way.
                    case "CameraRead":
                    case "DeviceRead":
                    case "FieldBusRead":
                    case "HomeStatusRead":
                        sequenceObject = new DeviceRead(sequenceId, xmlNode);
                        break;
                    case "ComparisonOperation":
                        sequenceObject = new ComparisonOperation(sequenceId, xmlNode);
                        break;
                    case "DateTimeComparisonOperation":
                        sequenceObject = new DateTimeComparisonOperation(sequenceId, xmlNode);
                        break;
                    case "EventPending":
                        sequenceObject = new EventPending(sequenceId, xmlNode);
                        break;
                    case "FieldBusEvent":
                        sequenceObject = new FieldBusEvent(sequenceId, xmlNode);
                        break;
                    case "CameraEvent":
                    case "DeviceEvent":
                        sequenceObject = new DeviceEvent(sequenceId, xmlNode);
                        break;
                    case "VariableEvent":
                        sequenceObject = new VariableEvent(sequenceId, xmlNode);
                        break;
                    // Builds a read element that holds the current time instead of parsing a class
                    // of its own; the time is captured here, when the object is created, not when
                    // the sequence later processes it.
                    case "DateTime.Now":
                        // Defaults to 0 when the component attribute is missing or not an integer.
                        // For component="abc", int.Parse throws, the error is logged at debug
                        // level only, and 0 is used.
                        int component = 0;
                        XAttribute refAttribute = xmlNode.Attribute("component");
                        if (refAttribute != null)
                        {
                            try
                            {
                                component = int.Parse(refAttribute.Value);
                            }
                            catch (Exception e)
                            {
                                if (logger.IsDebugEnabled)
                                {
                                    logger.Debug("SequenceObjectFactory Convert int error " + e.Message);
                                }
                            }
                        }
                        // The variable has an empty name and type DateTime, and its value is
                        // DateTime.Now formatted by the DateTime converter; no sequence id is
                        // passed to this constructor.
                        sequenceObject = new ReadDataModel(new DataModelVariable(String.Empty, 
                            "DateTime", 
                            component,
                            ObjectDescriptor.GetConverter("DateTime").ConvertToString(DateTime.Now)));
                        break;
                    case "DateTimeMathematicalOperation":
                        sequenceObject = new DateTimeMathematicalOperation(sequenceId, xmlNode);
                        break;
                    case "ThresholdPending":
                        sequenceObject = new ThresholdPending(sequenceId, xmlNode);
                        break;
                    case "LocalData":
                        sequenceObject = new ReadLocalData(sequenceId, xmlNode);
                        break;
                    case "AlwaysTrueData":
                        sequenceObject = new AlwaysTrueData(sequenceId, xmlNode);
                        break;
                    // Unknown names are only logged at debug level, so with debug logging off a
                    // misspelled element name silently produces null.
                    default:
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("SequenceObjectFactory CreateObject impossible to find the object to create " + xmlNode.Name); 
                        }
                        break;
                }
            }

            return sequenceObject;
        }  
    }

    /// <summary>
    /// The Sequence process iobject used to call back the engine and send messages
    /// </summary>
    public class SequenceProcessObject
    {
        /// <summary>
        /// Invoked when processing finishes; stored as given, including null.
        /// </summary>
        private DoneEventCallback m_DoneCallback;
        public DoneEventCallback DoneCb { get { return m_DoneCallback; } }

        private SendMessageCallback m_SendMessageCallback;
        public SendMessageCallback SendMessageCb { get { return m_SendMessageCallback; } }


        /// <summary>
        /// Keeps both callbacks without checking them; SequenceWorkflow.Process(Object) passes them
        /// on unchanged.
        /// </summary>
        public SequenceProcessObject(DoneEventCallback doneCallback, SendMessageCallback sendMessageCallback)
        {
            this.m_DoneCallback = doneCallback;
            this.m_SendMessageCallback = sendMessageCallback;
        }
    }
}
