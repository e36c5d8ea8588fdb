using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
	/// <summary>
	/// The exception related to the <b>GetTimeProgramItems</b> method. 
	/// </summary>
	[Serializable]
	public class GetTimeProgramItemsException : BaseMethodException<List<TimeProgramItem>>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetTimeProgramItemsException"/> class.
		/// </summary>
		public GetTimeProgramItemsException()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public GetTimeProgramItemsException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public GetTimeProgramItemsException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="items">The items.</param>
		/// <param name="resultSets">The result sets.</param>
		public GetTimeProgramItemsException(ErrorCode errorCode, List<TimeProgramItem> items, List<ResultContent> resultSets)
			: base(errorCode, items, resultSets)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		protected GetTimeProgramItemsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
