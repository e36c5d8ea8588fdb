namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse definiert das Attribut für das Operationsverhalten.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public sealed class OperationBehaviorAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// AutoDisposeParameters is not set in the constructor, so it starts false.
		/// </summary>
		private bool m_autoDisposeParameters;
		private ImpersonationOption m_impersonation;
		private ReleaseInstanceMode m_releaseInstanceMode;
		private bool m_transactionAutoComplete;
		private bool m_transactionScopeRequired;

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OperationBehaviorAttribute"/> class.
		/// </summary>
		public OperationBehaviorAttribute()
		{
			// Defaults are TransactionAutoComplete true, TransactionScopeRequired false,
			// ReleaseInstanceMode None, and Impersonation NotAllowed.
			m_transactionAutoComplete = true;
			m_transactionScopeRequired = false;
			m_releaseInstanceMode = ReleaseInstanceMode.None;
			// NotAllowed is 0, so this assignment gives the same value the field would hold
			// anyway.
			m_impersonation = ImpersonationOption.NotAllowed;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value that indicates whether the behavior configures parameters for deserialization, 
		/// or as arguments the operation.
		/// </summary>
		/// <returns>true to dispose parameter instances; otherwise, false.</returns>
		public bool AutoDisposeParameters
		{
			get
			{
				return m_autoDisposeParameters;
			}

			set
			{
				m_autoDisposeParameters = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the operation runs under the client's identity.
		/// </summary>
		/// <returns>One of the <see cref="ImpersonationOption"/> values 
		/// that specifies whether the semantics of impersonating the caller are enabled for a dispatch operation.</returns>
		public ImpersonationOption Impersonation
		{
			get
			{
				return m_impersonation;
			}

			// Any ImpersonationOption value is accepted. Nothing here ties it to the transaction
			// settings.
			set
			{
				m_impersonation = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether an instance is recycled after it is used to service a call.
		/// </summary>
		/// <returns>One of the <see cref="ReleaseInstanceMode"/> values 
		/// that specifies whether and when an instance is recycled.</returns>
		public ReleaseInstanceMode ReleaseInstanceMode
		{
			get
			{
				return m_releaseInstanceMode;
			}

			set
			{
				m_releaseInstanceMode = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether an operation can automatically complete its transaction scope.
		/// </summary>
		public bool TransactionAutoComplete
		{
			get
			{
				return m_transactionAutoComplete;
			}

			set
			{
				m_transactionAutoComplete = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that specifies whether an operation has to be called within the scope of a transaction. 
		/// If a transactional scope does not exist, one is created automatically.
		/// </summary>
		/// <returns>true to specify that the operation must be called within the scope of a transaction; otherwise; false. 
		/// The default is false.</returns>
		public bool TransactionScopeRequired
		{
			get
			{
				return m_transactionScopeRequired;
			}

			// Setting this does not touch TransactionAutoComplete. The two flags are independent
			// here.
			set
			{
				m_transactionScopeRequired = value;
			}
		}
		
		#endregion
	}
}
