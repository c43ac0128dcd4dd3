/*
 * Holds the state of a tax-return entry form: account identity, return period, filing dates,
 * summary mileage and fuel figures, computed balances, per-jurisdiction rows, and attached comment
 * and supplement models. Nearly every value is a string carrying display-label, textbox-filter,
 * maximum-length, mask and range attributes, and the model itself converts only in
 * JurisGrid.TotalDue. The constructor presets FleetNo from a configuration flag. JurisdictionList
 * holds the choices for JurisdictionId, and each JurisGrid row works out its own TotalDue from two
 * of its string amounts.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Resources;
using Utility.Core.Models.Comments;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;
using Utility.Core.Util;
using Microsoft.AspNetCore.Http;

namespace Utility.Core.Models.AuditTaxReturn
{
    public class AuditTaxEntryVM : BaseViewModel
    {

        /// <summary>
        /// FleetNo starts as "1" only when Constants.ONE_IFTA_FLEET_ONLY is exactly "Y", using an
        /// ordinal, case-sensitive string compare; otherwise it stays null. Model binding sets
        /// properties after construction, so a posted FleetNo replaces the preset.
        /// </summary>
        public AuditTaxEntryVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public String AccountNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String CustomerName { get; set; }

        /// <summary>
        /// TIN uses the AccountNo maximum-length type, the same as AccountNo.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]

        public String TIN { get; set; }

        /// <summary>
        /// Besides the numbers-only filter and fleet length, FleetNo carries the range attribute
        /// keyed to IfFleetNo; the constructor may already have set it to "1".
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public String FleetNo { get; set; }


        /// <summary>
        /// Qtr is held to one numeric character but has no range attribute here, whereas the search
        /// model's StartQtr and EndQtr add cRange(1, 4).
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(1)]
        public String Qtr { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public String ReturnYear { get; set; }

        /// <summary>
        /// LicenseYear uses the fleet-expiration-year length and range types, the same range type
        /// the search model applies to StartYear and EndYear.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public String LicenseYear { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public String FuelType { get; set; }

        /// <summary>
        /// AmdNo has a numbers filter but no maximum length, so its length is not bounded by an
        /// attribute.
        /// </summary>
        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String AmdNo { get; set; }

        [Display(Name = "lblAmend", ResourceType = typeof(AppResources))]
        public String Amend { get; set; }
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public String DBA { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public String UsdotNbr { get; set; }
        [Display(Name = "lblLicenseStatus", ResourceType = typeof(AppResources))]
        public String LicenseStatus { get; set; }


        /// <summary>
        /// DueDate, ProcessDate and OriginalFileDate carry the same six attributes: date-length
        /// maximum, date mask, mask-length and date-format validators, and a date range. The value
        /// stays a string, and this model never parses it into a DateTime.
        /// </summary>
        [Display(Name = "lblDueDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String DueDate { get; set; }

        /// <summary>
        /// ProcessDate is shown with the lblPostmarkDate label, so the property name and the
        /// on-screen caption differ.
        /// </summary>
        [Display(Name = "lblPostmarkDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String ProcessDate { get; set; }

        [Display(Name = "lblOriginalFileDt", ResourceType = typeof(AppResources))]

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String OriginalFileDate { get; set; }

        /// <summary>
        /// This flag is paired by name with OriginalFileDate and defaults to false, like the other
        /// _Visible_F flags, until something sets it.
        /// </summary>
        public Boolean OriginalFileDate_Visible_F { get; set; }

        [Display(Name = "lblNoOperation", ResourceType = typeof(AppResources))]
        public Boolean NoOperation { get; set; }


        [Display(Name = "lblJurisdictioName", ResourceType = typeof(AppResources))]
        public String JurisName { get; set; }

        /// <summary>
        /// JurisdictionId holds the selected value as a string, matched against the Value of the
        /// items in JurisdictionList.
        /// </summary>
        [Display(Name = "lblJurisdictionList", ResourceType = typeof(AppResources))]
        public String JurisdictionId { get; set; }

        /// <summary>
        /// JurisdictionList is null until assigned; the constructor does not create it.
        /// </summary>
        public List<SelectListItem> JurisdictionList { get; set; }

        /// <summary>
        /// The mileage and gallon totals from here through NonIftaGallons accept digits only, up to
        /// nine characters, so they cannot hold a sign or decimal point if the filter is applied.
        /// </summary>
        [Display(Name = "lblTotalMiles", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]

        public String TotalMiles { get; set; }

        [Display(Name = "lblTotalTaxableMiles", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public String TaxableMiles { get; set; }

        [Display(Name = "lblTotalPaidGallons", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public String TotalGallons { get; set; }

        [Display(Name = "lblMilesInNonIftaJur", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public String NonIftaMiles { get; set; }

        [Display(Name = "lblOtherFuel", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public String NonIftaGallons { get; set; }

        [Display(Name = "lblReturnSigned", ResourceType = typeof(AppResources))]
        public Boolean ReturnSignF { get; set; }

        /// <summary>
        /// CTotalMiles shares the lblTotalMilesI label with PTotalMiles, and CTotalGallons shares
        /// lblTotalGallons with PTotalGallons.
        /// </summary>
        [Display(Name = "lblTotalMilesI", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public String CTotalMiles { get; set; }

        /// <summary>
        /// TillMiles and TillGallons accept signed decimals and have no maximum-length attribute,
        /// unlike the nine-character C-prefixed totals beside them.
        /// </summary>
        [Display(Name = "lblTotalColumnD", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]

        public String TillMiles { get; set; }

        [Display(Name = "lblTotalGallons", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(9)]
        public String CTotalGallons { get; set; }

        [Display(Name = "lblTotalColumnG", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        public String TillGallons { get; set; }

        /// <summary>
        /// CMpg has a length limit but no input filter.
        /// </summary>
        [Display(Name = "lblCalculatedMPG", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        public String CMpg { get; set; }

        /// <summary>
        /// The range 0 to 100 and the unsigned decimal filter together admit a value such as "27.5"
        /// but not "-1" or "101".
        /// </summary>
        [Display(Name = "lblOverriddenMPG", ResourceType = typeof(AppResources))]
        [cRange(0d, 100d)]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public String OverriddenMPG { get; set; }

        /// <summary>
        /// ReverseInt and ReversePnlt each have a matching _Visible_F flag that defaults to false.
        /// </summary>
        [Display(Name = "lblReverseInt", ResourceType = typeof(AppResources))]
        public Boolean ReverseInt { get; set; }

        public Boolean ReverseInt_Visible_F { get; set; }

        [Display(Name = "lblReversePnlt", ResourceType = typeof(AppResources))]
        public Boolean ReversePnlt { get; set; }

        public Boolean ReversePnlt_Visible_F { get; set; }


        /// <summary>
        /// RAmountDue and the P-, S- and remaining summary fields down to SAmountOwed have no
        /// filter or length attributes beyond their labels.
        /// </summary>
        [Display(Name = "lblAmountDueUs", ResourceType = typeof(AppResources))]
        public String RAmountDue { get; set; }



        [Display(Name = "lblTotalMilesI", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        public String PTotalMiles { get; set; }

        [Display(Name = "lblTotalGallons", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        public String PTotalGallons { get; set; }

        [Display(Name = "lblMPG", ResourceType = typeof(AppResources))]
        public String PMpg { get; set; }


        [Display(Name = "lblMonthsLate", ResourceType = typeof(AppResources))]
        public String MonthsLate { get; set; }

        [Display(Name = "lblPrevIntPnlt", ResourceType = typeof(AppResources))]
        public String PrvIntPen { get; set; }

        [Display(Name = "lblPreviousPaymentsMadeCredit", ResourceType = typeof(AppResources))]
        public String PayMade { get; set; }

        [Display(Name = "lblReturnAmt", ResourceType = typeof(AppResources))]
        public String STaxDue { get; set; }

        [Display(Name = "lblPenaltyAmt", ResourceType = typeof(AppResources))]
        public String SPenalty { get; set; }

        [Display(Name = "lblAddInt", ResourceType = typeof(AppResources))]
        public String SInterestDue { get; set; }

        /// <summary>
        /// SPrvBal is the only summary amount here with no Display attribute.
        /// </summary>
        public String SPrvBal { get; set; }

        [Display(Name = "lblTotalAmountDueCredit", ResourceType = typeof(AppResources))]
        public String SAmountOwed { get; set; }

        public Boolean ShowMapLink { get; set; }

        [Display(Name = "lblPenaltyAdjusted", ResourceType = typeof(AppResources))]
        public Boolean PenaltyAdjChk { get; set; }

        /// <summary>
        /// Penalty takes unsigned decimals up to ten characters, one more than the mileage fields,
        /// so "1234567.89" fits.
        /// </summary>
        [Display(Name = "lblPenalty", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(10)]
        public String Penalty { get; set; }

        public String JurStatus { get; set; }

        public string sender_button { get; set; }

        /// <summary>
        /// commentsVM1 and iftasupplementVM are not created by the constructor and stay null until
        /// assigned.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        /// <summary>
        /// JurisGridList holds one JurisGrid per row and is null until assigned.
        /// </summary>
        public List<JurisGrid> JurisGridList { get; set; }

        public String ErrorMessage { get; set; }

        public String ReturnStatus { get; set; }

        public String ReturnType { get; set; }

        /// <summary>
        /// The four percentage fields share range −100 to 100, signed decimals and a six-character
        /// limit; "-99.50" is exactly six characters and in range.
        /// </summary>
        [cRange(-100d, 100d)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = "lblMilesPercentage", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        public String MilePercentageApplied { get; set; }

        [cRange(-100d, 100d)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = "lblFuelPercentage", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        public String FuelPercentageApplied { get; set; }

        /// <summary>
        /// MilePercentage shares the lblMilesPercentage label with MilePercentageApplied, and
        /// FuelPercentage shares lblFuelPercentage with FuelPercentageApplied, so the pairs look
        /// the same on screen but are kept as separate values.
        /// </summary>
        [cRange(-100d, 100d)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = "lblMilesPercentage", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        public String MilePercentage { get; set; }

        [cRange(-100d, 100d)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = "lblFuelPercentage", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(6)]
        public String FuelPercentage { get; set; }

        public String CancelButtonText { get; set; }

        /// <summary>
        /// IsAppliedPercentage defaults to false.
        /// </summary>
        public Boolean IsAppliedPercentage { get; set; }

        public IFTASupplementVM iftasupplementVM { get; set; }


        /// <summary>
        /// JurisGrid is one jurisdiction row; like the outer model, it keeps every amount as a
        /// string, and only TotalDue converts any of them.
        /// </summary>
        public class JurisGrid
        {
            /// <summary>
            /// Both delete-checkbox flags start true, while DelChecked itself defaults to false.
            /// </summary>
            public JurisGrid()
            {
                EnableDelChecked = true;
                VisibleDelChecked = true;
            }
            public Boolean DelChecked { get; set; }
            public Boolean EnableDelChecked { get; set; }
            public Boolean VisibleDelChecked { get; set; }
            public String Juris { get; set; }
            public Boolean WaiveInt { get; set; }
            public String EffDateString { get; set; }
            public String Rate { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(9)]
            public String TotalMiles { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(9)]
            public String TotalTaxableMiles { get; set; }

            public String TaxableGallons { get; set; }

            public String NetGallons { get; set; }

            public String CaltaxAmtDue { get; set; }

            public String RtnIntAmtDue { get; set; }


            /// <summary>
            /// In this row, MilePercentage and FuelPercentage are booleans, unlike the string
            /// percentages of the same names on the outer model.
            /// </summary>
            public Boolean MilePercentage { get; set; }


            public Boolean FuelPercentage { get; set; }

            /// <summary>
            /// TotalDue is recomputed on every read. Convert.ToDecimal returns 0 for a null string
            /// and throws FormatException for non-numeric text, parsing with the current culture.
            /// </summary>
            public decimal TotalDue
            {
                get
                {
                    var tRtnIntAmtDue = Convert.ToDecimal(RtnIntAmtDue);
                    // Negative interest is clamped to zero before adding, but the tax amount is
                    // not: tax "100.50" with interest "-3.25" gives 100.50, with interest "2.00"
                    // gives 102.50, and tax "-10" with interest "0" gives −10.
                    var tRtnIntAmtDue_checked = Convert.ToDecimal((tRtnIntAmtDue < 0 ? Convert.ToDecimal(0) : tRtnIntAmtDue));
                    return Convert.ToDecimal(CaltaxAmtDue) + Convert.ToDecimal(tRtnIntAmtDue_checked);
                }
            }
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            [cTextBoxMaxlength(9)]
            public String TotalPaidGallons { get; set; }

            public String PTotalMiles { get; set; }

            public String PTotalTaxableMiles { get; set; }

            public String PTaxPaidGallons { get; set; }
        }
    }
}
