/*
 * Turns a NotificationActionMessage into what the handlers need: title, message text, timeout,
 * severity, the handler types it targets, and the contact and camera objects its IDs refer to.
 * Scalar values come from the message's Parameters dictionary, and contacts and cameras are
 * matched against full lists read from the data layer for each notification. The constructor
 * catches and logs any exception, so an object is always returned, with the fields not yet set
 * left at their defaults.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.NotificationEngine;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;

namespace Braroren.Open.Server.Engine.NotifierEngine
{
    public class Notification
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.NotifierEngine");

        #region Constantes
        /// <summary>
        /// Used when the message has no Title parameter.
        /// </summary>
        private const String DEFAULTTITLE = "domovea";

        #endregion

        #region Memeber's Declaration
        private List<ContactInfoBO> m_ContactsBO = new List<ContactInfoBO>();
        private List<CameraBO> m_CamerasBO = new List<CameraBO>();
        private string m_Title;
        private string m_Message;
        /// <summary>
        /// Stays Normal only when the message is null or parsing fails before the severity is read;
        /// otherwise it becomes the parsed value or Information.
        /// </summary>
        private Severity m_Severity = Severity.Normal;
        /// <summary>
        /// Replaced by the message's NotificationTypes list; each handler's Notify checks whether
        /// it contains that handler's type.
        /// </summary>
        private List<string> m_NotifierHandlersID = new List<string>();
        private TimeSpan m_TimeOut;
        #endregion

        /// <summary>
        /// With a null message every field keeps its initial value: null title and text, a zero
        /// timeout, Normal severity and empty lists.
        /// </summary>
        public Notification(NotificationActionMessage notificationActionMessage)
        {
            try
            {
                if (notificationActionMessage != null)
                {
                    m_NotifierHandlersID = notificationActionMessage.NotificationTypes;

                    object title = null;
                    notificationActionMessage.Parameters.TryGetValue("Title", out title);
                    m_Title = (title == null) ? DEFAULTTITLE : title.ToString();

                    object message = null;
                    notificationActionMessage.Parameters.TryGetValue("Message", out message);
                    if (message != null)
                    {
                        m_Message = message.ToString();
                    }

                    object timeOut = null;
                    // The key is looked up exactly as "timeOut", lower-case first letter, unlike
                    // the other keys.
                    notificationActionMessage.Parameters.TryGetValue("timeOut", out timeOut);
                    if (timeOut != null)
                    {
                        // The number is read as ticks of 100 nanoseconds, so "10000000" gives one
                        // second. Non-numeric text throws, which skips the rest of the constructor
                        // and leaves severity at Normal with no contacts or cameras.
                        long ltimeOut = long.Parse(timeOut.ToString());
                        m_TimeOut = new TimeSpan(ltimeOut);
                    }
                    else
                    {
                        // When no timeout is given, the largest TimeSpan is used;
                        // ClientNotifierHandler passes it on to the client message.
                        m_TimeOut = TimeSpan.MaxValue;
                    }
                    object severity = null;
                    notificationActionMessage.Parameters.TryGetValue("Severity", out severity);
                    if (severity != null)
                    {
                        // The integer is cast directly, so the Severity member with that
                        // underlying value is chosen.
                        int iSeverity = int.Parse(severity.ToString());
                        m_Severity = (Severity)iSeverity;
                    }
                    else
                    {
                        // An absent Severity parameter gives Information, not the field's initial
                        // Normal.
                        m_Severity = Severity.Information;
                    }

                    //Loading Contacts
                    List<ContactInfoBO> contactInfoList = DALAccessor.Instance.DataLayer.GetContactInfoList();
                    List<CameraBOV4> cameraList = DALAccessor.Instance.DataLayer.GetCameras();

                    foreach (string id in notificationActionMessage.ContactsID)
                    {
                        foreach (ContactInfoBO contactInfo in contactInfoList)
                        {
                            // IDs are compared with the contact ID's string form. Contains keeps a
                            // contact from being added twice, and the loop stops at the first
                            // contact added.
                            if ((id == contactInfo.ID.ToString()) && (!this.m_ContactsBO.Contains(contactInfo)))
                            {
                                this.m_ContactsBO.Add(contactInfo);
                                break;
                            }
                        }
                    }

                    //Loading Cameras
                    notificationActionMessage.CamerasID.ForEach(cameraID =>
                            {
                                foreach (CameraBOV4 camera in cameraList)
                                {
                                    // Cameras are matched by URN, with the same duplicate check
                                    // and early exit as for contacts.
                                    if ((cameraID == camera.Urn) && (!this.m_CamerasBO.Contains(camera)))
                                    {
                                        this.m_CamerasBO.Add(camera);
                                        break;
                                    }
                                }
                            }
                    );
                }
            }
            catch (Exception ex)
            {
                logger.Error("Notification Constructor", ex);
            }
        }

        #region Properties
        /// <summary>
        /// The lists are returned directly; the mail and client handlers read them on their sending
        /// threads.
        /// </summary>
        public List<ContactInfoBO> ContactsBO
        {
            get { return m_ContactsBO; }
        }

        public List<CameraBO> CamerasBO
        {
            get { return m_CamerasBO; }
        }

        public String Title
        {
            get { return m_Title; }
        }

        public String Message
        {
            get { return m_Message; }
        }

        /// <summary>
        /// Measured in ticks from the "timeOut" parameter, or the largest TimeSpan when none was
        /// given.
        /// </summary>
        public TimeSpan TimeOut
        {
            get { return m_TimeOut; }
        }

        public Severity NotificationSeverity
        {
            get { return m_Severity; }
        }

        public List<string> NotificationHandlersID
        {
            get { return m_NotifierHandlersID; }
        }
        #endregion
    }
}
