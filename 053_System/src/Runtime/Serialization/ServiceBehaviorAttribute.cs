using System.Data;
using System.ServiceModel;

namespace System.Runtime.Serialization
{
	/// <summary>
	/// Class for the service behavior.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ServiceBehaviorAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// Fields left out of the constructor keep their type defaults: MaxItemsInObjectGraph 0,
		/// InstanceContextMode PerSession, and ConfigurationName and Name null.
		/// </summary>
		private AddressFilterMode m_addressFilterMode;
		private bool m_automaticSessionShutdown;
		private ConcurrencyMode m_concurrencyMode;
		private string m_configurationName;
		private bool m_ignoreExtensionDataObject;
		private bool m_includeExceptionDetailInFaults;
		private InstanceContextMode m_instanceContextMode;
		private int m_maxItemsInObjectGraph;
		private string m_name;
		private string m_namespace;
		private bool m_releaseServiceInstanceOnTransactionComplete;
		private bool m_transactionAutoCompleteOnSessionClose;
		private IsolationLevel m_transactionIsolationLevel;
		private TimeSpan m_transactionTimeout;
		private bool m_useSynchronizationContext;
		private bool m_validateMustInderstand;

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceBehaviorAttribute"/> class.
		/// </summary>
		public ServiceBehaviorAttribute()
		{
			// These defaults are what reflection sees on a bare [ServiceBehavior].
			m_addressFilterMode = AddressFilterMode.Exact;
			m_automaticSessionShutdown = true;
			m_concurrencyMode = ConcurrencyMode.Single;
			m_ignoreExtensionDataObject = false;
			// This fixed namespace string is the default when no Namespace is given.
			m_namespace = "http://tempuri.org";
			m_releaseServiceInstanceOnTransactionComplete = true;
			m_includeExceptionDetailInFaults = false;
			// The default is true here, while CallbackBehaviorAttribute defaults its matching
			// field to false.
			m_useSynchronizationContext = true;
			m_transactionAutoCompleteOnSessionClose = false;
			// Unspecified is set explicitly rather than left at the enum's zero value.
			m_transactionIsolationLevel = IsolationLevel.Unspecified;
			// The timeout is kept as a TimeSpan and shown as a string, so it reads back as
			// "00:00:00".
			m_transactionTimeout = TimeSpan.Zero;
			m_validateMustInderstand = true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value that indicates what address filter mode the service uses.
		/// </summary>
		/// <returns>One of the <see cref="AddressFilterMode"/> values that indicates what address filter mode  the service uses.</returns>
		public AddressFilterMode AddressFilterMode
		{
			get
			{
				return m_addressFilterMode;
			}

			set
			{
				m_addressFilterMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the service closes the session if the client's output session is closed.
		/// </summary>
		/// <returns>true to close the session when the client output session is closed; otherwise, false.</returns>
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
		/// <returns> The number of threads that can concurrently execute the context. </returns>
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
		/// Gets or sets a value that specifies the name of the service.
		/// </summary>
		/// <returns>The service name</returns>
		public string ConfigurationName
		{
			get
			{
				return m_configurationName;
			}

			set
			{
				m_configurationName = value;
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
		/// Gets or sets a value that indicates when service instances are created.
		/// </summary>
		/// <returns>One of the <see cref="InstanceContextMode"/> values that indicates when service instances are created.</returns>
		public InstanceContextMode InstanceContextMode
		{
			get
			{
				return m_instanceContextMode;
			}

			set
			{
				m_instanceContextMode = value;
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
		/// Gets or sets a value that specifies the name of the service.
		/// </summary>
		/// <returns>The service name.</returns>
		public string Name
		{
			get
			{
				return m_name;
			}

			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies the target namespace for the service.
		/// </summary>
		/// <returns>The URI that specifies the target namespace for a service. The default is "http://tempuri.org".</returns>
		public string Namespace
		{
			get
			{
				return m_namespace;
			}

			set
			{
				m_namespace = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether to release a service instance automatically 
		/// when a transaction commits or aborts.
		/// </summary>
		/// <returns>true to release when a transaction commits or aborts; otherwise, false.</returns>
		public bool ReleaseServiceInstanceOnTransactionComplete
		{
			get
			{
				return m_releaseServiceInstanceOnTransactionComplete;
			}

			set
			{
				m_releaseServiceInstanceOnTransactionComplete = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether an instance context with a System.ServiceModel.TransactionFlowOption
		/// set to NotAllowed or Allowed should be automatically completed in the event of a session close.
		/// </summary>
		/// <returns>true if the instance context should be automatically completed in the event of a session close; otherwise, false.</returns>
		public bool TransactionAutoCompleteOnSessionClose
		{
			get
			{
				return m_transactionAutoCompleteOnSessionClose;
			}

			set
			{
				m_transactionAutoCompleteOnSessionClose = value;
			}
		}

		/// <summary>
		/// Gets or sets the transaction isolation level of the service.
		/// </summary>
		/// <returns>One of the <see cref="IsolationLevel"/> values that specifies the message queuing transaction isolation level.</returns>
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
				// ToString uses the constant format. For example, 5 minutes reads back as
				// "00:05:00".
				return m_transactionTimeout.ToString();
			}

			set
			{
				// TimeSpan.Parse throws on null or malformed text, and the stored value is left
				// unchanged. For example, "00:05:00" stores 5 minutes.
				m_transactionTimeout = TimeSpan.Parse(value);
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the service requires 
		/// a <see cref="System.Threading.SynchronizationContext"></see> 
		/// when using the methods on the System.ServiceModel.InstanceContext class.
		/// </summary>
		/// <returns>true if the service requires a synchronization context; otherwise, false.</returns>
		public bool UseSynchronisationContext
		{
			// The property name differs in spelling from the field and from
			// CallbackBehaviorAttribute. Callers must use this exact name.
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
		public bool ValidationMustUnderstand
		{
			// The property name and the backing field name must be used exactly as spelled when
			// set by name.
			get
			{
				return m_validateMustInderstand;
			}

			set
			{
				m_validateMustInderstand = value;
			}
		}
		#endregion
	}
}
