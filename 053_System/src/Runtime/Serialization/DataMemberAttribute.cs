namespace System.Runtime.Serialization
{
	/// <summary>
	/// Diese Klasse kapselt den DataMember.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
	public sealed class DataMemberAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// The constructor sets nothing, so EmitDefaultValue and IsRequired both start false.
		/// </summary>
		private bool m_emitDefaultValue;
		private bool m_isRequired;
		private string m_name;
		/// <summary>
		/// Order starts at 0. Duplicate orders across members are not detected here.
		/// </summary>
		private int m_order;
		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataMemberAttribute"/> class.
		/// </summary>
		public DataMemberAttribute() 
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets a value the specifies whether to serialize the default value for a type.
		/// </summary>
		/// <value><c>true</c> if [emit default value]; otherwise, <c>false</c>.<c>true</c> to serialize the default value; otherwise, false.</value>
		public bool EmitDefaultValue
		{
			get
			{
				return m_emitDefaultValue;
			}

			set
			{
				m_emitDefaultValue = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that instructs the serialization engine to a member must be present when reading or deserializing.
		/// </summary>
		/// <value><c>true</c> if [is required]; otherwise, <c>false</c>.<c>true</c> to require the member; otherwise, false.</value>
		public bool IsRequired
		{
			get
			{
				return m_isRequired;
			}

			set
			{
				m_isRequired = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the data member.
		/// </summary>
		/// <value>The name of the data member</value>
		public string Name
		{
			get
			{
				return m_name;
			}

			// A null Name is kept as null. No fallback to the member name happens in this class.
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets or sets the explicit order in which the members are serialized or deserialized.
		/// </summary>
		/// <value>The explicit order in which the members are serialized or deserialized.</value>
		public int Order
		{
			get
			{
				return m_order;
			}

			set
			{
				m_order = value;
			}
		}
		
		#endregion
	}
}
