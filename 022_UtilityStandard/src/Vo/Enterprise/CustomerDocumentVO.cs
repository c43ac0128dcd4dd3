/*
 * Holds one customer's document record as a flat set of settable properties with no logic:
 * document identifiers and status text, last-update audit fields, a run of bool check flags and
 * string document numbers grouped in pairs. Nothing is validated or defaulted here, so strings
 * start null, bools false and numbers zero.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
    public class CustomerDocumentVO
    {
        public int AccountNbr { get; set; }
        public string ApplicationType { get; set; }
        public int DocNbr { get; set; }
        /// <summary>
        /// DocRefNbr is a long while DocNbr is an int, so a value above 2,147,483,647 fits only in
        /// DocRefNbr.
        /// </summary>
        public long DocRefNbr { get; set; }
        public string DocStatInd { get; set; }
        public string DocType { get; set; }
        public bool DocChk { get; set; }
        /// <summary>
        /// As a non-nullable DateTime, an unset LastUpdTs reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public bool chkBaseDL { get; set; }
        public bool chkUtilityBills { get; set; }
        public bool chkTaxFilling { get; set; }
        public bool chkOtherDoc { get; set; }
        public bool chkRegiWithBaseSecOfState { get; set; }
        public bool chkMortgageStatement { get; set; }
        public bool chkResidentialLease { get; set; }
        public string ProofOfResidency { get; set; }
        public string ArticleOfIncorporation { get; set; }
        public bool chkDriversLicense { get; set; }
        public bool chkVehicleRegistration { get; set; }
        public bool chkDOTNumberCorrespondence { get; set; }
        public bool chkTitle { get; set; }
        public bool chkCorporationDocs { get; set; }
        public bool chkForeignCorporationDocs { get; set; }
        public bool chkIncomeTaxDocs { get; set; }
        public bool chkPersonalPropertyTax { get; set; }
        public bool chkLeaseProperty { get; set; }
        public bool chkCbusFillProperty { get; set; } 
        /// <summary>
        /// From here the numbers come in pairs, one DocNumber and one DBDocNbr per prefix (POR,
        /// AOI, APF, BOC); both are free text and nothing keeps a pair in step.
        /// </summary>
        public string PORDocNumber { get; set; }
        public string AOIDocNumber { get; set; }
        public string PORDBDocNbr { get; set; }
        public string AOIDBDocNbr { get; set; }
        public string APFDocNumber { get; set; }
        public string APFDBDocNbr { get; set; }
        public string BOCDocNumber { get; set; }
        public string BOCDBDocNbr { get; set; }
        public string BondCertificate { get; set; }
        public string ApplicationForm { get; set; }
    }
}
