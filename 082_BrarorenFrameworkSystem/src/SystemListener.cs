using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using log4net;

namespace Braroren.Framework.System
{
	/// <summary>
	///   A class allowing the application to register and listen for a few system events.
	/// </summary>
	public static class SystemListener
	{
		#region Types declaration

		/// <summary>
		///   Pointer "comparer"
		/// </summary>
		private class IntPtrComparer : IComparer<IntPtr>
		{
			/// <summary>
			///   Compares two pointers
			/// </summary>
			/// <param name="x">First pointer</param>
			/// <param name="y">Second pointer</param>
			/// <returns>Comparison result</returns>
			public int Compare(IntPtr x, IntPtr y)
			{
				return x.ToInt32() - y.ToInt32();
			}
		}

		/// <summary>
		///   Codes of system notifications.
		/// </summary>
		/// <remarks>
		///   Matches the c++ enum in notify.h
		/// </remarks>
		private enum NOTIFICATION_EVENT
		{
			/// <summary>
			/// Values go straight to CeRunAppAtEvent, so their order must not change: NONE is 0 and
			/// each member after it is one more, e.g. NET_CONNECT is 5 and NET_DISCONNECT is 6.
			/// </summary>
			NONE = 0,
			TIME_CHANGE,
			SYNC_END,
			ON_AC_POWER,
			OFF_AC_POWER,
			NET_CONNECT,
			NET_DISCONNECT,
			DEVICE_CHANGE,
			IR_DISCOVERED,
			RS232_DETECTED,
			RESTORE_END,
			WAKEUP,
			TZ_CHANGE,
			MACHINE_NAME_CHANGE,
			RNDIS_FN_DETECTED,
			INTERNET_PROXY_CHANGE,
			LAST = INTERNET_PROXY_CHANGE,
		}

		#endregion Types declaration

		#region Static fields

		/// <summary>
		///   Logger
		/// </summary>
		private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");

		/// <summary>
		///   Specific logger for system informations recording
		/// </summary>
		private static readonly ILog m_systemLogger = LogManager.GetLogger("SystemInfoLogger");

		/// <summary>
		///   Prefix for named events
		/// </summary>
		private static readonly String NAMED_EVENT_PREFIX_TEXT = @"\\.\Notifications\NamedEvents\";

		/// <summary>
		///   Delta to use for time change check.
		/// </summary>
		private static readonly TimeSpan DELTA = TimeSpan.FromMinutes(5);

		/// <summary>
		///   Last time checked
		/// </summary>
		private static DateTime LAST_TIME_CHECKED = DateTime.MinValue;

		/// <summary>
		///   Timeout for wait for multiple objects in processing of events
		/// </summary>
		private static readonly UInt32 m_timeoutValue = 10000;
	
		/// <summary>
		///   Event name for time change event
		/// </summary>
		private static readonly String m_systemTimeChangeEventName = @"domovea/TimeChange";

		/// <summary>
		///   Event name for system network disconnection event
		/// </summary>
		private static readonly String m_systemNetworkDisconnectionEventName = @"domovea/NetworkDisconnection";

		/// <summary>
		///   Event name for system network connection event
		/// </summary>
		private static readonly String m_systemNetworkConnectionEventName = @"domovea/NetworkConnection";

		/// <summary>
		///   Value indicating whether the listener threads keep listening
		/// </summary>
		private static bool m_continueListening = true;

		/// <summary>
		///   Queued non-blocking (asynchronous) callbacks
		/// </summary>
		private static Queue<Delegate> m_nonBlockingCallback = new Queue<Delegate>();

		/// <summary>
		///   Non blocking callback singal
		/// </summary>
		private static AutoResetEvent m_newNonBlockingCallbackSignal = new AutoResetEvent(false);

		/// <summary>
		///   Timer for checking system time change
		/// </summary>
		private static Timer TIMER = new Timer(CheckTime, null, 0, 60000);

		#endregion Static fields

		#region Methods

