using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
	/// <summary>
	/// The exception related to the <b>UpdateTimeProgramItem</b> method. 
	/// </summary>
	[Serializable]
	public class UpdateTimeProgramItemException : BaseMethodException<TimeProgramOperation>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemException"/> class.
		/// </summary>
		public UpdateTimeProgramItemException()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemException"/> class.
		/// </summary>
		/// <param name="message">The message.</param>
		public UpdateTimeProgramItemException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public UpdateTimeProgramItemException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemException"/> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="timeProgramOperation">The time program operation.</param>
		/// <param name="resultSets">The result sets.</param>
		public UpdateTimeProgramItemException(ErrorCode errorCode, TimeProgramOperation timeProgramOperation, List<ResultContent> resultSets)
			: base(errorCode, timeProgramOperation, resultSets)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="UpdateTimeProgramItemException"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		protected UpdateTimeProgramItemException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
