/*
 * Settable validity flag with start and end dates; IsValid is stored as given, not derived from
 * the dates.
 */
using System;

namespace Braroren.Open.Server.Portal.PortalConnection
{
    public class CertificateValidityInformation
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public bool IsValid { get; set; }

        public CertificateValidityInformation(bool isValid, DateTime startDate, DateTime endDate)
        {
            IsValid = isValid;
            StartDate = startDate;
            EndDate = endDate;
        }

        /// <summary>
        /// Dates start as DateTime.MinValue and IsValid as false.
        /// </summary>
        public CertificateValidityInformation()
        {
            
        }
    }
}
