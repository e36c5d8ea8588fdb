namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse definiert den Operation Format Style.
	/// </summary>
	public enum OperationFormatStyle
	{
		/// <summary>
		/// Operation Format for Document.
		/// </summary>
		Document = 0,

		/// <summary>
		/// Operation Format for RPC.
		/// </summary>
		Rpc = 1
	}
}
