using System;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Base for all event args here. It holds one T value in Data, which only subclasses can set.
	/// </summary>
	public abstract class ServantEventArgs<T> : EventArgs
	{
		#region Properties

		/// <summary>
		/// Gets the event argment data.
		/// </summary>
		public T Data { get; private set; }

		#endregion

		/// <summary>
		/// Sets the event argments.
		/// </summary>
		/// <param name="data">Data.</param>
		protected void SetEventData(T data)
		{
			Data = data;
		}
	}
}
