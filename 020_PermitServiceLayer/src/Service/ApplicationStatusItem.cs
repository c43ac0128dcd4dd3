/*
 * Carries one application's status in a query result: the status and permit fields, the
 * submission, issued, start and end dates (null when unknown), and an error flag, code and message
 * for failed lookups.
 */
using System;

namespace PermitServiceLayer.Service
{
    public class ApplicationStatusItem
    {
        public string ApplicationNo { get; set; }
        public string PermitType { get; set; }
        public string ApplicationStatus { get; set; }
        public DateTime? SubmissionDate { get; set; }
        public DateTime? IssuedDate { get; set; }
        public string PermitNo { get; set; }
        public string PermitVCEStatus { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public string PSUID { get; set; }
        public bool HasError { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
    }
}
