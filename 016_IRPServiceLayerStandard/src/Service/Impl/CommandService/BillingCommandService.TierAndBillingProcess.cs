/*
 * Computes a per-vehicle mileage tier for a fleet or its error-correction copy, estimates the
 * first-installment amount so that a negative manual adjustment can be checked, and runs billing
 * for the session's supplement. Both tier methods average total mileage over the non-DEV vehicles
 * and map the result through getTierValue. validateMaualAdjForInstallment relies on
 * calculateInvoiceamountForFirstInstallment, which adds up fee charges and subtracts fee credits.
 * BillingProcess loads the supplement and stamps its dates, then calls callFeeCalculator. Only
 * when that returns no errors does it run convertToSupplementDto, then convertToEntInvoiceDto, and
 * finally generateBilling. All of them share the injected DAOs, query services and logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;

using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService:IBillingCommandService
    {
        #region calculateAndStoreTier

        /// <summary>
        /// Returns false only when no fleet row matches the keys; every exception is logged and
        /// rethrown wrapped, so callers see an exception rather than false. Example: mileage rows
        /// of 30000 and 15000 over 3 non-DEV vehicles give 45000 / 3 = 15000, which is tier 2,
        /// written to FlCvor.
        /// </summary>
        public bool calculateAndStoreTier(int account_nbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr, SessionContext context)
        {


            logger.debug("Entering BillingCommandService.calculateAndStoreTier()");
            bool success = false;

            try
            {

                FleetDto fleetDto = _fleetDao.fetchFleet(account_nbr, fl_nbr, fl_exp_ccyy, fl_exp_mm);

                if (fleetDto != null)
                {
                    // Mileage rows for this supplement; their MileageNumber values are summed into
                    // a long below.
                    MileageDto[] mileageDtos = _mileageDao.getMileageFor(account_nbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, sup_nbr);

                    // Vehicles whose SrvcTypeInd equals "DEV" in any letter case are dropped, so
                    // they don't count toward the vehicle divisor.
                    var vehicleSupplementDtos = _iVehicleQueryService.fetchVehicleSuppDetails(account_nbr, fl_nbr, fl_exp_ccyy, fl_exp_mm, sup_nbr)
                       .Where(a => !StringUtil.equalsIgnoreCase(a.SrvcTypeInd, "DEV"))
                       .ToList();

                    long totalMileage = mileageDtos.Sum(a => a.MileageNumber);                    

                    // Starts at 1 so the division below never divides by zero; with no remaining
                    // vehicles the whole mileage total is treated as the average.
                    int numVeh = 1;

                    if (vehicleSupplementDtos.Count > 0)
                    {
                        numVeh = vehicleSupplementDtos.Count;
                    }

                    // The cast makes this a decimal division, so fractions are kept: 15001 miles
                    // over 2 vehicles is 7500.5, tier 2, where integer division would give 7500,
                    // tier 1.
                    decimal totalMiles = totalMileage / (decimal)numVeh;
                    // The "B" entry is written before FlCvor changes and the "A" entry after the
                    // update, so fleetDto.getString() is captured once in each state; reordering
                    // these steps would log the same image twice.
                    _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_FL, "U", "B", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, fleetDto.getString());
                    fleetDto.FlCvor = getTierValue(totalMiles);

                    _fleetDao.updateFleet(fleetDto);
                    _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_FL, "U", "A", GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, fleetDto.getString());
                    success = true;

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BillingCommandService.calculateAndStoreTier():" + e);

                // The original exception is kept as the inner exception.
                throw new Exception("Exception in BillingCommandService.calculateAndStoreTier():" + e.Message, e);
            }
            return success;
        }

        #endregion calculateAndStoreTier
        
        #region calculateAndStoreTierForErrorCorrection

        /// <summary>
        /// Same averaging and tiering as calculateAndStoreTier, but it reads and writes the
        /// correction tables keyed additionally by corUid and writes no transaction log. It returns
        /// false only when no correction fleet row is found.
        /// </summary>
        public bool calculateAndStoreTierForErrorCorrection(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, int corUid)
        {
            logger.debug("Entering BillingCommandService.calculateAndStoreTierForErrorCorrection()");
            bool success = false;

            try
            {
                CorrectionFleetDto correctionFleetDto = _correctionFleetDao.getCorrFlDetails(accountNbr, flNbr, flExpCcyy, flExpMm, corUid);

                if (correctionFleetDto != null)
                {
                    CorrectionMileageDto[] correctionMileageDtos = _correctionMileageDao.searchMileage(accountNbr, flNbr, flExpCcyy, flExpMm, supNbr, corUid);
                    List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtoList = _correctionVehicleSupplementDao
                        .fetchCorrVehDetails(accountNbr, flNbr, flExpCcyy, flExpMm, supNbr, corUid)
                        .Where(a => !StringUtil.equalsIgnoreCase(a.SrvcTypeInd, "DEV"))
                        .ToList();

                    long totalMileage = correctionMileageDtos.Sum(a => a.MileageNumber);

                    int numVeh = 1;

                    if (correctionVehicleSupplementDtoList.Count > 0)
                    {
                        numVeh = correctionVehicleSupplementDtoList.Count;
                    }

                    // Example: a correction total of 60000 over 1 vehicle gives 60000, tier 5.
                    decimal totalMiles = totalMileage / (decimal)numVeh;

                    correctionFleetDto.FlCvor = getTierValue(totalMiles);

                    _correctionFleetDao.update(correctionFleetDto);

                    success = true;
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in BillingCommandService.calculateAndStoreTierForErrorCorrection():" + e);

                throw new Exception("Exception in BillingCommandService.calculateAndStoreTierForErrorCorrection():" + e.Message, e);
            }
            return success;
        }

        #endregion calculateAndStoreTierForErrorCorrection
        
        #region getTierValue

        /// <summary>
        /// Each band includes its upper bound: 7500 gives 1, 7500.01 gives 2, 20000 gives 2, 35000
        /// gives 3, 50000 gives 4 and 50000.01 gives 5. Zero or negative mileage matches no band
        /// and returns 0.
        /// </summary>
        public int getTierValue(decimal total_miles)
        {

            int tier = 0;

            if ((total_miles > 0) && (total_miles <= 7500))
            {
                tier = 1;

            }
            else if ((total_miles > 7500) && (total_miles <= 20000))
            {
                tier = 2;

            }
            else if ((total_miles > 20000) && (total_miles <= 35000))
            {
                tier = 3;

            }
            else if ((total_miles > 35000) && (total_miles <= 50000))
            {
                tier = 4;

            }
            else if ((total_miles > 50000))
            { 
             tier = 5;
            }
            return tier;
        }

        #endregion getTierValue
        #region validateMaualAdjForInstallment

        /// <summary>
        /// The installment amount comes from the session context's account, fleet and supplement,
        /// while the adjustment comes from the invoice numbered invoiceNbr, so the check only means
        /// something when both describe the same supplement. An empty AppErrors means the
        /// adjustment passed.
        /// </summary>
        public AppErrors validateMaualAdjForInstallment(int invoiceNbr, SessionContext context)
        {

            logger.debug("Entering BillingQueryService.validateMaualAdj()");

            AppErrors appErrors = new AppErrors();

            try
            {

                // Computed before the invoice lookup; a failure in either is logged and rethrown
                // wrapped.
                decimal invoiceamount1stInstallment = calculateInvoiceamountForFirstInstallment(context);
                EntInvoiceDto entInvoiceDto = _iEntInvoiceQueryService.fetchInvDtls(invoiceNbr);

                // Only negative adjustments are checked; zero or positive adjustments never add an
                // error.
                if (entInvoiceDto.InvoiceAdjAmtUsd < 0)
                {
                    // Example: an installment of 100 with an adjustment of -150 gives -50, so
                    // GEN1441 is added with "1st" and "$100"; an adjustment of -80 leaves 20 and
                    // adds nothing.
                    if ((invoiceamount1stInstallment + entInvoiceDto.InvoiceAdjAmtUsd) < 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1441, new[] { "1st", "$" + invoiceamount1stInstallment.ToString() }));
                    }
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception while fetching BillingQueryService.validateMaualAdj() ", e);
                throw new Exception("Exception while fetching BillingQueryService.validateMaualAdj() " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting BillingQueryService.validateMaualAdj()");
            return appErrors;
        }

        #endregion validateMaualAdj

        #region calculateInvoiceamountForFirstInstallment

        /// <summary>
        /// Fetches fee components for the session's supplement, collects them in the accumulators,
        /// and returns the charge-side sum minus the credit-side sum. The accumulators hold the
        /// amounts routed into them below, whatever their names suggest, so tracing a figure means
        /// following the assignments rather than the variable names.
        /// </summary>
        public decimal calculateInvoiceamountForFirstInstallment(Utility.Standard.Util.SessionContext context)
        {
            var accountNumber = Convert.ToInt32(context.getAccountNumber());
            var flNumber = context.getFleetNumber();
            var fleetExpCCYY = context.getFleetExpCcYy();
            var fleetExpMM = context.getFleetExpMm();
            var supNbr = context.getSupplementNbr();
            decimal paymentamount = 0.00M;
            decimal REGAndCreditF = 0.00M, PermitF = 0.00M, FuelUserF = 0.00M, TrailerF = 0.00M,BaseRegMM = 0.00M, BaseCreditTtl = 0.00M;
            decimal ServiceFee = 0.00M, TicketThirdF = 0.00M, ManualAdj = 0.00M, ReplTAxActAwF = 0.00M;

            decimal AddressChangeF = 0.00M, ReplPlateStickerF = 0.00M, RestbTempF = 0.00M, HybridF = 0.00M;
            decimal PenaltyAmt = 0.00M, amt = 0.00M, HybridCreditF = 0.00M;

            decimal ElectricF = 0.00M, ElectricCreditF = 0.00M;
            decimal equalhwyF = 0.00M, equalhwyChargeF = 0.00M;
            decimal BulkMngF = 0.00M;
            decimal BulkMngCreditF = 0.00M;
            decimal TransferF = 0.00M;


            var fleetDto = this._fleetDao.fetchFleet(accountNumber, flNumber, fleetExpCCYY, fleetExpMM);

            SupplementDto supplementDto = null;
            if (fleetDto != null)
            {
                // The supplement is fetched only when the fleet exists, and its keys drive the
                // vehicle and fee lookups below.
                supplementDto = this._iSupplementQueryService.getSupplement(accountNumber, flNumber, fleetExpCCYY, fleetDto.getFltExpMonth(), supNbr);
            }

            bool isConvertedData = this._iSupplementQueryService.isAXVinConvertedData(accountNumber, flNumber, fleetExpCCYY, fleetDto.getFltExpMonth(), supNbr);

            VehicleSupplementDto[] vehicleSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());

            // Only non-intrastate fleets get the base-jurisdiction split through these ref
            // accumulators. The final argument is true when the supplement is converted data or
            // Constants.DisplayDeleteVehicleCredit is set.
            if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                _iVehicleQueryService.getVehiclesFees(accountNumber, flNumber, fleetExpCCYY, fleetDto.getFltExpMonth(), supNbr, Constants.UtilSettings.BaseJuris,
                   ref PermitF, ref FuelUserF, ref TrailerF, ref REGAndCreditF, ref BaseRegMM, ref BaseCreditTtl, isConvertedData || Constants.DisplayDeleteVehicleCredit);
            }

            // Each column of the base fee rows is summed into one accumulator exactly as written,
            // for example BaseCntyRegM into HybridF and HybridFeeM into BulkMngF. The first four
            // below feed the charge side of the total, and the credit sums feed the credit side.
            List<BaseVehFeesDto> vehFeesdaoList = _iVehicleQueryService.getBaseVehFeesDtos(accountNumber, flNumber, fleetExpCCYY, fleetDto.getFltExpMonth(), supNbr);

            if (vehFeesdaoList.Count > 0)
            {
                HybridF += vehFeesdaoList.Sum(a => a.BaseCntyRegM);
                HybridCreditF += vehFeesdaoList.Sum(a => a.BaseCntyRegCreditM);
                ElectricF += vehFeesdaoList.Sum(a => a.ElectricFeeM);
                ElectricCreditF += vehFeesdaoList.Sum(a => a.ElectricCreditM);
                BulkMngF += vehFeesdaoList.Sum(a => a.HybridFeeM);
                BulkMngCreditF += vehFeesdaoList.Sum(a => a.HybridCreditM);
                equalhwyF += vehFeesdaoList.Sum(a => a.EqualHWYFeeM);
                equalhwyChargeF += vehFeesdaoList.Sum(a => a.EqualHWYFeeCreditM);
               
                // Intrastate fleets get no jurisdiction split from getVehiclesFees, so permit and
                // fuel-user amounts are built from base plus weight fees and credits. WeightFeeM
                // and WeightCreditM are added again after CalculateRegandCreditForQuaterPayment,
                // which resets PermitF and FuelUserF, so they count once in the total.
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    PermitF += vehFeesdaoList.Sum(a => a.BaseM + a.WeightFeeM);
                    FuelUserF += vehFeesdaoList.Sum(a => a.BaseCreditM + a.WeightCreditM);
                }
            }

            // Copies the ref results into the accumulators used by the totals: BaseRegMM and
            // TrailerF end up on the charge side through PenaltyAmt, BaseCreditTtl and
            // REGAndCreditF on the credit side through RestbTempF.
            TicketThirdF += BaseRegMM;
            ServiceFee += BaseCreditTtl;
            AddressChangeF += TrailerF;
            ReplPlateStickerF += REGAndCreditF;

            // For intrastate fleets PenaltyAmt and RestbTempF stay 0. Both branches give the same
            // PenaltyAmt and RestbTempF, since the Canadian branch only subtracts PermitF and
            // FuelUserF one step earlier. Example: BaseRegMM 200, TrailerF 50 and PermitF 30 give
            // PenaltyAmt 220.
            if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                if (Constants.IsCanadianJurisdiction)
                {
                    AddressChangeF -= PermitF;
                    ReplPlateStickerF -= FuelUserF;
                    PenaltyAmt = TicketThirdF + AddressChangeF;
                    RestbTempF = ServiceFee + ReplPlateStickerF;
                }
                else
                {
                    PenaltyAmt = TicketThirdF + AddressChangeF - PermitF;
                    RestbTempF = ServiceFee + ReplPlateStickerF - FuelUserF;
                }
            }

            // Outputs of CalculateRegandCreditForQuaterPayment, all starting at zero.
            decimal SupplementFeeM = 0M;
            decimal SupplementCreditM = 0M;
            decimal T_cabAdminFeeM = 0M;
            decimal T_misdemFeeM = 0M;
            decimal T_fleetAdminFeeM = 0M;
            decimal T_countySurchargeM = 0M;
            decimal C_cabAdminFeeM = 0M;
            decimal C_misdemFeeM = 0M;
            decimal C_fleetAdminFeeM = 0M;
            decimal C_countySurchargeM = 0M;         

            // Fee rows and permit credits for the supplement are loaded here only to feed the
            // helper call; the permit credit lookup is passed 0 as its last argument.
            VehicleFeeDto[] vehfeesdaoSet = _iVehicleQueryService.getVehiclesFees(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
            List<VehiclePermitCreditDto> vehiclePermitCreditDtoList = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, 0);

            // PenaltyAmt and RestbTempF must be computed before this call, because PermitF and
            // FuelUserF are passed by ref and rebuilt from here on.
            CalculateRegandCreditForQuaterPayment(fleetDto, supplementDto, vehicleSuppDtos, vehFeesdaoList, vehiclePermitCreditDtoList, vehfeesdaoSet, ref PermitF, ref FuelUserF, ref SupplementFeeM, ref SupplementCreditM,
          ref T_cabAdminFeeM, ref T_misdemFeeM, ref T_fleetAdminFeeM, ref T_countySurchargeM, ref C_cabAdminFeeM, ref C_misdemFeeM, ref C_fleetAdminFeeM, ref C_countySurchargeM);

            // The charge side gains the supplement fee, the T_cabAdminFeeM amount and the weight
            // fees. The credit side below gains the supplement credit, the T_misdemFeeM amount and
            // the weight credits.
            PermitF += SupplementFeeM;
            PermitF += T_cabAdminFeeM;
            PermitF += System.Linq.Enumerable.Sum(vehFeesdaoList, a => a.WeightFeeM);

            FuelUserF += SupplementCreditM;
            FuelUserF += T_misdemFeeM;
            FuelUserF += System.Linq.Enumerable.Sum(vehFeesdaoList, a => a.WeightCreditM);

            // T_fleetAdminFeeM and T_countySurchargeM are subtracted in the total through
            // ReplTAxActAwF and TransferF.
            ReplTAxActAwF += T_fleetAdminFeeM;
            
            TransferF += T_countySurchargeM;

            if (vehicleSuppDtos != null)
            {
                foreach (var supplementVehicleDto in vehicleSuppDtos)
                {
                    amt += supplementVehicleDto.CntyStateCreditConAmt;
                }
            }

            SuppFeeDto[] suppFeeDtos = null;
            // AdmFeeM of every supplement fee row is summed into ManualAdj, which is added on the
            // charge side.
            suppFeeDtos = _suppFeeDao.getSuppFeeFor(accountNumber, flNumber, fleetExpCCYY, fleetDto.getFltExpMonth(), supNbr).ToArray();

            if (suppFeeDtos != null)
            {
                for (int i = 0; i < suppFeeDtos.Length; i++)
                {
                    ManualAdj += suppFeeDtos[i].AdmFeeM;
                }
            }

            // Example: charges totalling 500 and credits totalling 120 give 380. The result is
            // negative when the credits exceed the charges.
            paymentamount = (PermitF + PenaltyAmt + HybridF + ElectricF + BulkMngF + equalhwyF + ManualAdj)
               - (FuelUserF + RestbTempF + ReplTAxActAwF + HybridCreditF + ElectricCreditF + BulkMngCreditF + equalhwyChargeF + TransferF);
            
            return paymentamount;
        }

        #endregion calculateInvoiceamountForFirstInstallment

        #region Process

        /// <summary>
        /// Loads the session's supplement, stamps its invoice and receipt dates with the current
        /// time and runs the fee calculator. Any calculator error text is reported under IRPBILL04
        /// and billing is skipped, with entInvDto left as the caller passed it. Otherwise it builds
        /// the supplement and invoice, hands them to generateBilling with zero fee amounts and
        /// empty document lists, and merges the returned errors.
        /// </summary>
        public AppErrors BillingProcess(SessionContext context, SessionDocumentVo sessionDocumentVo, ref EntInvoiceDto entInvDto)
        {
            logger.info("Entering into BillingQueryService.BillingProcess()");

            AppErrors appErrors = new AppErrors();
            try
            {
                SupplementDto supplementDto = this._supplementDao.getSupplement(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                supplementDto.InvoiceD = DateTime.Now;
                supplementDto.setBillReceiptD(DateTime.Now);

                Dictionary<string, decimal> cabAdjDictionary = null;
                bool chk30daysTear = true;
                // The RCC and RST functions turn off the 30-day temporary authorization; every
                // other function keeps it on.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[2] { "RCC", "RST" }))
                {
                    chk30daysTear = false;
                }

                // The request's TearFlag comes from the TempAuthF already stored on the loaded
                // supplement, because convertToSupplementDto sets TempAuthF only after this call.
                // An empty string means the fees were calculated without errors.
                string data = callFeeCalculator(context, true, supplementDto, chk30daysTear);

                if (!data.Equals(""))
                {
                    logger.fatal("Fees Calculation Failed in BillingQueryService.BillingProcess()");
                    appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL04) + data, ""));
                }
                else
                {
                    // Arguments: not batch, 30 days of temporary authorization when allowed, zero
                    // manual adjustment, and both dates set to now. The method changes and returns
                    // the same supplementDto instance.
                    SupplementDto suppDtoToUpdate = convertToSupplementDto(supplementDto, context.UserId, false, chk30daysTear, 30, 0M, DateTime.Now, DateTime.Now, context.OfficeId);
                    // Built from the updated supplement, so the invoice picks up its batch flag,
                    // zero manual adjustment and invoice date.
                    entInvDto = convertToEntInvoiceDto(suppDtoToUpdate, context.OfficeId);
                    entInvDto.setAccountNo(context.AccountNumber);

                    suppDtoToUpdate.setLastUpdTs(System.DateTime.Now);
                    suppDtoToUpdate.setLastUpdUserId(context.UserId);
                    entInvDto.setLastUpdTs(System.DateTime.Now);
                    entInvDto.setLastUpdUserId(context.UserId);
                    entInvDto.OfficeId = context.OfficeId;
                    decimal RapFJ = 0M;
                    decimal fuelUserFromFeeCal = 0M;
                    decimal permitFromFeeCal = 0M;

                    // appErrors is passed in and also receives the returned errors through
                    // addAppErrors.
                    appErrors.addAppErrors(this.generateBilling(suppDtoToUpdate, entInvDto, fuelUserFromFeeCal, permitFromFeeCal, true, context, string.Empty,
                          convertToOverrideSupfeeDto(false, false), null, null, null, appErrors, new List<McsDocumentDto>(), new List<McsDocumentRelIrpDto>(), new List<DocumentsVo>(), null, RapFJ, string.Empty, cabAdjDictionary, sessionDocumentVo));
                }
            }
            catch (Exception)
            {
                logger.fatal("Exception occurred into BillingQueryService.BillingProcess()");
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
            logger.info("Exiting from BillingQueryService.BillingProcess()");

            return appErrors;

        }

        /// <summary>
        /// When either flag is set, all five overrides are "N"; otherwise only
        /// ReplaceCabCardFeeOverride is set. BillingProcess passes false twice, so only the cab
        /// card override is set there.
        /// </summary>
        private OverrideSupfeeDto convertToOverrideSupfeeDto(bool isErrorCorr, bool isAudit)
        {
            OverrideSupfeeDto overrideSupfeeDto = new OverrideSupfeeDto();
            if (isErrorCorr | isAudit)
            {
                overrideSupfeeDto.DenialFeeOverride = "N";
                overrideSupfeeDto.ReplaceValidationStickerFeeOverride = "N";
                overrideSupfeeDto.ReplacePermitFeeOverride = "N";
                overrideSupfeeDto.PlateTransferFeeOverride = "N";
            }
            overrideSupfeeDto.ReplaceCabCardFeeOverride = "N";
            return overrideSupfeeDto;
        }

        #region callFeeCalculator

        /// <summary>
        /// Builds a FeeRequest from the context keys and the supplement, runs the calculator, and
        /// returns string.Empty on success or the error texts joined by single spaces. A thrown
        /// exception is rethrown with only its message copied; it is not attached as an inner
        /// exception.
        /// </summary>
        public string callFeeCalculator(SessionContext context, bool restartableMode, SupplementDto supplementDto, bool Chk30daysTear)
        {
            logger.debug("Entering  in Fees Calculation :Billing.aspx.cs :callFeeCalculator()");
            var accountNbr = context.AccountNumber;
            var flNbr = context.getFleetNumber();
            var expMonth = context.getFleetExpMm();
            var expYear = context.getFleetExpCcYy();
            var suppNbr = context.getSupplementNbr();
            string data = string.Empty;
            try
            {               
                com.welvidex.feecalc.FeeCalculator feeCalculator = new com.welvidex.feecalc.FeeCalculatorImpl();

                com.welvidex.feecalc.busobj.FeeRequest feeRequest = new com.welvidex.feecalc.busobj.FeeRequest();
                feeRequest.setAccountNumber(accountNbr);
                feeRequest.setFleetNumber((int)flNbr);
                feeRequest.setFleetExpiryCCYY(expYear);
                feeRequest.setFleetExpiryMonth(expMonth);
                feeRequest.setSupplementNumber((int)suppNbr);

                MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(supplementDto.CreateUserId);
                // Treated as internal when the creating user has no user record or has type "I" in
                // any letter case.
                feeRequest.IsInternal = mvUserDto == null || StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I");

                // Uses an exact, case-sensitive comparison with "Y".
                if (Constants.IrpSettings.HandLog == "Y")
                {
                    feeRequest.setHandLogEnabled(true);
                }
                else
                {
                    feeRequest.setHandLogEnabled(false);
                }
                feeRequest.setBaseJurisdiction(Utility.Standard.Util.Constants.UtilSettings.BaseJuris);
                feeRequest.setQueryRestartable(restartableMode);
                feeRequest.setVin(null);
                feeRequest.setBillReceiptDate(supplementDto.getBillReceiptD());
                feeRequest.setInvoiceDate(supplementDto.getInvoiceD());
                // True only when TempAuthF is exactly "Y".
                feeRequest.TearFlag = supplementDto.TempAuthF == "Y" ? true : false;

                // The database names are overridden only when both settings are non-blank.
                if (StringUtil.isNotBlank(Constants.UtilSettings.CD_DB) && StringUtil.isNotBlank(Constants.UtilSettings.TRANS_DB))
                {
                    feeRequest.CodeTable_DB = Constants.UtilSettings.CD_DB;
                    feeRequest.Trans_DB = Constants.UtilSettings.TRANS_DB;
                }


                com.welvidex.feecalc.busobj.FeeResponse feeResp = feeCalculator.calculateFee(feeRequest);

                if (feeResp.hasErrorResponse())
                {

                    String errorMessages = "";
                    // Each pass appends to errorMessages, so every error response is returned.
                    for (int errCount = 0; errCount < feeResp.getAllErrorResponses().Count; errCount++)
                    {
                        // Example: error responses "A" and "B" give "A B".
                        errorMessages += (errCount > 0 ? " " : "") + feeResp.getAllErrorResponses().ElementAt(errCount).toString();
                    }
                    data = errorMessages;
                }

            }
            catch (Exception e)
            {
                logger.fatal(" Exception Occured in Fees Calculation :Billing.aspx.cs :callFeeCalculator(): " + e.Message, e);
                throw new Exception(" Exception Occured in Fees Calculation :Billing.aspx.cs :callFeeCalculator():" + e.Message);
            }

            logger.debug("Exiting  Fees Calculation :Billing.aspx.cs :callFeeCalculator():");
            return data;
        }
        #endregion
        /// <summary>
        /// Changes the supplement in place and returns the same object. It resets the flags and
        /// text fields, applies the batch and temporary-authorization choices, and stamps the
        /// dates, the user and the office.
        /// </summary>
        public SupplementDto convertToSupplementDto(SupplementDto supplementDto, string userId, bool BatchBilling, bool Chk30daysTear, short NoOfdaysTear, decimal ManualAdjBaseJur, DateTime InvoiceDate, DateTime ReceiptDate, string OfficeId)
        {
            logger.debug("Entering convertToSupplementDto");

            supplementDto.setPenaltyOverF(string.Empty);
            supplementDto.setShipChk(string.Empty);
            supplementDto.setNonUseF("N");
            supplementDto.setBatchFeeF(BatchBilling ? "Y" : "N");
            supplementDto.setTempAuthF(Chk30daysTear ? "Y" : "N");
            supplementDto.QuatPaymF = "N";
            supplementDto.PwrAttorneyF = "N";

            // Reads back the flag just set, so this branches on Chk30daysTear. When it is true,
            // the day count is stored and TvrIssueD takes the supplement's effective date; when it
            // is false, the day count is 0.
            if (supplementDto.getTempAuthF() == "Y")
            {
                supplementDto.setTempAuthDaysNbr(NoOfdaysTear);
                supplementDto.setTvrIssueD(supplementDto.getSuppEffDate());
            }
            else
            {
                supplementDto.setTempAuthDaysNbr(0);
            }

            supplementDto.setManualAdjAmt(ManualAdjBaseJur);
            supplementDto.setManualAdjReason(string.Empty);
            supplementDto.setRprntComment(string.Empty);
            supplementDto.setFeesOverrideReason(string.Empty);
            supplementDto.setRadio(string.Empty);
            // Both dates pass through StringUtil.ConvertToDateTime before they are stored.
            supplementDto.setInvoiceD(StringUtil.ConvertToDateTime(InvoiceDate));
            supplementDto.setBillReceiptD(StringUtil.ConvertToDateTime(ReceiptDate));
            supplementDto.setLastUpdTs(System.DateTime.Now);
            supplementDto.setLastUpdUserId(userId);
            supplementDto.OfficeId = OfficeId;

            supplementDto.SrvcLocation = string.Empty;

            logger.debug("Exiting convertToSupplementDto");
            return supplementDto;
        }

        /// <summary>
        /// Creates a new invoice from the supplement. The product code is "INTRASTATE" only for an
        /// intrastate fleet and "IRP" otherwise, including when no fleet row is found.
        /// </summary>
        public EntInvoiceDto convertToEntInvoiceDto(SupplementDto supplementDto, string officeId)
        {
            logger.debug("Entering convertToEntInvoiceDto()");
            EntInvoiceDto entInvDto = new EntInvoiceDto();
            try
            {
                string productCode = string.Empty;
                var fleetDto = this._fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    productCode = "INTRASTATE";
                }
                else
                {
                    productCode = "IRP";
                }

                entInvDto.setBatchFlg(supplementDto.getBatchFeeF());
                entInvDto.InvoiceAdjAmtCad = (decimal)0.00;
                // The USD adjustment comes from the supplement's manual adjustment; the CAD
                // adjustment is always 0.
                entInvDto.InvoiceAdjAmtUsd = Convert.ToDecimal(supplementDto.getManualAdjAmt());
                entInvDto.setProgramArea("IRP");
                // The fleet and supplement numbers are zero-padded to three digits: account 123,
                // fleet 7 and supplement 12 give "AC#:123;FL#:007" and "Supp#:012", with FLYR
                // holding the expiry year.
                entInvDto.setProgramTxn(productCode + ";AC#:" + supplementDto.AccountNbr + ";FL#:" + supplementDto.FltNbr.ToString("000")
                        + ";FLYR:" + supplementDto.FltExpCcYy + ";Supp#:" + supplementDto.SuppNbr.ToString("000"));
                entInvDto.setInvoiceDt(supplementDto.getInvoiceD());

                entInvDto.setLastUpdTs(System.DateTime.Now);
                entInvDto.setLastUpdUserId(supplementDto.getLastUpdUserId());

                entInvDto.OfficeId = officeId;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in Billing.aspx.cs :convertToEntInvoiceDto()" + e.Message, e);
                // Only the original message is carried into the new exception.
                throw new Exception("Exception in Billing.aspx.cs :convertToEntInvoiceDto() " + e.Message);
            }
            logger.debug("Exiting convertToEntInvoiceDto()");
            return entInvDto;
        }




        #endregion




    }

}
