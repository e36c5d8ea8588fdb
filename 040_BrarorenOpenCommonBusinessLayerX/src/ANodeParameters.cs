/*
 * Holds a list of Parameter objects under a root element name, finds them by ID, writes them as
 * one XML fragment and reloads their values from an XML node. The same Parameter instances are the
 * XmlSerializer-mapped "Parameter" elements and the targets of InitializeParameters and Reset.
 * Values loaded from XML, written back by GetXmlParamters and reset to defaults therefore all act
 * on one shared list.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    public abstract class ANodeParameters
    {
        #region Properties

        /// <summary>
        /// Starts as an empty list; the two-argument constructor replaces it with the caller's
        /// list, which may be null.
        /// </summary>
        private List<Parameter> m_Parameters = new List<Parameter>();

        /// <summary>
        /// XmlElement makes each Parameter a repeated Parameter element directly under the derived
        /// class's element, with no wrapper element around them.
        /// </summary>
        [XmlElement("Parameter")]
        public List<Parameter> Parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }

        /// <summary>
        /// Only the constructors that take a name set this; it wraps the output of GetXmlParamters.
        /// </summary>
        private string m_RootElementName;
        #endregion

        #region Constructor
        public ANodeParameters(string rootElementName, List<Parameter> parameters)
        {
            this.m_RootElementName = rootElementName;
            this.m_Parameters = parameters;
        }
        public ANodeParameters(string rootElementName)
        {
            this.m_RootElementName = rootElementName;
        }
        protected ANodeParameters()
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the first Parameter whose ID equals the key, or null when none matches or the
        /// list is null.
        /// </summary>
        public Parameter this[string key]
        {
            get
            {
                Parameter p = null;
                if (this.m_Parameters != null)
                {
                    p = this.m_Parameters.Find(delegate(Parameter kblp)
                                { return kblp.ID == key; });
                }
                return p;
            }
        }

        /// <summary>
        /// Appends the root start tag, then each parameter's own XML in list order, then the end
        /// tag; for root "Params" and two parameters this gives &lt;Params&gt; followed by both
        /// fragments and &lt;/Params&gt;.
        /// </summary>
        public string GetXmlParamters()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<" + this.m_RootElementName + ">");

            foreach (Parameter prm in this.m_Parameters)
            {
                sb.Append(prm.GetXmlParameter());
            }

            sb.Append("</" + this.m_RootElementName + ">");

            return sb.ToString();
        }
        /// <summary>
        /// Initializes object with xml parameter network.
        /// Loads xml data parameter network into private object data member.
        /// </summary>
        public void InitializeParameters(XmlNode xmlNode)
        {
            string key;
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // A child without an id attribute gets the empty key, so it only matches a
                // parameter whose ID text is empty.
                key = "";
                if (node.Attributes["id"] != null)
                    key = node.Attributes["id"].Value;

                // Every parameter with a matching ID is updated, not just the first; children
                // matching no parameter are ignored, and parameters not named in the XML keep
                // their values.
                foreach (Parameter prm in this.m_Parameters)
                {
                    if (prm.ID.ToString() == key)
                    {
                        try
                        {
                            // A child such as <P id="5"><Value>10</Value></P> assigns "10" to the
                            // parameter with ID 5; if that assignment throws
                            // InvalidParameterException, the parameter's default is used instead.
                            prm.ParameterValue = node["Value"].InnerText;
                        }
                        catch (InvalidParameterException)
                        {
                            prm.ParameterValue = prm.DefaultValue;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reset the parameters value to it's default value
        /// </summary>
        public void Reset()
        {
            foreach (Parameter prm in this.m_Parameters)
            {
                prm.ParameterValue = prm.DefaultValue;
            }
        }
        #endregion
    }
}
