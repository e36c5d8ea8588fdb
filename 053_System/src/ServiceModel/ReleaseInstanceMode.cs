namespace System.ServiceModel
{
	/// <summary>
	/// Diese Klasse definiert das Release-Instance-Modul
	/// </summary>
	public enum ReleaseInstanceMode
	{
		/// <summary>
		/// The none.
		/// </summary>
		None = 0,

		/// <summary>
		/// The before call.
		/// </summary>
		BeforeCall = 1,

		/// <summary>
		/// The after call.
		/// </summary>
		AfterCall = 2,

		/// <summary>
		/// The before and after call.
		/// </summary>
		BeforeAndAfterCall = 3
	}
}
