/*
 * Defines the JSON contracts for the application-status endpoint. The request carries a PSUID, an
 * email address and a list of application numbers. The response wraps a list of per-application
 * results and a separate list of per-application errors, plus a timestamp. The date fields are
 * formatted by two IsoDateTimeConverter subclasses that write the day first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace PermitWebApp.Models.Api
{
    public class ApplicationStatusQueryResponse
    {
        [JsonProperty("PSUID")]
        public string PSUID { get; set; }
        [JsonProperty("results")]
        public List<ApplicationStatusResponse> Results { get; set; }
        [JsonProperty("errors")]
        public List<ApplicationStatusErrorItem> Errors { get; set; }        
        /// <summary>
        /// TimeStamp is a non-nullable DateTime, so it is always serialized. If it is never set,
        /// its default value is written through the converter.
        /// </summary>
        [JsonProperty("TimeStamp")]
        [JsonConverter(typeof(ApplicationStatusDateTimeConverter))]
        public DateTime TimeStamp { get; set; }
    }
    
    public class ApplicationStatusRequest
    {
        [Required]
        [JsonProperty("PSUID")]
        public string PSUID { get; set; }
        [Required]
        [EmailAddress]
        [JsonProperty("userEmail")]
        public string UserEmail { get; set; }
        /// <summary>
        /// For a list, Required rejects only null, so an empty list still passes this attribute.
        /// </summary>
        [Required]
        [JsonProperty("applicationNo")]
        public List<string> ApplicationNo { get; set; }
    }
    public class ApplicationStatusResponse // returned in "results" array
    {
        
        [JsonProperty("applicationNo")] 
        public string ApplicationNo { get; set; }
        [JsonProperty("permitType")]
        public string PermitType { get; set; }
        [JsonProperty("applicationStatus")]
        public string ApplicationStatus { get; set; }
        
        /// <summary>
        /// The date fields are nullable. A null date is written as null, or left out when null
        /// values are ignored, and the converter's format is not applied to it.
        /// </summary>
        [JsonProperty("submissionDate")]
        [JsonConverter(typeof(ApplicationStatusDateOnlyConverter))]
        public DateTime? SubmissionDate { get; set; }
        [JsonProperty("issuedDate")]
        [JsonConverter(typeof(ApplicationStatusDateTimeConverter))]
        public DateTime? IssuedDate { get; set; }
        [JsonProperty("permitNo")]
        public string PermitNo { get; set; }
        [JsonProperty("permitVCEStatus")]
        public string PermitVCEStatus { get; set; }
        [JsonProperty("startDate")]
        [JsonConverter(typeof(ApplicationStatusDateOnlyConverter))]
        public DateTime? StartDate { get; set; }
        [JsonProperty("endDate")]
        [JsonConverter(typeof(ApplicationStatusDateOnlyConverter))]
        public DateTime? EndDate { get; set; }
    }
    public class ApplicationStatusErrorItem // returned in "errors" array
    {
        [JsonProperty("applicationNo")]
        public string ApplicationNo { get; set; }
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }
        [JsonProperty("message")]
        public string Message { get; set; }
    }
    /// <summary>Serializes dates as dd/MM/yyyy (no time). Used for submissionDate, startDate, endDate.</summary>
    public class ApplicationStatusDateOnlyConverter : IsoDateTimeConverter
    {
        public ApplicationStatusDateOnlyConverter()
        {
            // The output has a two-digit day, a two-digit month and a four-digit year, with no
            // time part. Reading JSON into these properties expects the same format.
            DateTimeFormat = "dd/MM/yyyy";
        }
    }
    /// <summary>Serializes dates as dd/MM/yyyyTHH:mm:ssZ. Used for issuedDate and TimeStamp.</summary>
    public class ApplicationStatusDateTimeConverter : IsoDateTimeConverter
    {
        public ApplicationStatusDateTimeConverter()
        {
            // The quoted Z is written as literal text. Under the converter's default styles the
            // value is not shifted to UTC, so its own clock time is written.
            DateTimeFormat = "dd/MM/yyyyTHH:mm:ss'Z'";
        }
    }
    
}
