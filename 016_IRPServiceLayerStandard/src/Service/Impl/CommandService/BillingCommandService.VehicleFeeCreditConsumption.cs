/*
 * Manages per-vehicle credit rows during billing in three separate steps. The first consumes
 * available GVW credit rows against vehicle fees: it marks each row used as consumed and inserts a
 * new available row for any remainder, logging before and after images through the shared
 * transaction log. The second sums the county, county-state and permit credit consumed by a
 * supplement into the caller's ref variables. The third gathers excess credit from base fee rows,
 * negative DEV fees and, in one jurisdiction, unconsumed vehicle county credits. It then inserts
 * one pending row per vehicle and credit type. None of the three calls another; they share the
 * injected DAOs, query services, logger and the _transLog instance.
 */
using IRPServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{ 
    public partial class BillingCommandService: IBillingCommandService
    {
      /// <summary>
        /// Consume vehicle wait credit.
        /// </summary>
        /// <param name="isErrorCorrection"></param>
        /// <param name="supplementDto"></param>
        /// <param name="vehFeeDtos"></param>
        /// <param name="InvNO"></param>
        /// <param name="irpSessionContext"></param>
        private void ConsumeVehicleCredit(bool isErrorCorrection, SupplementDto supplementDto, Dictionary<int, decimal> vehFeeDtos, int InvNO,
            SessionContext irpSessionContext)
        {
            logger.debug("Entering BillingCommandService.ConsumeVehicleCredit()");
            GenServiceLayer.Standard.Util.TransLog translog = _transLog;
            // Each entry pairs a key, later stored as ConVehId on consumed rows, with a fee amount
            // to be covered by credit. Fees are handled one after another, and each fee may draw
            // on as many credit rows as it needs.
            foreach (var vehfee in vehFeeDtos)
            {
                decimal totalCreditsAvialable = 0.00M;
                decimal totalGvwCredit = 0.00M;
                decimal feeAmount = 0.00M;
                // The available-credit query is repeated for each fee, so it reads the rows as
                // left by the updates and remainder inserts made for earlier fees.
                List<McsIrVehCreditDto> mcsIrVehCreditDtosList = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(
                                      supplementDto.AccountNbr,
                                      Constants.CREDIT.GVW_CREDIT,
                                      supplementDto.FltExpCcYy,
                                      supplementDto.FltExpMm,
                                      supplementDto.FltNbr,
                                      Constants.paymentStatusInd.AVIALABLE,
                                      -1);
                // feeAmount is the part of this fee still uncovered. It drops by each row's
                // consumeAmount, and the row loop stops once it reaches exactly zero.
                feeAmount = vehfee.Value;
                for (int i = 0; i < mcsIrVehCreditDtosList.Count; i++)
                {
                    decimal totalWeightCreditValue = 0.00M, creditValue = 0.00M, consumeAmount = 0.00M;
                    decimal totalGvwCredits = 0.00M;
                    bool createCredit = true;
                    var passedDays = 0;
                    var allPeriod = 0;
                    // Fetches the GVW credit rows of the vehicle that owns row i, using the
                    // account and fleet fields of the first available row. After sorting by Uid,
                    // element 0 is the lowest-Uid row, whose dates and original amount set the
                    // monthly rate below. An empty result makes the index at element 0 throw.
                    List<McsIrVehCreditDto> mcsIrvehList = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(
                   mcsIrVehCreditDtosList[0].AccountNbr,
                   Constants.CREDIT.GVW_CREDIT,
                   mcsIrVehCreditDtosList[0].FlExpCcyy,
                   mcsIrVehCreditDtosList[0].FlExpMm,
                   mcsIrVehCreditDtosList[0].FlNbr,
                   "", -1, -1, -1, -1, -1, mcsIrVehCreditDtosList[i].VehId);
                    mcsIrvehList = mcsIrvehList.OrderBy(a => a.Uid).ToList();
                    // Only the current available row counts toward the remaining value; other rows
                    // for the same vehicle are handled on their own.
                    totalGvwCredit = mcsIrVehCreditDtosList[i].OrigCrdtM;
                    List<VehicleCreditVo> vehicleCreditVoList = new List<VehicleCreditVo>();
                    // Elapsed time runs up to the later of the supplement effective date and now,
                    // so a back-dated supplement never counts fewer months than have already
                    // passed.
                    var effdate = supplementDto.SuppEffDate > DateTime.Now ? supplementDto.SuppEffDate : DateTime.Now;
                    // passedDays counts whole calendar months between row i's credit start and
                    // effdate, ignoring the day of month. For example, a start in month 3 and an
                    // effdate in month 7 of the next year gives 12 + 7 - 3 = 16.
                    passedDays = ((effdate.Year - mcsIrVehCreditDtosList[i].CrdtStartDt.Year) * 12) + effdate.Month - mcsIrVehCreditDtosList[i].CrdtStartDt.Month;
                    // allPeriod is the month span of the lowest-Uid row, and creditValue spreads
                    // its original amount over it. For example, 1200 over 12 months gives 100 per
                    // month; a zero or negative span gives a rate of 0.
                    allPeriod = ((mcsIrvehList[0].CrdtEndDt.Year - mcsIrvehList[0].CrdtStartDt.Year) * 12) + mcsIrvehList[0].CrdtEndDt.Month - mcsIrvehList[0].CrdtStartDt.Month;
                    creditValue = allPeriod > 0 ? mcsIrvehList[0].OrigCrdtM / allPeriod : 0.00M;
                    // A credit that starts after effdate yields a negative month count. It is
                    // clamped to 0, so such a credit loses no value.
                    if (passedDays < 0)
                    {
                        passedDays = 0;
                    }
                    // With a positive period, the remaining value is row i's original amount minus
                    // the months already used, e.g. 1200 - 100 * 3 = 900. Without a positive
                    // period, totalWeightCreditValue stays 0 and this skip check is not applied.
                    if (allPeriod > 0)
                    {
                        totalWeightCreditValue = totalGvwCredit - (creditValue * passedDays);
                        // This skips only the current credit row; later credit rows and later
                        // vehicle fees in vehFeeDtos are still processed.
                        if (totalWeightCreditValue <= 0)
                        {
                            // Credit consumed for both weight and supplement.
                            continue;
                        }
                    }

                    List<Tuple<int, int, decimal, decimal, decimal>> TotalCreditOfVehicleWithPassedDays =
                        new List<Tuple<int, int, decimal, decimal, decimal>>();
                    // Only one entry is ever added, so vehicleCreditVoList[0] below always means
                    // this row, carrying the remaining value rounded to 2 places.
                    vehicleCreditVoList.Add(new VehicleCreditVo()
                    {
                        AccountNbr = mcsIrVehCreditDtosList[i].AccountNbr,
                        FlNbr = mcsIrVehCreditDtosList[i].FlNbr,
                        FlExpCCYY = mcsIrVehCreditDtosList[i].FlExpCcyy,
                        FlExpMn = mcsIrVehCreditDtosList[i].FlExpMm,
                        VehId = mcsIrVehCreditDtosList[i].VehId,
                        WeightCredit = Math.Round(totalWeightCreditValue, 2),
                    });

                    if (feeAmount > 0)
                    {
                        // Consumption happens only when both the uncovered fee and the rounded
                        // remaining credit exceed the configured minimum; otherwise consumeAmount
                        // stays 0 for this row. The smaller of the two is taken: a fee of 250
                        // against 900 of credit consumes 250, while a fee of 1000 consumes all
                        // 900.
                        if ((feeAmount > Constants.IrpSettings.MinimumAmountForConsumption &&
                        vehicleCreditVoList[0].WeightCredit > Constants.IrpSettings.MinimumAmountForConsumption))
                        {
                            if (feeAmount > vehicleCreditVoList[0].WeightCredit)
                            {
                                consumeAmount = vehicleCreditVoList[0].WeightCredit;
                            }
                            else
                            {
                                consumeAmount = feeAmount;
                            }
                        }
                        totalCreditsAvialable = Math.Round(consumeAmount, 2);
                        // When the whole rounded remaining value is consumed, or both values are
                        // zero, no remainder row is created for this credit.
                        if ((vehicleCreditVoList[0].WeightCredit - totalCreditsAvialable) == 0)
                        {
                            //Credit consumed for supplement.
                            createCredit = false;

                        }
                        TotalCreditOfVehicleWithPassedDays.Add(
                            Tuple.Create(mcsIrVehCreditDtosList[i].VehId,
                            vehfee.Key,
                            vehicleCreditVoList[0].WeightCredit,
                            totalCreditsAvialable,
                            creditValue * passedDays
                            ));
                    }
                    // This variable is the same object as row i. The before-image must therefore
                    // be logged here, before the assignments below change its fields.
                    McsIrVehCreditDto updateMCSIRVehCreditdto = mcsIrVehCreditDtosList[i];
                    decimal oldConCrdtm = 0.00M;
                    // A consumed amount is recorded only when the row is typed as GVW credit. Any
                    // other type stores 0 as consumed, and 0 is what the remainder calculation
                    // subtracts.
                    if (StringUtil.equalsIgnoreCase(mcsIrVehCreditDtosList[i].CrdtTypeInd,
                        Constants.CREDIT.GVW_CREDIT))
                    {
                        oldConCrdtm = Math.Round(totalCreditsAvialable, 2);
                    }
                    //log old McsIrVehCreditDto

                    translog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_VEH_CREDIT, "U", "B",
                                                          GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, updateMCSIRVehCreditdto.getString());
                    // Closes the row as consumed. ConCrdtM holds the amount taken for this fee,
                    // and OriFeeM holds the value used up by elapsed months, e.g. 100 * 3 = 300.
                    mcsIrVehCreditDtosList[i].ConCrdtM = oldConCrdtm;
                    mcsIrVehCreditDtosList[i].OriFeeM = Math.Round(creditValue * passedDays, 2);
                    mcsIrVehCreditDtosList[i].CrdtStatusInd = Constants.paymentStatusInd.Consumed;
                    mcsIrVehCreditDtosList[i].ConInvoiceNbr = InvNO;
                    mcsIrVehCreditDtosList[i].ConVehId = vehfee.Key;
                    // Error corrections attribute the consumption to the session's old supplement
                    // number; all other runs use the current supplement number.
                    mcsIrVehCreditDtosList[i].ConSupNbr = (int)(isErrorCorrection == true
                        ? irpSessionContext.getOldSupplementNbr()
                        : irpSessionContext.getSupplementNbr());
                    mcsIrVehCreditDtosList[i].ConDt = DateTime.Now;
                    mcsIrVehCreditDtosList[i].LastUpdTs = DateTime.Now;
                    mcsIrVehCreditDtosList[i].LastUpdUserid = irpSessionContext.getUserId();
                    mcsIrVehCreditDtosList[i].WorkStationId = irpSessionContext.getWorkstationId();
                    mcsIrVehCreditDtosList[i].OfficeId = irpSessionContext.getOfficeId();
                    // The update must be saved before the remainder block below rewrites this same
                    // object for its insert, or the consumed state would be lost.
                    _mcsIrVehCreditDao.updateMcsIrVehCreditDto(mcsIrVehCreditDtosList[i]);


                    //log new McsIrVehCreditDto

                    translog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_VEH_CREDIT, "U", "A",
                                                          GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, mcsIrVehCreditDtosList[i].getString());


                    // The leftover is inserted as a new available row built from the same object:
                    // a new Uid, a start no earlier than now or the supplement effective date, and
                    // the consumption fields reset. Its amount is the unrounded remaining value
                    // minus the amount consumed, e.g. 900 - 250 = 650.
                    if (createCredit)
                    {
                        DateTime minDateTime = DateTime.MinValue;
                        mcsIrVehCreditDtosList[i].Uid = _mcsIrVehCreditDao.getMcsIrVehCreditUid();
                        minDateTime = DateTime.Now > supplementDto.SuppEffDate ? DateTime.Now : supplementDto.SuppEffDate;
                        mcsIrVehCreditDtosList[i].CrdtStartDt = minDateTime > mcsIrVehCreditDtosList[i].CrdtStartDt ? minDateTime : mcsIrVehCreditDtosList[i].CrdtStartDt;
                        mcsIrVehCreditDtosList[i].CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;
                        mcsIrVehCreditDtosList[i].OrigCrdtM = (totalWeightCreditValue - oldConCrdtm);
                        mcsIrVehCreditDtosList[i].OriFeeM = 0.00M;
                        mcsIrVehCreditDtosList[i].ConCrdtM = 0.00M;
                        mcsIrVehCreditDtosList[i].ConDt = DateTime.MinValue;
                        mcsIrVehCreditDtosList[i].ConInvoiceNbr = 0;
                        mcsIrVehCreditDtosList[i].ConSupNbr = -1;
                        mcsIrVehCreditDtosList[i].ConVehId = 0;
                        _mcsIrVehCreditDao.insertMcsIrVehCreditDto(mcsIrVehCreditDtosList[i]);
                        translog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_VEH_CREDIT, "I", "A",
                                                          GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, mcsIrVehCreditDtosList[i].getString());
                    }
                    //break loop as feeAmount is zero.
                    feeAmount = feeAmount - consumeAmount;
                    // The break leaves only the credit-row loop; the next fee begins with a fresh
                    // query. A fee not brought exactly to zero carries its uncovered part on to
                    // the next credit row.
                    if (feeAmount == 0)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Calculate the total county credit and county state credit
        /// consumed in current supplemnent and return as
        /// dictionary of county, county state and permit credit respectively.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="suppDto"></param>
        /// <param name="invoiceNbr"></param>
        /// <returns></returns>
        private void calculateCountyConsumedCreditAmt(
                    SessionContext context,
                    SupplementDto suppDto,
                    int invoiceNbr,
                    ref decimal countyConsumedCreditAmt,
                    ref decimal countyStateConsumedCreditAmt,
                    ref decimal permitConsumedCreditAmt)
        {
            logger.debug("Entering BillingCommandService.calculateCountyConsumedCreditAmt()");
            // The ref totals are written directly, so if an exception escapes, a caller that
            // catches it may see some of them already changed.
            try
            {
                var vehicleSuppDetails = _iVehicleQueryService.fetchVehicleSuppDetails(suppDto.AccountNbr,
                                                                        suppDto.FltNbr, suppDto.FltExpCcYy,
                                                                        suppDto.FltExpMm, suppDto.SuppNbr);
                // When no supplement details exist, or only DEV rows exist, all three ref values
                // keep whatever the caller passed in.
                if (vehicleSuppDetails != null && vehicleSuppDetails.Count() > 0)
                {
                    //ignore any supplement and DEV because tax rate amend not come here.
                    //calculate the actual credit used by current supplement and multiple
                    //supplement with the same invoice nbr and summary it.
                    List<VehicleSupplementDto> vehicleSupplementDtoList = vehicleSuppDetails.Where(
                                            a => !StringUtil.equalsIgnoreCase(
                                                a.SrvcTypeInd, "DEV")).ToList();
                    if (vehicleSupplementDtoList != null && vehicleSupplementDtoList.Count() > 0)
                    {
                        // County and county-state totals replace the caller's values with sums
                        // over the non-DEV rows. The permit total below is added onto the value
                        // passed in, so the caller must start it at zero to get a plain sum.
                        countyConsumedCreditAmt = vehicleSupplementDtoList.Sum(a => a.CountyCreditConsumedAmt);
                        countyStateConsumedCreditAmt = vehicleSupplementDtoList.Sum(a => a.CntyStateCreditConAmt);

                        // Permit credits are fetched per vehicle for this supplement, and every
                        // ActualCreditPermitAmount is added. For example, two vehicles with permit
                        // credits of 20 and 15 add 35.
                        foreach (var item in vehicleSuppDetails)
                        {
                            List<VehiclePermitCreditDto> vehiclePermitCredits =
                                _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(
                                                    suppDto.AccountNbr,
                                                    suppDto.FltNbr, suppDto.FltExpCcYy,
                                                    suppDto.FltExpMm, suppDto.SuppNbr, item.VehID);
                            if (vehiclePermitCredits != null && vehiclePermitCredits.Count() > 0)
                            {
                                foreach (var permitItem in vehiclePermitCredits)
                                {
                                    permitConsumedCreditAmt = permitConsumedCreditAmt + permitItem.ActualCreditPermitAmount;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure is logged as fatal and rethrown as a plain Exception that carries
                // the original message and keeps it as the inner exception.
                logger.fatal("Exception while fetching BillingCommandService.calculateCountyConsumedCreditAmt() from database.", e);
                throw new Exception("Exception while fetching BillingCommandService.calculateCountyConsumedCreditAmt() from database." + e.Message, e);
            }
        }

        /// <summary>
        /// Insert McsIrVehCredit data for GVW credit by checking
        /// all applicable credit made for the vehicle
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="InvNo"></param>
        /// <param name="irpSessionContext"></param>
        private void insertMcsIrVehCreditForGVWCredit(SupplementDto supplementDto, int InvNo,
            SessionContext irpSessionContext)
        {
            logger.debug("Entering BillingCommandService.insertMcsIrVehCreditForGVWCredit()");
            try
            {
                // One timestamp is captured here and used as LastUpdTs on every row this call
                // inserts. CrdtStartDt, by contrast, reads the clock again for each row.
                DateTime dateTimeNow = DateTime.Now;
                short fleetNbr = 0;
                short fleetCcYY = 0;
                short fleetMm = 0;
                short suppNbr = 0;
                int invoiceNbr = 0;
                int vehicleId = 0;
                decimal countyStateCredit = 0.00M;
                decimal countyCredit = 0.00M;
                decimal gvwCredit = 0.00M;

                GenServiceLayer.Standard.Util.TransLog translog = _transLog;
                // Keys are a credit type plus '#' plus the vehicle id, so each vehicle holds at
                // most one entry per type. The tuple carries amount, vehicle id, fleet number,
                // month, year, supplement number and invoice number, in that order, with month
                // before year.
                Dictionary<string, Tuple<decimal, int, short, short, short, short, int>> vehCreditWithInfo =
                    new Dictionary<string, Tuple<decimal, int, short, short, short, short, int>>();

                // The fleet is read only for its expiry year, month and day, which become the end
                // date of every credit inserted below.
                FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.getAccountNbr(),
                                                             supplementDto.getFltNbr(),
                                                             supplementDto.getFltExpCcYy(),
                                                             supplementDto.FltExpMm);

                List<VehicleSupplementDto> vehicleSupplements = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.AccountNbr,
                                                                        supplementDto.FltNbr, supplementDto.FltExpCcYy,
                                                                        supplementDto.FltExpMm, supplementDto.SuppNbr).ToList();
                // Vehicle rows with service type DEV, AXF or VCV are dropped. The filtered list
                // then feeds both the XFF source lookup and the jurisdiction credits.
                vehicleSupplements = (from a in vehicleSupplements
                                      where !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, new string[] { "DEV", "AXF", "VCV" })
                                      select a).ToList();
                List<BaseVehFeesDto> baseVehFeesDtos = new List<BaseVehFeesDto>();
                // For AUD, EOD and EOU supplements, base fees come from the correction table,
                // keyed by the supplement's UId. Every other type reads them by supplement number.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                {
                    BaseVehFeesDto[] correctionBaseVehFeeDtos = _correctionBaseVehFeesDao.getCorBaseVehFee(supplementDto.AccountNbr,
                                                                                  supplementDto.FltNbr, supplementDto.FltExpCcYy,
                                                                                  supplementDto.FltExpMm, supplementDto.UId, -1).ToArray();

                    baseVehFeesDtos = correctionBaseVehFeeDtos.ToList();
                }
                else
                {
                   
                    baseVehFeesDtos = _iVehicleQueryService.getBaseVehFeesDtos(supplementDto.AccountNbr, supplementDto.FltNbr,
                          supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                }

                // An XFF supplement with vehicle rows files its credits under the TfrFrm fleet and
                // supplement values of the first vehicle row, with invoice 0. All other cases use
                // the current fleet, supplement and InvNo. This comparison is case-sensitive,
                // unlike the other type checks.
                if (supplementDto.SuppTypeInd.Equals("XFF") && vehicleSupplements.Count > 0)
                {
                    fleetNbr = vehicleSupplements[0].TfrFrmFleetNbr;//Fleet Number.
                    fleetCcYY = vehicleSupplements[0].TfrFrmFleetCcYy;//Fleet Exp CCYY
                    fleetMm = vehicleSupplements[0].TfrFrmFleetMm;//fleetMM
                    suppNbr = vehicleSupplements[0].TfrFrmSupNbr;//supplement Number
                    invoiceNbr = 0;
                }
                else
                {
                    fleetNbr = supplementDto.FltNbr;//Fleet Number.
                    fleetCcYY = supplementDto.FltExpCcYy;//Fleet Exp CCYY
                    fleetMm = supplementDto.FltExpMm;//fleetMM
                    suppNbr = supplementDto.SuppNbr;//supplement Number
                    invoiceNbr = InvNo;
                }

                if (baseVehFeesDtos.Count > 0)
                {
                    // Each base fee row adds one entry per positive amount: BaseExtraM as
                    // county-state, BaseCntyExcessCreditM as county and WeightExcessCreditM as
                    // GVW. Two rows for one vehicle with the same positive type make
                    // Dictionary.Add throw ArgumentException, which the catch below wraps.
                    foreach (var item in baseVehFeesDtos)
                    {
                        vehicleId = item.VehId;
                        if (!(item.BaseExtraM > 0 || item.BaseCntyExcessCreditM > 0) && item.WeightExcessCreditM <= 0)
                        {
                            //continue if no excess credit of any kind exists.
                            continue;
                        }
                        if (item.BaseExtraM > 0)
                        {
                            vehCreditWithInfo.Add(Constants.CREDIT.CNTY_STATE_CREDIT + "#" + vehicleId.ToString(),
                                Tuple.Create(item.BaseExtraM, vehicleId, fleetNbr, fleetMm, fleetCcYY, suppNbr, invoiceNbr));
                        }
                        if (item.BaseCntyExcessCreditM > 0)
                        {
                            vehCreditWithInfo.Add(Constants.CREDIT.CNTY_CREDIT + "#" + vehicleId.ToString(),
                                Tuple.Create(item.BaseCntyExcessCreditM, vehicleId, fleetNbr, fleetMm, fleetCcYY, suppNbr, invoiceNbr));
                        }
                        if (item.WeightExcessCreditM > 0)
                        {
                            vehCreditWithInfo.Add(Constants.CREDIT.GVW_CREDIT + "#" + vehicleId.ToString(),
                                Tuple.Create(item.WeightExcessCreditM, vehicleId, fleetNbr, fleetMm, fleetCcYY, suppNbr, invoiceNbr));
                        }
                    }
                }
                else
                {
                    // Without base fee rows, only a DEV supplement yields credits. Each vehicle
                    // whose billable fee is negative gets a GVW credit of the flipped amount, e.g.
                    // -75.50 becomes 75.50; other supplement types add nothing here.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "DEV" }))
                    {
                        //fetch the billable fee amount for all vehicles.
                        Dictionary<int, decimal> vehFeeDtos = _vehicleFeeDao.getBaseFeeAmtByVehId(supplementDto.AccountNbr,
                                                                                      supplementDto.FltNbr, supplementDto.FltExpCcYy,
                                                                                      supplementDto.FltExpMm, supplementDto.SuppNbr);

                        foreach (var vehfee in vehFeeDtos.Keys)
                        {
                            if (vehFeeDtos[vehfee] < 0)
                            {
                                vehCreditWithInfo.Add(Constants.CREDIT.GVW_CREDIT + "#" + vehfee.ToString(),
                                     Tuple.Create(vehFeeDtos[vehfee] * -1.00M, vehfee, fleetNbr,
                                     fleetMm, fleetCcYY, suppNbr, invoiceNbr));
                            }
                        }


                    }



                }
                //other excess credits saved for only 1 - jurisdiction
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "WY" }))
                {
                    // For the single listed base jurisdiction only, each filtered vehicle row adds
                    // the unconsumed part of its county-state and county credit. For example, 300
                    // granted with 120 consumed leaves 180, while a fully consumed credit adds
                    // nothing.
                    foreach (var veh in vehicleSupplements)
                    {
                        vehicleId = veh.VehID;
                        if (veh.CntyStateCreditAmt > 0 && (veh.CntyStateCreditAmt - veh.CntyStateCreditConAmt) > 0)
                        {
                            vehCreditWithInfo.Add(Constants.CREDIT.VEH_CNTY_STATE_CREDIT + "#" + vehicleId.ToString(),
                                Tuple.Create(veh.CntyStateCreditAmt - veh.CntyStateCreditConAmt, vehicleId, fleetNbr,
                                fleetMm, fleetCcYY, suppNbr, invoiceNbr));
                        }
                        if (veh.CNTYCreditAmt > 0 && (veh.CNTYCreditAmt - veh.CountyCreditConsumedAmt > 0))
                        {
                            vehCreditWithInfo.Add(Constants.CREDIT.VEH_CNTY_CREDIT + "#" + vehicleId.ToString(),
                                Tuple.Create(veh.CNTYCreditAmt - veh.CountyCreditConsumedAmt, vehicleId, fleetNbr,
                                fleetMm, fleetCcYY, suppNbr, invoiceNbr));
                        }
                    }
                }

                // insertedVehList makes each vehicle handled once. Its first dictionary entry
                // triggers sums over all of that vehicle's entries, and its later entries are
                // skipped.
                List<int> insertedVehList = new List<int>();
                foreach (var excessCredit in vehCreditWithInfo)
                {
                    countyStateCredit = 0.00M;
                    countyCredit = 0.00M;
                    gvwCredit = 0.00M;
                    int creditTypeCount = 3;

                    if (!insertedVehList.Contains(excessCredit.Value.Item2))
                    {
                        insertedVehList.Add(excessCredit.Value.Item2);
                        // County-state totals merge base and vehicle county-state entries, and
                        // county totals merge base and vehicle county entries. For example, 40
                        // from base fees plus 60 of unconsumed vehicle credit gives one
                        // county-state row of 100.
                        countyStateCredit += (from x in vehCreditWithInfo
                                              where x.Value.Item2 == excessCredit.Value.Item2
                                              && StringUtil.equalsIgnoreCaseOr(x.Key.Split('#')[0], new string[] {
                                                  Constants.CREDIT.CNTY_STATE_CREDIT,
                                                  Constants.CREDIT.VEH_CNTY_STATE_CREDIT })
                                              select x.Value.Item1).Sum();

                        countyCredit += (from x in vehCreditWithInfo
                                         where x.Value.Item2 == excessCredit.Value.Item2
                                         && StringUtil.equalsIgnoreCaseOr(x.Key.Split('#')[0], new string[] {
                                             Constants.CREDIT.CNTY_CREDIT, Constants.CREDIT.VEH_CNTY_CREDIT })
                                         select x.Value.Item1).Sum();
                        gvwCredit += (from x in vehCreditWithInfo
                                      where x.Value.Item2 == excessCredit.Value.Item2
                                      && StringUtil.equalsIgnoreCaseOr(x.Key.Split('#')[0], new string[] {
                                          Constants.CREDIT.GVW_CREDIT })
                                      select x.Value.Item1).Sum();
                    }
                    else
                    {
                        continue;
                    }

                    // Up to three rows are inserted per vehicle, one per credit type with a
                    // positive total. A continue inside the switch moves on to the next type and
                    // skips the insert; the default case is never reached because creditType runs
                    // only from 0 to 2.
                    for (int creditType = 0; creditType < creditTypeCount; creditType++)
                    {
                        McsIrVehCreditDto mcsIrVehCreditDto = new McsIrVehCreditDto();
                        switch (creditType)
                        {
                            case 0:
                                if (countyStateCredit > 0)
                                {
                                    mcsIrVehCreditDto.CrdtTypeInd = Constants.CREDIT.CNTY_STATE_CREDIT;
                                    mcsIrVehCreditDto.OrigCrdtM = countyStateCredit;
                                }
                                else
                                {
                                    continue;
                                }
                                break;
                            case 1:
                                if (countyCredit > 0)
                                {
                                    mcsIrVehCreditDto.CrdtTypeInd = Constants.CREDIT.CNTY_CREDIT;
                                    mcsIrVehCreditDto.OrigCrdtM = countyCredit;
                                }
                                else
                                {
                                    continue;
                                }
                                break;
                            case 2:
                                if (gvwCredit > 0)
                                {
                                    mcsIrVehCreditDto.CrdtTypeInd = Constants.CREDIT.GVW_CREDIT;
                                    mcsIrVehCreditDto.OrigCrdtM = gvwCredit;
                                }
                                else
                                {
                                    continue;
                                }
                                break;
                            default:
                                break;
                        }
                        // Fleet, supplement and invoice fields come from the vehicle's first
                        // entry. They equal those of its other entries, since every tuple in one
                        // call is built from the same values.
                        mcsIrVehCreditDto.Uid = _mcsIrVehCreditDao.getMcsIrVehCreditUid();
                        mcsIrVehCreditDto.AccountNbr = supplementDto.AccountNbr;
                        mcsIrVehCreditDto.VehId = excessCredit.Value.Item2;
                        mcsIrVehCreditDto.FlNbr = excessCredit.Value.Item3;
                        mcsIrVehCreditDto.FlExpMm = excessCredit.Value.Item4;
                        mcsIrVehCreditDto.FlExpCcyy = excessCredit.Value.Item5;
                        mcsIrVehCreditDto.SupNbr = excessCredit.Value.Item6;
                        mcsIrVehCreditDto.OrigInvoiceNbr = excessCredit.Value.Item7;
                        mcsIrVehCreditDto.OriFeeM = 0;
                        // New rows start pending with nothing consumed, begin now and end on the
                        // fleet expiry date. new DateTime throws if the fleet's year, month and
                        // day do not form a valid date.
                        mcsIrVehCreditDto.CrdtStatusInd = Constants.paymentStatusInd.PENDING;
                        mcsIrVehCreditDto.OriVehAddDt = DateTime.MinValue;
                        mcsIrVehCreditDto.Jur = Constants.UtilSettings.BaseJuris;
                        mcsIrVehCreditDto.OfficeId = irpSessionContext.OfficeId;
                        mcsIrVehCreditDto.CrdtEndDt = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
                        mcsIrVehCreditDto.CrdtStartDt = DateTime.Now;

                        mcsIrVehCreditDto.ConVehId = 0;
                        mcsIrVehCreditDto.ConSupNbr = 0;
                        mcsIrVehCreditDto.ConCrdtM = 0;
                        mcsIrVehCreditDto.ConDt = DateTime.MinValue;
                        mcsIrVehCreditDto.ConInvoiceNbr = 0;
                        mcsIrVehCreditDto.LastUpdTs = dateTimeNow;
                        mcsIrVehCreditDto.LastUpdUserid = irpSessionContext.UserId;
                        mcsIrVehCreditDto.WorkStationId = irpSessionContext.WorkstationId;
                        _mcsIrVehCreditDao.insertMcsIrVehCreditDto(mcsIrVehCreditDto);
                        // Each inserted row is logged as an insert after-image under the session's
                        // transaction id.
                        translog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                                          DBTablesNames.MCS_IR_VEH_CREDIT, "I", "A",
                                                          GenServiceLayer.Standard.Util.TransLog.INVOICE_PROGRAM_IND, mcsIrVehCreditDto.getString());
                    }

                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching BillingCommandService.insertMcsIrVehCreditForGVWCredit() from database.", e);
                throw new Exception("Exception while fetching BillingCommandService.insertMcsIrVehCreditForGVWCredit() from database." + e.Message, e);
            }
            // This exit message is written only when no exception occurred, since the catch block
            // always rethrows.
            logger.debug("Exiting VehicleServiceImpl.insertMcsIrVehCreditForGVWCredit()");
        }
    }
}
