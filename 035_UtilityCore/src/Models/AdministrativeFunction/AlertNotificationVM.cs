/*
 * Holds alert settings for twelve notification kinds, eight with an IRP prefix and four with PMT.
 * Each kind has a bool for three channels, suffixed _Text, _Email and _MBL, plus a description
 * string and an Allow flag. Label keys tie the parts together: one key is reused for a kind's
 * three flags and its description, so each kind shows one label text wherever it appears.
 */
#region References
using System.ComponentModel.DataAnnotations;
using Resx = Utility.Standard.Resources;
#endregion

namespace Utility.Core.Models.AdministrativeFunction
{

    public class AlertNotificationVM : BaseViewModel
    {
        #region Properties

        //text
        [Display(Name = "lblIrpAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPAccountStatus_Text { get; set; }

        /// <summary>
        /// Each _Text flag has an _Email and an _MBL twin with the same stem and label key; a bool
        /// the form does not post binds to false.
        /// </summary>
        [Display(Name = "lblCredentialDownload", ResourceType = typeof(Resx.AppResources))]
        public bool IRPCredentialDownload_Text { get; set; }

        [Display(Name = "lblFleetStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPFleetStatus_Text { get; set; }

        [Display(Name = "lblPaymentReminder", ResourceType = typeof(Resx.AppResources))]
        public bool IRPPaymentReminder_Text { get; set; }

        /// <summary>
        /// The only hdr-prefixed key in the class; the same key labels RenewalNotice in every group
        /// and RenewalNoticeTypeDesc.
        /// </summary>
        [Display(Name = "hdrRenewalNotice", ResourceType = typeof(Resx.AppResources))]
        public bool IRPRenewalNotice_Text { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPSupplement_Text { get; set; }

        /// <summary>
        /// IRPSuspension uses the key lblSusp, which also labels SuspensionTypeDesc.
        /// </summary>
        [Display(Name = "lblSusp", ResourceType = typeof(Resx.AppResources))]
        public bool IRPSuspension_Text { get; set; }

        [Display(Name = "lblvehicleStats", ResourceType = typeof(Resx.AppResources))]
        public bool IRPVehicleStatus_Text { get; set; }

        /// <summary>
        /// PMT kinds begin here; each channel group lists eight IRP flags and then four PMT flags
        /// in the same order.
        /// </summary>
        [Display(Name = "lblOOAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTAccountStatus_Text { get; set; }

        [Display(Name = "lblPermitStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTStatus_Text { get; set; }

        /// <summary>
        /// PMTTransStatus uses lblPermitVCEStatus; its description is PMTTransTypeDesc and its
        /// Allow flag is named PMTTransAllow.
        /// </summary>
        [Display(Name = "lblPermitVCEStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTTransStatus_Text { get; set; }

        [Display(Name = "lblRestrictionNotification", ResourceType = typeof(Resx.AppResources))]
        public bool PMTRestrictionNotification_Text { get; set; }

        //Email
        [Display(Name = "lblIrpAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPAccountStatus_Email { get; set; }

        /// <summary>
        /// Mirrors the Text group one for one. Adding a kind means adding a flag to each of the
        /// three groups, a description and an Allow flag, or the groups no longer line up.
        /// </summary>
        [Display(Name = "lblCredentialDownload", ResourceType = typeof(Resx.AppResources))]
        public bool IRPCredentialDownload_Email { get; set; }

        [Display(Name = "lblFleetStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPFleetStatus_Email { get; set; }

        [Display(Name = "lblPaymentReminder", ResourceType = typeof(Resx.AppResources))]
        public bool IRPPaymentReminder_Email { get; set; }

        [Display(Name = "hdrRenewalNotice", ResourceType = typeof(Resx.AppResources))]
        public bool IRPRenewalNotice_Email { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPSupplement_Email { get; set; }

        [Display(Name = "lblSusp", ResourceType = typeof(Resx.AppResources))]
        public bool IRPSuspension_Email { get; set; }

        [Display(Name = "lblvehicleStats", ResourceType = typeof(Resx.AppResources))]
        public bool IRPVehicleStatus_Email { get; set; }

        [Display(Name = "lblOOAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTAccountStatus_Email { get; set; }

        [Display(Name = "lblPermitStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTStatus_Email { get; set; }

        [Display(Name = "lblPermitVCEStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTTransStatus_Email { get; set; }

        [Display(Name = "lblRestrictionNotification", ResourceType = typeof(Resx.AppResources))]
        public bool PMTRestrictionNotification_Email { get; set; }


        //Mobile
        [Display(Name = "lblIrpAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPAccountStatus_MBL { get; set; }

        /// <summary>
        /// Third channel, suffix MBL, again with the same twelve stems and keys.
        /// </summary>
        [Display(Name = "lblCredentialDownload", ResourceType = typeof(Resx.AppResources))]
        public bool IRPCredentialDownload_MBL { get; set; }

        [Display(Name = "lblFleetStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPFleetStatus_MBL { get; set; }

        [Display(Name = "lblPaymentReminder", ResourceType = typeof(Resx.AppResources))]
        public bool IRPPaymentReminder_MBL { get; set; }

        [Display(Name = "hdrRenewalNotice", ResourceType = typeof(Resx.AppResources))]
        public bool IRPRenewalNotice_MBL { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(Resx.AppResources))]
        public bool IRPSupplement_MBL { get; set; }

        [Display(Name = "lblSusp", ResourceType = typeof(Resx.AppResources))]
        public bool IRPSuspension_MBL { get; set; }

        [Display(Name = "lblvehicleStats", ResourceType = typeof(Resx.AppResources))]
        public bool IRPVehicleStatus_MBL { get; set; }

        [Display(Name = "lblOOAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTAccountStatus_MBL { get; set; }

        [Display(Name = "lblPermitStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTStatus_MBL { get; set; }

        [Display(Name = "lblPermitVCEStatus", ResourceType = typeof(Resx.AppResources))]
        public bool PMTTransStatus_MBL { get; set; }

        [Display(Name = "lblRestrictionNotification", ResourceType = typeof(Resx.AppResources))]
        public bool PMTRestrictionNotification_MBL { get; set; }

        /// <summary>
        /// Description names drop the IRP prefix for all but the account entry, so match a
        /// description to its flags by label key: lblFleetStatus links FleetTypeDesc to
        /// IRPFleetStatus_Text, _Email and _MBL. These strings start null and carry no length or
        /// filter attributes.
        /// </summary>
        [Display(Name = "lblIrpAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public string IRPAccountTypeDesc { get; set; }

        [Display(Name = "lblFleetStatus", ResourceType = typeof(Resx.AppResources))]
        public string FleetTypeDesc { get; set; }

        [Display(Name = "lblvehicleStats", ResourceType = typeof(Resx.AppResources))]
        public string VehicleTypeDesc { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(Resx.AppResources))]
        public string SupplementTypeDesc { get; set; }

        [Display(Name = "lblPaymentReminder", ResourceType = typeof(Resx.AppResources))]
        public string PaymentReminderTypeDesc { get; set; }

        /// <summary>
        /// Order here differs from the flag groups: CredentialDownload comes sixth here but second
        /// among the flags, so position gives no link.
        /// </summary>
        [Display(Name = "lblCredentialDownload", ResourceType = typeof(Resx.AppResources))]
        public string CredentialDownloadTypeDesc { get; set; }

        [Display(Name = "hdrRenewalNotice", ResourceType = typeof(Resx.AppResources))]
        public string RenewalNoticeTypeDesc { get; set; }

        [Display(Name = "lblSusp", ResourceType = typeof(Resx.AppResources))]
        public string SuspensionTypeDesc { get; set; }

        /// <summary>
        /// The four PMT descriptions keep their prefix and use the same keys as the PMT flags.
        /// </summary>
        [Display(Name = "lblOOAccountStatus", ResourceType = typeof(Resx.AppResources))]
        public string PMTAccountTypeDesc { get; set; }

        [Display(Name = "lblPermitStatus", ResourceType = typeof(Resx.AppResources))]
        public string PMTStatusTypeDesc { get; set; }

        [Display(Name = "lblPermitVCEStatus", ResourceType = typeof(Resx.AppResources))]
        public string PMTTransTypeDesc { get; set; }

        [Display(Name = "lblRestrictionNotification", ResourceType = typeof(Resx.AppResources))]
        public string PMTRestrictionNotificationTypeDesc { get; set; }

        /// <summary>
        /// One Allow flag per kind, named like the descriptions; none has a Display attribute, so
        /// any label falls back to the property name, and each starts false.
        /// </summary>
        public bool IRPAccountAllow { get; set; }
        public bool FleetAllow { get; set; }
        public bool VehicleAllow { get; set; }
        public bool SupplementAllow { get; set; }
        public bool PaymentReminderAllow { get; set; }
        public bool CredentialDownloadAllow { get; set; }
        public bool RenewalNoticeAllow { get; set; }
        public bool SuspensionAllow { get; set; }
        
        /// <summary>
        /// The four PMT Allow flags, named after the PMT descriptions above.
        /// </summary>
        public bool PMTAccountAllow { get; set; }
        public bool PMTStatusAllow { get; set; }
        public bool PMTTransAllow { get; set; }
        public bool PMTRestrictionNotificationAllow { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets nothing itself: the implicit base constructor runs, and each bool stays false and
        /// each string null until binding or code assigns them.
        /// </summary>
        public AlertNotificationVM()
        {

        }
        #endregion

    }
}
