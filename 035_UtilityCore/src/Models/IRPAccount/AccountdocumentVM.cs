/*
 * Records an account's document header numbers, proof-of-residency document references, and one
 * checkbox flag per accepted proof-of-residency or proof-of-identity document type. It carries no
 * validation attributes and no logic.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.IRPAccount
{

    /// <summary>
    /// The proof checkboxes are initialised to false, the same as a bool's default, so any left out
    /// of a posted form stay false.
    /// </summary>
    public class AccountdocumentVM : BaseViewModel
    {
        //Document Header
        public int DocNbr { get; set; }

        /// <summary>
        /// DocRefNbr is long while DocNbr is int, so a number above 2,147,483,647 fits only in
        /// DocRefNbr.
        /// </summary>
        public long DocRefNbr { get; set; }

        //Application Validation

        public string ProofOfResidency { get; set; }

        public string PORDocNumber { get; set; }

        public string PORDBDocNbr { get; set; }

        #region Proof of Residency:
        //Utility Bills
        public bool chkUtilityBills { get; set; } = false;

        //Tax Filling
        public bool chkTaxFilling { get; set; } = false;

        //Corporation Documents
        public bool chkCorporationDocs { get; set; } = false;

        //Title
        public bool chkTitle { get; set; } = false;
        #endregion Proof of Residency:

        #region Proof of Identity:
        //Driver's License
        public bool chkDriversLicense { get; set; } = false;

        //Income TAX Docs
        public bool chkIncomeTaxDocs { get; set; } = false;

        #endregion Proof of Identity:
    }
}
