namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse definiert den Session Moduls.
	/// </summary>
	public enum SessionMode
	{
		/// <summary>
		/// The allowed
		/// </summary>
		Allowed = 0,

		/// <summary>
		/// The required
		/// </summary>
		Required = 1,

		/// <summary>
		/// Not allowed
		/// </summary>
		NotAllowed = 2
	}
}
