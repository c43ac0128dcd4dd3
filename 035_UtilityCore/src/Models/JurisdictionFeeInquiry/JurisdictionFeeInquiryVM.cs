/*
 * Moves jurisdiction fee inquiry data between the view layer and JurisdictionFeeInquiryVo. The Vo
 * constructor copies each mapped field into the view model and converts the two vehicle fee lists
 * with VOExtensions.ToVMs. toJurisdictionFeeInquiryVo copies the same fields back using ToVOs, so
 * the two methods must list identical properties for a round trip to keep every value.
 * getVehicleFeeList and getVehicleFee build VehicleFeeVM rows straight from VehicleFeeDto,
 * formatting amounts as strings. VehicleFeeVM has its own mirrored pair of conversions for a
 * single row.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using System.Linq.Expressions;
namespace Utility.Core.Models.JurisdictionFeeInquiry
{
    public class JurisdictionFeeInquiryVM : BaseViewModel
    {
        /// <summary>
        /// Leaves every property at its default: null for strings, lists and nullable numbers, and
        /// false for isDisplay.
        /// </summary>
        public JurisdictionFeeInquiryVM()
        {

        }
        
		/// <summary>
		/// Copies 30 properties one by one. Fee and credit values are strings taken as they are, so
		/// any formatting happened before the Vo was filled. A null argument throws on the first
		/// read. NoofVehicles is not among the copied fields.
		/// </summary>
		public JurisdictionFeeInquiryVM (JurisdictionFeeInquiryVo jurisdictionFeeInquiryVo)
		{
		this.AccountNo = jurisdictionFeeInquiryVo.AccountNo;
		this.FleetNo = jurisdictionFeeInquiryVo.FleetNo;
		this.FleetExpYear = jurisdictionFeeInquiryVo.FleetExpYear;
		this.Vin = jurisdictionFeeInquiryVo.Vin;
		this.AchdFee = jurisdictionFeeInquiryVo.AchdFee;
		this.AchdFeeCredit = jurisdictionFeeInquiryVo.AchdFeeCredit;
		this.CountyFee = jurisdictionFeeInquiryVo.CountyFee;
		this.CountyFeeCredit = jurisdictionFeeInquiryVo.CountyFeeCredit;
        this.CountyExcessCreditM = jurisdictionFeeInquiryVo.CountyExcessCreditM;
		this.ElectricFee = jurisdictionFeeInquiryVo.ElectricFee;
		this.ElectricFeeCredit = jurisdictionFeeInquiryVo.ElectricFeeCredit;
		this.RegistrationFee = jurisdictionFeeInquiryVo.RegistrationFee;
		this.RegistrationFeeII = jurisdictionFeeInquiryVo.RegistrationFeeII;
		this.RegistrationCreditII = jurisdictionFeeInquiryVo.RegistrationCreditII;
		this.RegistrationCredit = jurisdictionFeeInquiryVo.RegistrationCredit;
        this.RegistrationExcessCredit = jurisdictionFeeInquiryVo.RegistrationExcessCredit;
		this.HybridFee = jurisdictionFeeInquiryVo.HybridFee;
		this.HybridFeeCredit = jurisdictionFeeInquiryVo.HybridFeeCredit;
		this.HighwayUseTax = jurisdictionFeeInquiryVo.HighwayUseTax;
		this.HighwayUseTaxCredit = jurisdictionFeeInquiryVo.HighwayUseTaxCredit;
		this.LightVehFee = jurisdictionFeeInquiryVo.LightVehFee;
		this.LightVehCredit = jurisdictionFeeInquiryVo.LightVehCredit;
		this.SupplementNo = jurisdictionFeeInquiryVo.SupplementNo;
		this.ConCrdtM = jurisdictionFeeInquiryVo.ConCrdtM;
		this.CreditConsume = jurisdictionFeeInquiryVo.CreditConsume;
		this.isDisplay = jurisdictionFeeInquiryVo.isDisplay;
		// After conversion the view model holds VehicleFeeVM objects, a different type from the
		// Vo's VehicleFeeVo items.
		this.VehicleFeeList = VOExtensions.ToVMs(jurisdictionFeeInquiryVo.VehicleFeeList);
		this.VehicleFeeListUS = VOExtensions.ToVMs(jurisdictionFeeInquiryVo.VehicleFeeListUS);
		this.USAmount = jurisdictionFeeInquiryVo.USAmount;
		this.CADAmount = jurisdictionFeeInquiryVo.CADAmount;
		}

        /// <summary>
        /// Builds a new Vo on each call and writes back the same 30 properties the constructor
        /// reads. A property added to only one of the two methods is lost on a VM to Vo to VM trip.
        /// </summary>
        public JurisdictionFeeInquiryVo toJurisdictionFeeInquiryVo()
        {
            JurisdictionFeeInquiryVo jurisdictionFeeInquiryVo = new JurisdictionFeeInquiryVo();
			jurisdictionFeeInquiryVo.AccountNo = AccountNo;
			jurisdictionFeeInquiryVo.FleetNo = FleetNo;
			jurisdictionFeeInquiryVo.FleetExpYear = FleetExpYear;
			jurisdictionFeeInquiryVo.Vin = Vin;
			jurisdictionFeeInquiryVo.AchdFee = AchdFee;
			jurisdictionFeeInquiryVo.AchdFeeCredit = AchdFeeCredit;
			jurisdictionFeeInquiryVo.CountyFee = CountyFee;
			jurisdictionFeeInquiryVo.CountyFeeCredit = CountyFeeCredit;
			jurisdictionFeeInquiryVo.CountyExcessCreditM = CountyExcessCreditM;
			jurisdictionFeeInquiryVo.ElectricFee = ElectricFee;
			jurisdictionFeeInquiryVo.ElectricFeeCredit = ElectricFeeCredit;
			jurisdictionFeeInquiryVo.RegistrationFee = RegistrationFee;
			jurisdictionFeeInquiryVo.RegistrationFeeII = RegistrationFeeII;
			jurisdictionFeeInquiryVo.RegistrationCreditII = RegistrationCreditII;
			jurisdictionFeeInquiryVo.RegistrationCredit = RegistrationCredit;
			jurisdictionFeeInquiryVo.RegistrationExcessCredit = RegistrationExcessCredit;
			jurisdictionFeeInquiryVo.HybridFee = HybridFee;
			jurisdictionFeeInquiryVo.HybridFeeCredit = HybridFeeCredit;
			jurisdictionFeeInquiryVo.HighwayUseTax = HighwayUseTax;
			jurisdictionFeeInquiryVo.HighwayUseTaxCredit = HighwayUseTaxCredit;
			jurisdictionFeeInquiryVo.LightVehFee = LightVehFee;
			jurisdictionFeeInquiryVo.LightVehCredit = LightVehCredit;
			jurisdictionFeeInquiryVo.SupplementNo = SupplementNo;
			jurisdictionFeeInquiryVo.ConCrdtM = ConCrdtM;
			jurisdictionFeeInquiryVo.CreditConsume = CreditConsume;
			jurisdictionFeeInquiryVo.isDisplay = isDisplay;
			// ToVOs turns the VehicleFeeVM lists back into VehicleFeeVo lists, the reverse of the
			// constructor's ToVMs.
			jurisdictionFeeInquiryVo.VehicleFeeList = VOExtensions.ToVOs(VehicleFeeList);
			jurisdictionFeeInquiryVo.VehicleFeeListUS = VOExtensions.ToVOs(VehicleFeeListUS);
			jurisdictionFeeInquiryVo.USAmount = USAmount;
			jurisdictionFeeInquiryVo.CADAmount = CADAmount;
            return jurisdictionFeeInquiryVo;
        }

        /// <summary>
        /// Vehicle Account No - Right 9 part of the FleetNbr
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo), cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers), cRange(cRangeAttribute.RangeType.AccountNo)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAccountNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Fleet Nbr - Left 2 part of the FleetNbr
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo), cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers), cRange(cRangeAttribute.RangeType.FleetNo)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblFleetNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public short? FleetNo { get; set; }
        /// <summary>
        /// Vehicle Expiration year
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear), cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers), cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblFleetExpirationYear", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public short? FleetExpYear { get; set; }

        /// <summary>
        /// Vehicle Supplement No
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo), cTextboxFilterAttribute(cBaseTextboxFilterAttribute.FilterType.Numbers), cRange(cRangeAttribute.RangeType.SupplementNo)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblSupplementNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// Vin
        /// </summary>
        [cTextBoxMaxlengthAttribute(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string Vin { get; set; }

        /// <summary>
        /// Fee and credit amounts are strings holding display text. Arithmetic on them needs
        /// parsing first, and a null or empty value is not the same as zero.
        /// </summary>
        public string RegistrationFee { get; set; }
        public string RegistrationCredit { get; set; }
        public string RegistrationFeeII { get; set; }
        public string RegistrationCreditII { get; set; }
        public string AchdFee { get; set; }
        public string AchdFeeCredit { get; set; }
        public string CountyFee { get; set; }
        public string CountyFeeCredit { get; set; }
        public string ElectricFee { get; set; }
        public string ElectricFeeCredit { get; set; }
        public string HybridFee { get; set; }
        public string HybridFeeCredit { get; set; }
        public string RegistrationExcessCredit { get; set; }
        public string HighwayUseTax { get; set; }
        public string HighwayUseTaxCredit { get; set; }
        public string LightVehFee { get; set; }
        public string LightVehCredit { get; set; }

        public string ConCrdtM{ get; set; }
        public string CreditConsume { get; set; }
        public string CountyExcessCreditM { get; set; }

        /// <summary>
        /// Both mappings convert VehicleFeeList and VehicleFeeListUS separately, so the two lists
        /// stay independent of each other; USAmount and CADAmount beside them are strings too.
        /// </summary>
        public List<VehicleFeeVM> VehicleFeeList { get; set; }
        public List<VehicleFeeVM> VehicleFeeListUS { get; set; }

        /// <summary>
        /// Neither mapping method reads or writes NoofVehicles, so its value does not pass through
        /// JurisdictionFeeInquiryVo.
        /// </summary>
        public string NoofVehicles { get; set; }

        public string USAmount { get; set; }
        public string CADAmount { get; set; }
        /// <summary>
        /// Copied in both directions like the fee fields; defaults to false on a new instance.
        /// </summary>
        public bool isDisplay { get; set; }

        /// <summary>
        /// Maps DTOs to rows in input order: an empty list gives an empty result, and a null list
        /// throws NullReferenceException when the foreach starts. It uses no instance state, so it
        /// can be called on any instance.
        /// </summary>
        public List<VehicleFeeVM> getVehicleFeeList (List<VehicleFeeDto> vehicleFeeDtos)
        {
            List<VehicleFeeVM> VehicleFeeVms = new List<VehicleFeeVM>();
            foreach (VehicleFeeDto vehicleFeeDto in vehicleFeeDtos) 
            {
                VehicleFeeVms.Add(getVehicleFee(vehicleFeeDto));
            }
            return VehicleFeeVms;
        }

        /// <summary>
        /// Jur goes to Jurisdiction unchanged. IrpFeeM, CreditM, VehFullM and ExcessCreditM pass
        /// through StringUtil.amtToString with true into IRPFees, CreditApplied, NetAmount and
        /// ExcessCredit, so the row carries text rather than numbers. A null DTO throws on the
        /// first read.
        /// </summary>
        public VehicleFeeVM getVehicleFee (VehicleFeeDto vehicleFeeDto)
        {
            VehicleFeeVM vehicleFeeVM = new VehicleFeeVM();
            vehicleFeeVM.Jurisdiction = vehicleFeeDto.Jur;
            vehicleFeeVM.IRPFees = StringUtil.amtToString(vehicleFeeDto.IrpFeeM, true);
            vehicleFeeVM.CreditApplied = StringUtil.amtToString(vehicleFeeDto.CreditM, true);
            vehicleFeeVM.NetAmount = StringUtil.amtToString(vehicleFeeDto.VehFullM, true);
            vehicleFeeVM.ExcessCredit = StringUtil.amtToString(vehicleFeeDto.ExcessCreditM, true);

            return vehicleFeeVM;
        }
    }

    /// <summary>
    /// One row of the vehicle fee lists: a jurisdiction plus four amount strings.
    /// </summary>
    public class VehicleFeeVM : BaseViewModel
    {
        public VehicleFeeVM()
        {

        }

        /// <summary>
        /// Copies the five fields of the nested VehicleFeeVo; a null argument throws.
        /// </summary>
        public VehicleFeeVM(JurisdictionFeeInquiryVo.VehicleFeeVo vehicleFeeVo)
        {
            this.Jurisdiction = vehicleFeeVo.Jurisdiction;
            this.IRPFees = vehicleFeeVo.IRPFees;
            this.CreditApplied = vehicleFeeVo.CreditApplied;
            this.NetAmount = vehicleFeeVo.NetAmount ;
            this.ExcessCredit = vehicleFeeVo.ExcessCredit;
        }
        /// <summary>
        /// Reverse of the constructor: it returns a new VehicleFeeVo, and together the two methods
        /// carry all five fields through a round trip.
        /// </summary>
        public JurisdictionFeeInquiryVo.VehicleFeeVo toVehicleFeeVo()
        {
            JurisdictionFeeInquiryVo.VehicleFeeVo vehicleFee = new JurisdictionFeeInquiryVo.VehicleFeeVo();
            vehicleFee.Jurisdiction = this.Jurisdiction;
            vehicleFee.IRPFees = this.IRPFees;
            vehicleFee.CreditApplied = this.CreditApplied;
            vehicleFee.NetAmount = this.NetAmount;
            vehicleFee.ExcessCredit = this.ExcessCredit;
            return vehicleFee;
        }
        public string Jurisdiction { get; set; }
        public string IRPFees{ get; set; }
        public string CreditApplied { get; set; }
        public string NetAmount { get; set; }
        public string ExcessCredit { get; set; }

    }

}
