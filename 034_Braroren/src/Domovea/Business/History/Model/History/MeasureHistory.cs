using System;
using System.Collections.Generic;

namespace Braroren.Domovea.Business.History.Model.History
{
    /// <summary>
    /// Class that represent an instance of a measure historic
    /// </summary>
    public class MeasureHistory
    {
        /// <summary>
        /// Initializes a new instance of the MeasureHistory class
        /// </summary>
        /// <param name="id">The id of the measure historic</param>
        /// <param name="measureId">The id of the associated measure</param>
        /// <param name="startDate">The start date of the data retrieved</param>
        /// <param name="endDate">The end date of the data retrieved</param>
        /// <param name="storedInServerRam">A value that indicates if the data are stored in server RAM</param>
        public MeasureHistory(int id, int measureId, DateTime startDate, DateTime endDate, bool storedInServerRam)
        {
            this.Id = id;
            this.MeasureId = measureId;
            this.StartDate = startDate;
            this.EndDate = endDate;
            // New histories always start as not yet saved.
            this.IsDataSaved = false;
            this.StoredInServerRam = storedInServerRam;
        }

        /// <summary>
        /// Gets the Id of this instance
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Gets the id of the associated Measure
        /// </summary>
        public int MeasureId { get; private set; }

        /// <summary>
        /// Gets the assciated Measure
        /// </summary>
        public Measure Measure { get; private set; }

        /// <summary>
        /// Gets the start date of the data retrieved
        /// </summary>
        public DateTime StartDate { get; private set; }

        /// <summary>
        /// Gets the end date of the data retrieved
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if the data are saved
        /// </summary>
        public bool IsDataSaved { get; set; }

        /// <summary>
        /// Gets or sets a value that indicates if the data are stored in server RAM
        /// or if they are stored in FM flash
        /// </summary>
        public bool StoredInServerRam { get; set; }

        /// <summary>
        /// Return all start dates corresponding to the historic item
        /// </summary>
        /// <returns>The enumerable of start dates</returns>
        /// <exception cref="InvalidOperationException">If the data are stored in the server RAM</exception>
        public IEnumerable<DateTime> GetStartDateOfItems()
        {
            if (this.StoredInServerRam)
            {
                // Day enumeration is only defined for data kept outside server RAM.
                throw new InvalidOperationException("The data are in the server RAM, unable to compute all start dates");
            }

            var items = new List<DateTime>();

            var beginDate = this.StartDate.Date;
            // The end bound is made exclusive by adding a day, so both start and end days are
            // included, e.g. 1 to 3 March gives three dates.
            var endDate = this.EndDate.Date.AddDays(1);

            for (var date = beginDate; date < endDate; date += TimeSpan.FromDays(1.0))
            {
                items.Add(date);
            }

            return items;
        }

        /// <summary>
        /// Sets the measure bound to this item
        /// </summary>
        /// <param name="measure">The measure to set</param>
        public void SetMeasure(Measure measure)
        {
            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            if (measure.Id != this.MeasureId)
            {
                throw new ArgumentException("The measure id does not correspond", "measure");
            }

            // Reassigning the same instance changes nothing; a refreshed instance with the same
            // id replaces the bound one.
            if (this.Measure != null && this.Measure == measure)
            {
                return;
            }

            this.Measure = measure;
        }

        /// <summary>
        /// The to string method
        /// </summary>
        /// <returns>The debug information on this item</returns>
        public override string ToString()
        {
            return this.Id + " Measure " + this.MeasureId + " " + this.StartDate + " -> " + this.EndDate + " IsSaved " + this.IsDataSaved + " StoredInServerRam " + this.StoredInServerRam;
        }
    }
}
