namespace System.ServiceModel
{
	/// <summary>
	/// Enumeration for concurrency mode
	/// </summary>
	public enum ConcurrencyMode
	{
		/// <summary>
		/// The Concurrency mode
		/// </summary>
		Single = 0,
		/// <summary>
		/// Each value is derived from the one before it: Single is 0, Reentrant is 1, Mutiple is 2.
		/// Inserting a member earlier in the list shifts every later value.
		/// </summary>
		Reentrant = ConcurrencyMode.Single + 1,
		Mutiple = ConcurrencyMode.Reentrant + 1
	}
}
