/*
 * Holds the document details of one customer account: identifying values for a single document
 * row, boolean checkbox flags for each kind of proof, and paired string fields for document
 * numbers. No member holds logic, so every value comes from whoever builds or binds the model.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Customer
{
    public class CustomerDocumentVM : BaseViewModel
    {
        public int AccountNbr { get; set; }

        public string ApplicationType { get; set; }

        public int DocNbr { get; set; }

        /// <summary>
        /// Int64 rather than int, so reference numbers above int.MaxValue (2,147,483,647) still
        /// fit.
        /// </summary>
        public Int64 DocRefNbr { get; set; }

        public string DocStatInd { get; set; }

        public string DocType { get; set; }

        public bool DocChk { get; set; }

        /// <summary>
        /// Non-nullable, so a stamp that is never assigned reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string OfficeId { get; set; }

        /// <summary>
        /// The chk properties are plain bools, so each one is false on a new instance until it is
        /// set or bound.
        /// </summary>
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
        /// Document kinds come in pairs, XDocNumber and XDBDocNbr, both strings. Nothing in the
        /// class links a pair, so keep both members when adding or renaming a kind.
        /// </summary>
        public string PORDocNumber { get; set; }

        public string AOIDocNumber { get; set; }

        public string PORDBDocNbr { get; set; }

        public string AOIDBDocNbr { get; set; }

        public string APFDocNumber { get; set; }

        public string APFDBDocNbr { get; set; }

        public string BOCDocNumber { get; set; }

        public string BOCDBDocNbr { get; set; }

        public string PPADocNumber { get; set; }

        public string PPADBDocNbr { get; set; }

        public string SPADocNumber { get; set; }

        public string SPADBDocNbr { get; set; }

        public string UADocNumber { get; set; }

        public string UADBDocNbr { get; set; }

        public string ODocNumber { get; set; }

        public string ODBDocNbr { get; set; }

        /// <summary>
        /// Only this property and ApplicationForm take their label text from AppResources. The rest
        /// fall back to their property names as labels.
        /// </summary>
        [Display(Name = "lblBondCertificate", ResourceType = typeof(AppResources))]
        public string BondCertificate { get; set; }

        [Display(Name = "lblApplicationForm", ResourceType = typeof(AppResources))]
        public string ApplicationForm { get; set; }

        public string PrePaidAccount { get; set; }

        public string ServiceProviderAuthorization { get; set; }

        public string UserAccount { get; set; }

        public string Other { get; set; }

    }
}
