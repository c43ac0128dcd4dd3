/*
 * Holds the strings for the IFTA transaction tab bar: for each tab an image URL and a client click
 * handler string, for some tabs a separate link click handler, plus a list of Tab entries and a
 * target. It carries no logic, and as nothing has an initializer every string starts null and
 * every flag false until the builder fills them.
 */
using System.Collections.Generic;
#region USING

using Utility.Standard.Util;

#endregion

namespace Utility.Core.Models
{
    public class IFTATransectionTabVM
    {
        #region Properties

        public bool ShowErrorMessage { get; set; }

        public string AccountImageUrl { get; set; }
        public string AccountOnClientClick { get; set; }

        public string AccountLinkOnClientClick { get; set; }

        public string FleetImageUrl { get; set; }
        public string FleetOnClientClick { get; set; }

        public string FleetLinkOnClientClick { get; set; }

        public string JurisdictionImageUrl { get; set; }
        public string JurisdictionOnClientClick { get; set; }

        public string JurisdictionLinkOnClientClick { get; set; }

        public string PermitImageUrl { get; set; }
        public string PermitOnClientClick { get; set; }

        public string PermitLinkOnClientClick { get; set; }
        /// <summary>
        /// Billing, Payment, Credential and MainMenu have only an image and click pair with no Link
        /// variant, and Inquiry has only an image URL.
        /// </summary>
        public string BillingImageUrl { get; set; }

        public string BillingOnClientClick { get; set; }

        public string PaymentImageUrl { get; set; }
        public string PaymentOnClientClick { get; set; }


        public string CredentialImageUrl { get; set; }
        public string CredentialOnClientClick { get; set; }

        public string MainMenuImageUrl { get; set; }
        public string MainMenuOnClientClick { get; set; }

        public string InquiryImageUrl { get; set; }


        public string SupplementLinkOnClientClick { get; set; }
        public string CensusLinkOnClientClick { get; set; }
        public string VehicleTransactionLinkOnClientClick { get; set; }
        public string WgtGroupSupplementBaseLinkOnClientClick { get; set; }

        /// <summary>
        /// Census link visibility is a separate flag from the CensusLinkOnClientClick handler
        /// string.
        /// </summary>
        public bool showCensusLink { get; set; }
        
        public List<Tab> Links { get; set; }
        public string Target { get; set; }
        #endregion
    }
}
