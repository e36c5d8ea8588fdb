namespace System.Runtime.Serialization
{
	/// <summary>
	/// Diese Klasse kapselt den Known Type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = true, AllowMultiple = true)]
	public sealed class KnownTypeAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// Each constructor fills only one of these two fields, and the other stays null.
		/// </summary>
		private string m_methodName;
		private Type m_type;
		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="KnownTypeAttribute"/> class.
		/// </summary>
		/// <param name="methodName">Name of the method.</param>
		public KnownTypeAttribute(string methodName)
		{
			// Only the method name is kept, and Type then reads null.
			m_methodName = methodName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="KnownTypeAttribute"/> class.
		/// </summary>
		/// <param name="type">The type.</param>
		public KnownTypeAttribute(Type type)
		{
			// Only the type is kept, and MethodName then reads null. Neither property has a
			// setter, so the choice is fixed at construction.
			m_type = type;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the name of the method.
		/// </summary>
		/// <value>The name of the method.</value>
		public string MethodName
		{
			get
			{
				return m_methodName;
			}
		}

		/// <summary>
		/// Gets the type of the known type that the data contract serializer 
		/// should look up to find other known types.
		/// </summary>
		/// <value>The type.</value>
		public Type Type
		{
			get
			{
				return m_type;
			}
		}
		
		#endregion
	}
}
