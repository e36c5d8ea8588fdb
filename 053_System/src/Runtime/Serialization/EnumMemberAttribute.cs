namespace System.Runtime.Serialization
{
	/// <summary>
	/// Klass for the enum member attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
	public sealed class EnumMemberAttribute : Attribute
	{
		/// <summary> The m_value. </summary>
		private string m_value;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="EnumMemberAttribute"/> class.
		/// </summary>
		public EnumMemberAttribute()
		{
		}

		/// <summary>
		/// Gets or sets the data contract value of the enumeration field.
		/// </summary>
		/// <value>The data contract value of the enumeration field.</value>
		public string Value
		{
			// Null unless assigned. No link to the enum field's own name is made here.
			get
			{
				return m_value;
			}

			// Stored without checks. Two fields may carry the same Value.
			set
			{
				m_value = value;
			}
		}
	}
}
