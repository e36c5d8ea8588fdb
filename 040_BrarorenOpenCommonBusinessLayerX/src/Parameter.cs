/*
 * Describes one configurable parameter and holds its current value. The metadata (name, type,
 * guide, validator key, length, default, dependency conditions and excluded values) is mapped to
 * XML for XmlSerializer, while the live value and the editor state are XmlIgnore. Setting
 * ParameterValue runs ValidateParameter, which looks up a regular expression by the Validator key
 * and throws InvalidParameterException when the value does not match. Because the check uses the
 * validator in force at assignment time, Validator must be set before ParameterValue, and changing
 * it later does not recheck the stored value.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Text;
using System.Security;
using Braroren.Framework.Validators.Validator;
using System.Text.RegularExpressions;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    /// <summary>
    /// Summary description for Parameter.
    /// </summary>
    [XmlRoot("Parameter")]
    public class Parameter :IBasicNode
    {

        #region Constructors
        /// <summary>
        /// Chains to the parameterless constructor first, so passing null leaves
        /// ConditionalDependencies as an empty list; a non-null list is kept by reference.
        /// </summary>
        public Parameter(string id, string name, string description, string guide, string type,
                         string validator, string length, string defaultValue,
                         List<ConditionalParameterDependency> paramDependencies): this()
        {
            this.m_ID = id;
            this.m_Name = name;
            this.m_Description = description;
            this.m_Guide = guide;
            this.m_Type = type;
            this.m_Validator = validator;
            this.m_DefaultValue = defaultValue;
            this.m_Length = length;
            if (paramDependencies != null)
            {
                this.ConditionalDependencies = paramDependencies;
            }
        }

        /// <summary>
        /// Adds the semicolon-separated string of excepted values to the nine-argument form.
        /// </summary>
        public Parameter(string id, string name, string description, string guide, string type,
                        string validator, string length, string defaultValue,
                        List<ConditionalParameterDependency> paramDependencies, string exceptValues)
            : this(id, name, description, guide, type, validator, length, defaultValue, paramDependencies)
        {
            m_ExceptValuesString = exceptValues;
        }

        public Parameter() 
        {
            this.ConditionalDependencies = new List<ConditionalParameterDependency>();
        }
        #endregion

        #region Private members

        private string m_DefaultValue;
        private string m_Description;
        private string m_Guide;
        private string m_ID;
        private string m_Name;
        /// <summary>
        /// Assigned only through the ParameterValue setter, so any non-empty value stored here
        /// matched the validator in force when it was set.
        /// </summary>
        private string m_ParameterValue;
        private string m_Type;
        private string m_Length;
        private string m_Validator;
        private string m_Operator;
        /// <summary>
        /// These fields are public, static and writable, so a change affects every Parameter; the
        /// AndOperator and OrOperator properties read them.
        /// </summary>
        public static string m_AndOperator = "and";
        public static string m_OrOperator = "or";
        public static char m_SeparatorOperator = ';';
        private string m_ExceptValuesString;
        private Boolean m_Edited;
        private Boolean m_IsTemplateParameter;
        #endregion

        #region Properties

        [XmlElement("DefaultValue")]
        public string DefaultValue
        {
            get { return m_DefaultValue; }
            set { m_DefaultValue = value; }
        }

        public string AndOperator{
            get { return m_AndOperator; }
        }

        public string OrOperator{
            get{return m_OrOperator;}
        }
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Guide
        {
            get { return m_Guide; }
            set { m_Guide = value; }
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// The setter writes the static field, so it changes the separator for every Parameter, not
        /// just this one.
        /// </summary>
        public char SeparatorOperator{
            get{return m_SeparatorOperator;}
            set{m_SeparatorOperator = value;}
        }
        [XmlElement("Operator")]
        public string Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [XmlElement("Type")]
        public string ParameterType
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        [XmlIgnore]
        public string ParameterValue
        {
            get { return m_ParameterValue; }
            set { m_ParameterValue = ValidateParameter(value); }
        }

        [XmlIgnore]
        public string DisplayEditorValueString{ get; set;}

        /// <summary>
        /// Splits DisplayEditorValueString on '|' into a new list on every read. Null gives null,
        /// an empty string gives one empty entry, and "a|b" gives "a" and "b".
        /// </summary>
        [XmlIgnore]
        public List<string> DisplayEditorValue
        {
            get
            {
                if (DisplayEditorValueString == null)
                {
                    return null;
                }
                List<string> displayEditorValue = new List<string>();
                foreach (string m in DisplayEditorValueString.Split('|'))
                {
                    displayEditorValue.Add(m);
                }
                return displayEditorValue;
            }
        }
        [XmlElement("TemplateParameter")]
        public Boolean IsTemplateParameter
        {
            get { return m_IsTemplateParameter; }
            set { m_IsTemplateParameter = value; }
        }

        [XmlIgnore]
        public Boolean Edited
        {
            get{return m_Edited; }
            set { m_Edited = value; }
        }

        public string Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public string Validator
        {
            get { return m_Validator; }
            set { m_Validator = value; }
        }

        /// <summary>
        /// Empty after any constructor, so the list is non-null unless it is explicitly set to
        /// null.
        /// </summary>
        [XmlArrayItem("ConditionalDependency")]
        public List<ConditionalParameterDependency> ConditionalDependencies { get; set; }

        [XmlElement("ExceptValues")]
        public string ExceptValuesString
        {
            get{return m_ExceptValuesString;}
            set { m_ExceptValuesString = value; }
        }

        /// <summary>
        /// Splits on ';' into a fresh list on each read and keeps empty entries: "1;;2" gives "1",
        /// "" and "2", and null gives null.
        /// </summary>
        [XmlIgnore]
        public List<string> ExceptValues
        {
            get
            {
                if (m_ExceptValuesString == null)
                {
                    return null;
                }
                List<string> exceptValues = new List<string>();
                foreach (string m in m_ExceptValuesString.Split(';'))
                {
                    exceptValues.Add(m);
                }
                return exceptValues;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the id and value with XML escaping, so markup characters such as '&lt;' or
        /// '&amp;' are kept as text.
        /// </summary>
        public string GetXmlParameter()
        {
            // For id p1 and value 5 this produces <Parameter id="p1"><Value>5</Value></Parameter>.
            // Escape also encodes quotes, so the id cannot close the attribute early.
            StringBuilder xml = new StringBuilder();
            xml.Append("<Parameter id=\"");
            xml.Append(SecurityElement.Escape(m_ID));
            xml.Append("\">");
            xml.Append("<Value>");
            xml.Append(SecurityElement.Escape(m_ParameterValue));
            xml.Append("</Value>");
            xml.Append("</Parameter>");
            return xml.ToString();
        }

        /// <summary>
        /// Returns the display name, which may be null.
        /// </summary>
        public override string ToString()
        {
            return m_Name;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Null or empty values are accepted without checking. A validator name that is not in the
        /// list also accepts anything, as does a null m_Validator.
        /// </summary>
        private string ValidateParameter(string parameter)
        {
            // For example, with a validator whose pattern accepts "12", assigning "12" stores it.
            // A value that does not match throws before the setter assigns it, so the previous
            // value stays in place.
            if (!String.IsNullOrEmpty(parameter))
            {
                if (m_Validator != null && RegularExpressions.RegExList.ContainsKey(m_Validator))
                {
                   
                    // IsMatch succeeds on a match anywhere in the value, so only a pattern
                    // anchored with ^ and $ checks the whole string; a new Regex is built on every
                    // checked assignment.
                    Regex regex = new Regex(RegularExpressions.RegExList[m_Validator]);
                    if(!regex.IsMatch(parameter))
                    {
                        // The message names the parameter id, and the Guide becomes the
                        // exception's HelpMessage.
                        throw new InvalidParameterException("Invalid Parameter " + m_ID, m_Guide);
                    }
                }
            }
            return parameter;
        }
        #endregion

    }
}
