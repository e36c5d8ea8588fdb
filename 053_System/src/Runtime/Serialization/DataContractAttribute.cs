namespace System.Runtime.Serialization
{
	/// <summary>
	/// Diese Klasse kapselt die Data Contract .
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum, Inherited = false, AllowMultiple = false)]
	public sealed class DataContractAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// Both stay null unless assigned. The attribute is also allowed on enums.
		/// </summary>
		private string m_name;
		private string m_namespace;
		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="DataContractAttribute"/> class.
		/// </summary>
		public DataContractAttribute() 
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name of the data contract for the type.
		/// </summary>
		/// <value>The name of the data contract for the type.</value>
		public string Name
		{
			get
			{
				return m_name;
			}

			// Stored as given, with no check for null or empty names.
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Gets or sets the namespace of the data contract.
		/// </summary>
		/// <value>The namespace of the data contract.</value>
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
		
		#endregion
	}
}
