namespace System.ServiceModel
{
	/// <summary>
	/// Diese Aufzählung definiert den Instance Context Modus.
	/// </summary>
	public enum InstanceContextMode
	{
		/// <summary>
		/// The Per session.
		/// </summary>
		PerSession = 0,

		/// <summary>
		/// The Per call.
		/// </summary>
		PerCall = 1,

		/// <summary>
		/// The Single.
		/// </summary>
		Single = 2
	}
}
