/*
 * Wraps one received notification for display, exposing its fields and deriving a date, an expiry
 * time and a dialog kind from it. The constructor does all derivation once. Archive, BasicAchive
 * and OccuredWhileRunning are filled in afterwards by the holder, and their plain setters raise no
 * change notification.
 */
using System;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Microsoft.Practices.Prism.ViewModel;
using System.Windows.Media;

namespace Braroren.Evtarix.Business.Notification
{
	public class NotificationData : NotificationObject
	{
		#region Properties

		private readonly ExtendedNotificationData m_Infos;
		private readonly DateTime m_Date;

		/// <summary>
		/// Stays at MaxValue unless Destination parses as a number, in which case
		/// IsBasicNotifObsolete can become true.
		/// </summary>
		private readonly DateTime m_EndDateTime = DateTime.MaxValue;

		private CameraArchiveInfo m_Archive;
		private ImageSource m_BasicAchive;
		private int m_DialogType;
		private bool m_OccuredWhileRunning;
		#endregion
		#region Methods

		public NotificationData(ExtendedNotificationData infos)
		{
			m_Infos = infos;
			var serializer = new GenericSerializer();
			m_Date = (DateTime)serializer.Deserialize(infos.Date, typeof(DateTime));

			long infosValue;
			if (long.TryParse(infos.Destination, out infosValue))
			{
				var currentDateTime = DateTime.Now;
				// Destination is read as a tick count measured from construction time: 600000000
				// ticks is 60 seconds, so the notification becomes obsolete one minute after it
				// was built. A negative count puts the end in the past at once.
				m_EndDateTime = currentDateTime.AddSeconds(new TimeSpan(infosValue).TotalSeconds);
			}

			RetrieveDialogType();
		}


		private void RetrieveDialogType()
		{
			// No buttons leaves DialogType at 0 and one button gives 1. Two or more give 2 when
			// the value 1 is among them, and 3 otherwise.
			if (m_Infos.NotificationButtons.Count > 0)
			{
				if (m_Infos.NotificationButtons.Count == 1)
				{
					DialogType = 1;
				}
				else
				{
					if (m_Infos.NotificationButtons.Contains(1))
						DialogType = 2;
					else
						DialogType = 3;
				}
			}
		}

		#endregion


		#region Accesors

		public ExtendedNotificationData Infos
		{
			get { return m_Infos; }
		}

		public string NotificationId
		{
			get { return Infos.NotificationId; }
		}

		public DateTime Date
		{
			get { return m_Date; }
		}

		public bool IsBasicNotifObsolete
		{
			get { return m_EndDateTime < DateTime.Now; }
		}

		public bool HasArchive
		{
			get { return !String.IsNullOrEmpty(Infos.CameraID); }
		}

		public CameraArchiveInfo Archive
		{
			get { return m_Archive; }
			set { m_Archive = value; }
		}

		public ImageSource BasicAchive
		{
			get { return m_BasicAchive; }
			set { m_BasicAchive = value; }
		}

		public string Title
		{
			get { return Infos.Title; }
		}

		public string Message
		{
			get
			{
				return Infos.Message;
			}
		}

		public bool HasMessage
		{
			get
			{
				return !string.IsNullOrEmpty(Infos.Message);
			}
		}


		public int DialogType
		{
			get { return m_DialogType; }
			set { m_DialogType = value; }
		}

		public bool OccuredWhileRunning
		{
			get { return m_OccuredWhileRunning; }
			set { m_OccuredWhileRunning = value; }
		}
		#endregion
	}
}
