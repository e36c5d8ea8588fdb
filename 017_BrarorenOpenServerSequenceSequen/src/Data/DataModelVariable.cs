/*
 * Holds one typed workflow variable as strings (id, type name, sub-type, value, constant flag) and
 * converts the value to a typed object on demand. It can be read from an XML node's attributes or
 * built directly. Each longer constructor chains to a shorter one and then overrides one field.
 * Evaluate looks up a converter for the type name through ObjectDescriptor and parses the stored
 * text; with no type, the raw text comes back.
 */
using System;
using Braroren.Open.Server.Sequence.SequenceWorkflow.SequenceWorkflowInterface;
using System.Xml.Linq;
using Braroren.Open.Server.Sequence.SequenceWorkflow.ObjectConverter;

namespace Braroren.Open.Server.Sequence.SequenceWorkflow.Data
{
    public class DataModelVariable : IVariable
    {
        #region Fields

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.SequenceEngine");

        private const String SYSTEMNAMESPACE = "System.";

        private bool m_Constant;

        private string m_Id;

        private string m_VariableType;

        private int m_VariableSubType;

        private string m_VariableValue;
        #endregion Fields

        #region Properties
        #endregion Properties

        #region Constructors
        public DataModelVariable(XElement xmlNode)
        {
            if (xmlNode != null)
            {
                XAttribute attribute = xmlNode.Attribute("id");
                if (attribute != null)
                {
                    m_Id = attribute.Value;
                }

                XAttribute attrConstant = xmlNode.Attribute("constant");
                // The constant flag defaults to true when the attribute is missing, empty or not
                // accepted by bool.Parse, which takes only "true" or "false" in any case. An
                // unparseable value is logged at debug level only.
                if (attrConstant != null && !string.IsNullOrEmpty(attrConstant.Value))
                {
                    try
                    {
                        m_Constant = bool.Parse(attrConstant.Value);
                    }
                    catch (Exception ex)
                    {
                        if (logger.IsDebugEnabled)
                        {
                            logger.Debug("DataModelVariable DataModelVariable " + ex.Message);
                        }
                        m_Constant = true;
                    }
                }
                else
                {
                    m_Constant = true;
                }
                XAttribute attrType = xmlNode.Attribute("type");
                if (attrType != null)
                {
                    m_VariableType = attrType.Value;
                }
                XAttribute attrExpression = xmlNode.Attribute("expr");
                if (attrExpression != null)
                {
                    m_VariableValue = attrExpression.Value;
                }
                XAttribute attrVarSubType = xmlNode.Attribute("SubType");
                if (attrVarSubType != null && !string.IsNullOrEmpty(attrVarSubType.Value))
                {
                    try
                    {
                        // A bad SubType is logged as an error and leaves the sub-type at 0.
                        m_VariableSubType = Int32.Parse(attrVarSubType.Value);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("an error occurs during subType parsing", ex);
                    }
                }
            }
        }

        public DataModelVariable(string variableType, string variableValue)
        {
            // Variables built in code get a new random GUID as id and are never constant. For
            // example, a comparison result becomes type "Boolean" with value "True" or "False".
            m_Id = Guid.NewGuid().ToString();
            m_Constant = false;
            m_VariableType = variableType;
            m_VariableValue = variableValue;
        }
        
        public DataModelVariable(string variableType, int variableSubType, string variableValue):this(variableType, variableValue)
        {
            m_VariableSubType = variableSubType;
        }

        public DataModelVariable(string id, string variableType, int variableSubType, string variableValue) : this(variableType, variableSubType, variableValue)
        {
            // The id passed in replaces the GUID assigned by the chained constructor.
            m_Id = id;
        }


        #endregion Constructors

        #region Methods

        #region public methods

        #endregion public methods
        #region IVariable Members

        public bool Constant
        {
            get { return m_Constant; }
        }

        public string Id
        {
            get { return m_Id; }
        }

        public string VariableType
        {
            get { return m_VariableType; }
        }

        public int VariableSubType
        {
            get { return m_VariableSubType; }
        }

        public string VariableValue
        {
            get { return m_VariableValue; }
        }

        public object Evaluate()
        {
            // For example, type "Boolean" with value "True" yields whatever the Boolean converter
            // returns for that text. A node read without a type attribute leaves the type null,
            // and then the string itself is returned.
            if (VariableType != null)
            {
                return ObjectDescriptor.GetConverter(VariableType).ConvertFromString(m_VariableValue);
            }
            return m_VariableValue;
        }

        #endregion
        #endregion Methods

    }
}
