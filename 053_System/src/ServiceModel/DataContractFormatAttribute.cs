namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse definiert das Attribut Datacontractformat.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
	public sealed class DataContractFormatAttribute : Attribute
	{
		/// <summary> The m_operation format style. </summary>
		private OperationFormatStyle m_operationFormatStyle;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DataContractFormatAttribute"/> class.
		/// </summary>
		public DataContractFormatAttribute()
		{
		}

		/// <summary>
		/// Gets or sets a value that indicates the format to use for the operation.
		/// </summary>
		public OperationFormatStyle Style
		{
			// Never set in the constructor, so the default Style is Document, the enum value 0.
			get
			{
				return m_operationFormatStyle;
			}

			// Any integer cast to OperationFormatStyle is stored unchecked.
			set
			{
				m_operationFormatStyle = value;
			}
		}
	}
}
