namespace System.Runtime.Serialization
{
	/// <summary>
	/// Specifies that a field can be missing from a serialization stream without raising an exception.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[AttributeUsage(AttributeTargets.Field, Inherited = false)]
	public sealed class OptionalFieldAttribute : Attribute
	{
		#region Fields

		/// <summary>
		/// Starts at 0. Any integer, negative included, is stored unchanged.
		/// </summary>
		private int m_versionAdded;

		#endregion

		#region constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="OptionalFieldAttribute"/> class.
		/// </summary>
		public OptionalFieldAttribute()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the version of the type in which this field was first defined.
		/// </summary>
		public int VersionAdded
		{
			get
			{
				return m_versionAdded;
			}

			set
			{
				m_versionAdded = value;
			}
		}
		#endregion
	}
}
