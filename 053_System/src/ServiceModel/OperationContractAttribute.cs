using System.Net.Security;

namespace System.ServiceModel
{
	/// <summary>
	/// Class for the OperationContractAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class OperationContractAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// The constructor is empty, so every flag starts false and every string starts null.
		/// </summary>
		private string m_action;
		private bool m_asyncPattern;
		/// <summary>
		/// HasProtectionLevel is a separate flag. Setting ProtectionLevel does not change it.
		/// </summary>
		private bool m_hasProtectionLevel;
		/// <summary>
		/// IsInitiating and IsTerminating both default to false here, since nothing assigns them.
		/// </summary>
		private bool m_isInitiating;
		private bool m_isOneWay;
		private bool m_isTerminating;
		private string m_name;
		/// <summary>
		/// The default is ProtectionLevel.None, the enum value 0.
		/// </summary>
		private ProtectionLevel m_protectionLevel;
		private string m_replyAction;

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OperationContractAttribute"/> class.
		/// </summary>
		public OperationContractAttribute()
		{
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the value of the explicit Action header for the operation.
		/// </summary>
		/// <returns>The contents of the SOAP Action header for the request message (or (*) to specify a wildcard pattern). </returns>
		public string Action
		{
			get
			{
				return m_action;
			}

			// Stored as given. A "*" wildcard or a null is not interpreted in this class.
			set
			{
				m_action = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether an operation is implemented asynchronously using 
		/// a <see cref="System.IAsyncResult"/>-based Begin<MethodName> and End<MethodName> method pair in a service contract. 
		/// This value is used to specify the asynchronous pattern and does not affect the generated WSDL.
		/// </summary>
		/// <returns>true if the method has asynchronous methods BeginOperationName and EndOperationName; otherwise, false. 
		/// The default is false.</returns>
		public bool AsyncPattern
		{
			get
			{
				return m_asyncPattern;
			}

			set
			{
				m_asyncPattern = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates that a binding does not have to ensure the protection level of the operation.
		/// </summary>
		/// <returns>true to specify that the binding ensures the protection level of the message for the service operation; otherwise, false. </returns>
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
		/// Gets or sets a value that indicates whether calling an operation initiates a session on the server.
		/// </summary>
		/// <returns>true if a call to this operation initiates a session; otherwise, false.</returns>
		public bool IsInitiating
		{
			get
			{
				return m_isInitiating;
			}

			set
			{
				m_isInitiating = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether an operation returns a reply message.
		/// </summary>
		/// <returns>true if an operation does not return a reply message; otherwise, false. The default is false.</returns>
		public bool IsOneWay
		{
			get
			{
				return m_isOneWay;
			}

			// No check ties IsOneWay to ReplyAction. Both may be set together.
			set
			{
				m_isOneWay = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether a call to this method causes the server to close the session after the reply message is sent.
		/// </summary>
		/// <returns>true to close the session after the reply message is sent; otherwise, false. </returns>
		public bool IsTerminating
		{
			get
			{
				return m_isTerminating;
			}

			set
			{
				m_isTerminating = value;
			}
		}

		/// <summary>
		/// Gets or sets the explicit name given to the operation in the service contract.
		/// </summary>
		/// <returns>The name of the operation.</returns>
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
		/// Gets or sets a value that specifies whether the runtime is required to always secure the operation as specified 
		/// by the service contract.
		/// </summary>
		/// <returns>One of the <see cref="ProtectionLevel"/> values.</returns>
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
		/// Gets or sets the value of the explicit Action header that can be sent back by the operation back.
		/// </summary>
		/// <returns>The contents of the SOAP Action header for the reply message (or (*) to specify a wildcard pattern).</returns>
		public string ReplyAction
		{
			get
			{
				return m_replyAction;
			}

			set
			{
				m_replyAction = value;
			}
		}
		
		#endregion
	}
}