		/// <summary>
		///   Registers a named event to be signaled on a system event
		/// </summary>
		/// <param name="pszAppName">Name of the event to signal</param>
		/// <param name="lWhichEvent">Event code to listen</param>
		/// <returns>
		/// 	<para>On success, a value of 1 is returned.</para>
		/// 	<para>On failure, - 1 is returned.
		/// Use GetLastError() for error information.</para>
		/// </returns>
		/// <remarks>
		/// Named events have following form:
		///   \\.\Notifications\NamedEvents\Domovea
		///									|_(/)Name
		/// </remarks>
		[DllImport("coredll", SetLastError = true)]
		private static extern int CeRunAppAtEvent(String pszAppName, NOTIFICATION_EVENT lWhichEvent);

		#region Domovea Event Sources

		/// <summary>
		///   Fires when system time is changed
		/// </summary>
		public static event SystemEventHandler SystemTimeChanged;

		/// <summary>
		///   Fires when AC power connector is detected as having power connected or disconnected
		/// </summary>
		public static event SystemEventHandler SystemPowerSourceChanged;

		/// <summary>
		///   Fires when a network connects
		/// </summary>
		public static event SystemEventHandler SystemNetConnect;

		/// <summary>
		///   Fires when a network disconnects
		/// </summary>
		public static event SystemEventHandler SystemNetDisconnect;

		/// <summary>
		///   Fires when the front switch state changes
		/// </summary>
		public static event SystemEventHandler SystemFrontSwitchStateChanged;

		#endregion Domovea Event Sources

		/// <summary>
		///   Static constructor to initialize the listener and
		///   listener thread
		/// </summary>
		static SystemListener()
		{
			// Register notifications
			CeRunAppAtEvent(NAMED_EVENT_PREFIX_TEXT + m_systemTimeChangeEventName, NOTIFICATION_EVENT.TIME_CHANGE);
			// Each registration joins the prefix and a name, e.g.
			// \\.\Notifications\NamedEvents\domovea/NetworkDisconnection. The listener thread
			// creates its event under the bare name, so both sides share these constants.
			CeRunAppAtEvent(NAMED_EVENT_PREFIX_TEXT + m_systemNetworkDisconnectionEventName, NOTIFICATION_EVENT.NET_DISCONNECT);
			CeRunAppAtEvent(NAMED_EVENT_PREFIX_TEXT + m_systemNetworkConnectionEventName, NOTIFICATION_EVENT.NET_CONNECT);

			// Start listening
			new Thread(SystemEventProcess)
			{
				Name = "System events listener",
				IsBackground = true
			}.Start();

			// Start listening for non-blocking callback thread
			new Thread(NonBlockingCallbackProcess)
			{
				// The listener only queues non-synchronous callbacks. Running them here at lowest
				// priority therefore never delays detection of the next event.
				Name = "System events non blocking callbacks processing",
				Priority = ThreadPriority.Lowest,
				IsBackground = true
			}.Start();
		}

