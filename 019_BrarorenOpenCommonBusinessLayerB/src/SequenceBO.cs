/*
 * Describes a sequence for data contract transfer, extending AObjectBO with a description,
 * visibility, enabled flag, mode, publication scope, parent ids and two XML bodies. SRML and SEML
 * are kept as strings for serialization. SRMLDoc and SEMLDoc parse them into an XmlDocument on
 * first read and cache the result, and their setters write the document and its OuterXml string
 * together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using log4net;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract]
    public class SequenceBO : AObjectBO
    {
        #region constructors
        public SequenceBO()
        {        }

        /// <summary>
        /// A sequence known by its id, name and icon only.
        /// </summary>
        public SequenceBO(int id, String name, String icon)
            : base(id, name, icon)
        {
            // Also writes m_ID, a field not declared in this class, after the base constructor has
            // run.
            m_ID = id;
        }

        public SequenceBO(int id, String name, String icon, String description, bool visible, bool enable, String srml, String seml, List<int>  listParentID, int publicationScope
            , SequenceMode sequenceMode)
            : base(id, name, icon)
        {
            m_ID = id;
            m_Description = description;
            m_Visible = visible;
            m_Enable = enable;
            m_SRML = srml;
            m_SEML = seml;
            m_ListParentID = listParentID;
            m_publicationScope = publicationScope;
            m_SequenceMode = sequenceMode;
        }
        #endregion

        #region "accesseurs/mutateurs"
        
        [DataMember]
        public String SRML
        {
            get { return m_SRML; }
            set { m_SRML = value; }
        }

        [DataMember]
        public String SEML
        {
            get { return m_SEML; }
            set { m_SEML = value; }
        }

        /// <summary>
        /// Lazy parse: the first get builds a document from m_SRML and keeps it. With XmlResolver
        /// set to null, no external entities or DTDs are fetched. Malformed XML is logged and the
        /// empty document stays cached, so later gets return it without parsing again. Assigning
        /// SRML afterwards does not reset the cached document.
        /// </summary>
        public XmlDocument SRMLDoc
        {
            get 
            {
                if (m_SRMLDoc == null)
                {
                    m_SRMLDoc = new XmlDocument();
                    m_SRMLDoc.XmlResolver = null;
                    try
                    {
                        m_SRMLDoc.LoadXml(m_SRML);
                    }
                    catch(XmlException e)
                    {
                        logger.Error("Load srml failed", e);
                    }
                }
                return m_SRMLDoc;
            }
            // Keeps SRML in step with the document; value must not be null, since OuterXml is read
            // from it.
            set 
            {
                m_SRMLDoc = value;
                m_SRML = value.OuterXml;
            }
        }

        /// <summary>
        /// Works like SRMLDoc, on m_SEML and m_SEMLDoc.
        /// </summary>
        public XmlDocument SEMLDoc
        {
            get 
            {
                if (m_SEMLDoc == null)
                {
                    m_SEMLDoc = new XmlDocument();
                    m_SEMLDoc.XmlResolver = null;
                    try
                    {
                        m_SEMLDoc.LoadXml(m_SEML);
                    }
                    catch (XmlException e)
                    {
                        logger.Error("Load seml failed", e);
                    }
                }
                return m_SEMLDoc;
            }
            set 
            {
                m_SEMLDoc = value;
                m_SEML = value.OuterXml;
            }
        }

        [DataMember]
        public String Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        [DataMember]
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        [DataMember]
        public bool Enable
        {
            get { return m_Enable; }
            set { m_Enable = value; }
        }

        [DataMember]
        public SequenceMode Mode
        {
            get { return m_SequenceMode; }
            set { m_SequenceMode = value; }
        }

        [DataMember]
        public int PublicationScope
        {
            get { return m_publicationScope; }
            set { m_publicationScope = value; }
        }

        [DataMember]
        public List<int> ListParentID
        {
            get { return m_ListParentID; }
            set { m_ListParentID = value; }
        }
        #endregion

        #region "Attributes"

        String m_SRML;
        String m_SEML;
        XmlDocument m_SRMLDoc;
        XmlDocument m_SEMLDoc;
        String m_Description;
        bool m_Visible;
        bool m_Enable;
        SequenceMode m_SequenceMode;
        int m_publicationScope;
        /// <summary>
        /// Starts as an empty list so that instances built without the full constructor have a
        /// usable list; the full constructor replaces it with whatever is passed, null included.
        /// </summary>
        List<int> m_ListParentID = new List<int>();

        /// <summary>
        /// Used only to log XML parse failures.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Common.BusinessLayer");

        #endregion
    }
}
