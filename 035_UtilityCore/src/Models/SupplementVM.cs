/*
 * Maps one SupplementVo to display properties and back. The constructor copies eighteen members
 * from the vo, and toSupplementVo copies the same eighteen into a new vo, all by direct assignment
 * with no conversion. Several numeric properties carry cDisplayFormat patterns that zero-pad them
 * for display, and the rest carry only resource-keyed labels. Unlike SupplementSearchViewModel, it
 * does not derive from BaseViewModel.
 */
using Utility.Core.Util;
using Utility.Core.Models;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models
{
    public class SupplementVM
    {
        /// <summary>
        /// Parameterless constructor for model binding; all properties start null or false.
        /// </summary>
        public SupplementVM() { }

        /// <summary>
        /// A null argument throws NullReferenceException on the first read. Each line is
        /// independent, so any property added to the class needs a matching line here and in
        /// toSupplementVo.
        /// </summary>
        public SupplementVM(SupplementVo supplementVo)
        {
            AccountNO = supplementVo.AccountNO;
            FleetNo = supplementVo.FleetNo;
            FleetExpiryYear = supplementVo.FleetExpiryYear;
            FleetExpiryMonth = supplementVo.FleetExpiryMonth;
            SupplementNo = supplementVo.SupplementNo;
            RegistrantName = supplementVo.RegistrantName;
            SupplementDesc = supplementVo.SupplementDesc;
            SupplementEffDate = supplementVo.SupplementEffDate;
            SupplementStatus = supplementVo.SupplementStatus;
            Tin = supplementVo.Tin;
            USDOTNo = supplementVo.USDOTNo;
            invoiceNbr = supplementVo.invoiceNbr;
            cmvFleetType = supplementVo.cmvFleetType;
            DBA = supplementVo.DBA;
            isOneRecord = supplementVo.isOneRecord;
            ValueForTree = supplementVo.ValueForTree;
            ModulesName = supplementVo.ModulesName;
            FleetType = supplementVo.FleetType;
        }

        /// <summary>
        /// Returns a new vo on every call; members of the vo not listed here keep their defaults
        /// from its parameterless constructor.
        /// </summary>
        public SupplementVo toSupplementVo()
        {
            var supplementVo = new SupplementVo();
            supplementVo.AccountNO = AccountNO;
            supplementVo.FleetNo = FleetNo;
            supplementVo.FleetExpiryYear = FleetExpiryYear;
            supplementVo.FleetExpiryMonth = FleetExpiryMonth;
            supplementVo.SupplementNo = SupplementNo;
            supplementVo.RegistrantName = RegistrantName;
            supplementVo.SupplementDesc = SupplementDesc;
            supplementVo.SupplementEffDate = SupplementEffDate;
            supplementVo.SupplementStatus = SupplementStatus;
            supplementVo.Tin = Tin;
            supplementVo.USDOTNo = USDOTNo;
            supplementVo.invoiceNbr = invoiceNbr;
            supplementVo.cmvFleetType = cmvFleetType;
            supplementVo.DBA = DBA;
            supplementVo.isOneRecord = isOneRecord;
            supplementVo.ValueForTree = ValueForTree;
            supplementVo.ModulesName = ModulesName;
            supplementVo.FleetType = FleetType;
            return supplementVo;
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public int? AccountNO { get; set; }

        /// <summary>
        /// The pattern pads to three digits, so fleet 7 shows as 007; values over 999 show in full.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? FleetNo { get; set; }

        /// <summary>
        /// The year pads to four digits and the month below to two, so month 3 shows as 03.
        /// </summary>
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:0000}")]
        public short? FleetExpiryYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:00}")]
        public short? FleetExpiryMonth { get; set; }

        /// <summary>
        /// Pads to nine digits, so 12345 shows as 000012345.
        /// </summary>
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000000000}")]
        public int? USDOTNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }

        [Display(Name = "lblInvoiceNo", ResourceType = typeof(AppResources))]
        public int? invoiceNbr { get; set; }

        /// <summary>
        /// Pads to three digits like FleetNo, so supplement 5 shows as 005.
        /// </summary>
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? SupplementNo { get; set; }

        public string cmvFleetType { get; set; }

        public string SupplementStatus { get; set; }

        public bool isOneRecord { get; set; }

        public string ValueForTree { get; set; }

        public string ModulesName { get; set; }

        [Display(Name="lblDbaName", ResourceType = typeof(AppResources))]
		public string DBA { get; set; }

		[Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
		public string FleetType { get; set; }

		/// <summary>
		/// Held as a string, so the effective date passes through both mappings as text with no
		/// parsing or format pattern.
		/// </summary>
		[Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
		public string SupplementEffDate { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
        public string RegistrantName{get;set;}
    }
}
