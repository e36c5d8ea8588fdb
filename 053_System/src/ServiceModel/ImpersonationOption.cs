namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse beschreibt die Impersonation.
	/// </summary>
	public enum ImpersonationOption
	{
		/// <summary>
		/// The not allowed.
		/// </summary>
		NotAllowed = 0,

		/// <summary>
		/// The allowed.
		/// </summary>
		Allowed = 1,

		/// <summary>
		/// The required.
		/// </summary>
		Required = 2
	}
}
