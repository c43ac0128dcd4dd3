/*
 * Adds per-vehicle administrative fee rows to a supplement and applies weight-based vehicle
 * credits against its charges. calculateMailingFee inserts one "SHP" fee row per vehicle flagged
 * with a new plate. IseligibleforLaterenewalPanelty decides whether a supplement qualifies for a
 * late renewal fee and, for each qualifying vehicle past the cutoff date, calls
 * InsertLaterenewalpaneltyVehSupFee, which replaces any existing "LRP" row for that vehicle.
 * GVWConsumeAndUpdate runs a credit routine chosen by the configured base jurisdiction, then
 * totals the consumed credits tied to the invoice. updateMcsIrVehCreditforGVW pairs available GVW
 * credits with chargeable AVE vehicle amounts and consumes credit only when both totals reach a
 * configured minimum.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IrpDao = IRPDataLayer.Standard.Dao;
using GenDao = GenDataLayer.Standard.Dao;
using EcdtDao = IRPDataLayer.ErrorCorrection.Dao;
using SvcCommand = IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : SvcCommand.IBillingCommandService
    {
        /// <summary>
        /// Returns the errors object it was given, unchanged. Its work is the fee rows it inserts,
        /// one per vehicle on the supplement whose NewPlateF is "Y".
        /// </summary>
        private AppErrors calculateMailingFee(SessionContext context, SupplementDto suppDto,
          EntInvoiceDto entInvDto, bool mailIn, decimal adjustMailingFee,
          bool mailingFeeWaive, string remoteAddress, AppErrors errors, bool updateSupplement)
        {
            logger.debug("Entering into BillingCommandService.calculateMailingFee()");
            // Nothing assigns this string after this line, and its only use is the fatal log in
            // the catch block.
            string sqlToExecute = string.Empty;
            TransLog logDao = _transLog;
            try
            {
                decimal mLTotalMFee = 0.00M;
                // One DTO is filled once with the supplement keys and audit fields, then reused.
                // Each loop pass overwrites only the vehicle and fee fields before its insert, so
                // every insert receives the same object.
                VehicleSuppFeeDto vehSuppFeeDto = new VehicleSuppFeeDto();
                vehSuppFeeDto.AccountNbr = suppDto.AccountNbr;
                vehSuppFeeDto.FltNbr = suppDto.FltNbr;
                vehSuppFeeDto.FltExpCcyy = suppDto.FltExpCcYy;
                vehSuppFeeDto.FltExpMm = suppDto.FltExpMm;
                vehSuppFeeDto.SuppNbr = suppDto.SuppNbr;
                vehSuppFeeDto.WorkStationId = remoteAddress;
                vehSuppFeeDto.LastUpdTs = DateTime.Now;
                vehSuppFeeDto.LastUpdUserid = context.UserId;
                vehSuppFeeDto.OfficeId = context.OfficeId;
                VehicleSupplementDto[] vs = _iVehicleQueryService.fetchVehicleSuppDetails(suppDto.AccountNbr, //AccountNbr
                    suppDto.FltNbr,//FltNbr
                    suppDto.FltExpCcYy,//FltExpCcYy
                    suppDto.FltExpMm,//FltExpMm
                    suppDto.SuppNbr//SuppNbr
                    );

                // With no vehicle rows, with no "Y" plate flags, or with no "SHP" code-table
                // entry, the method inserts nothing and still returns normally.
                if (vs != null && vs.Count<VehicleSupplementDto>() > 0)
                {
                    // The "Y" comparison ignores case.
                    var irpVs = vs.Where(
                        a => StringUtil.equalsIgnoreCase(a.NewPlateF, "Y")
                        ).ToList<VehicleSupplementDto>();
                    if (irpVs != null && irpVs.Count<VehicleSupplementDto>() > 0)
                    {
                        // The fee type and the amount for every row come from this single
                        // code-table lookup.
                        var cdSrvcFeeTypeDto = _cdSrvcFeeTypeDao.getCdSrvcFeeTypeDto("SHP");
                        if (cdSrvcFeeTypeDto != null)
                        {
                            foreach (var s in irpVs)
                            {
                                vehSuppFeeDto.VehicleId = s.VehID;
                                vehSuppFeeDto.AdmFeeType = cdSrvcFeeTypeDto.SrvcFeeType;
                                vehSuppFeeDto.WaiveF = "N";
                                // When waived, the charged amount is 0 and the code-table amount
                                // is kept as the original. Otherwise the charged amount is the
                                // table amount and the original is 0. For a table amount of 5.00
                                // with the waiver on, the row gets AdmFeeM 0, OrigAdmFeeM 5.00 and
                                // WaiveF "Y".
                                vehSuppFeeDto.AdmFeeM = (mailingFeeWaive) ?
                                    0 : cdSrvcFeeTypeDto.SrvcFeeAmt;
                                vehSuppFeeDto.OrigAdmFeeM = (mailingFeeWaive) ?
                                    cdSrvcFeeTypeDto.SrvcFeeAmt : 0;
                                vehSuppFeeDto.WaiveF = (mailingFeeWaive) ? "Y" : "N";
                                // Adds only the charged amounts. Three unwaived vehicles at 5.00
                                // give 15.00, and waived vehicles add 0.
                                mLTotalMFee += vehSuppFeeDto.AdmFeeM;

                                // Any exception here reaches the catch block. Rows inserted for
                                // earlier vehicles are not removed by this method.
                                _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("BillingCommandService().calculateMailingFee() - Data before error : " + sqlToExecute);
                logger.fatal("Exception while inserting BillingCommandService.calculateMailingFee() from database.", e);
                // The original exception is kept as the inner exception, and its message is
                // appended to the new one.
                throw new Exception("Exception while updating BillingCommandService.calculateMailingFee() from database." + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting from BillingCommandService.calculateMailingFee()");
            return errors;
        }

        /// <summary>
        /// The return value and the fee inserts are separate outcomes. Any "RWC" supplement returns
        /// true, even when the date check fails and nothing is inserted. For "AXV", "AVE" and
        /// "CMB", the result is true once any vehicle finds a reinstatement match. Other supplement
        /// types return false and insert nothing. noofveh is only incremented, once per vehicle
        /// charged, so the caller sets its starting value.
        /// </summary>
        public bool IseligibleforLaterenewalPanelty(SupplementDto suppDto, string supplementtype,
            VehicleSupplementDto[] vehicleSupplementDtos, DateTime billOrPayDate, ref int noofveh, SessionContext context)
        {
            bool IseligibleforLaterenewalPanelty = false;


            int accountNbr = suppDto.getAccountNbr();
            int fltNbr = suppDto.getFltNbr();
            int fltExpCcyy = suppDto.getFltExpCcYy();
            int fltExpMm = suppDto.getFltExpMm();
            int suppNbr = suppDto.getSuppNbr();
            // Passed to every InsertLaterenewalpaneltyVehSupFee call. That method rewrites every
            // field it uses, so values do not carry over between vehicles.
            VehicleSuppFeeDto vehSuppFeeDto = new VehicleSuppFeeDto();
            List<VehicleDto> newvehicles = null;



            if (StringUtil.equalsIgnoreCaseOr(supplementtype, new string[] { "RWC" }))
            {
                IseligibleforLaterenewalPanelty = true;
                FleetDto Prevfleet = _iFleetQueryService.fetchFleetDtoPreviousYear(accountNbr, (short)fltNbr,
                        (short)fltExpCcyy, (short)fltExpMm);
                // The cutoff is the last calendar day of the previous-year fleet's expiry month,
                // plus Renewallatepaneltydays plus one day. For a 30-day expiry month and a
                // setting of 30, the cutoff falls 31 days after that month's last day.
                DateTime lastbusinessdayofmonth = new DateTime((int)Prevfleet.FltExpYear, (int)Prevfleet.FltExpMonth, DateTime.DaysInMonth((int)Prevfleet.FltExpYear, (int)Prevfleet.FltExpMonth)).AddDays(Constants.UtilSettings.Renewallatepaneltydays + 1);

                // Only the date parts are compared, so the time of day is ignored. A bill or pay
                // date equal to the cutoff counts as late.
                if (billOrPayDate.Date >= lastbusinessdayofmonth.Date)
                {
                    // A null vehicle array skips the loop. The result stays true, but no fee is
                    // inserted.
                    for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                    {
                        string vehtype = vehicleSupplementDtos[i].getSrvcTypeInd();
                        // Charges vehicles whose service type is "CVF" or "RWC" and whose
                        // LatePenaltyFlag is not "Y". A vehicle already flagged "Y" is not charged
                        // again.
                        if (StringUtil.equalsIgnoreCaseOr(vehtype, new string[] { "CVF", "RWC" }) && (!StringUtil.equalsIgnoreCase(vehicleSupplementDtos[i].LatePenaltyFlag, "Y")))
                        {
                            noofveh = noofveh + 1;
                            InsertLaterenewalpaneltyVehSupFee(suppDto, vehSuppFeeDto, vehicleSupplementDtos[i].VehID, context);

                        }
                    }


                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(supplementtype, new string[] { "AXV", "AVE", "CMB" }))
            {
                for (int i = 0; vehicleSupplementDtos != null && i < vehicleSupplementDtos.Length; i++)
                {
                    string vehtype = vehicleSupplementDtos[i].getSrvcTypeInd();
                    // This branch checks the cutoff date per vehicle, and only for "AXT" or "AVE"
                    // vehicles not already flagged "Y" for a late penalty.
                    if (StringUtil.equalsIgnoreCaseOr(vehtype, new string[] { "AXT", "AVE" }) && (!StringUtil.equalsIgnoreCase(vehicleSupplementDtos[i].LatePenaltyFlag, "Y")))
                    {
                        VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDtos[i].getVehId(), vehicleSupplementDtos[i].getSeqNo());
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDtos[i].getRegId());

                        // Looks up an earlier vehicle supplement for the same vehicle. Without
                        // one, the vehicle is skipped entirely.
                        var vehsuppdto = _vehicleSupplementDao.prevVehSupDtoForVehiTransInquiry(vehicleSupplementDtos[i].AccountNo, vehicleSupplementDtos[i].FleetNo,
                            vehicleSupplementDtos[i].FltExpYr, vehicleSupplementDtos[i].FltExpM, vehicleDto.VehicleID, (int)vehicleSupplementDtos[i].SuppNo);

                        if (vehsuppdto != null)
                        {
                            RegistrantDto prevRegto = _iVehicleQueryService.fetchRegistrantDetails(vehsuppdto.RegId);
                            // Searches for vehicles by VIN, plate and unit number on this account
                            // and fleet, passing 0 and "DEV" as given. A non-empty result makes
                            // the supplement eligible before the date is checked.
                            newvehicles = _iVehicleQueryService.getVehicleDtoByVinOrPlateNoForReinstatement(vehicleDto.getVin(), registrantDto.getPlateNbr(), registrantDto.getUnitNo(),
                            vehicleSupplementDtos[i].getAccountNo(), vehicleSupplementDtos[i].getFleetNo(), vehicleSupplementDtos[i].getFltExpCcYy(), vehicleSupplementDtos[i].getFltExpMm(), 0, "DEV");
                            if (newvehicles.Count > 0)
                            {
                                IseligibleforLaterenewalPanelty = true;
                                // The previous-year fleet is fetched again for each matching
                                // vehicle, with the same account and fleet arguments every time.
                                FleetDto Prevfleet = _iFleetQueryService.fetchFleetDtoPreviousYear(accountNbr, (short)fltNbr,
                                 (short)fltExpCcyy, (short)fltExpMm);

                                DateTime lastbusinessdayofmonth = new DateTime((int)Prevfleet.FltExpYear, (int)Prevfleet.FltExpMonth, DateTime.DaysInMonth((int)Prevfleet.FltExpYear, (int)Prevfleet.FltExpMonth)).AddDays(Constants.UtilSettings.Renewallatepaneltydays + 1);

                                if (billOrPayDate.Date >= lastbusinessdayofmonth.Date)
                                {
                                    noofveh = noofveh + 1;
                                    InsertLaterenewalpaneltyVehSupFee(suppDto, vehSuppFeeDto, vehicleSupplementDtos[i].VehID, context);

                                }
                            }
                        }
                    }
                }
            }
            return IseligibleforLaterenewalPanelty;
        }


        /// <summary>
        /// Looks up the "LRP" fee amount, deletes any existing "LRP" row for this supplement and
        /// vehicle, and then inserts a new row. Repeated calls therefore replace the row instead of
        /// adding another. The fee is never waived, so the charged and original amounts are both
        /// the code-table amount.
        /// </summary>
        public void InsertLaterenewalpaneltyVehSupFee(SupplementDto suppDto, VehicleSuppFeeDto vehSuppFeeDto,
            int vehid, SessionContext context)
        {
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.FetchRecordByAdminFeeType("LRP");
            VehicleSuppFeeDto vehicleSuppFeeDto = _vehSupFeeDao.getVehicleSupplementFee(
              suppDto.getAccountNbr(),
              suppDto.getFltNbr(),
              suppDto.getFltExpCcYy(),
              suppDto.getFltExpMm(),
              suppDto.getSuppNbr(),
              vehid,
              "LRP");
            // The delete runs only when a row was found, which keeps the later insert from
            // duplicating the key.
            if (vehicleSuppFeeDto != null)
            {
                _vehSupFeeDao.deleteVehSuppFeeDto(suppDto.getAccountNbr(),
              suppDto.getFltNbr(),
              suppDto.getFltExpCcYy(),
              suppDto.getFltExpMm(),
              suppDto.getSuppNbr(),
              vehid,
              "LRP");
            }
            vehSuppFeeDto.AccountNbr = suppDto.getAccountNbr();
            vehSuppFeeDto.FltNbr = suppDto.getFltNbr();
            vehSuppFeeDto.FltExpCcyy = suppDto.getFltExpCcYy();
            vehSuppFeeDto.FltExpMm = suppDto.getFltExpMm();
            vehSuppFeeDto.SuppNbr = suppDto.getSuppNbr();
            vehSuppFeeDto.VehicleId = vehid;
            vehSuppFeeDto.AdmFeeType = cdSrvcFeeTypeDto.SrvcFeeType;
            vehSuppFeeDto.WaiveF = "N";
            vehSuppFeeDto.AdmFeeM = cdSrvcFeeTypeDto.SrvcFeeAmt;
            vehSuppFeeDto.OrigAdmFeeM = cdSrvcFeeTypeDto.SrvcFeeAmt;
            // The workstation comes from the session's IP address, while calculateMailingFee takes
            // it as a parameter.
            vehSuppFeeDto.WorkStationId = context.IPAddress;
            vehSuppFeeDto.LastUpdTs = System.DateTime.Now;
            vehSuppFeeDto.LastUpdUserid = context.UserId;
            vehSuppFeeDto.OfficeId = context.OfficeId;
            _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
        }

        /// <summary>
        /// ConsumedGVWCreditAmt is assigned only when at least one consumed credit is found.
        /// Otherwise the caller's value is left as it was.
        /// </summary>
        public void GVWConsumeAndUpdate(SupplementDto suppDto, int invoiceNo, SessionContext context, int accountNo, short fleetExpYear, short fleetExpMonth, short fleetNo, int suppNbr, ref decimal ConsumedGVWCreditAmt)
        {
            logger.debug("Entering BillingCommandService.GVWConsumeAndUpdate()");
            try
            {
                // The optional credit insert runs before the jurisdiction-specific routine, so
                // that routine can see the rows it writes.
                if (Constants.IsStoreVehicleCreditOnDeleteVehicle)
                {
                    insertMcsIrVehCreditForGVWCredit(suppDto, invoiceNo, context);
                }
                // At most one routine runs, chosen by comparing the base jurisdiction with "WY",
                // "WV" or "CT" regardless of case. Any other jurisdiction skips straight to the
                // totals.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                {
                    updateMcsIrVehCreditforGVWCredit(suppDto, invoiceNo, context);
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                {
                    ConsumeVehicleCredit(suppDto, invoiceNo, context);
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                {
                    updateMcsIrVehCreditforGVW(suppDto, invoiceNo, context);
                }
                List<McsIrVehCreditDto> mcsIrVehCreditDtos = new List<McsIrVehCreditDto>();
                // Collects credits of the three credit types that are marked consumed by this
                // supplement number and invoice number. The -1 and 0 arguments are passed as
                // given.
                mcsIrVehCreditDtos.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(accountNo, Constants.CREDIT.GVW_CREDIT, fleetExpYear, fleetExpMonth, fleetNo, Constants.paymentStatusInd.Consumed, suppNbr, invoiceNo, -1, -1, 0, 0));
                mcsIrVehCreditDtos.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(accountNo, Constants.CREDIT.CNTY_STATE_CREDIT, fleetExpYear, fleetExpMonth, fleetNo, Constants.paymentStatusInd.Consumed, suppNbr, invoiceNo, -1, -1, 0, 0));
                mcsIrVehCreditDtos.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(accountNo, Constants.CREDIT.CNTY_CREDIT, fleetExpYear, fleetExpMonth, fleetNo, Constants.paymentStatusInd.Consumed, suppNbr, invoiceNo, -1, -1, 0, 0));
                if (mcsIrVehCreditDtos.Count > 0)
                {
                    // Sums ConCrdtM across all three lists. Two consumed credits of 40.00 and
                    // 10.00 give 50.00.
                    ConsumedGVWCreditAmt = mcsIrVehCreditDtos.Sum(m => m.ConCrdtM);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception while fetching BillingCommandService.GVWConsumeAndUpdate() from database.", e);
                throw new Exception("Exception while fetching BillingCommandService.GVWConsumeAndUpdate() from database." + e.Message, e);
            }
        }
        /// <summary>
        /// Builds two inputs and then applies the consume call. The first input is a credit list.
        /// The second is a map from vehicle id to chargeable amount for "AVE" vehicles. Audit-type
        /// supplements ("AUD", "EOD", "EOU") draw amounts from correction fee data, and other
        /// supplements draw them from base fees.
        /// </summary>
        private void updateMcsIrVehCreditforGVW(SupplementDto supplementDto, int InvNO, SessionContext irpSessionContext)
        {
            logger.debug("Entering BillingCommandService.updateMcsIrVehCreditforGVWCredit()");
            try
            {


                var translogger = _transLog;
                Boolean IsAudit = false;
                // The starting credit list holds the account and fleet's GVW credits that are
                // marked available. Audit branches below may replace it or narrow it.
                List<McsIrVehCreditDto> mcsIrVehCreditDtos = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE, -1);


                List<CorrectionVehicleFeeDto> jfeeDtos = new List<CorrectionVehicleFeeDto>();
                Dictionary<int, decimal> dictbaseFees = new Dictionary<int, decimal>();
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                {

                    // The correction fees for the old supplement number are narrowed to
                    // base-jurisdiction rows, using an exact string match. Their vehicle ids mark
                    // which vehicles are still present in the correction.
                    jfeeDtos = _correctionVehicleFeeDao.getJurisFeesForAudit(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, irpSessionContext.OldSupplementNbr, supplementDto.UId, Constants.UtilSettings.BaseJuris).ToList();
                    jfeeDtos = jfeeDtos.Where(b => ((VehicleFeeDto)b).Jur == Constants.UtilSettings.BaseJuris).ToList();
                    List<int> vehidsPresentCurr = jfeeDtos.Select(a => ((VehicleFeeDto)a).VehId).ToList();
                    IsAudit = true;

                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOU" }))
                    {
                        // For "EOU", the credit list becomes the GVW credits tied to the old
                        // supplement number, with an empty status argument.
                        mcsIrVehCreditDtos = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
                        supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, "", (int)irpSessionContext.OldSupplementNbr, -1, -1, -1, -1, -1);
                        if (mcsIrVehCreditDtos != null && mcsIrVehCreditDtos.Count > 0)
                        {

                            List<McsIrVehCreditDto> mcsIrVehCreditDtos_new = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
                       supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, "", -1, -1, -1, -1, mcsIrVehCreditDtos[0].OrigInvoiceNbr, -1);
                            mcsIrVehCreditDtos_new = mcsIrVehCreditDtos_new.Where(a => a.CrdtStatusInd == Constants.paymentStatusInd.AVIALABLE).ToList();
                            if (mcsIrVehCreditDtos.Count > 0)
                            {
                                for (int i = 0; i < mcsIrVehCreditDtos.Count; i++)
                                {
                                    // Each credit consumed by a vehicle still present is written
                                    // back as a new available credit, and its consumed amount
                                    // becomes the original amount. The assignment on the next line
                                    // after the constructor makes the new object the list element
                                    // itself, so later steps in this method see that element as
                                    // available, with ConVehId 0 and the new OrigCrdtM.
                                    if (vehidsPresentCurr.Contains(mcsIrVehCreditDtos[i].ConVehId))
                                    {
                                        McsIrVehCreditDto mcsIrVehCreditDtonew = new McsIrVehCreditDto();
                                        mcsIrVehCreditDtonew = mcsIrVehCreditDtos[i];
                                        mcsIrVehCreditDtonew.CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;
                                        mcsIrVehCreditDtonew.ConDt = DateTime.MinValue;
                                        mcsIrVehCreditDtonew.ConInvoiceNbr = 0;
                                        mcsIrVehCreditDtonew.ConSupNbr = -1;
                                        mcsIrVehCreditDtonew.ConVehId = 0;
                                        mcsIrVehCreditDtonew.OrigCrdtM = mcsIrVehCreditDtos[i].ConCrdtM;
                                        mcsIrVehCreditDtonew.LastUpdTs = DateTime.Now;
                                        mcsIrVehCreditDtonew.LastUpdUserid = irpSessionContext.getUserId();
                                        // A fresh Uid makes the insert create a new row instead of
                                        // reusing the consumed row's key.
                                        mcsIrVehCreditDtonew.Uid = _mcsIrVehCreditDao.getMcsIrVehCreditUid();
                                        _mcsIrVehCreditDao.insertMcsIrVehCreditDto(mcsIrVehCreditDtonew);
                                        // Each re-inserted credit is logged with the "I" and "A"
                                        // indicators and the row's string form.
                                        translogger.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                             DBTablesNames.MCS_IR_VEH_CREDIT, "I", "A", TransLog.INVOICE_PROGRAM_IND, mcsIrVehCreditDtonew.getString());
                                    }
                                }
                            }
                        }
                    }
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOD", "EOU" }))
                    {
                        // For "EOD" and "EOU", only credits from earlier supplements are kept.
                        // With an old supplement number of 5, credits from supplements below 5
                        // remain.
                        mcsIrVehCreditDtos = mcsIrVehCreditDtos.Where(a => a.SupNbr < irpSessionContext.OldSupplementNbr).ToList();
                    }
                }
                else

                {


                    // Maps each vehicle id on the current supplement to its base fee amount.
                    dictbaseFees = _vehicleFeeDao.getBaseFeeAmtByVehId(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);

                }
                Dictionary<int, decimal> chargevalidconsumptionidtoamount = new Dictionary<int, decimal>();
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                {
                    foreach (CorrectionVehicleFeeDto correctionVehicleFeeDto in jfeeDtos)
                    {
                        List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtos = new List<CorrectionVehicleSupplementDto>();
                        CorrectionVehicleSupplementDto correctionVehicleSupplementDto = new CorrectionVehicleSupplementDto();
                        // The arguments do not depend on the loop variable, so every iteration
                        // reads the same list and tests the same first row.
                        correctionVehicleSupplementDtos = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, irpSessionContext.getOldSupplementNbr(), supplementDto.UId);
                        if (correctionVehicleSupplementDtos != null && correctionVehicleSupplementDtos.Count > 0)
                        {
                            correctionVehicleSupplementDto = correctionVehicleSupplementDtos[0];

                        }
                        else
                        {
                            correctionVehicleSupplementDto = null;
                        }
                        if (correctionVehicleSupplementDto != null)
                        {
                            if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDto.SrvcTypeInd, "AVE"))
                            {
                                // When county credit was consumed, the county amount and CreditM
                                // are subtracted from IrpFeeM, and CreditM is zeroed, but only if
                                // the result is not negative. IrpFeeM 100, CreditM 20 and county
                                // 30 become IrpFeeM 50 and CreditM 0. With county 90 the
                                // difference is -10, so nothing changes. The sum below uses these
                                // adjusted values.
                                if (((VehicleSupplementDto)correctionVehicleSupplementDto).CountyCreditConsumedAmt > 0)
                                {
                                    if (((VehicleFeeDto)correctionVehicleFeeDto).IrpFeeM - ((VehicleFeeDto)correctionVehicleFeeDto).CreditM - ((VehicleSupplementDto)correctionVehicleSupplementDto).CountyCreditConsumedAmt >= 0)
                                    {
                                        ((VehicleFeeDto)correctionVehicleFeeDto).IrpFeeM = ((VehicleFeeDto)correctionVehicleFeeDto).IrpFeeM - ((VehicleFeeDto)correctionVehicleFeeDto).CreditM - ((VehicleSupplementDto)correctionVehicleSupplementDto).CountyCreditConsumedAmt;
                                        ((VehicleFeeDto)correctionVehicleFeeDto).CreditM = 0;
                                    }
                                }
                                // On AVE vehicles the amount recorded is the sum of IrpFeeM −
                                // CreditM across every fee row, keyed by the first row's VehId.
                                // Reaching this line again in the same loop replaces the amount
                                // stored for that key.
                                chargevalidconsumptionidtoamount[((VehicleFeeDto)jfeeDtos.FirstOrDefault()).VehId] = jfeeDtos.Sum(s => ((VehicleFeeDto)s).IrpFeeM - ((VehicleFeeDto)s).CreditM);
                            }
                        }
                    }

                }
                else
                {

                    // Keys come from a dictionary and are unique, so Add cannot hit a duplicate.
                    // Only vehicles whose supplement record has service type "AVE" are included.
                    foreach (var a in dictbaseFees.Keys)
                    {
                        var svehsupp = _vehicleSupplementDao.getVehicleSupplementDetails(supplementDto.AccountNbr, supplementDto.FltNbr,
                            supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr, a);
                        if (svehsupp != null && StringUtil.equalsIgnoreCase(svehsupp.SrvcTypeInd, "AVE"))
                        {
                            chargevalidconsumptionidtoamount.Add(a, dictbaseFees[a]);
                        }
                    }
                }
                // Credit is consumed only when credits exist and both the original credit total
                // and the chargeable total reach the configured minimum. With a minimum of 1.00
                // and credits totalling 0.50, nothing is consumed.
                if (mcsIrVehCreditDtos.Count > 0 && mcsIrVehCreditDtos.Sum(a => a.OrigCrdtM)  >= Constants.IrpSettings.MinimumAmountForConsumption && chargevalidconsumptionidtoamount.Sum(a => a.Value) >= Constants.IrpSettings.MinimumAmountForConsumption)
                {
                    // IsAudit tells the consume routine whether the amounts came from correction
                    // fee data.
                    ConsumeVehicleCredit(IsAudit, supplementDto, chargevalidconsumptionidtoamount, InvNO, irpSessionContext);
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception while fetching BillingCommandService.updateMcsIrVehCreditforGVWCredit() from database.", e);
                // The exit debug line below is reached only when no exception was thrown.
                throw new Exception("Exception while fetching BillingCommandService.updateMcsIrVehCreditforGVWCredit() from database." + e.Message, e);
            }
            logger.debug("Exiting BillingCommandService.updateMcsIrVehCreditforGVWCredit()");
        }
    }
}
