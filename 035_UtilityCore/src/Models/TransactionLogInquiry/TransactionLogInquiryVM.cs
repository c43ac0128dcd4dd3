/*
 * Holds the search criteria from a transaction log inquiry form and turns them into a
 * TransactionLogDto through convertModelToDto. The attributes on each property give its label from
 * AppResources and its input filter, length limit, range or date mask, and the SelectListItem
 * lists supply dropdown options. During conversion, a filled-in TransactionId takes precedence
 * over the other keys, which are then set to -1, empty or 0. Without a TransactionId,
 * ApplicationType "R", "P" or "O" picks which account, fleet or permit keys are copied. The date
 * strings plus optional hour, minute and second parts become the from and to timestamps, and the
 * table checkboxes, type flag, user id and backout choice are copied after them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.TransactionLogInquiry
{
    /// <summary>
    /// convertModelToDto reads only the model passed to it, not the instance it is called on, and
    /// may rewrite that model's Todate.
    /// </summary>
    public class TransactionLogInquiryVM : BaseViewModel
    {
        /// <summary>
        /// Null becomes 0 in the DTO in all three ApplicationType branches, but the TransactionId
        /// path sets -1.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Kept as text and parsed with Convert.ToInt16 only in the "R" branch; null becomes -1,
        /// and text that is not a number within short range makes Convert.ToInt16 throw.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        /// <summary>
        /// Read only in the "R" branch, where null becomes -1.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FleetExpYear { get; set; }

        /// <summary>
        /// Copied only in the "R" branch; every other path sends -1 as the supplement number.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? SupplementNo { get; set; }

        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public short? IFFleetExpYear { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ReturnYear { get; set; }

        /// <summary>
        /// The selected value comes from the options in ReturnQuarterList.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQuarter { get; set; }
        public List<SelectListItem> ReturnQuarterList { get; set; }

        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string AmendmentNo { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }
        public List<SelectListItem> FuelTypeFTAXList { get; set; }

        [Display(Name = "lblTaxReturn", ResourceType = typeof(AppResources))]
        public bool TaxReturn { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(Name = "lblAppNo", ResourceType = typeof(AppResources))]
        public string ApplicationNo { get; set; }

        /// <summary>
        /// The "P" branch parses this into an int PermitNbr (null gives -1), while the "O" branch
        /// copies the raw text into OOPermitNbr.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [Display(Name = "lblPermitNumber", ResourceType = typeof(AppResources))]
        public string PermitNbr { get; set; }

        /// <summary>
        /// The "P" branch maps an empty string to 0 but would pass null to Convert.ToInt16, and the
        /// "O" branch maps null to 0; any other text is parsed as a short.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblPermitYear", ResourceType = typeof(AppResources))]
        public string PermitYear { get; set; }

        [Display(Name = "lblPermitType", ResourceType = typeof(AppResources))]
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }

        /// <summary>
        /// "R", "P" and "O" choose the key branch in convertModelToDto and the DTO flag; any other
        /// value copies no account, fleet or permit keys and sets no flag.
        /// </summary>
        [Display(Name = "lblApplicationType", ResourceType = typeof(AppResources))]
        public string ApplicationType { get; set; }
        public List<SelectListItem> ApplicationTypeList { get; set; }

        /// <summary>
        /// When present, this overrides every other search key in convertModelToDto.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTransactionId", ResourceType = typeof(AppResources))]
        public int? TransactionId { get; set; }

        /// <summary>
        /// Only "Yes" and "No" are recognised; anything else, including null, sends an empty
        /// backout value.
        /// </summary>
        [Display(Name = "lblBackout", ResourceType = typeof(AppResources))]
        public string BackOut { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        [Display(Name = "lblUserId", ResourceType = typeof(AppResources))]
        public string UserId { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        public string Fromdate { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        public string Todate { get; set; }

        /// <summary>
        /// The hour, minute and second parts are added to the date only when all three are filled;
        /// if any one is null, all three are ignored.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFromMinutes", ResourceType = typeof(AppResources))]
        public int? FromdateHH { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFromMinutes", ResourceType = typeof(AppResources))]
        public int? FromdateMM { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFromSecond", ResourceType = typeof(AppResources))]
        public int? FromdateSS { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTimeFormet", ResourceType = typeof(AppResources))]
        public int? TodateHH { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblToMinutes", ResourceType = typeof(AppResources))]
        public int? TodateMM { get; set; }

        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblToSecond", ResourceType = typeof(AppResources))]
        public int? TodateSS { get; set; }

        /// <summary>
        /// Of these checkboxes, only chkFleet and chkSupplement, along with AllTblNameCheck, are
        /// copied into the DTO.
        /// </summary>
        public bool chkFleet { get; set; }
        public bool chkLicense { get; set; }
        public bool chkLocation { get; set; }
        public bool chkTaxReturn { get; set; }
        public bool chkSupplement { get; set; }
        public bool chkPermit { get; set; }
        public bool chkTransaction { get; set; }
        public bool AllTblNameCheck { get; set; }
        public string LegalName { get; set; }


        /// <summary>
        /// Builds the DTO in three stages: search keys (by transaction id or by ApplicationType),
        /// then the from/to timestamps, then the table, flag, user and backout fields. Unset
        /// numeric keys use -1 so the DTO can tell them apart from a real value.
        /// </summary>
        public TransactionLogDto convertModelToDto(TransactionLogInquiryVM model)
        {
            TransactionLogDto TransactionLogDto = new TransactionLogDto();

            // A transaction id identifies a single log row, so the account, fleet, supplement and
            // permit keys are cleared to their "not given" values instead of being read from the
            // model.
            if (model.TransactionId != null)
            {
                int TransactionId = model.TransactionId == null ? 0 : Convert.ToInt32(model.TransactionId);
                TransactionLogDto.setTransId(TransactionId);
                TransactionLogDto.setAccountNo(-1);
                TransactionLogDto.setFleetNo(Convert.ToInt16(-1));
                TransactionLogDto.setFleetExpYear(Convert.ToInt16(-1));
                TransactionLogDto.setSuppNo(Convert.ToInt16(-1));
                TransactionLogDto.PermitType = string.Empty;
                TransactionLogDto.OOPermitNbr = string.Empty;
                TransactionLogDto.PermitNbr = -1;
                // Permit year uses 0 rather than -1, matching the value the "P" and "O" branches
                // give for a missing year.
                TransactionLogDto.Permityear = 0;
            }
            else
            {
                // Fleet-based search: account, fleet number, fleet expiration year and supplement
                // are copied, and each null field becomes its sentinel (0 for account, -1 for the
                // others).
                if (model.ApplicationType == "R")
                {
                    TransactionLogDto.setAccountNo(model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo));
                    TransactionLogDto.setFleetNo(model.FleetNo == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNo));
                    TransactionLogDto.setFleetExpYear(model.FleetExpYear == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetExpYear));
                    if (model.SupplementNo != null)
                    {
                        TransactionLogDto.setSuppNo(model.SupplementNo == null ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupplementNo));
                    }
                    else
                    {
                        TransactionLogDto.setSuppNo(Convert.ToInt16(-1));
                    }
                }
                else if (model.ApplicationType == "P")
                {
                    TransactionLogDto.setAccountNo(model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo));
                    TransactionLogDto.PermitNbr = model.PermitNbr == null ? -1 : Convert.ToInt32(model.PermitNbr);
                    TransactionLogDto.Permityear = model.PermitYear == "" ? Convert.ToInt16(0) : Convert.ToInt16(model.PermitYear);
                    TransactionLogDto.setSuppNo(Convert.ToInt16(-1));

                }
                else if (model.ApplicationType == "O")
                {
                    TransactionLogDto.AccountNo = model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo);
                    TransactionLogDto.OOPermitNbr = model.PermitNbr;
                    TransactionLogDto.Permityear = Convert.ToInt16(model.PermitYear == null ? 0 : Convert.ToInt16(model.PermitYear));
                    TransactionLogDto.PermitType = model.PermitType == null ? "" : model.PermitType;
                }
                // Every path without a transaction id marks the transaction id as not given.
                TransactionLogDto.setTransId(-1);
            }

            // When Fromdate and Todate are both filled in, fall in the same month and year and are
            // at most one day apart, Todate is rewritten as the day after Fromdate, in the
            // application's date format, so the search covers the whole day.
            if (model.Fromdate.isNotBlank() && model.Todate.isNotBlank())
            {
                DateTime FromDay = StringUtil.ConvertToDateTime(model.Fromdate);
                DateTime ToDay = StringUtil.ConvertToDateTime(model.Todate);
                // Math.Abs means a Todate one day before Fromdate also qualifies. For example,
                // Fromdate and Todate both on the 10th gives a Todate of the 11th. The 31st and
                // the 1st of the next month differ in month, so Todate is left as entered.
                if (Math.Abs((ToDay - FromDay).TotalDays) <= 1 && FromDay.Month == ToDay.Month && FromDay.Year == ToDay.Year)
                {
                    model.Todate = StringUtil.DateToString(FromDay.AddDays(1));
                }
            }

            // A blank Fromdate gives DateTime.MinValue, and any complete time parts are still
            // added to it. For example, the 10th with 8, 30 and 0 gives 08:30:00 on the 10th.
            DateTime Frmdte = model.Fromdate.isNotBlank() ? StringUtil.ConvertToDateTime(model.Fromdate) : DateTime.MinValue;
            // AddHours, AddMinutes and AddSeconds accept any value, so out-of-range parts roll
            // over. For example, an hour of 25 lands at 01:00 the next day.
            if (model.FromdateHH != null && model.FromdateMM != null && model.FromdateSS != null)
            {
                Frmdte = Frmdte.AddHours(Convert.ToDouble(model.FromdateHH));
                Frmdte = Frmdte.AddMinutes(Convert.ToDouble(model.FromdateMM));
                Frmdte = Frmdte.AddSeconds(Convert.ToDouble(model.FromdateSS));
            }
            TransactionLogDto.setFromTs(Frmdte);

            DateTime Todte = model.Fromdate.isNotBlank() ? StringUtil.ConvertToDateTime(model.Todate) : DateTime.MinValue;
            // The to-time is added to Todate after any rewrite above. For example, From and To
            // both on the 10th with a to-time of 17:00:00 gives 17:00:00 on the 11th.
            if (model.TodateHH != null && model.TodateMM != null && model.TodateSS != null)
            {

                Todte = Todte.AddHours(Convert.ToDouble(model.TodateHH));
                Todte = Todte.AddMinutes(Convert.ToDouble(model.TodateMM));
                Todte = Todte.AddSeconds(Convert.ToDouble(model.TodateSS));
            }
            TransactionLogDto.setToTs(Todte);
            TransactionLogDto.setFlletTable(model.chkFleet ? true : false);
            TransactionLogDto.setSuppTable(model.chkSupplement ? true : false);
            TransactionLogDto.setAllTable(model.AllTblNameCheck ? true : false);
            // The flag repeats the ApplicationType letter; any other value leaves the flag unset.
            if (model.ApplicationType == "R")
            {
                TransactionLogDto.setFlag("R");
            }
            else if (model.ApplicationType == "P")
            {
                TransactionLogDto.setFlag("P");
            }
            else if (model.ApplicationType == "O")
                TransactionLogDto.setFlag("O");

            // Copied as entered, including null when the field is left empty.
            TransactionLogDto.setUserId(model.UserId);
            // Turns the form's Yes/No choice into the text "true" or "false" stored on the DTO; an
            // empty string means no backout filter was chosen.
            if (model.BackOut == "Yes")
            {
                TransactionLogDto.setBackout("true");
            }
            else if (model.BackOut == "No")
            {
                TransactionLogDto.setBackout("false");
            }
            else
            {
                TransactionLogDto.setBackout("");
            }
            return TransactionLogDto;

        }

    }
}
