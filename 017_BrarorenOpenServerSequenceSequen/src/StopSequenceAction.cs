/*
 * Ends a running sequence by choosing the transition the state takes next and then reporting done.
 * The constructor reads the executeErrorActions flag from the node's first child. When that flag
 * is set and such an element exists, Process sends control to the Start element of the enclosing
 * sequence's ErrorSequence. Otherwise it sends control to the first Final element of the enclosing
 * Sequence.
 */
using System;
using System.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow
{
    public class StopSequenceAction : State
    {
        #region Fields

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.SequenceEngine");

        private Object m_ActionResponse;

        private bool m_ExecuteErrorAction;

        #endregion Fields

        #region Properties


        public Object ActionResponse
        {
            get { return m_ActionResponse; }
        }
        
        /// <summary>
        /// Settable after construction, so Process follows the latest value, not only the XML
        /// attribute.
        /// </summary>
        public bool ExecuteErrorAction
        {
            get { return m_ExecuteErrorAction; }
            set { m_ExecuteErrorAction = value; }
        }

        #endregion Properties

        #region Constructors

        public StopSequenceAction(string sequenceId, XElement xmlNode)
            : base(sequenceId, xmlNode)
        {
            if (xmlNode != null && xmlNode.FirstNode != null)
            {
                XAttribute attrExecErrAction = ((XElement)xmlNode.FirstNode).Attribute("executeErrorActions");
                if (attrExecErrAction != null)
                {
                    // The text goes through the registered bool converter; with no attribute the
                    // flag stays false.
                    m_ExecuteErrorAction = (bool)ObjectDescriptor.GetConverter(typeof(bool).Name).ConvertFromString(attrExecErrAction.Value);
                }
                // InitializeState runs only when the node has a child, so a node without one gets
                // neither the flag nor the state setup.
                InitializeState(xmlNode);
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
            try
            {
                if (!m_ExecuteErrorAction)
                {
                    CreateFinalTransition();
                }
                else
                {
                    // The target is the id of the first Start found under an ErrorSequence; if
                    // that Start has no id attribute, the final transition is used instead. The
                    // transition pairs the id with the event name Start.
                    XAttribute transitionEventId = m_WorkflowXml.Ancestors("Sequence")
                             .Descendants("ErrorSequence")
                             .Descendants("Start")
                             .Select(node => node.Attribute("id")).FirstOrDefault();

                    if (transitionEventId != null)
                    {
                        StateTransition = new Transition(transitionEventId.Value, "Start");
                    }
                    else
                    {
                        CreateFinalTransition();
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure during the search is logged and not rethrown. The done callback below
                // still runs, and the workflow moves on with whatever StateTransition it already
                // had.
                logger.Error("StopSequenceAction Process", ex);
            }

            if (doneCallback != null)
            {
                doneCallback(this);
            }
        }

        private void CreateFinalTransition()
        {
            // Searches the whole enclosing Sequence, as every Final ends the workflow; if none
            // match, StateTransition stays unchanged.
            XAttribute transitionEventId = m_WorkflowXml.Ancestors("Sequence")
                                         .Descendants("Final")
                                         .Select(node => node.Attribute("id")).FirstOrDefault();

            if (transitionEventId != null)
            {
                StateTransition = new Transition(transitionEventId.Value, "Final");
            }
        }

        #endregion public methods

        #endregion Methods
    }
}