		/// <summary>
		///   Method called by the thread responsible for particular events processing
		/// </summary>
		private static void SystemEventProcess()
		{
			// Create list of events in a dictionary (need to find key from value later)
			Dictionary<String, String> events = new Dictionary<String, String>();
			// A duplicate key makes Add throw, and every Add after it is skipped, so those later
			// events are not listened to.
			try
			{
				// Each value must be the exact name of an event declared in this class, since it
				// is looked up by reflection when the event fires.
				events.Add(m_systemTimeChangeEventName, "SystemTimeChanged");
				events.Add(m_systemNetworkDisconnectionEventName, "SystemNetDisconnect");
				events.Add(m_systemNetworkConnectionEventName, "SystemNetConnect");
				events.Add(@"HBox/Switch", "SystemFrontSwitchStateChanged");
				events.Add(@"HBox/PowerFail", "SystemPowerSourceChanged");
			}
			catch (ArgumentException ae)
			{
				m_logger.Error("Unable to listen to all events (an event has been added several times)", ae);
			}

			// Create the events and build an intptr->name association
			// Use sorted list to keep indexes (and similar keys indexes of keys/values lists)
			SortedList<IntPtr, String> names = new SortedList<IntPtr, String>(new IntPtrComparer());
			// names sorts by handle value, so the index an event ends up at depends on its handle,
			// not on the order above.
			foreach (KeyValuePair<String, String> eventPair in events)
			{
				IntPtr eventPointer = Win32Event.CreateEvent(IntPtr.Zero, 0, 0, eventPair.Key);
				if (eventPointer != IntPtr.Zero)
				{
					names.Add(eventPointer, eventPair.Value);
				}
				else
				{
					m_logger.Error("Unable to listen to " + eventPair.Key + " event (probably not an BrarorenBox). Error #" + Marshal.GetLastWin32Error());
				}
			}

			// Compute required list
			IntPtr[] pointers = new IntPtr[names.Count];
			// pointers follows names.Keys in sorted order, so index i in the wait array and
			// names.Keys[i] or names.Values[i] denote the same event.
			names.Keys.CopyTo(pointers, 0);

			// Wait loop
			while (m_continueListening)
			{
				// Find which event occurred
				Win32Event.WAIT_RESULT eventResult = Win32Event.WaitForMultipleObjects(pointers.Length, pointers, 0, m_timeoutValue);
				// A failed wait is logged and the loop goes round again. A timeout after
				// m_timeoutValue (10 s) only lets the loop see that StopListening has been called.
				if (eventResult == Win32Event.WAIT_RESULT.WAIT_FAILED)
				{
					m_logger.Error("Unable to wait for system events. Error #" + Marshal.GetLastWin32Error());
				}
				else if (eventResult != Win32Event.WAIT_RESULT.WAIT_TIMEOUT)
				{
					if (m_logger.IsDebugEnabled)
						m_logger.Debug("System event: code=" + eventResult + " ; pointer=" + names.Keys[(int) eventResult]);

					// Event has occurred, find callbacks
					String name = names.Values[(int) eventResult];
					if (name != null)
					{
						// Log in info because event have occurred
						if (m_logger.IsInfoEnabled)
							m_logger.Info("System event: " + name);

						// A field-like event has a private static backing field of the same name.
						// It holds the subscribed delegates, or null when there are none.
						try
						{
							// Get the event's callbacks and invoke them
							MulticastDelegate notifier = (MulticastDelegate)typeof(SystemListener).GetField(name, global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Static).GetValue(null);
							if (notifier != null)
							{
								Delegate[] callbacks = notifier.GetInvocationList();
								// Synchronous callbacks run here on the listener thread, in
								// subscription order, and hold up further events until they
								// return. The others are queued.
								for (Int32 callbackIndex = 0; callbackIndex < callbacks.Length; ++callbackIndex)
								{
									// Check if method is not null
									if (callbacks[callbackIndex] != null && callbacks[callbackIndex].Method != null)
									{
										// Check if callback is synchronous
										if (callbacks[callbackIndex].Method.IsDefined(typeof(SynchronousCallbackAttribute), false))
										{
											if (m_logger.IsDebugEnabled)
												m_logger.Debug("Calling " + (callbacks[callbackIndex].Target == null ? "static method " : callbacks[callbackIndex].Target.ToString() + ".") + callbacks[callbackIndex].Method.Name + " for this system event");
											// Called by reflection with no arguments. An exception
											// comes back wrapped in TargetInvocationException and
											// skips the remaining callbacks for this event.
											callbacks[callbackIndex].Method.Invoke(callbacks[callbackIndex].Target, null);
										}
										else // Non-blocking
										{
											// No synchronous, pump message in a thread
											if (m_logger.IsDebugEnabled)
												m_logger.Debug("Queuing " + (callbacks[callbackIndex].Target == null ? "static method " : callbacks[callbackIndex].Target.ToString() + ".") + callbacks[callbackIndex].Method.Name + " for this system event");
											lock (m_nonBlockingCallback)
											{
												m_nonBlockingCallback.Enqueue(callbacks[callbackIndex]);
												// An AutoResetEvent merges several Sets into one
												// wake-up. That is enough because the consumer takes
												// the whole queue each time.
												m_newNonBlockingCallbackSignal.Set();
											}
										}
									}
								}
							}
						}
						catch (global::System.Reflection.TargetInvocationException tie)
						{
							m_logger.Error("Unhandled exception in " + name + " system event processing", tie.InnerException);
						}
					}
				}
			}

			// Keep unmanaged pointers alive until here
			GC.KeepAlive(pointers);
			if (m_logger.IsInfoEnabled)
				m_logger.Info("Application is not listening for system events anymore, listener is being closed");

			// Free all pointers
			foreach (IntPtr pointer in names.Keys)
				if (pointer != IntPtr.Zero)
					Win32Event.CloseHandle(pointer);

			// Keep unmanaged pointers alive until here
			GC.KeepAlive(names);
		}

