namespace System.ServiceModel
{
	/// <summary>
	/// Enumeration for the address filter module.
	/// </summary>
	public enum AddressFilterMode
	{
		/// <summary>
		/// The exact module.
		/// </summary>
		Exact = 0,   

		/// <summary>
		/// The prefix module.
		/// </summary>
		Prefix = 1,    

		/// <summary>
		/// The any module.
		/// </summary>
		Any = 2
	}
}
