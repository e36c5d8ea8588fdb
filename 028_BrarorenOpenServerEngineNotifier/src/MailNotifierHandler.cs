/*
 * Sends each buffered notification as an email through EASendMail, using SMTP settings read from
 * the notifier's XML configuration in Initialize. The sending thread waits on the base class
 * event, copies and empties the shared buffer under the lock, and then builds one mail for each
 * notification that has contacts. Each mail is addressed to every contact with an email address
 * and carries a JPEG snapshot for each camera that returns an image. A failed send is logged and
 * also raised as a journal item through FireAddJournalItemEvent, and nothing is sent while the
 * sender address or server name is empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;
using Braroren.Framework.NetUtils.IPCameraUtils;
using EASendMail;
using log4net;

namespace Braroren.Open.Server.Engine.NotifierEngine
{
    /// <summary>
    /// Notifer hanlder that permits to send mail
    /// </summary>
    public class MailNotifierHandler: ANotifierHandler
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.NotifierEngine");

        //Token declaration
        private const String MAILFROM = "MailFrom";
        /// <summary>
        /// Element names looked up as children of the configuration's document element.
        /// </summary>
        private const String SMTPSTRING = "Smtp";
        private const String LOGIN = "Login";
        private const String PASSWORD = "Password";
        private const string PORT = "Port";
        private const string ENCRYPTIONPROTOCOL = "EncryptionProtocol";

        //Member declaration
        private string m_MailFrom;
        private string m_Smtp;
        private string m_Login;
        private string m_Password;
        /// <summary>
        /// Used when the Port element's text is empty.
        /// </summary>
        private int m_Port = 25;
        /// <summary>
        /// Keeps its enum default unless an EncryptionProtocol element with non-empty text is
        /// present.
        /// </summary>
        private EncryptionProtocol m_EncryptionProtocol;

        public MailNotifierHandler(): base("MAIL")
        { 
        }

        /// <summary>
        /// Initialization of notifier 
        /// </summary>
        /// <param name="notifier"></param>
        /// <param name="fireGatewayMessage"></param>
        public override void Initialize(NotifierBO notifier, FireGatewayMessageCallback fireGatewayMessage)
        {
            try
            {
                //Initialization of ANotifier memebers
                base.Initialize(notifier, fireGatewayMessage);

                //Test if notifier configuration exist and store loaded data
                if ((notifier != null) &&
                    (notifier.Configuration != null) &&
                    (notifier.Configuration.DocumentElement[MAILFROM] != null) &&
                    (notifier.Configuration.DocumentElement[SMTPSTRING] != null) &&
                    (notifier.Configuration.DocumentElement[LOGIN] != null) &&
                    (notifier.Configuration.DocumentElement[PASSWORD] != null) &&
                    (notifier.Configuration.DocumentElement[PORT] != null))
                {                    
                    m_MailFrom = notifier.Configuration.DocumentElement[MAILFROM].InnerText;
                    m_Smtp = notifier.Configuration.DocumentElement[SMTPSTRING].InnerText;
                    m_Login = notifier.Configuration.DocumentElement[LOGIN].InnerText;
                    m_Password = notifier.Configuration.DocumentElement[PASSWORD].InnerText;
                    // Empty text keeps the current port, which is 25 on the first load.
                    if (!string.IsNullOrEmpty(notifier.Configuration.DocumentElement[PORT].InnerText))
                    {
                        // Non-numeric text throws. The catch below logs it, the fields assigned
                        // above keep their new values, and the encryption protocol is not read.
                        m_Port = Int32.Parse(notifier.Configuration.DocumentElement[PORT].InnerText);
                    }

                    if (notifier.Configuration.DocumentElement[ENCRYPTIONPROTOCOL] != null &&
                        !string.IsNullOrEmpty(notifier.Configuration.DocumentElement[ENCRYPTIONPROTOCOL].InnerText))
                    {
                        // The integer is cast straight to the enum, so the member with that
                        // underlying value is chosen.
                        m_EncryptionProtocol = (EncryptionProtocol)Int32.Parse(notifier.Configuration.DocumentElement[ENCRYPTIONPROTOCOL].InnerText);
                    }
                }  
            }
            catch (Exception exception)
            {
                // The error is logged and not rethrown, so the engine still registers the handler.
                logger.Error("MailNotifierHandler.Initialize error (bad or missing configuration for mail notifications)", exception);
            }
        }
                
        public override void SendNotificationThread()
        {
            try
            {
                //EASendMail option to control mail send
                string licence1 = "ES";
                string licence2 = "LICENCE_PART_2";
                string licence3 = "LICENCE_PART_3";
                string licence4 = "LICENCE_PART_4";
                string[] licenceToken = new string[4] { licence1, licence2, licence3, licence4 };
                // The registration key is built once per thread run by joining the four parts with
                // hyphens, and it is passed to every SmtpMail created below.
                string regKey = string.Join("-", licenceToken);

                //declaration's variable
                List<Notification> tmpList;

                //Treatment
                while(m_Run)
                {
                    // Blocks until Notify or StopNotificationThread signals.
                    m_RaiseSendingThread.WaitOne();

                    tmpList = null;

                    // Copying and clearing under the lock lets slow SMTP sends run without
                    // blocking Notify.
                    lock(((ICollection)m_NotificationBuffer).SyncRoot)
                    {
                        //Duplicate the list to do not have to keep the locks during sending of mail
                        tmpList = new List<Notification>(m_NotificationBuffer);
                        m_NotificationBuffer.Clear();
                    }

                    // The buffer has already been cleared, so notifications taken while the sender
                    // or server is empty are dropped rather than kept.
                    if(tmpList  != null && tmpList.Count > 0 && !String.IsNullOrEmpty(m_MailFrom) && !String.IsNullOrEmpty(m_Smtp))
                    {
                        if (logger.IsInfoEnabled)
                        {
                            // The thread's hash code shows which sending thread is working when
                            // threads have been replaced.
                            logger.Info("Sending Mail Thread id " + Thread.CurrentThread.GetHashCode());
                        }

                        //Sending of notifications
                        tmpList.ForEach(notification =>
                            {
                                // A notification with no contacts produces no mail.
                                if (notification.ContactsBO.Count > 0)
                                {
                                    // New objects for each notification, so settings changed by a
                                    // later Initialize apply from the next mail on.
                                    SmtpMail smtpMail = new SmtpMail(regKey);
                                    SmtpClient smtpSender = new SmtpClient();
                                    SmtpServer smtpServer = new SmtpServer(m_Smtp);
                                    smtpServer.AuthType = SmtpAuthType.AuthAuto;
                                    smtpServer.Port = m_Port;
                                    // DtlsEncryption maps to automatic SSL, SavePasswordEncryption
                                    // to direct SSL, TlsEncryption to STARTTLS, and None or any
                                    // other value to a plain connection.
                                    switch (m_EncryptionProtocol)
                                    {
                                        case EncryptionProtocol.DtlsEncryption:
                                            smtpServer.ConnectType = SmtpConnectType.ConnectSSLAuto;
                                            break;
                                        case EncryptionProtocol.SavePasswordEncryption:
                                            smtpServer.ConnectType = SmtpConnectType.ConnectDirectSSL;
                                            break;
                                        case EncryptionProtocol.TlsEncryption:
                                            smtpServer.ConnectType = SmtpConnectType.ConnectSTARTTLS;
                                            break;
                                        case EncryptionProtocol.None:
                                        default:
                                            smtpServer.ConnectType = SmtpConnectType.ConnectNormal;
                                            break;
                                    }

                                    // Credentials are set only when a login is configured; the
                                    // password is then used as stored, even if empty.
                                    if (!String.IsNullOrEmpty(m_Login))
                                    {
                                        smtpServer.User = m_Login;
                                        smtpServer.Password = m_Password;
                                    }

                                    try
                                    {
                                        // The title falls back to a fixed subject only when it is
                                        // empty, because Notification already fills in a default
                                        // when the Title parameter is absent.
                                        smtpMail.Subject = (String.IsNullOrEmpty(notification.Title))
                                                               ? "domovea notification"
                                                               : notification.Title;
                                        smtpMail.TextBody = notification.Message;
                                        smtpMail.From = new MailAddress("domovea", m_MailFrom);
                                        // Contacts without an email address are skipped. When a
                                        // first or last name is present, the display name is the
                                        // first name, a space and the last name.
                                        notification.ContactsBO.ForEach(contactInfo =>
                                        {
                                            if (!string.IsNullOrEmpty(contactInfo.EMail))
                                            {
                                                if (string.IsNullOrEmpty(contactInfo.Name) && string.IsNullOrEmpty(contactInfo.LastName))
                                                {
                                                    smtpMail.To.Add(new MailAddress(contactInfo.EMail));
                                                }
                                                else
                                                {
                                                    smtpMail.To.Add(new MailAddress(contactInfo.Name + " " + contactInfo.LastName, contactInfo.EMail));
                                                }
                                            }
                                        }
                                        );

                                        // Critical maps to high, Normal to normal and Warning to
                                        // low priority; any other severity, such as Information,
                                        // leaves Priority as the SmtpMail object set it.
                                        switch (notification.NotificationSeverity)
                                        {
                                            case Severity.Critical: smtpMail.Priority = MailPriority.High; break;
                                            case Severity.Normal: smtpMail.Priority = MailPriority.Normal; break;
                                            case Severity.Warning: smtpMail.Priority = MailPriority.Low; break;
                                        }

                                        
                                        // Each camera has its own try, so a failed snapshot loses
                                        // only that attachment and the mail is still sent.
                                        notification.CamerasBO.ForEach(camera =>
                                            {
                                                try
                                                {
                                                    byte[] snapShot = null;
                                                    if (!string.IsNullOrEmpty(camera.StillImageURL))
                                                    {
                                                        String url = camera.StillImageURL;
                                                        CameraBOV4 cameraV4 = camera as CameraBOV4;
                                                        if (cameraV4 != null && cameraV4.IsSipDoorphone)
                                                        {
                                                            url = string.Format("http://{0}:{1}{2}", camera.AddressIP, camera.Port, camera.StillImageURL);
                                                        }

                                                        // The camera's login and password are sent only when
                                                        // the camera is marked as needing authentication.
                                                        if (camera.Authenticate)
                                                        {
                                                            snapShot = CameraUtils.GetSnapShot(url, camera.Login, camera.Password);
                                                        }
                                                        else
                                                        {
                                                            snapShot = CameraUtils.GetSnapShot(url);
                                                        }

                                                        // A null or empty snapshot adds no attachment; the
                                                        // file is named after the camera with a .jpg suffix.
                                                        if (snapShot != null && snapShot.Length > 0)
                                                        {
                                                            smtpMail.AddAttachment(camera.Name + ".jpg", snapShot);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    logger.Error(DateTime.Now + " Cannot insert Camera attachment for camera " + camera.AddressIP + " " + camera.Port, ex);
                                                }
                                            }
                                        );

                                        // Errors raised while building the recipients or during
                                        // the send itself end up in the catch below, which affects
                                        // only this notification.
                                        smtpSender.SendMail(smtpServer, smtpMail);
                                    }
                                    catch (Exception ex)
                                    {
                                        // The journal item is a raised machine entry in the
                                        // Gateway category with Normal severity and the
                                        // failed-send type ID; the engine publishes it as a
                                        // gateway message.
                                        AddEventActionMessage msg = new AddEventActionMessage(
                                        JournalItemType.MachineJournalItem,
                                        DateTime.Now,
                                        JournalCategory.Gateway,
                                        Severity.Normal,
                                        string.Empty,
                                        string.Empty,
                                        JournalTypeID.GatewayMailErrorFailedSend,
                                        string.Empty,
                                        AlertState.Raise
                                        );

                                        FireAddJournalItemEvent(msg);

                                        logger.Error("MailNotifierHandler Notify", ex);
                                    }
                                }
                            }
                        );

                        if (tmpList != null)
                        {
                            tmpList.Clear();
                        }
                    } //tmpList != null && tmpList.Count > 0 && !String.IsNullOrEmpty(m_MailFrom) && !String.IsNullOrEmpty(m_Smtp)
                } //while(m_Run)
            }
            catch (Exception ex)
            {
                // Errors outside the per-notification try, such as one raised while creating the
                // SMTP objects, end the thread; the next Notify starts a new one.
                logger.Error("MailNotificationHandler SendNotificationThread", ex);
            }
        }
    }
}
