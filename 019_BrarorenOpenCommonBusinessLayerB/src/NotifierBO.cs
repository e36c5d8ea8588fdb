/*
 * Describes a notifier: id, name, description, a type string and an XML configuration document.
 * Only Configuration has a setter; the other four are fixed once the constructor has run, so
 * changing them means building a new instance.
 */
using System;
using System.Xml;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class NotifierBO
    {
        #region Attributes
        private XmlDocument m_Configuration;
        private String m_Description;
        private int m_ID;
        private String m_Name;
        private string m_NotifierType;
        #endregion

        #region Properties
        public XmlDocument Configuration
        {
            get { return m_Configuration; }
            set { m_Configuration = value; }
        }

        public String Description
        {
            get { return m_Description; }
        }

        public int ID
        {
            get { return m_ID; }
        }

        public String Name
        {
            get { return m_Name; }
        }

        public String NotifierType
        {
            get { return m_NotifierType; }
        }
        #endregion

        /// <summary>
        /// Stores the XmlDocument reference it is given, so edits made to that document through
        /// Configuration also reach whoever passed it in.
        /// </summary>
        public NotifierBO(int id, String name, String description, string notifierType, XmlDocument configuration)
        {
            m_ID = id;
            m_Name = name;
            m_Description = description;
            m_NotifierType = notifierType;
            m_Configuration = configuration;
        }
    }
}
