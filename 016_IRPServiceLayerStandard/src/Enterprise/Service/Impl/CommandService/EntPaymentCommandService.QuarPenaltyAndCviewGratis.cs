/*
 * Records inspection fee amounts and runs CVIEW carrier checks for a fleet supplement payment, as
 * two independent methods of the partial payment command service. insertQuarPenaltyAmnt totals the
 * RINST and the two inspection penalty fee rows of a payment model. For each positive total it
 * either adds to the matching supplement fee row or inserts a new one, writing images to the
 * transaction log. callCviewGRATIS gathers the supplement's vehicles and fleet and reduces them to
 * distinct USDOT numbers. It queries CVIEW through the UIC connector for each number, stamps check
 * results on registrants and returns the collected errors. Apart from the static logger, the two
 * methods share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
    {
    public partial class EntPaymentCommandService : IEntPaymentCommandService
        {

        /// <summary>
        /// Applies up to three fee totals to the MCS_IR_SUP_FEE rows of the current supplement. The
        /// account, fleet, expiry year and month and supplement number all come from the session
        /// context, and the model only supplies the amounts. translogType and transLogEntryRequired
        /// affect only the insert path. Updates of existing rows always log under
        /// TransLog.MICRO_PAYMENT_PROCESS.
        /// </summary>
        public void insertQuarPenaltyAmnt(SessionContext context, string translogType,
                InitPaymentVo model, bool transLogEntryRequired = true)
        {
            logger.debug("Entering PaymentServiceImpl.insertRegLatePayAmnt()");
            // Local aliases of the injected transaction-log writer and supplement fee DAO; every
            // write below goes through these two.
            IrpTransLog _irpTransLog = this._irpTransLog;

            SuppFeeDao _suppFeeDao = this._suppFeeDao;
            // Each total stays 0.00 when no fee row carries its code, and a zero total skips its
            // whole block below.
            decimal pestAmt = 0.00m;
            decimal pentAmt = 0.00m;
            decimal pentAmt2 = 0.00m;
            // Runs outside the try block, so a failure here is not wrapped by the catch. First
            // throws InvalidOperationException when the code table has no RINST entry, so that
            // entry is required even when the model has no RINST rows.
            List<CdSrvcFeeTypeDto> srvcFeeDtoList = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
            CdSrvcFeeTypeDto serviceFeeDto = srvcFeeDtoList.Where(p => p.SrvcFeeType == "RINST").First();
            // Sums every fee row with code RINST, so duplicate rows add up. For example, rows of
            // 25.00 and 10.00 give pestAmt 35.00.
            pestAmt = model.FeeDetailRows.Any((FeeDetailsRowVo a) => a.FeeCode == "RINST") ? model.FeeDetailRows.Where((FeeDetailsRowVo a) => a.FeeCode == "RINST").Sum((FeeDetailsRowVo a) => a.FeeAmount) : 0.00m;
            // The penalty codes depend on the fleet: intrastate fleets use the codes with the
            // trailing I (INSPNLTY1I, INSPNLTY2I). Other fleets use INSPNLTY1 and INSPNLTY2. The
            // same choice is repeated when the row is looked up and inserted below.
            pentAmt = model.FeeDetailRows.Any((FeeDetailsRowVo a) => a.FeeCode == (context.IsIntrastateFleet ? "INSPNLTY1I" : "INSPNLTY1")) ? model.FeeDetailRows.Where((FeeDetailsRowVo a) => a.FeeCode == (context.IsIntrastateFleet ? "INSPNLTY1I" : "INSPNLTY1")).Sum((FeeDetailsRowVo a) => a.FeeAmount) : 0.00m;
            pentAmt2 = model.FeeDetailRows.Any((FeeDetailsRowVo a) => a.FeeCode == (context.IsIntrastateFleet ? "INSPNLTY2I" : "INSPNLTY2")) ? model.FeeDetailRows.Where((FeeDetailsRowVo a) => a.FeeCode == (context.IsIntrastateFleet ? "INSPNLTY2I" : "INSPNLTY2")).Sum((FeeDetailsRowVo a) => a.FeeAmount) : 0.00m;


            // Any exception from the DAO or log calls is logged as fatal and rethrown as a plain
            // Exception that keeps the original as its inner exception. Writes completed before
            // the failure are not undone here.
            try
            {
                // Only a positive total is applied; zero or negative totals leave the table
                // untouched.
                if (pestAmt > decimal.Zero)
                {
                    // Looks up the fee row by the supplement key plus fee type RINST; null means
                    // no row exists yet and a new one is inserted.
                    SuppFeeDto suppFeeDto = _suppFeeDao.getSuppFee(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), "RINST");
                    if (suppFeeDto != null)
                    {
                        // Logs the row as "B" before the change and again as "A" after the update,
                        // so the log holds both images of an updated row.
                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto.getString());
                        // Adds to the existing adjusted amount rather than replacing it, and
                        // OriFeeM is left as it was. For example, a stored 50.00 plus a pestAmt of
                        // 35.00 becomes 85.00.
                        suppFeeDto.AdmFeeM += pestAmt;
                        suppFeeDto.setLastUpdUserid(context.getUserId());
                        suppFeeDto.setlastUpdTs(DateTime.Now);
                        suppFeeDto.OfficeId = context.getOfficeId();
                        suppFeeDto.WorkStationId = context.getWorkstationId();
                        _suppFeeDao.updateSupplementFee(suppFeeDto);
                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto.getString());
                    }
                    else
                    {
                        // A new row starts with the original and adjusted amounts both equal to
                        // the total, the waive flag set to N and fee type RINST.
                        SuppFeeDto suppFeeDtoNew = new SuppFeeDto();
                        suppFeeDtoNew.AccountNbr = context.getAccountNumber();
                        suppFeeDtoNew.FltExpCcyy = context.getFleetExpCcYy();
                        suppFeeDtoNew.FltExpMm = context.getFleetExpMm();
                        suppFeeDtoNew.FltNbr = context.getFleetNumber();
                        suppFeeDtoNew.SuppNbr = context.SupplementNbr;
                        suppFeeDtoNew.WaiveFlag = "N";
                        suppFeeDtoNew.OriFeeM = pestAmt;
                        suppFeeDtoNew.AdmFeeM = pestAmt;
                        suppFeeDtoNew.AdmFeeType = "RINST";
                        suppFeeDtoNew.OfficeId = context.OfficeId;
                        suppFeeDtoNew.LastUpdTs = DateTime.Now;
                        suppFeeDtoNew.LastUpdUserid = context.UserId;
                        suppFeeDtoNew.WorkStationId = context.WorkstationId;
                        _suppFeeDao.insertSupplementFee(suppFeeDtoNew);
                        // Only inserts honor this flag; a false value suppresses the single
                        // after-image entry written for the new row.
                        if (transLogEntryRequired)
                        {
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "I", "A", translogType, suppFeeDtoNew.getString());
                        }
                    }
                }
                // Same update-or-insert steps as the RINST block, keyed by the first penalty code
                // chosen from IsIntrastateFleet.
                if (pentAmt > decimal.Zero)
                {
                    string admTypeCd = (context.IsIntrastateFleet ? "INSPNLTY1I" : "INSPNLTY1");
                    SuppFeeDto suppFeeDto2 = _suppFeeDao.getSuppFee(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), admTypeCd);
                    if (suppFeeDto2 != null)
                    {
                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto2.getString());
                        suppFeeDto2.AdmFeeM += pentAmt;
                        suppFeeDto2.setLastUpdUserid(context.getUserId());
                        suppFeeDto2.setlastUpdTs(DateTime.Now);
                        suppFeeDto2.OfficeId = context.getOfficeId();
                        suppFeeDto2.WorkStationId = context.getWorkstationId();
                        _suppFeeDao.updateSupplementFee(suppFeeDto2);
                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto2.getString());
                    }
                    else
                    {
                        // New first-penalty row, built like the RINST insert but with pentAmt and
                        // the first penalty code.
                        SuppFeeDto suppFeeDtoNew2 = new SuppFeeDto();
                        suppFeeDtoNew2.AccountNbr = context.getAccountNumber();
                        suppFeeDtoNew2.FltExpCcyy = context.getFleetExpCcYy();
                        suppFeeDtoNew2.FltExpMm = context.getFleetExpMm();
                        suppFeeDtoNew2.FltNbr = context.getFleetNumber();
                        suppFeeDtoNew2.SuppNbr = context.SupplementNbr;
                        suppFeeDtoNew2.WaiveFlag = "N";
                        suppFeeDtoNew2.OriFeeM = pentAmt;
                        suppFeeDtoNew2.AdmFeeM = pentAmt;
                        suppFeeDtoNew2.AdmFeeType = (context.IsIntrastateFleet ? "INSPNLTY1I" : "INSPNLTY1");
                        suppFeeDtoNew2.OfficeId = context.OfficeId;
                        suppFeeDtoNew2.LastUpdTs = DateTime.Now;
                        suppFeeDtoNew2.LastUpdUserid = context.UserId;
                        suppFeeDtoNew2.WorkStationId = context.WorkstationId;
                        _suppFeeDao.insertSupplementFee(suppFeeDtoNew2);
                        if (transLogEntryRequired)
                        {
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "I", "A", translogType, suppFeeDtoNew2.getString());
                        }
                    }
                }
                // Same update-or-insert steps again for the second penalty code and pentAmt2.
                if (pentAmt2 > decimal.Zero)
                {
                    string admTypeCd2 = (context.IsIntrastateFleet ? "INSPNLTY2I" : "INSPNLTY2");
                    SuppFeeDto suppFeeDto3 = _suppFeeDao.getSuppFee(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), admTypeCd2);
                    if (suppFeeDto3 != null)
                    {
                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto3.getString());
                        suppFeeDto3.AdmFeeM += pentAmt2;
                        suppFeeDto3.setLastUpdUserid(context.getUserId());
                        suppFeeDto3.setlastUpdTs(DateTime.Now);
                        suppFeeDto3.OfficeId = context.getOfficeId();
                        suppFeeDto3.WorkStationId = context.getWorkstationId();
                        _suppFeeDao.updateSupplementFee(suppFeeDto3);
                        _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, suppFeeDto3.getString());
                    }
                    else
                    {
                        // New second-penalty row, built with pentAmt2 and the second penalty code.
                        SuppFeeDto suppFeeDtoNew3 = new SuppFeeDto();
                        suppFeeDtoNew3.AccountNbr = context.getAccountNumber();
                        suppFeeDtoNew3.FltExpCcyy = context.getFleetExpCcYy();
                        suppFeeDtoNew3.FltExpMm = context.getFleetExpMm();
                        suppFeeDtoNew3.FltNbr = context.getFleetNumber();
                        suppFeeDtoNew3.SuppNbr = context.SupplementNbr;
                        suppFeeDtoNew3.WaiveFlag = "N";
                        suppFeeDtoNew3.OriFeeM = pentAmt2;
                        suppFeeDtoNew3.AdmFeeM = pentAmt2;
                        suppFeeDtoNew3.AdmFeeType = (context.IsIntrastateFleet ? "INSPNLTY2I" : "INSPNLTY2");
                        suppFeeDtoNew3.OfficeId = context.OfficeId;
                        suppFeeDtoNew3.LastUpdTs = DateTime.Now;
                        suppFeeDtoNew3.LastUpdUserid = context.UserId;
                        suppFeeDtoNew3.WorkStationId = context.WorkstationId;
                        _suppFeeDao.insertSupplementFee(suppFeeDtoNew3);
                        if (transLogEntryRequired)
                        {
                            _irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP_FEE, "I", "A", translogType, suppFeeDtoNew3.getString());
                        }
                    }
                }
            }

            catch (Exception e)
            {
                // The message text is also carried into the rethrown exception, and the original
                // exception is attached as its inner exception.
                logger.fatal("Exception in PaymentServiceImpl.insertRegLatePayAmnt():" + (e != null ? e.ToString() : null));
                throw new Exception("Exception in PaymentServiceImpl.insertRegLatePayAmnt():" + e.Message, e);
            }

            logger.debug("Entering PaymentServiceImpl.insertRegLatePayAmnt()");

        }


        /// <summary>
        /// call uic for corrections gratis.
        /// </summary>
        public AppErrors callCviewGRATIS(SupplementDto supplementDto, SessionContext sessionContext)
        {
            // EOD and EOU supplement types are handled as corrections throughout this method:
            // vehicles come from the correction vehicle data and registrants are not updated.
            logger.debug("Entering EntPaymentQueryService.callCviewGRATIS()");
            VehicleSupplementDto[] vehicles = null;
            FleetDto fleetDto = null;
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[2] { "EOD", "EOU" }))
            {
                // Correction vehicles are read with the session's old supplement number and
                // correction id, and the fleet is keyed from the session context rather than from
                // supplementDto.
                vehicles = _correctionVehicleSupplementDao.fetchCorrVehDetails(sessionContext.AccountNumber, sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm, sessionContext.OldSupplementNbr, sessionContext.CorUid);
                _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                fleetDto = _iFleetQueryService.getFleet(sessionContext.AccountNumber, sessionContext.FleetNumber, sessionContext.FleetExpCcYy, sessionContext.FleetExpMm);
            }
            else
            {
                // Other supplement types read vehicles and fleet with the key carried by
                // supplementDto itself.
                vehicles = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                fleetDto = _iFleetQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
            }
            UICOutput uICOutput = null;
            AppErrors appErrors = new AppErrors();
            // Becomes true after a clean CVIEW response, or when set through the ref argument
            // below, and never goes back to false. When true at the end, every collected error is
            // turned into an overridable warning.
            bool flag = false;
            // Drops vehicles whose service type is VCF, AXF, AFF or DEV, ignoring case. When none
            // remain, the method returns an empty AppErrors.
            List<VehicleSupplementDto> checkedVehicles = (from a in vehicles
                                               where !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, new string[4]
                                               {
                                                   "VCF",
                                                   "AXF",
                                                   "AFF",
                                                   "DEV"
                                               })
                                               select a).ToList();
            if (checkedVehicles.Count > 0)
            {
                AppErrors cviewError = new AppErrors();
                List<RegistrantDto> registrantList = new List<RegistrantDto>();
                // Pairs returned by the inventory lookups; only each pair's Key is used, as a
                // USDOT number.
                List<KeyValuePair<int, int>> inventoryData = null;
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[2] { "EOD", "EOU" }))
                {
                    List<CorrectionVehicleSupplementDto> correctionVehicles = new List<CorrectionVehicleSupplementDto>();
                    foreach (VehicleSupplementDto item in checkedVehicles)
                    {
                        // Each remaining vehicle is cast to the correction type and stamped with
                        // the session's correction id before the USDOT list is built from them.
                        CorrectionVehicleSupplementDto correctionVehicleSupplementDto = (CorrectionVehicleSupplementDto)(object)item;
                        correctionVehicleSupplementDto.setCorUid(sessionContext.CorUid);
                        correctionVehicles.Add(correctionVehicleSupplementDto);
                    }
                    inventoryData = _iIRPCViewQueryService.getDistinctUsdotandTinListForCorrection(correctionVehicles.ToList());
                }
                else
                {
                    // cviewError, registrantList and flag are passed by ref so this call can fill
                    // them. The registrant list is read per USDOT after each CVIEW call, and
                    // cviewError is merged into the result afterwards.
                    inventoryData = _iIRPCViewCommandService.getDistinctUsdotandTinListandcheckCviewDate(checkedVehicles, ControllerConstants.DisplayPage.CorrectionsConfirmation, ref cviewError, ref registrantList, ref flag, sessionContext, false);
                }
                if (inventoryData.Count > 0)
                {
                    // One CVIEW request per distinct USDOT; TIN and VIN are sent empty, so the
                    // search is by USDOT alone.
                    foreach (KeyValuePair<int, int> item2 in inventoryData)
                    {
                        int key = item2.Key;
                        CviewRequestObj cviewRequestObj = new CviewRequestObj();
                        // A key of zero or less sends an empty USDOT, but such keys are also
                        // skipped by the condition below, so no call is made for them.
                        cviewRequestObj.USDOT = ((key > 0) ? key.ToString() : string.Empty);
                        cviewRequestObj.TIN = string.Empty;
                        cviewRequestObj.VIN = string.Empty;
                        cviewRequestObj.APPTYPE = "IRP";
                        cviewRequestObj.OFFICEID = sessionContext.OfficeId;
                        UICInput uICInput = new UICInput
                        {
                            ParameterDto = cviewRequestObj,
                            InterfaceName = "CVIEW",
                            OperationName = "GetSingleUSDOTSearchData",
                            UNAME = sessionContext.UserId,
                            Enitity = Constants.Entity.BILLING
                        };
                        // Calls CVIEW only when the setting equals Y or Constants.PROXY, ignoring
                        // case, and the USDOT is positive. Otherwise the USDOT produces no errors
                        // and no registrant update.
                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[2] { "Y", Constants.PROXY }) && key > 0)
                        {
                            uICOutput = _iUICConnectorQueryService.execute(uICInput, sessionContext);
                            string cviewMessages = "";
                            bool cviewServiceFailed = false;
                            // Builds one message string with "{##}" between entries, each written
                            // as FieldName#message. For example, errors A "x" and B "y" give
                            // "A#x{##}B#y".
                            if (appUtil.extractErrors(uICOutput.AppErrors) != null)
                            {
                                foreach (AppError irpError in uICOutput.AppErrors.getIrpError())
                                {
                                    if (StringUtil.isNotBlank(cviewMessages))
                                    {
                                        cviewMessages += "{##}";
                                    }
                                    string empty = irpError.getMessage();
                                    // The message is passed by ref, so the text appended to
                                    // cviewMessages is whatever this call leaves in it.
                                    string errorMessageType = appUtil.getErrorMessageType(irpError, ref empty);
                                    cviewMessages = cviewMessages + irpError.FieldName + "#" + empty;
                                    // An error with the ERROR_FROM_CVIEW field name marks the
                                    // service itself as failed, as opposed to a reported finding
                                    // about the carrier.
                                    if (irpError.FieldName == Constants.CviewErrorCodes.ERROR_FROM_CVIEW)
                                    {
                                        cviewServiceFailed = true;
                                    }
                                    // Every CVIEW error is added as non-overridable. It is an
                                    // error for fleets whose CMV type is not intrastate, ignoring
                                    // case, and a warning for intrastate fleets.
                                    appErrors.addAppError((!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) ? new AppError(irpError.FieldName, irpError.getMessage(), isOverridable: false, isError: true, ((BaseSessionContext)sessionContext).IsInternal) : new AppError(irpError.FieldName, irpError.getMessage(), isOverridable: false, isError: false, ((BaseSessionContext)sessionContext).IsInternal));
                                }
                            }
                            // A response with no messages and no service failure counts as clean
                            // and sets flag.
                            if (StringUtil.isBlank(cviewMessages) && !cviewServiceFailed)
                            {
                                flag = true;
                            }
                            // Registrant check results are stored only for non-correction
                            // supplements, and only for registrants whose UsdotNo matches the
                            // current key.
                            if (!StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[2] { "EOD", "EOU" }))
                            {
                                List<RegistrantDto> carrierRegistrants = registrantList.Where((RegistrantDto a) => a.UsdotNo == key).ToList();
                                foreach (RegistrantDto item3 in carrierRegistrants)
                                {
                                    if (cviewServiceFailed)
                                    {
                                        // On service failure the check date is set to
                                        // DateTime.MinValue. After a completed call it is set to
                                        // today, and the joined message text (empty when clean) is
                                        // stored either way.
                                        item3.CviewCheckDt = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        item3.CviewCheckDt = DateTime.Today.Date;
                                    }
                                    item3.CviewError = cviewMessages;
                                    item3.LastUpdUserId = sessionContext.getUserId();
                                    item3.LastUpdTs = DateTime.Now;
                                    _iVehicleCommandService.updateRegistrant(item3);
                                }
                            }
                        }
                    }
                }
                // Errors returned through cviewError by the non-correction inventory call are
                // merged with the same intrastate severity rule.
                if (cviewError != null && cviewError.IrpError != null && appUtil.extractString(cviewError) != null)
                {
                    foreach (AppError irpError2 in cviewError.IrpError)
                    {
                        appErrors.addAppError((!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) ? new AppError(irpError2.FieldName, irpError2.getMessage(), isOverridable: false, isError: true, ((BaseSessionContext)sessionContext).IsInternal) : new AppError(irpError2.FieldName, irpError2.getMessage(), isOverridable: false, isError: false, ((BaseSessionContext)sessionContext).IsInternal));
                    }
                }
                // When flag is set, every collected error, including those already added from
                // CVIEW responses, becomes an overridable non-error under the field name CVIEW
                // OVERRIDE.
                if (flag && appUtil.extractErrors(appErrors) != null)
                {
                    foreach (AppError irpError3 in appErrors.IrpError)
                    {
                        irpError3.IsOverridable = true;
                        irpError3.IsError = false;
                        irpError3.FieldName = "CVIEW OVERRIDE";
                    }
                }
            }
            logger.debug("Exiting EntPaymentQueryService.callCviewGRATIS()");
            // Returns the collected errors, which is an empty collection when no vehicle passed
            // the filter or nothing was reported.
            return appErrors;
        }

        /// <summary>
        /// Static, so one logger serves every instance and every partial part of
        /// EntPaymentCommandService.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntPaymentCommandService));











    }
}
