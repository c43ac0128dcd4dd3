/*
 * View model for one weight row of a weight group, holding current and old weights as strings so
 * text inputs can show blanks. getWeightModelFromDto builds a new instance from a WeightDto,
 * copying account, fleet, expiry, supplement and jurisdiction, then formatting the four weight
 * values according to setZero. The instance the method is called on is neither read nor changed.
 */
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.WeightGroup
{
    public class WeightVM : BaseViewModel
    {
        public int index { get; set; }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public int AccountNo { get; set; }
    
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public Int16 FleetExpYear { get; set; }
        
        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        public Int16 FleetExpMonth { get; set; }

        public string FleetNo { get; set; }

        public string Juris { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(6)]
        public string OldWeightKgs { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(6)]
        public string OldWeightQ { get; set; }

        public Int16 SupplementNo { get; set; }

        public int WeightGroupNbr { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(6)]
        public string WeightKgs { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(6)]
        public string WeightQ { get; set; }
        
        public bool DisableWeightQ { get; set; }

        public bool setJurColor { get; set; }
        public WeightVM getWeightModelFromDto(WeightDto weightDto, bool setZero)
        {
            // WeightGroupNbr, index, DisableWeightQ and setJurColor are not set here and keep
            // their defaults, false or 0.
            WeightVM weightVM = new WeightVM();
            weightVM.AccountNo = weightDto.AccountNbr;
            weightVM.FleetNo = weightDto.FltNbr.ToString();
            weightVM.FleetExpYear = weightDto.FltExpCcYy;
            weightVM.FleetExpMonth = weightDto.FltExpMm;
            weightVM.SupplementNo = weightDto.SupNbr;
            weightVM.Juris = weightDto.Juris;
            // With setZero true a zero weight becomes an empty string: WgtQ 0 and WgtKgs 1500 give
            // WeightQ "" and WeightKgs "1500". With setZero false the same DTO gives "0" and
            // "1500".
            if (setZero)
            {
                weightVM.WeightQ = weightDto.WgtQ == 0 ? string.Empty : weightDto.WgtQ.ToString();
                weightVM.WeightKgs = weightDto.WgtKgs == 0 ? string.Empty : weightDto.WgtKgs.ToString();
                weightVM.OldWeightQ = weightDto.OldWgtQ == 0 ? string.Empty : weightDto.OldWgtQ.ToString();
                weightVM.OldWeightKgs = weightDto.OldWgtKgs == 0 ? string.Empty : weightDto.OldWgtKgs.ToString();
            }
            else
            {
                weightVM.WeightQ = weightDto.WgtQ.ToString();
                weightVM.WeightKgs = weightDto.WgtKgs.ToString();
                weightVM.OldWeightQ = weightDto.OldWgtQ.ToString();
                weightVM.OldWeightKgs = weightDto.OldWgtKgs.ToString();
            }
            return weightVM;
        }
    }
}
