/*
 * Carries audit letter search criteria: account and fleet identity, distance date range, auditor,
 * device type and contact details, plus IRP year, month and date ranges and an IFTA audit period.
 * Dates are strings except the nullable IFTA period.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace Utility.Standard.Vo.AuditTracking
{
    public class AuditLetterSearchVo
    {
        public string AccountNo { get; set; }
        public string FleetNo { get; set; }
        public Nullable<short> FleetExpCcYy { get; set; }
        public Nullable<short> FleetExpMm { get; set; }
        public string DistanceFromDate { get; set; }
        public string DistanceToDate { get; set; }
        public string Auditor { get; set; }
        public string ElecDevType { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }

        //IRP Specific
        public string frmYear { get; set; }
        public string toYear { get; set; }
        public string frmDate { get; set; }
        public string toDate { get; set; }
        public string frmMonth { get; set; }
        public string toMonth { get; set; }
        public string IrpRegYearFrom { get; set; }
        public string IrpRegYearTo { get; set; }

        /// <summary>
        /// A public field, not a property, created empty so entries can be added without a null
        /// check.
        /// </summary>
        public Dictionary<string, string> elecDevTypeList = new Dictionary<string, string>();

        //IFTA Specific
        public Nullable<DateTime> IftaAuditPrdFrmdt { get; set; }
        public Nullable<DateTime> IftaAuditPrdTodt { get; set; }
    }
}
