/*
 * Base class for gateway messages that gives each new instance a fresh Guid and a creation time,
 * and holds correlation, timeout and validity values along with a string-keyed parameter
 * dictionary. LoadXml passes an element to the virtual LoadXmlContent, which by default fills the
 * dictionary through LoadParams. The static Get*AttributeValue helpers read one attribute each and
 * fall back to the caller's default when the element or attribute is missing, or when the text
 * cannot be parsed. ToString flattens the header fields and every parameter into one line for
 * logging.
 */
namespace Braroren.Framework.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using log4net;
    using System.Xml.Linq;

    public abstract class AGatewayMessageBase : IGatewayMessage
    {
        private const string ID_ATTRIBUTE_TAG_NAME = "id";
        private const string EXPR_ATTRIBUTE_TAG_NAME = "expr";
        private static readonly ILog logger = LogManager.GetLogger("Framework.Messaging");
        /// <summary>
        /// Set only in the constructor; the Id property has no setter, so a message's identity
        /// never changes after creation.
        /// </summary>
        private Guid m_id;
        private const string METHOD_NAME_NODE_XPATH = "Params/Param";
        private const string NAME_ATTRIBUTE_TAG_NAME = "name";
        private const string PARAM_VALUE_TAG_NAME = "ParamValue";
        private const string PARAMS_ELEMENT_NAME = "Params";
        private const string PARAM_ELEMENT_NAME = "Param";
        #region Implementation of AGatewayMessageBase

        /// <summary>
        /// Each instance gets a new Guid, and the Guid is logged only when debug logging is on.
        /// </summary>
        public AGatewayMessageBase()
        {
            m_id = Guid.NewGuid();

            if (logger.IsDebugEnabled)
                logger.Debug("NEW GUID : " + m_id);
            // Local clock time, which ToString prints next to the Id.
            CreationDate = DateTime.Now;
        }

        public DateTime CreationDate { get; protected set; }

        private Guid m_correlationId = Guid.Empty;
        private MessagePriority m_messagePriority = MessagePriority.Normal;
        private TimeSpan m_timeToBeReceived = TimeSpan.MaxValue;
        /// <summary>
        /// TimeSpan.MaxValue means the gateway does not track the message for timeout; any other
        /// value causes MessageGateway to register it and count it down with its prowler thread.
        /// </summary>
        protected TimeSpan m_timeOut = TimeSpan.MaxValue;

        #endregion

        #region Implementation de IGatewayMessage

        public Guid Id { get { return m_id; } }
        #endregion

        #region Implementation de la classe ParameterCollection pour la gestion du message

        /// <summary>
        /// LoadParams stores each value as the raw expr attribute string, so the indexer below
        /// returns that text unchanged.
        /// </summary>
        protected Dictionary<string, object> m_parameters = new Dictionary<string, object>();

        public Dictionary<string, object> Parameters { get { return m_parameters; } }
        #endregion

        #region Implementation de IGatewayMessage

        public TimeSpan TimeOut
        {
            get { return m_timeOut; }
            set { m_timeOut = value; }
        }
        #endregion

        /// <summary>
        /// Returns the ToString of the stored value, or null when the key is absent, so callers
        /// cannot tell a missing parameter from one that was never loaded.
        /// </summary>
        public string this[string paramName]
        {
            get
            {
                if (m_parameters.ContainsKey(paramName))
                {
                    return m_parameters[paramName].ToString();
                }
                else
                {
                    return null;
                }
            }
        }

        #region Xml loading

        /// <summary>
        /// Passes the element to the virtual LoadXmlContent so that subclasses can override the
        /// loading while callers keep this entry point.
        /// </summary>
        public void LoadXml(XElement XElement)
        {
            LoadXmlContent(XElement);
        }

        #endregion

        #region Implementation de IGatewayMessage

        public Guid CorrelationId
        {
            get
            {
                return (m_correlationId);
            }
            set
            {
                m_correlationId = value;
            }
        }

        public MessagePriority MessagePriority
        {
            get
            {
                return (m_messagePriority);
            }
        }

        public TimeSpan TimeToBeReceived
        {
            get
            {
                return (m_timeToBeReceived);
            }
            set
            {
                m_timeToBeReceived = value;
            }
        }
        #endregion

        #region Load from XML

        /// <summary>
        /// Override to read extra content; an override that skips this base call also skips loading
        /// the parameters.
        /// </summary>
        public virtual void LoadXmlContent(XElement XElement)
        {
            LoadParams(XElement);
        }

        /// <summary>
        /// A missing id attribute gives the empty default, which makes the Guid constructor throw
        /// FormatException, so the result is Guid.Empty; malformed text ends the same way.
        /// </summary>
        public static Guid GetGuidFromXml(XElement XElement)
        {
            Guid Result = Guid.Empty;
            string Value = GetStringAttributeValue(XElement, ID_ATTRIBUTE_TAG_NAME, string.Empty);

            if (Value != null)
            {
                try
                {
                    Result = new Guid(Value);
                }
                catch (FormatException)
                {
                    // We'll have Guid.Empty as the result
                    Result = Guid.Empty;
                }
            }
            return (Result);
        }

        public static string GetStringAttributeValue(XElement XElement, string attributeName, string defaultValue)
        {
            string Result = defaultValue;

            if (XElement != null)
            {
                XAttribute Attribute = XElement.Attribute(attributeName);
                if (Attribute != null)
                {
                    Result = Attribute.Value;
                }
            }
            return (Result);
        }

        /// <summary>
        /// The attribute holds a tick count and not a formatted TimeSpan. For example, "30000000"
        /// gives 3 seconds at 10,000,000 ticks per second.
        /// </summary>
        public static TimeSpan GetTimeSpanAttributeValue(XElement XElement, string attributeName, TimeSpan defaultValue)
        {
            TimeSpan Result = defaultValue;

            if (XElement != null)
            {
                XAttribute Attribute = XElement.Attribute(attributeName);
                if (Attribute != null)
                {
                    try
                    {
                        if (!string.IsNullOrEmpty(Attribute.Value))
                        {
                            // NumberStyles.None accepts digits only, so a sign, spaces or
                            // separators throw. That exception, and overflow past Int64, is caught
                            // below and leaves the default in place.
                            Int64 InternalValue = Int64.Parse(Attribute.Value, NumberStyles.None, NumberFormatInfo.InvariantInfo);
                            Result = new TimeSpan(InternalValue);
                        }
                    }
                    catch (Exception)
                    {
                        if (logger.IsDebugEnabled)
                            logger.Debug("AGatewayMessageBase GetTimeSpanAttributeValue impossible to parse the TimeSpan value : " + Attribute.Value);
                    }
                }
            }
            return (Result);
        }

        public static bool GetBoolAttributeValue(XElement XElement, string attributeName, bool defaultValue)
        {
            bool Result = defaultValue;

            if (XElement != null)
            {
                XAttribute Attribute = XElement.Attribute(attributeName);

                if (Attribute != null)
                {
                    try
                    {
                        // Convert.ToBoolean accepts "true" or "false" in any case; text such as
                        // "1" or "yes" throws FormatException and gives the default.
                        Result = Convert.ToBoolean(Attribute.Value);
                    }
                    catch (System.FormatException)
                    {
                        Result = defaultValue;
                    }
                }
            }
            return (Result);
        }

        /// <summary>
        /// Helper for loading a collection of parameters
        /// </summary>
        /// <param name="xElement"></param>
        public void LoadParams(XElement xElement)
        {
            try
            {
                if (xElement != null)
                {
                    // Descendants matches Param elements at any depth under the element, not only
                    // those directly inside a Params child.
                    var nodes = xElement.Descendants(PARAM_ELEMENT_NAME);
                    if (nodes != null)
                    {
                        foreach (var xeParam in nodes)
                        {
                            XAttribute nameAttribute = xeParam.Attribute(NAME_ATTRIBUTE_TAG_NAME);
                            XAttribute exprAttribute = xeParam.Attribute(EXPR_ATTRIBUTE_TAG_NAME);

                            // A Param without both a name and an expr attribute is skipped
                            // silently.
                            if (nameAttribute != null && exprAttribute != null)
                            {
                                // Dictionary.Add throws on a repeated name. The catch below then
                                // ends the loop, so parameters added before the duplicate stay and
                                // any Param after it is not loaded.
                                m_parameters.Add(nameAttribute.Value, exprAttribute.Value);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // dans un premier temps nous n'avons pas de loader plus spécifique des valeurs des paramètres
                // (tels que la typologie des paramètres...) Tous sont donc transformés en string
            }
        }

        #endregion

        /// <summary>
        /// Produces a single line with the creation time and Id, the runtime type name, the
        /// correlation Id, the validity and the timeout, then each parameter as "=&gt; key: value |
        /// ".
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();

            stringBuilder.Append(string.Format("ID({0}): {1}", CreationDate, m_id));
            stringBuilder.Append(string.Format(" | Type: {0}", GetType().Name));
            stringBuilder.Append(string.Format(" | Correlation ID: {0}", m_correlationId));
            stringBuilder.Append(string.Format(" | Validity: {0}", m_timeToBeReceived));
            stringBuilder.Append(string.Format(" | Timeout: {0}", m_timeOut));
            stringBuilder.Append(" || PARAMETERS:");
            foreach (string key in this.Parameters.Keys)
            {
                stringBuilder.Append(string.Format("=> {0}: {1} | ", key, Parameters[key]));
           }
            return (stringBuilder.ToString());
        }
    }
}
