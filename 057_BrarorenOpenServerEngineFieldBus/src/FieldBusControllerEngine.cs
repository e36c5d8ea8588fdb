/*
 * Keeps a list of device controllers and, while started, calls Ping on each one every 40 seconds
 * from a timer callback. Add, remove and the ping callback all lock the same list sync root, so
 * the list does not change during a ping round. The timer is created idle, Start makes it fire at
 * once, Stop disposes it, and the next Start builds a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Braroren.Open.Server.Controllers.AbstractDeviceController;

namespace Braroren.Open.Server.Engine.FieldBusControllerEngine
{
	/// <summary>
	/// Class for managing field bus controllers
	/// </summary>
	public class FieldBusControllerEngine : IFieldBusControllerEngine
	{
		public const string ENGINEID = "FieldBusControllerEngine";
		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Core.FieldBusControllerEngine");

		/// <summary>
		/// Ping period in milliseconds, so 40000 gives one round every 40 seconds.
		/// </summary>
		private const int m_PingStep = 40000;

		private bool m_Disposed;
		private bool m_IsRunning;

		private List<IDeviceController> m_DeviceControllers;
		private Timer m_PingTimer;

		public FieldBusControllerEngine()
		{
			m_DeviceControllers = new List<IDeviceController>();
			// A due time of Infinite keeps the timer idle until Start changes it.
			m_PingTimer = new Timer(PingControllers, null, Timeout.Infinite, m_PingStep);
		}

		private void PingControllers(object param)
		{
			try
			{
				lock (((ICollection)m_DeviceControllers).SyncRoot)
				{
					// An exception from one controller's Ping ends this round before the rest are
					// pinged and is logged below. The next tick starts again from the first
					// controller.
					m_DeviceControllers.ForEach(controller => controller.Ping());
				}
			}
			catch (Exception ex)
			{
				logger.Error("FieldBusControllerEngine PingControllers", ex);
			}
		}

		public void AddFieldBusController(IDeviceController deviceController)
		{
			if (deviceController == null)
				return;

			lock (((ICollection)m_DeviceControllers).SyncRoot)
			{
				// Duplicates are ignored, so each controller is pinged once per round.
				if (!m_DeviceControllers.Contains(deviceController))
					m_DeviceControllers.Add(deviceController);
			}
		}

		public void RemoveFieldBusController(IDeviceController deviceController)
		{
			if (deviceController == null)
				return;

			lock (((ICollection)m_DeviceControllers).SyncRoot)
			{
				if (m_DeviceControllers.Contains(deviceController))
					m_DeviceControllers.Remove(deviceController);
			}
		}

		public void Start()
		{
			// After Stop the timer is null, so a new one is created here.
			if (m_PingTimer != null)
				m_PingTimer.Change(0, m_PingStep);
			else
				m_PingTimer = new Timer(PingControllers, null, 0, m_PingStep);

			m_IsRunning = true;

			#region log info message
			if (logger.IsInfoEnabled)
				logger.Info("FieldBusControllerEngine started");
			#endregion
		}

		public void Stop()
		{
			if (m_PingTimer != null)
			{
				m_PingTimer.Dispose();
				m_PingTimer = null;
			}

			m_IsRunning = false;

			#region log info message
			if (logger.IsInfoEnabled)
				logger.Info("FieldBusControllerEngine stopped");
			#endregion
		}

		public void Restart()
		{
			// This disposes the old timer, then starts a new one that fires immediately.
			Stop();
			Start();
		}

		public string Description
		{
			get { return "Field Bus Controller Engine"; }
		}

		public bool IsRunning
		{
			get { return m_IsRunning; }
		}

		public bool Check()
		{
			return true;
		}

		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if (!m_Disposed)
			{
				if (disposing)
				{
					if (m_PingTimer != null)
						m_PingTimer.Dispose();
				}
			}
			this.m_Disposed = true;
		}
	}
}
