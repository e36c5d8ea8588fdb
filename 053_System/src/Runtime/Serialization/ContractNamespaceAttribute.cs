namespace System.Runtime.Serialization
{
	/// <summary>
	/// Class for the klasse ContractNamespace.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module, Inherited = false, AllowMultiple = true)]
	public sealed class ContractNamespaceAttribute : Attribute
	{
		/// <summary> The m_clr namespace. </summary>
		private string m_clrNamespace;

		/// <summary> The m_contract namespace. </summary>
		private string m_contractNamespace;

		/// <summary>
		/// Initializes a new instance of the <see cref="ContractNamespaceAttribute"/> class.
		/// </summary>
		/// <param name="contractNamespace">The contract namespace.</param>
		public ContractNamespaceAttribute(string contractNamespace)
		{
			// ContractNamespace is only set here and has no setter. It is fixed once the attribute
			// is built.
			m_contractNamespace = contractNamespace;
		}

		/// <summary>
		/// Optional, so it is null unless given as a named argument. AllowMultiple lets one
		/// assembly carry several mappings.
		/// </summary>
		public string ClrNamespace
		{
			get
			{
				return m_clrNamespace;
			}

			set
			{
				m_clrNamespace = value;
			}
		}

		public string ContractNamespace
		{
			get
			{
				return m_contractNamespace;
			}
		}
	}
}