		/// <summary>
		///   Non blocking callback process thread
		/// </summary>
		private static void NonBlockingCallbackProcess()
		{
			// Wait callback loop
			while (m_continueListening)
			{
				if (m_newNonBlockingCallbackSignal.WaitOne(10000, false))
				{
					Queue<Delegate> callbacks = null;
					lock (m_nonBlockingCallback)
					{
						// Create invocation list copy and clear it
						callbacks = new Queue<Delegate>(m_nonBlockingCallback);
						m_nonBlockingCallback.Clear();
					}

					// Execute the list
					while (callbacks.Count > 0)
					{
						// Dequeue
						Delegate callback = callbacks.Dequeue();

						// Check if method is not null
						if (callback != null && callback.Method != null)
						{
							if (m_logger.IsDebugEnabled)
								m_logger.Debug("Dequeuing and calling " + (callback.Target == null ? "static method " : callback.Target.ToString() + ".") + callback.Method.Name + " for this system event");
							try
							{
								callback.Method.Invoke(callback.Target, null);
							}
							catch (Exception e)
							{
								m_logger.Error("Unhandled exception in non-blocking system event callback " + callback.Method.Name, e);
							}
						}
					}
				}
			}

			// Log info since its end of processing
			if (m_logger.IsInfoEnabled)
				m_logger.Info("Application is not processing system events anymore, process thread is being closed");
			m_newNonBlockingCallbackSignal.Close(); // Release handle
		}

		/// <summary>
		///   Stops the system events listeners threads from listening to events
		/// </summary>
		public static void StopListening()
		{
			// Both threads stop only at the end of their current wait, within about 10 seconds,
			// not at once.
			m_continueListening = false;

			// Release the time event checker
			if (TIMER != null)
				TIMER.Dispose();
		}

		/// <summary>
		///   Method called by the timer to check if the time has been changed.
		/// </summary>
		/// <param name="state">State of the timer</param>
		private static void CheckTime(object state)
		{
			DateTime newTime = DateTime.Now;
			// The first tick, fired as soon as the static fields are set up, only records the time
			// because there is nothing to compare with.
			if (LAST_TIME_CHECKED != DateTime.MinValue)
			{
				// Ticks come every 60 s, so a gap over DELTA in either direction counts as a clock
				// change, e.g. last 12:00, now 12:07 gives 7 min > 5 min. DateTime.Now is local
				// time, so a time-zone shift counts too.
				if ((newTime - LAST_TIME_CHECKED).Duration() > DELTA)
				{
					if (m_systemLogger.IsDebugEnabled)
						m_systemLogger.Debug("System time has changed. Last time checked: " + LAST_TIME_CHECKED + " | current time: " + newTime);

					// Raised directly on the timer thread, so every handler runs synchronously
					// whatever its attributes. A TIME_CHANGE notification can raise this event
					// again through the listener for the same change.
					if (SystemTimeChanged != null)
					{
						if (m_systemLogger.IsDebugEnabled)
							m_systemLogger.Debug("At least someone subscribed the SystemTimeChanged event");

						// Call me baby
						try
						{
							SystemTimeChanged();
						}
						catch (Exception e)
						{
							m_logger.Error("Unhandled exception in SystemTimeChanged system event processing", e);
						}
					}
				}
			}

			// Set the last measured time before alarm
			LAST_TIME_CHECKED = newTime;
		}

		#endregion Methods
	}
}
