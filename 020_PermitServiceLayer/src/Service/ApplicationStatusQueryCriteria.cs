/*
 * Holds the inputs for a status query; GetApplicationStatusesAsync reads only PSUID and
 * ApplicationNumbers, and parses each number from text.
 */
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public class ApplicationStatusQueryCriteria
    {
        public string PSUID { get; set; }
        public string UserEmail { get; set; }
        public IReadOnlyList<string> ApplicationNumbers { get; set; }
        public string CorrelationId { get; set; }
        public string RequestPayload { get; set; }
    }
}
