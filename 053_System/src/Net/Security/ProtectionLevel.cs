namespace System.Net.Security
{
	/// <summary>
	/// Diese Aufzählung definiert den Schutzlevel.
	/// </summary>
	public enum ProtectionLevel
	{
		/// <summary>
		/// None
		/// </summary>
		None = 0,

		/// <summary>
		/// The Sign
		/// </summary>
		Sign = System.Net.Security.ProtectionLevel.None + 1,

		/// <summary>
		/// The Encrypt and Sign
		/// </summary>
		EncryptAndSign = System.Net.Security.ProtectionLevel.Sign + 1
	}
}
