using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.History.Model.History;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.History
{
    /// <summary>
    ///     This event is raised when measures queries got dirty (new measures arrived in the system).
    /// </summary>
    public class MeasuresInvalidatedEvent : CompositePresentationEvent<MeasuresInvalidatedPayload>
    {
    }

    /// <summary>
    ///     Represents the payload of a MeasuresInvalidatedEvent event
    /// </summary>
    public struct MeasuresInvalidatedPayload
    {
        /// <summary>
        ///     Gets or sets the measures.
        /// </summary>
        /// <value>
        ///     The measures.
        /// </value>
        public IEnumerable<Measure> Measures { get; set; }

        /// <summary>
        ///     Gets or sets the date.
        /// </summary>
        /// <value>
        ///     The date.
        /// </value>
        public DateTime Date { get; set; }
    }
}
