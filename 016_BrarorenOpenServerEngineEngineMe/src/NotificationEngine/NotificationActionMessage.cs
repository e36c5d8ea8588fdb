/*
 * Lists notification types, contact identifiers and camera identifiers for a notification request.
 * All three lists start empty in the constructor. LoadXmlContent fills them from XML after the
 * base load and only appends, so loading the same message twice duplicates every entry.
 */
using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Messaging;
using System.Xml.Linq;

namespace Braroren.Open.Server.Engine.EngineMessage.NotificationEngine
{
    /// <summary>
    /// Message type to notify a pop-up to client
    /// </summary>
    public class NotificationActionMessage : AGatewayMessageBase, INotificationMessage
    {
        #region Miembros

        private List<string> m_NotificationTypes;
        private List<string> m_ContactsID;
        private List<string> m_CamerasID;

        #endregion Miembros

        #region Accesors


        public List<string> NotificationTypes
        {
            get { return m_NotificationTypes; }
        }

        public List<string> ContactsID
        {
            get { return m_ContactsID; }
        }

        public List<string> CamerasID
        {
            get { return m_CamerasID; }
        }
        #endregion Accesors

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public NotificationActionMessage()
        {
            m_NotificationTypes = new List<string>();
            m_ContactsID = new List<string>();
            m_CamerasID = new List<string>();
        }

        #region domain

        public override void LoadXmlContent(XElement xmlNode)
        {
            base.LoadXmlContent(xmlNode);

            // Types and contacts come only from direct children of the node, while cameras are
            // gathered from CamerasID elements at any depth.
            XElement typeElements = xmlNode.Element("NotificationTypes");
            if (typeElements != null)
            {
                foreach (XElement elem in typeElements.Elements())
                {
                    // Matching on LocalName ignores namespaces, so a NotificationType in any
                    // namespace is accepted.
                    if (elem.Name.LocalName == "NotificationType")
                    {
                        m_NotificationTypes.Add(elem.Value);
                    }
                }
            }

            XElement contactElements = xmlNode.Element("ContactsID");
            if (contactElements != null)
            {
                foreach (XElement elem in contactElements.Elements())
                {
                    // This compares the full XName with a string, which converts to a name without
                    // a namespace. A ContactID in a namespace is therefore skipped, unlike the
                    // LocalName checks used for types and cameras.
                    if (elem.Name == "ContactID")
                    {
                        m_ContactsID.Add(elem.Value);
                    }
                }
            }

            var itemCollection = from item in xmlNode.Descendants("CamerasID")
                                 select item;

            if (itemCollection != null)
            {

                // Direct children of every CamerasID container found are scanned. Empty values and
                // duplicates are added as they are.
                foreach (var elem in itemCollection.Elements())
                {
                    if (elem.Name.LocalName == "CameraID")
                    {
                        m_CamerasID.Add(elem.Value);
                    }

                }
            }
        }
        #endregion domain
    }
}
