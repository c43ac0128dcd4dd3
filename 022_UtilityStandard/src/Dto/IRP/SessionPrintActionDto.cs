/*
 * Holds one print action record linking a session, document, customer, user, office and
 * workstation, as plain auto-properties with no checks.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class SessionPrintActionDto
    {
        public int SessionPrintNo {get; set;}
        public int SessionNo {get; set;}
        public int StransNo {get; set;}
        /// <summary>
        /// Unset DateTime properties stay at DateTime.MinValue and unset ints at zero, so an unset
        /// value looks like a real one.
        /// </summary>
        public DateTime PrintActionTs {get; set;}
        public string SubSystemCode {get; set;}
        public string DocumentCode {get; set;}
        public int CustomerNo {get; set;}
        public string ActionCode {get; set;}
        public DateTime CreateTs {get; set;}
        public string UserId {get; set;}
        public string OfficeId {get; set;}
        public string WorkStationId {get; set;}
        public DateTime PrintTs {get; set;}
        public string FileName {get; set;}
    }
}
