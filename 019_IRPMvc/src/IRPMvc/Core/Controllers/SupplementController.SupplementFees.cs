/*
 * Builds the fee figures shown on a supplement inquiry screen from supplement fee rows, the
 * invoice and vehicle supplement data. addToFeeList turns one fee into a display row.
 * asynchronousFill is the main path: it reads invoice totals and sorts each fee row by its type
 * code into running totals and waive flags. It then gathers vehicle credits from the vehicle
 * supplement rows and from the per-jurisdiction pairs passed in, and writes formatted amount
 * strings onto the view model. setAllFeesFromSuppFeeDtos runs inside asynchronousFill and sets the
 * model's AdminFees, while getLatePenaltyFees separately picks the LPP amount out of the same fee
 * rows.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models.Supplement;
using Utility.Core.MVC;
using Utility.Core.Models.Billing;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using static Utility.Core.Models.Billing.BillingVM;
using System.Reflection.Metadata;
using Serilog;
using Microsoft.Extensions.Configuration;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// Puts the same amount into both OriginalFeeAmount and FeeAmount, so a new row starts
        /// unadjusted and later waiving can change FeeAmount while the original stays available.
        /// isWaivable is false when the caller omits it.
        /// </summary>
        public BillingVM.FeeDetailRow addToFeeList(String feetype, String discription, decimal amount, bool iswaive, bool isVisible,bool displayInFooter,Boolean isWaivable=false)
        {
            BillingVM.FeeDetailRow feeDetailRow = new BillingVM.FeeDetailRow();
            feeDetailRow.FeeCode = feetype;
            feeDetailRow.OriginalFeeAmount = amount;
            feeDetailRow.WaiveF = iswaive;
            feeDetailRow.isWaivable = isWaivable;
            feeDetailRow.FeeAmount = amount;
            feeDetailRow.FeeDescription = discription;
            feeDetailRow.VisibleF = isVisible;
            feeDetailRow.DisplayInFooter = displayInFooter;
            return feeDetailRow;
        }
        /// <summary>
        /// Fills the model in place through several synchronous query-service calls. Each entry in
        /// result is keyed by a jurisdiction code, and its Value array must hold at least two
        /// numbers. Index 0 is treated as a registration fee. Index 1 is summed into credit applied
        /// and, for the base jurisdiction, is also taken as state tax.
        /// </summary>
        private void asynchronousFill(SuppFeeDto[] suppFeeDtos, SupplementDto supplementDto, List<KeyValuePair<string, Decimal[]>> result, int canno, SupplementInquiryViewVM model)
        {
            model.EffectiveDate = "";
            decimal cabCardFee = 0.0M;
            decimal PpFee = 0.0M;
            decimal tpFee = 0.0M;
            decimal latePenalty = 0.0M;
            decimal vehFee = 0.0M;
            decimal vehCredit = 0.0M;
            decimal latePenaltyF = 0.0M;
            decimal actualFees = 0.0M;
            decimal newFees = 0.0M;
            decimal duplicatePlateFee = 0.0M;
            decimal validationStickerFee = 0.0M;
            decimal permitFee = 0.0M;
            decimal nsfFees = 0.0M;
            decimal hourFees = 0.0M;
            decimal rstFees = 0.0M;
            decimal cvfFees = 0.0M;
            decimal denialFees = 0.0M;
            decimal stfTax = 0.0M;
            decimal creditApplied = 0.0M;
            decimal intTax = 0.0M;
            decimal totalCreditApplied = 0.0M;
            decimal totalFees = 0.0M;
            decimal Registration = 0.0M;
            decimal ownerShipBookFees = 0.0M;
            decimal countyCreditApplied = 0.00M;
            decimal vehicleStateTax = 0.00M;
            decimal escrowApplied = 0.00M;

            // A missing invoice is not an error: the else branch shows zero totals instead.
            EntInvoiceDto invoiceDto = _iEntInvoiceQueryService.fetchInvDtls(supplementDto.getInvoiceNbrInd());

            if (invoiceDto != null)
            {
                Decimal OriginalInvoiceAmtUsd = Convert.ToDecimal(invoiceDto.OriginalInvoiceAmtUsd);
                actualFees = Convert.ToDecimal(invoiceDto.InvoiceAdjAmtUsd);
                // TotalDue is the original invoice amount minus the adjustment amount; for
                // example, an original of 500 with an adjustment of 50 gives 450.00. TotalNetDue
                // is taken directly from the invoice's amount due.
                model.TotalDue = StringUtil.amtToString(Convert.ToDecimal(OriginalInvoiceAmtUsd - actualFees), true);
                model.TotalNetDue = StringUtil.amtToString(Convert.ToDecimal(invoiceDto.InvoiceAmtDueUsd), true);
            }
            else
            {
                actualFees = 0.0M;
                model.TotalDue = StringUtil.amtToString(0.00M, true);
                model.TotalNetDue = StringUtil.amtToString(0.00M,true);
            }
            // Collects a Y or N waive flag per fee category. Since each matching row overwrites
            // the flag, the last row of a category in the array decides it.
            OverrideSupfeeDto overrideSupfeeDto = new OverrideSupfeeDto();

            foreach (SuppFeeDto suppFeeDto in suppFeeDtos)
            {

                if (suppFeeDto.getAdmFeeType().Trim() != "LPP")
                {
                    latePenalty += suppFeeDto.AdmFeeM;
                }
                // This if/else chain puts each row into at most one category. NEWCAB, CAB and CHB
                // rows all add to the same cab card total.
                if ((suppFeeDto.getAdmFeeType() == "NEWCAB" || suppFeeDto.getAdmFeeType() == "CAB") || suppFeeDto.getAdmFeeType() == "CAB")
                {
                    cabCardFee += suppFeeDto.AdmFeeM;

                    if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                    {
                        overrideSupfeeDto.ReplaceCabCardFeeOverride = "Y";
                    }
                    else
                    {
                        overrideSupfeeDto.ReplaceCabCardFeeOverride = "N";
                    }
                }
                else if (suppFeeDto.getAdmFeeType() == "CHB")
                {
                    cabCardFee = suppFeeDto.AdmFeeM + cabCardFee;

                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new string[] { "PPLT", "PPLTPL" }))
                {
                    PpFee += suppFeeDto.AdmFeeM;
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(),
                    new string[] { "TPLT", "TPLTPL" }))
                {
                    tpFee += suppFeeDto.AdmFeeM;
                }
                else if (suppFeeDto.getAdmFeeType() == "PEN")
                {
                    // Plain assignment rather than a sum, so if several PEN rows exist only the
                    // last one's amount is kept; RST and CVF below behave the same way.
                    latePenaltyF = suppFeeDto.AdmFeeM;
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(),
                    new string[] { "NSF", "NSA", "NSC", "NSP" }))
                {
                    nsfFees += suppFeeDto.AdmFeeM;
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new string[] { "01H", "08H" }))
                {
                    hourFees += suppFeeDto.AdmFeeM;
                }
                else if (suppFeeDto.getAdmFeeType() == "RST")
                {
                    rstFees = suppFeeDto.AdmFeeM;
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new string[] { "DEN", "DFC", "TLL" }))
                {
                    denialFees += suppFeeDto.AdmFeeM;
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                    {
                        overrideSupfeeDto.DenialFeeOverride = "Y";
                    }
                    else
                    {
                        overrideSupfeeDto.DenialFeeOverride = "N";
                    }
                }
                else if (suppFeeDto.getAdmFeeType() == "CVF")
                {
                    cvfFees = suppFeeDto.AdmFeeM;
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new string[] { "ADM", "INS", "LTTR" }))
                {
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                    {
                        overrideSupfeeDto.AdminFeeOverride = "Y";
                    }
                    else
                    {
                        overrideSupfeeDto.AdminFeeOverride = "N";
                    }
                }
                else if (suppFeeDto.getAdmFeeType() == "PXF")
                {
                    // The last PXF row wins. Because RPT rows also overwrite duplicatePlateFee,
                    // the transfer plate fee shown is whichever of PXF or RPT appears last in the
                    // array.
                    duplicatePlateFee = suppFeeDto.AdmFeeM;
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                    {
                        overrideSupfeeDto.PlateTransferFeeOverride = "Y";
                    }
                    else
                    {
                        overrideSupfeeDto.PlateTransferFeeOverride = "N";
                    }
                }
                else if (suppFeeDto.getAdmFeeType() == "RVT")
                {
                    validationStickerFee = suppFeeDto.AdmFeeM;
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                    {
                        overrideSupfeeDto.ReplaceValidationStickerFeeOverride = "Y";
                    }
                    else
                    {
                        overrideSupfeeDto.ReplaceValidationStickerFeeOverride = "N";
                    }
                }
                else if (suppFeeDto.getAdmFeeType() == "RPT")
                {
                    permitFee = suppFeeDto.AdmFeeM;
                    duplicatePlateFee = permitFee;
                    if (StringUtil.equalsIgnoreCase(suppFeeDto.getWaiveFlag(), "Y"))
                    {
                        overrideSupfeeDto.ReplacePermitFeeOverride = "Y";
                    }
                    else
                    {
                        overrideSupfeeDto.ReplacePermitFeeOverride = "N";
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new string[] { "CMVA", "CMVAPL", "ELNENOR", "TRNPL" }))
                {
                    Registration += suppFeeDto.AdmFeeM;
                }
                else if (StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(), new string[] { "IBKFPTY" }))
                {
                    ownerShipBookFees += suppFeeDto.AdmFeeM;
                }

                // This check runs for every row, independently of the chain above. Any fee type
                // not in this list adds to newFees. For example, rows PPLT 20, ADM 5 and NSF 15
                // give newFees of 20.
                if (!StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(),
                    new string[] { "PPLT", "PPLTPL",
                        "TPLT", "TPLTPL", "NEWCAB", "STF", "CAB", "CMVA", "CMVAPL", "ELNENOR", "TRNPL", "STFPL", "IBKFPTY", "CBKFPTY" }))
                {
                    newFees += suppFeeDto.AdmFeeM;
                }

                // Sales tax rows are summed outside the chain, so STF and STFPL amounts feed
                // stfTax and never the category totals above.
                if (suppFeeDto.getAdmFeeType() == "STF" || suppFeeDto.getAdmFeeType() == "STFPL")
                {
                    stfTax += suppFeeDto.AdmFeeM;
                }
                if (suppFeeDto.getAdmFeeType() == "INT")
                {
                    intTax += suppFeeDto.AdmFeeM;
                }
            }
            VehicleSupplementDto[] vehicleSuppDtosSet = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
           
            // For EOD supplements the vehicle rows come from the error-correction service instead.
            // They are looked up through the correction record's supplement number and the
            // supplement's UId.
            if (supplementDto.SuppTypeInd.Equals("EOD"))
            {
                CorrectionDto corDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.getUId());

                VehicleSupplementDto[] vehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, corDto.SuppNo, supplementDto.UId);

                vehicleSuppDtosSet = vehicleSupplementDtos;
            }
            if (vehicleSuppDtosSet != null)
            {
                foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSuppDtosSet)
                {
                    totalCreditApplied += vehicleSupplementDto.CountyCreditConsumedAmt;
                }
            }

            List<BaseVehFeesDto> suppVehBaseFeesDto = _iVehicleQueryService.getBaseVehFeesDtos(supplementDto.AccountNbr, supplementDto.FltNbr,supplementDto.FltExpCcYy,supplementDto.FltExpMm,supplementDto.SuppNbr);



            // Adds up every jurisdiction pair in result: index 0 goes into vehFee and index 1 into
            // vehCredit, whatever the jurisdiction.
            foreach (KeyValuePair<string, Decimal[]> keyvaluepair in result)
            {
                vehFee += keyvaluepair.Value[0];
                vehCredit += keyvaluepair.Value[1];
            }
            model.CreditApplied = StringUtil.amtToString(vehCredit, true);
            // Fetched again with the regular supplement key and not replaced for EOD, so
            // CountyCredit always reflects the regular vehicle supplement rows.
            VehicleSupplementDto[] veh1 = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
            if (veh1 != null)
            {
                foreach (VehicleSupplementDto vehicleSupplementDto in veh1)
                {
                    countyCreditApplied += vehicleSupplementDto.CountyCreditConsumedAmt;
                }
            }
            model.CountyCredit = StringUtil.amtToString(countyCreditApplied, true);

            int accountNbr = supplementDto.getAccountNbr();
            short fltNbr = supplementDto.getFltNbr();
            short fltExpCcYy = supplementDto.getFltExpCcYy();
            short fltExpMm = supplementDto.getFltExpMm();
            Int16 suppNbr = supplementDto.getSuppNbr();
            decimal baseVehicleCreditApplied = 0.0M;
            decimal AX_V2_FEES_FETCHVEH = 0.0M;
            decimal Solution_V9_1_1_FEES_FETCHVEH = 0.0M;
            decimal Solution_V9_R1_1_FEES_FETCHVEH = 0.0M;
            decimal vehicleRegistrationFees = 0.0M;
            decimal vehicleStrFees = 0.0M;
            decimal baseRegistrationFees = 0.0M;
            decimal foreignStateRegistrationFees = 0.0M;
            decimal baseStateTaxFees = 0.0M;
            decimal foreignStateTaxFees = 0.0M;

            decimal vehicleForCreditApplied = 0.00M;
            decimal vehicleForeignAmt = 0.00M;
            decimal vehicleIntFees = 0.00M;
            decimal vehicleCreditFees = 0.00M;
            decimal balaceDue = 0.00M;
            decimal vehicleBaseCreditApplied = 0.00M;
            decimal vehicleForeignSTRFees = 0.00M;

            var isAXVinConvertedData = _iSupplementQueryService.isAXVinConvertedData(accountNbr, fltNbr, fltExpCcYy, fltExpMm, suppNbr);

            // The four decimals are passed by ref, so the service can set them; the AX conversion
            // flag from the previous call is passed along with the base jurisdiction.
            _iVehicleQueryService.getVehiclesFees(accountNbr, fltNbr, fltExpCcYy, fltExpMm, suppNbr, Constants.UtilSettings.BaseJuris, ref AX_V2_FEES_FETCHVEH, ref Solution_V9_1_1_FEES_FETCHVEH, ref Solution_V9_R1_1_FEES_FETCHVEH, ref vehicleRegistrationFees, isAXVinConvertedData);

            baseVehicleCreditApplied = AX_V2_FEES_FETCHVEH;
            // The two service totals are turned into a difference here.
            decimal vehFees = Solution_V9_R1_1_FEES_FETCHVEH - AX_V2_FEES_FETCHVEH;

            vehicleStrFees = _iVehicleQueryService.getBaseVehicleFeesForNY(accountNbr, fltNbr, fltExpCcYy, fltExpMm, suppNbr, -1);


            // The base jurisdiction is found by comparing trimmed keys, and its amounts are
            // assigned rather than summed, so a repeated base key keeps the last pair. All other
            // jurisdictions are summed. For example, {base:[100,5], A:[20,1], B:[30,2]} gives base
            // registration 100, base tax 5, foreign registration 50 and foreign tax 3.
            foreach (KeyValuePair<string, Decimal[]> keyvaluepair in result)
            {
                if (keyvaluepair.Key.Trim() == Constants.UtilSettings.BaseJuris.Trim())
                {
                    baseRegistrationFees = keyvaluepair.Value[0];
                    baseStateTaxFees = keyvaluepair.Value[1];
                }
                else
                {
                    foreignStateRegistrationFees = foreignStateRegistrationFees + keyvaluepair.Value[0];
                    foreignStateTaxFees = foreignStateTaxFees + keyvaluepair.Value[1];
                }
            }
            decimal vehTotalFees = 0.00M;
            vehTotalFees = Convert.ToDecimal(vehicleForeignAmt - vehicleIntFees);

            // Overwrites the CreditApplied set earlier: DEV supplements show the literal "0", and
            // all others get the formatted vehCredit again.
            if (supplementDto.getSuppTypeInd() == "DEV")
            {
                model.CreditApplied = "0";
            }
            else
            {
                model.CreditApplied = StringUtil.amtToString(vehCredit, true);
            }

            model.ForeignJurFees = StringUtil.amtToString(vehTotalFees, true);
            model.ForeignJurCreditApplied = StringUtil.amtToString(vehicleForCreditApplied, true);

            // Only sets model.AdminFees, so calling it before the assignments below does not
            // affect them.
            setAllFeesFromSuppFeeDtos(suppFeeDtos, ref model);


            // Registration shown is base plus foreign jurisdiction registration from result, plus
            // the CMVA/CMVAPL/ELNENOR/TRNPL rows and IBKFPTY ownership book rows. For example, 100
            // + 50 + 25 + 10 gives 185.00.
            model.RegistrationFee = StringUtil.amtToString(baseRegistrationFees + Registration + foreignStateRegistrationFees + ownerShipBookFees, true);
            model.SalesTaxFee = StringUtil.amtToString(stfTax, true);
            // AdminFee comes from newFees and is a different figure from the AdminFees value set
            // by setAllFeesFromSuppFeeDtos, which uses its own exclusion list.
            model.AdminFee = StringUtil.amtToString(newFees, true);
            model.PowerUnitPlateFee = StringUtil.amtToString(PpFee, true);
            model.TransferPlateFee = StringUtil.amtToString(duplicatePlateFee, true);
            model.TrailerUnitPlateFee = StringUtil.amtToString(tpFee, true);
            model.CabCardFee = StringUtil.amtToString(cabCardFee, true);

            // Limits the escrow lookup to the UIESCIRP customer role and the IRP, CMV and RES
            // registration subsystems, with available status.
            List<string> includeCustomerRoles = new List<string>();
            List<string> includeRegSubsystems = new List<string>();
            includeCustomerRoles.Add("UIESCIRP");
            includeRegSubsystems.Add("IRP");
            includeRegSubsystems.Add("CMV");
            includeRegSubsystems.Add("RES");

            List<MvCustCrEscrowDto> availCustCrDtos = _iBillingQueryService.getMaxAvailableProcessedCustCrEscrowDtoList(supplementDto.AccountNbr, includeRegSubsystems,
                                                            new List<int>(), includeCustomerRoles,
                                                            Constants.paymentStatusInd.AVIALABLE, true);
            // Only the first returned escrow entry's current credit amount is shown; an empty list
            // shows 0.00.
            Decimal Escrows = availCustCrDtos.Count > 0 ? availCustCrDtos[0].CrAmtCur : 0.00M;
            model.EscrowAvailable = StringUtil.amtToString(Escrows, true);

            balaceDue = vehicleIntFees + vehicleStateTax + vehTotalFees + newFees - (vehicleCreditFees + vehicleForCreditApplied + escrowApplied + vehicleBaseCreditApplied + escrowApplied + vehicleForeignSTRFees);

            // Net amount due adds the base jurisdiction registration fee from result to the
            // computed balance.
            model.NetAmountDue = StringUtil.amtToString(baseRegistrationFees + balaceDue, true);
          
        }
        
        /// <summary>
        /// this is the fee amount method 
        /// </summary>
        /// <param name="suppFeeDtos"></param>
        /// <param name="model"></param>
        private void setAllFeesFromSuppFeeDtos(SuppFeeDto[] suppFeeDtos, ref SupplementInquiryViewVM model)
        {
            // RLFPTY rows are summed into regFee, while ALPPTY and RLPPTY keep only the last row's
            // amount. Only AdminFees is written to the model.
            Decimal AdminFees = 0.0M;
            Decimal regFee = 0.0M;
            Decimal ownerShipBookFees = 0.0M;
            Decimal cortesyBookfees = 0.0M;
            // When suppFeeDtos is null the model's AdminFees is left as it was rather than set to
            // zero.
            if (suppFeeDtos != null)
            {
                foreach (SuppFeeDto suppFeeDto in suppFeeDtos)
                {
                    if (suppFeeDto.getAdmFeeType() == "RLFPTY")
                    {
                        regFee += suppFeeDto.AdmFeeM;
                    }
                    else if (suppFeeDto.getAdmFeeType() == "ALPPTY")
                    {
                        ownerShipBookFees = suppFeeDto.AdmFeeM;
                    }
                    else if (suppFeeDto.getAdmFeeType() == "RLPPTY")
                    {
                        cortesyBookfees = suppFeeDto.AdmFeeM;
                    }
                    else if (!StringUtil.equalsIgnoreCaseOr(suppFeeDto.getAdmFeeType(),
                        new string[] { "CMVA", "CMVAPL", "ELNENOR", "TRNPL", "REGPTY" ,"IBKFPTY","CBKFPTY"}))
                    {
                        AdminFees += suppFeeDto.AdmFeeM;//these administrative fee irrespective of plate types
                    }
                }
                // Zero is formatted as 0.00; any other total is rounded to two places with
                // Math.Round's default to-even rule, so 12.345 becomes 12.34.
                model.AdminFees = StringUtil.amtToString((AdminFees.Equals(decimal.Zero)) ? 0.00M : Math.Round(AdminFees, 2), true);

            }



        }

        /// <summary>
        /// 
        /// return the fee of latePenalty
        /// </summary>
        /// <param name="suppFeeDtos"></param>
        /// <returns></returns>
        private Decimal getLatePenaltyFees(SuppFeeDto[] suppFeeDtos)
        {
            // Returns 0 when the array is null or holds no LPP row. If several rows are LPP, the
            // last one's amount is returned rather than a sum.
            decimal latePenalty = 0.0M;
            if (suppFeeDtos != null)
            {
                for (int i = 0; i < suppFeeDtos.Length; i++)
                {
                    if (StringUtil.equalsIgnoreCase(suppFeeDtos[i].getAdmFeeType(), "LPP"))
                    {
                        latePenalty = suppFeeDtos[i].AdmFeeM;
                    }
                }

            }
            return latePenalty;

        }

    }
}
