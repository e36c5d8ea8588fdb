/*
 * Describes one device action: a service name, an ActionName, an optional property type, a
 * regular-expression constraint and a localized name, plus a parameter value that the constraint
 * gates. ToXml turns it into an <Action> element holding ServiceName and ActionName. It adds a
 * Parameter element only when a property type is set and a non-empty value has been accepted.
 * ToString returns the localized name.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using Braroren.Open.Common.Enumerations;
using System.Text.RegularExpressions;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    public class Action
    {
        #region Properties

        private ActionName m_ActionName;

        public ActionName ActionName
        {
            get { return m_ActionName; }
            set { m_ActionName = value; }
        }
        /// <summary>
        /// Checked on every ParameterValue assignment; while it is null no value can be stored.
        /// </summary>
        private Regex m_Constraint;

        public Regex Constraint
        {
            get { return m_Constraint; }
            set { m_Constraint = value; }
        }

        private string m_LocalizedActionName;

        public string LocalizedName
        {
            get { return m_LocalizedActionName; }
            set { m_LocalizedActionName = value; }
        }


        private string m_ParameterValue;

        public string ParameterValue
        {
            get { return m_ParameterValue; }
            set {
                // A value is kept only if a constraint exists and matches. IsMatch finds a match
                // anywhere in the string unless the pattern is anchored, so the pattern \d accepts
                // "a1". Otherwise a plain Exception is thrown and the previous value stays. A null
                // value with a constraint set makes IsMatch throw ArgumentNullException.
                if (m_Constraint != null && m_Constraint.IsMatch(value))
                {
                    m_ParameterValue = value;
                }
                else
                {
                    throw new Exception("Unvalid Parameter Value");
                }
            }
        }

        private string m_PropertyType;

        public string PropertyType
        {
            get { return m_PropertyType; }
            set { m_PropertyType = value; }
        }

        private string m_ServiceName;

        public string ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        #endregion

        #region Constructors
        public Action() { }
        /// <summary>
        /// The constructors chain, each adding one field to the previous overload, so the
        /// five-argument form sets every field except ParameterValue.
        /// </summary>
        public Action(string serviceName, ActionName action)
        {
            this.m_ActionName = action;
            this.m_ServiceName = serviceName;
        }
        public Action(string serviceName, ActionName action, string propertyType)
            : this(serviceName, action)
        {
            this.m_PropertyType = propertyType;
        }
        public Action(string serviceName, ActionName action, String propertyType, Regex constraint)
            : this(serviceName, action, propertyType)
        {
            this.m_Constraint = constraint;
        }
        public Action(string serviceName, ActionName action, String propertyType, Regex constraint, string localizedActionName)
            : this(serviceName, action, propertyType, constraint)
        {
            this.m_LocalizedActionName = localizedActionName;
        }

        #endregion

        #region Methods

        public override string ToString()
        {
            return this.m_LocalizedActionName;
        }

        /// <summary>
        /// return related node as xml
        /// </summary>
        /// <returns></returns>
        public string ToXml()
        {
            // The XmlTextWriter writes into a StringWriter over sbXML, so the builder's contents
            // are the result.
            StringBuilder sbXML = new StringBuilder();
            System.IO.TextWriter _tr = new StringWriter(sbXML);
            XmlTextWriter _xtw = new XmlTextWriter(_tr);

            // Exceptions while writing are caught and discarded, so callers get whatever text the
            // builder holds rather than an error.
            try
            {
                _xtw.WriteStartElement("Action");
                _xtw.WriteElementString("ServiceName", this.m_ServiceName);
                // ActionName is written as its enum member name.
                _xtw.WriteElementString("ActionName", this.m_ActionName.ToString());

                // The Parameter element is written only when PropertyType is set and the value is
                // non-null and non-empty; an action without a property type never carries its
                // value into the XML.
                if ((this.m_PropertyType != null) &&
                        (this.m_ParameterValue != null) &&
                            (this.m_ParameterValue != ""))
                {
                    _xtw.WriteElementString("Parameter", this.m_ParameterValue);
                }
                _xtw.WriteEndElement(); //action
            }
            catch (Exception)
            {
            }

            return sbXML.ToString();
        }
        #endregion

    }
}
