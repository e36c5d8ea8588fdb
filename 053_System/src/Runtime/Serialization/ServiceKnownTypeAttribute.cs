namespace System.Runtime.Serialization
{
	/// <summary>
	/// Diese Klasse definiert dem Attribut für den Service-Known-Type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Class | AttributeTargets.Interface, Inherited = true, AllowMultiple = true)]
	public sealed class ServiceKnownTypeAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// Each constructor fills only its own arguments, and the rest stay null. All three can be
		/// changed later through the setters.
		/// </summary>
		private Type m_declaringType;
		private string m_methodName;
		private Type m_type;
		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceKnownTypeAttribute"/> class.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		public ServiceKnownTypeAttribute(string methodName)
		{
			// The method name is kept without a declaring type, so DeclaringType stays null.
			m_methodName = methodName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceKnownTypeAttribute"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		public ServiceKnownTypeAttribute(Type type)
		{
			m_type = type;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ServiceKnownTypeAttribute"/> class.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		/// <param name="declaringType">The declaring type.</param>
		public ServiceKnownTypeAttribute(string methodName, Type declaringType)
		{
			// Both the method and its declaring type are kept, and Type stays null.
			m_methodName = methodName;
			m_declaringType = declaringType;
		}

		#endregion

		#region Properties
		
		/// <summary>
		/// Gets or sets the name of the method.
		/// </summary>
		/// <value>The name of the method.</value>
		public string MethodName
		{
			get
			{
				return m_methodName;
			}

			set
			{
				m_methodName = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the service known type that the data contract serializer 
		/// should look up to find other known types.
		/// </summary>
		/// <value>The type.</value>
		public Type Type
		{
			get
			{
				return m_type;
			}

			set
			{
				m_type = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the method's declaring type that should be invoked.
		/// </summary>
		/// <value>The type.</value>
		public Type DeclaringType
		{
			get
			{
				return m_declaringType;
			}

			set
			{
				m_declaringType = value;
			}
		}
		
		#endregion
	}
}
