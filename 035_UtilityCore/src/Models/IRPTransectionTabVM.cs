/*
 * IRP counterpart of IFTATransectionTabVM: the same image URL and click handler string groups for
 * account, fleet, billing, payment, credentials, main menu and inquiry, with mileage, weight
 * group, vehicle and fee adjustment groups where the IFTA model has jurisdiction and permit. It
 * also records a module name and an IrpFunction string. Every member is an auto-property with no
 * initializer, so strings start null and flags false.
 */
using System.Collections.Generic;
#region USING

using Utility.Standard.Util;

#endregion

namespace Utility.Core.Models
{
    public class IRPTransectionTabVM
    {
        #region Properties

        public bool ShowErrorMessage { get; set; }

        public string AccountImageUrl { get; set; }
        public string AccountOnClientClick { get; set; }

        public string AccountLinkOnClientClick { get; set; }

        public string FleetImageUrl { get; set; }
        public string FleetOnClientClick { get; set; }

        public string FleetLinkOnClientClick { get; set; }

        public string MileageImageUrl { get; set; }
        public string MileageOnClientClick { get; set; }

        public string MileageLinkOnClientClick { get; set; }

        public string WgtGroupImageUrl { get; set; }
        public string WgtGroupOnClientClick { get; set; }

        public string WgtGroupLinkOnClientClick { get; set; }

        public string VehicleImageUrl { get; set; }
        public string VehicleOnClientClick { get; set; }

        public string VehicleLinkOnClientClick { get; set; }


        /// <summary>
        /// FeeAdjustment, like Billing and Payment, has no LinkOnClientClick variant.
        /// </summary>
        public string FeeAdjustmentImageUrl { get; set; }
        public string FeeAdjustmentOnClientClick { get; set; }


        public string BillingImageUrl { get; set; }

        public string BillingOnClientClick { get; set; }

        public string PaymentImageUrl { get; set; }
        public string PaymentOnClientClick { get; set; }


        /// <summary>
        /// Named CredentialsImageUrl here but CredentialImageUrl in IFTATransectionTabVM, so code
        /// handling both tab models cannot use one property name.
        /// </summary>
        public string CredentialsImageUrl { get; set; }
        public string CredentialsOnClientClick { get; set; }

        public string MainMenuImageUrl { get; set; }
        public string MainMenuOnClientClick { get; set; }

        public string InquiryImageUrl { get; set; }

        public string SupplementLinkOnClientClick { get; set; }
        public string CensusLinkOnClientClick { get; set; }
        public string VehicleTransactionLinkOnClientClick { get; set; }
        public string WgtGroupSupplementBaseLinkOnClientClick { get; set; }

        /// <summary>
        /// ModuleName and IrpFunction exist only on this IRP tab model.
        /// </summary>
        public string ModuleName { get; set; }
        public string IrpFunction { get; set; }

        public bool showCensusLink { get; set; }

        public List<Tab> Links { get; set; }
        public string Target { get; set; }
        #endregion
    }
}
