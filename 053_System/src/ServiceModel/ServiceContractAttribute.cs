using System.Net.Security;

namespace System.ServiceModel
{
	/// <summary>
	/// Klass for Servicecontractatribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
	public sealed class ServiceContractAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// The constructor is empty, so the Type and string fields start null and the flag starts
		/// false.
		/// </summary>
		private Type m_callbackContract;
		private string m_configurationName;
		private bool m_hasProtectionLevel;
		private string m_name;
		private string m_namespace;
		/// <summary>
		/// The default is None, the enum value 0. HasProtectionLevel does not follow this setter.
		/// </summary>
		private ProtectionLevel m_protectionLevel;
		/// <summary>
		/// The default is Allowed, because Allowed is the enum value 0.
		/// </summary>
		private SessionMode m_sessionMode;
		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceContractAttribute"/> class.
		/// </summary>
		public ServiceContractAttribute()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the implemented callback contract type.
		/// </summary>
		/// <returns>
		/// The callback contract type.
		/// </returns>
		public Type CallbackContract
		{
			get
			{
				return m_callbackContract;
			}

			// Any Type, or null, is stored. Nothing checks that it is an interface.
			set
			{
				m_callbackContract = value;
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
		/// Gets or sets a value that indicates whether the binding does not have to ensure 
		/// the protection level of the service.
		/// </summary>
		/// <returns>true to specify that the binding ensures the protection level of the message for 
		/// the endpoint of the service; otherwise, false.</returns>
		public bool HasProtectionLevel
		{
			get
			{
				return m_hasProtectionLevel;
			}

			set
			{
				m_hasProtectionLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies the name for the service contract for use in configuration.
		/// </summary>
		/// <returns>The name for the service contract that is used in configuration. The default is null.</returns>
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
		/// Gets or sets the namespace of the service contract for use in configuration.
		/// </summary>
		/// <returns>The namespace of the service contract that is used in configuration. The default is null.</returns>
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
		/// Gets or sets a value that specifies whether the endpoint requires always to protect the service.
		/// </summary>
		/// <returns> One of the <see cref="System.Net.Security.ProtectionLevel"/> values.</returns>
		public ProtectionLevel ProtectionLevel
		{
			get
			{
				return m_protectionLevel;
			}

			set
			{
				m_protectionLevel = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether a service contract requires, allows, or prohibits sessions.
		/// </summary>
		/// <returns>
		/// One of the <see cref="SessionMode"/> values. The default is Allowed.
		/// </returns>
		public SessionMode SessionMode
		{
			get
			{
				return m_sessionMode;
			}

			set
			{
				m_sessionMode = value;
			}
		}
		#endregion
	}
}
