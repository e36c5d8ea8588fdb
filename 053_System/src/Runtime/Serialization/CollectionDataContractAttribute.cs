namespace System.Runtime.Serialization
{
	/// <summary>
	/// Diese Klasse vertritt die Collectiondaten.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, Inherited = false, AllowMultiple = false)]
	public sealed class CollectionDataContractAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// No constructor sets these, so every name stays null until a named argument assigns it.
		/// </summary>
		private string m_name;
		private string m_namespace;
		private string m_itemName;
		/// <summary>
		/// KeyName and ValueName sit beside ItemName. No code here checks them against each other
		/// or against the collection shape.
		/// </summary>
		private string m_keyName;
		private string m_valueName;
		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionDataContractAttribute"/> class.
		/// </summary>
		public CollectionDataContractAttribute() 
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the name of the collection data contract.
		/// </summary>
		/// <value>The name of the collection data contract.</value>
		public string Name
		{
			// Plain storage with no validation, so empty or null names pass through unchanged.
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
		/// Gets or sets the namespace of the collection data contract.
		/// </summary>
		/// <value>The namespace of the collection data contract.</value>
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
		/// Gets or sets the item name of the collection data contract.
		/// </summary>
		/// <value>The item name of the collection data contract.</value>
		public string ItemName
		{
			get
			{
				return m_itemName;
			}

			set
			{
				m_itemName = value;
			}
		}

		/// <summary>
		/// Gets or sets the key name of the collection data contract.
		/// </summary>
		/// <value>The key name of the collection data contract.</value>
		public string KeyName
		{
			get
			{
				return m_keyName;
			}

			set
			{
				m_keyName = value;
			}
		}

		/// <summary>
		/// Gets or sets the value name of the collection data contract.
		/// </summary>
		/// <value>The value name of the collection data contract.</value>
		public string ValueName
		{
			get
			{
				return m_valueName;
			}

			set
			{
				m_valueName = value;
			}
		}
		
		#endregion
	}
}
