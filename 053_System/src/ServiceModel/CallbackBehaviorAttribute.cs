using System.Data;

namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse ist für Ausgangsverbindung zuständig.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
	public sealed class CallbackBehaviorAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// Fields only hold what callers set. Nothing here reads them back to change behavior.
		/// </summary>
		private bool m_automaticSessionShutdown;
		private ConcurrencyMode m_concurrencyMode;
		private bool m_ignoreExtensionDataObject;
		private bool m_includeExceptionDetailInFaults;
		/// <summary>
		/// Not set in the constructor, so it stays 0 unless a caller assigns it.
		/// </summary>
		private int m_maxItemsInObjectGraph;
		/// <summary>
		/// Not set in the constructor, so it holds the enum value 0 until assigned.
		/// </summary>
		private IsolationLevel m_transactionIsolationLevel;
		private TimeSpan m_transactionTimeout;
		private bool m_useSynchronizationContext;
		private bool m_validateMustUnderstand;

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CallbackBehaviorAttribute"/> class.
		/// </summary>
		public CallbackBehaviorAttribute()
		{
			// These are the defaults a bare [CallbackBehavior] carries. Code that reads the
			// attribute by reflection sees exactly these values.
			m_automaticSessionShutdown = true;
			m_concurrencyMode = ConcurrencyMode.Single;
			m_ignoreExtensionDataObject = false;
			m_includeExceptionDetailInFaults = false;
			// The default here is false, while ServiceBehaviorAttribute defaults its matching
			// field to true.
			m_useSynchronizationContext = false;
			m_validateMustUnderstand = true;
			// The timeout is stored as a TimeSpan but exposed as a string, so the getter renders
			// this zero as "00:00:00".
			m_transactionTimeout = TimeSpan.Zero;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value that indicates whether the service closes the session 
		/// if the client closes its output session by sending a close message.
		/// </summary>
		/// <returns>true to close sessions that have received a close message; otherwise, false.</returns>
		public bool AutomaticSessionShutdown
		{
			get
			{
				return m_automaticSessionShutdown;
			}

			set
			{
				m_automaticSessionShutdown = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether concurrent access to the endpoint.
		/// </summary>
		/// <returns>One of the <see cref="ConcurrencyMode"/> values that specifies the number of threads, if any, that can concurrently execute the context.</returns>
		public ConcurrencyMode ConcurrencyMode
		{
			get
			{
				return m_concurrencyMode;
			}

			set
			{
				m_concurrencyMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether to suppress the deserialization of unknown data.
		/// </summary>
		/// <returns>true to specify that unknown data should not be deserialized; otherwise, false.</returns>
		public bool IgnoreExtensionDataObject
		{
			get
			{
				return m_ignoreExtensionDataObject;
			}

			set
			{
				m_ignoreExtensionDataObject = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether exception details 
		/// are included in managed exception faults for debugging purposes..
		/// </summary>
		/// <returns>true to include exception details in faults for debugging; otherwise, false. 
		/// The default is false.</returns>
		public bool IncludeExceptionDetailInFaults
		{
			get
			{
				return m_includeExceptionDetailInFaults;
			}

			set
			{
				m_includeExceptionDetailInFaults = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies the maximum number of object instances to serialize or deserialize.
		/// </summary>
		/// <returns>The maximum number of items to serialize or deserialize.</returns>
		public int MaxItemsInObjectGraph
		{
			get
			{
				return m_maxItemsInObjectGraph;
			}

			set
			{
				m_maxItemsInObjectGraph = value;
			}
		}

		/// <summary>
		/// Gets or sets the transaction isolation level of the service.
		/// </summary>
		/// <returns>One of the <see cref="System.Data.IsolationLevel"/> values that specifies the message queuing transaction isolation level.</returns>
		public IsolationLevel TransactionIsolationLevel
		{
			get
			{
				return m_transactionIsolationLevel;
			}

			set
			{
				m_transactionIsolationLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies the maximum amount of time that a transaction 
		/// created by the service can run before it is automatically aborted.
		/// </summary>
		/// <returns>The transaction timeout in System.TimeSpan lexical format. The default is 00:00:00.</returns>
		/// <exception cref="System.FormatException">A timeout was specified that is not valid for the <see cref="System.TimeSpan"/> parser.</exception>
		public string TransactionTimeout
		{
			get
			{
				// TimeSpan.ToString gives the constant format. For example, 90 seconds reads back
				// as "00:01:30".
				return m_transactionTimeout.ToString();
			}

			set
			{
				// TimeSpan.Parse throws on null or malformed text, and the old value is then kept.
				// For example, "00:01:30" stores 90 seconds.
				m_transactionTimeout = TimeSpan.Parse(value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the service requires a <see cref="System.Threading.SynchronizationContext" /> 
		/// when using the methods on the <see cref="System.ServiceModel.InstanceContext"/> class.
		/// </summary>
		/// <returns>true if the service requires a synchronization context; otherwise, false.</returns>
		public bool UseSynchronizationContext
		{
			get
			{
				return m_useSynchronizationContext;
			}

			set
			{
				m_useSynchronizationContext = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a value that specifies whether the MustUnderstand SOAP headers are evaluated.
		/// </summary>
		/// <returns>true to have the headers evaluated; otherwise, false, and no headers are processed. The default is true.</returns>
		public bool ValidateMustUnderstand
		{
			get
			{
				return m_validateMustUnderstand;
			}

			set
			{
				m_validateMustUnderstand = value;
			}
		}

		#endregion	
	}
}
