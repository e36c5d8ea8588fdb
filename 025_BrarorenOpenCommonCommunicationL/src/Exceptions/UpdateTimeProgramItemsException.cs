using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
	/// <summary>
	/// The exception related to the <b>UpdateTimeProgramItems</b> method. 
	/// </summary>
	[Serializable]
	public class UpdateTimeProgramItemsException :
		BaseMethodException<List<TimeProgramOperation>>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemsException"/> class.
		/// </summary>
		public UpdateTimeProgramItemsException()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public UpdateTimeProgramItemsException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public UpdateTimeProgramItemsException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="timeProgramOperations">The time program operations.</param>
		/// <param name="resultSets">The result sets.</param>
		public UpdateTimeProgramItemsException(ErrorCode errorCode, List<TimeProgramOperation> timeProgramOperations, List<ResultContent> resultSets)
			: base(errorCode, timeProgramOperations, resultSets)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemsException"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		protected UpdateTimeProgramItemsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
