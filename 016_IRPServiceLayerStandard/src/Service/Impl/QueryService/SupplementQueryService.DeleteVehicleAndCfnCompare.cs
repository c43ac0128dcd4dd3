/*
 * Validates the admin delete-vehicle popup, wraps a set of supplement, service-transaction and
 * escrow reads, maps an IRP function and operation level to a supplement label, and checks a
 * fleet's registrant details against two outside client records. The delete validation reads the
 * supplement once and then checks each selected vehicle row, adding messages to one AppErrors
 * object; a few failures return at once instead. Most read methods follow one pattern: log entry,
 * call the injected DAO, log any failure as fatal and rethrow it wrapped with the method name,
 * then log exit. The two compare methods append the label of each mismatched field to the caller's
 * list, and return false whenever that list is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using static Utility.Standard.Util.Constants;
using UtilConstants = Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// This Service Class is for Fetching and saving Supplement details 
    /// for specific account.
    /// </summary>
    public partial class SupplementQueryService : ISupplementQueryService
    {
        // For Admin Privilage Delete Vehicle PopUp
        public AppErrors ValidateForDeleteVehicle(DeleteVehicleVo model, SessionContext context)
        {
            // Collects every validation message for the popup; most checks add a message and
            // continue, while the renewal-count, creation-date and invalid-date checks return at
            // once with what has been gathered so far.
            AppErrors errors = new AppErrors();
            int SelectedVehicleCount = 0;
            // Only rows the user ticked through SelectFlag are validated; when none are ticked,
            // the else branch at the end returns the single IRPVEH201 message.
            var SelectedVehicle = model.DeletedVehicleVMList
                .Where(x => x.SelectFlag)
                .Select(x => x)
                .ToList<DeleteVehicleVo.VehicleListVo>();

            SelectedVehicleCount = SelectedVehicle.Count();
            if (SelectedVehicleCount > 0)
            {

                // Get Supplement Record for Session Number Pass Here
                SupplementDto suppDto;

                // To make sure that user can not delete ALL (all) vehicles in a renewal supplement.
                // For RWC mode, if Delete Vehicle returns 0 vehicles, prompt a message saying that RWC can't be processed.
                // Added on Feb 20/2018 for Renewal With No Vehicles Enhancement
                int m_count;
                // Runs only in EDIT_RWC working mode and only when the IsRenewalWithNoVehicle
                // setting is off; the count comes from the vehicle supplement DAO for this
                // account, fleet, expiry and supplement.
                if (!Constants.IsRenewalWithNoVehicle && (StringUtil.equalsIgnoreCase(context.IrpFunction, UtilConstants.WorkingMode.EDIT_RWC)))
                {
                    m_count = _vehicleSupplementDao.GetVehicleCountBySrvcTypeIndForAllVeh(
                            context.AccountNumber, context.FleetNumber, context.FleetExpCcYy
                            , context.FleetExpMm, context.SupplementNbr, UtilConstants.WorkingMode.EDIT_RWC);

                    // Blocks the delete when the supplement holds a single vehicle or when the
                    // ticked count equals the stored count. Example: with m_count 3, ticking 3
                    // gives 3 - 3 = 0 and returns IRPVEH484; ticking 2 gives 1 and passes. With
                    // m_count 1, any selection is blocked.
                    if (m_count == 1 || (SelectedVehicleCount - m_count) == 0)
                    {
                        errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH484)));
                        return errors;
                    }
                }

                // Read once and reused: the creation-date check below and the delete-date checks
                // inside the loop all compare against this supplement.
                suppDto = getSupplement(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(),
                        context.getFleetExpMm(), context.getSupplementNbr());

                //Renewal Supplement with Created Date > Prod Live Date(11/3/2018)
                if (suppDto != null && suppDto.CreateTS <= Convert.ToDateTime(Constants.UtilSettings.ProductionLiveDate,
                                                    StringUtil.CreateDateTimeFormatInfo("dd/MM/yyyy", "/")))
                {
                    // Reached when the supplement's CreateTS is on or before the
                    // ProductionLiveDate setting, parsed as day/month/year with a slash separator.
                    // Such supplements are refused before any vehicle row is checked.
                    logger.info("Delete Vehicle Supplement not Perform because Supplement Created Date is :" + suppDto.CreateTS
                        + " , and ProductionLiveDate is:" + Constants.UtilSettings.ProductionLiveDate);

                    // Returns only the GEN6040 message; no per-vehicle checks run for such a
                    // supplement.
                    errors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN6040))));
                    return errors;
                }

            // Walks the full list by index rather than SelectedVehicle, so the checks below skip
            // unticked rows themselves. Each message carries UnitNbr and VIN so the user can tell
            // which vehicle failed.
            for (int i = 0; i < model.DeletedVehicleVMList.Count; i++)
            {
                // Every check in this block applies only to a ticked row; unticked rows add no
                // messages at all.
                if (model.DeletedVehicleVMList[i].SelectFlag == true)
                {
                    //#189 For Delete Correction CMB mode
                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { IRPConstants.IRPTransactionType.DELETE, IRPConstants.IRPTransactionType.RENEWAL_W_CHANGES, IRPConstants.IRPTransactionType.COMBINED }))
                    {
                        //Mandatory Validation For Plate return reason
                        if (StringUtil.isBlank(model.DeletedVehicleVMList[i].PlateStatusFlag))
                        {
                            // A blank plate status in DELETE, RENEWAL_W_CHANGES or COMBINED mode
                            // adds IRPVEH326 with the plate-status label, unit number and VIN.
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH326, AppResources.lblPlateStatus, model.DeletedVehicleVMList[i].UnitNbr, model.DeletedVehicleVMList[i].VIN));
                        }

                        // Decides whether the plate-return check below runs; only the
                        // RENEWAL_W_CHANGES fleet-type comparison can turn it off.
                        bool m_check = true;
                        //Plate Return can't be blank and check for Mid year transfer of veh to the category different from source jur category and in this more TTP check on correction mode
                        if (StringUtil.equalsIgnoreCase(context.IrpFunction, IRPConstants.IRPTransactionType.RENEWAL_W_CHANGES))
                        {
                            // Reads the previous-year fleet with FleetExpMm and the current fleet
                            // with ExtFleetExpMm; when their FltType values differ, a plate return
                            // choice is not demanded for this vehicle.
                            FleetDto prevFleetDto = _fleetDao.fetchFleetDtoPreviousYear(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                            FleetDto newFleetDto = _fleetDao.fetchFleetDto(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.ExtFleetExpMm);
                            if (newFleetDto.FltType != prevFleetDto.FltType)
                            {
                                m_check = false;
                            }
                        }
                        if (m_check)
                        {
                            // The enclosing branch already limits IrpFunction to these three
                            // transaction types, so in practice a null PlateReturnFlag alone
                            // decides whether IRPVEH209 is added.
                            if ((model.DeletedVehicleVMList[i].PlateReturnFlag == null) && (StringUtil.equalsIgnoreCase(context.IrpFunction, IRPConstants.IRPTransactionType.DELETE) || StringUtil.equalsIgnoreCase(context.IrpFunction, IRPConstants.IRPTransactionType.COMBINED)
                                || StringUtil.equalsIgnoreCase(context.IrpFunction, IRPConstants.IRPTransactionType.RENEWAL_W_CHANGES)))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH209, model.DeletedVehicleVMList[i].UnitNbr, model.DeletedVehicleVMList[i].VIN));
                            }
                        }
                    }
                    //POP UP VALIDATION

                    //Mandatory Validation For Delete Date
                    //#189 For Delete Correction CMB mode
                    if (model.DeletedVehicleVMList[i].DeleteDate == null || (model.DeletedVehicleVMList[i].DeleteDate == DateTime.MinValue))
                    {
                        // A null or DateTime.MinValue delete date counts as not entered; IRPVEH210
                        // is added and the date comparisons below are skipped for this row.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH210, model.DeletedVehicleVMList[i].UnitNbr, model.DeletedVehicleVMList[i].VIN));
                    }
                    else
                    {
                        //Check Entered Delete Date is Valid Date
                        if (!Constants.AppUtil.ValidateDate(StringUtil.DateToString(model.DeletedVehicleVMList[i].DeleteDate.Value)))
                        {
                            // An entered date that fails ValidateDate after formatting by
                            // DateToString stops the whole validation at once, so later rows are
                            // not checked.
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH211, model.DeletedVehicleVMList[i].UnitNbr, model.DeletedVehicleVMList[i].VIN));
                            return errors;
                        }
                        //Check Entered Delete Date is NOT Before Supplement Effective Date
                        //#189 For Delete Correction CMB mode
                        //Requirement: When doing a Renewal With Change supplement, it should allow deleting a vehicle at the year end date.
                        //Added on Feb 13/2018
                        //Support Case #10663
                        if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { IRPConstants.IRPTransactionType.RENEWAL_W_CHANGES }))
                        {
                            // Outside RENEWAL_W_CHANGES, a delete date earlier than the supplement
                            // effective date adds IRPVEH325; a date on the effective date itself
                            // passes because the test is strictly less-than.
                            if (StringUtil.ConvertToDateTime(model.DeletedVehicleVMList[i].DeleteDate) < suppDto.SuppEffDate)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH325, AppResources.lblDelInaDate,
                                    model.DeletedVehicleVMList[i].UnitNbr, model.DeletedVehicleVMList[i].VIN));
                            }
                        }
                        else
                        {
                            // In RENEWAL_W_CHANGES the same earlier-than-effective-date rule
                            // applies, but it reports IRPVEH317 and runs only when the supplement
                            // was found.
                            if (suppDto != null)
                            {
                                // Example: effective date the 10th and delete date the 9th adds
                                // IRPVEH317; a delete date of the 10th or later adds nothing.
                                if (suppDto.SuppEffDate > (StringUtil.ConvertToDateTime(model.DeletedVehicleVMList[i].DeleteDate)))
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH317,
                                   model.DeletedVehicleVMList[i].UnitNbr, model.DeletedVehicleVMList[i].VIN));
                                }
                            }
                        }
                    }


                    //Mandatory Validation(On Selection of OTH) Comment
                    if (StringUtil.equalsIgnoreCase(model.DeletedVehicleVMList[i].PlateStatusFlag, IRPConstants.PlateStatus.OTH) && StringUtil.isBlank(model.DeletedVehicleVMList[i].Comment))
                    {
                        // Choosing the OTH plate status requires a comment; the message shows the
                        // status description from the VEHDELRSNS code table in the user's
                        // preferred language, plus the VIN.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH119,
                            _iCodeTableQueryService.getCodeTableDesc("VEHDELRSNS", model.DeletedVehicleVMList[i].PlateStatusFlag, context.UserLanguagePref)
                            , model.DeletedVehicleVMList[i].VIN));
                    }


                    //Mandatory Validation for proofOfSale,totaled,terminatedLease
                    if (((StringUtil.equalsIgnoreCase(model.DeletedVehicleVMList[i].PlateStatusFlag, IRPConstants.DeleteVehiclePopup.Plate_Status_SLD)
                        && !StringUtil.equalsIgnoreCaseOr(model.DeletedVehicleVMList[i].ProofOfSale, new string[] { Constants.DocumentStatus.SYSTEMCOLLECTED, Constants.DocumentStatus.SATISFIED }))
                        || (StringUtil.equalsIgnoreCase(model.DeletedVehicleVMList[i].PlateStatusFlag, IRPConstants.DeleteVehiclePopup.Plate_Status_TOTAL)
                            && !StringUtil.equalsIgnoreCaseOr(model.DeletedVehicleVMList[i].ProofOfTotaled, new string[] { Constants.DocumentStatus.SYSTEMCOLLECTED, Constants.DocumentStatus.SATISFIED }))
                        || (StringUtil.equalsIgnoreCase(model.DeletedVehicleVMList[i].PlateStatusFlag, IRPConstants.DeleteVehiclePopup.Plate_Status_LEASE)
                            && !StringUtil.equalsIgnoreCaseOr(model.DeletedVehicleVMList[i].TerminatedLease, new string[] { Constants.DocumentStatus.SYSTEMCOLLECTED, Constants.DocumentStatus.SATISFIED })))
                        && Constants.AppUtil.extractErrors(errors) == null && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.Jurisdiction.IXTAVAN) && context.IsInternal)

                    {
                        // Added when the SLD, TOTAL or LEASE status lacks its matching proof
                        // (sale, totaled or terminated lease) in SYSTEMCOLLECTED or SATISFIED
                        // state. It also needs no messages gathered so far from any row, the
                        // IXTAVAN base jurisdiction and an internal user, so an earlier error in
                        // any row suppresses it.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH120));
                    }


                }  // POP UP VALIDATION Ending
            }
            }
            else
            {
                // No row was ticked, so only this message is returned.
                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH201)));
            }
            // An empty AppErrors means every ticked vehicle passed.
            return errors;
        }

        public List<LedgerSummaryDtoVO> getAllsupplementforTransactionInquiry(int cashDrId)
        {
            // Passes the cash drawer id straight to the supplement DAO; the empty list made below
            // is replaced by whatever the DAO returns.
            logger.debug("Entering SupplementQueryService.getAllsupplementforTransactionInquiry()");
            List<LedgerSummaryDtoVO> list = new List<LedgerSummaryDtoVO>();
            try
            {
                list = _supplementDao.getAllsupplementforTransactionInquiry(cashDrId);
            }
            catch (Exception e)
            {
                // Logs the full exception text, then rethrows a new Exception naming this method
                // with the original kept as the inner exception.
                logger.fatal("Exception in SupplementQueryService.getAllsupplementforTransactionInquiry():" + e.ToString());
                throw new Exception("Exception in SupplementQueryService.getAllsupplementforTransactionInquiry():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.getAllsupplementforTransactionInquiry()");
            return list;
        }

        public DataSet getDataForShippingReport(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supp_no,
            short Fleet_Exp_Mm, int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, ref int totalCount)
        {
            // Paging is driven by CurrentIndex and BlockSize, ordering by SortExpression and
            // SortDirection; totalCount is set by the DAO through the ref parameter.
            logger.debug("Entering SupplementQueryService.getDataForShippingReport()");
            // Stays null only if the DAO call throws, and then the method rethrows instead of
            // returning.
            DataSet ds = null;
            try
            {
                ds = _supplementDao.getDataForShippingReport(account_nbr, fleet_no, fleet_exp_ccyy, supp_no, Fleet_Exp_Mm, CurrentIndex, BlockSize, SortExpression, SortDirection, ref totalCount);
            }
            catch (Exception e)
            {
                // Unlike most methods here, only the message is logged, without the exception
                // object.
                logger.fatal("Exception in SupplementQueryService.getDataForShippingReport():" + e.Message);
                throw new Exception("Exception in SupplementQueryService.getDataForShippingReport():" + e.Message, e);
            }
            finally
            {
                

            }
            logger.debug("Exiting SupplementQueryService.getDataForShippingReport()");
            return ds;
        }
        /*
        * fetch supplement Details By Supplement Type
        */
        public DataSet fetchRecordSupplementBySuppTypeAndSuppStatus(int AccountNo, short FleetNo, short FleetExpYear, short FleetExpMonth, String[] suppType, String[] suppStatus, int Count, SortDirection SortDirection, int CurrentIndex, String sortExpression, ref int totalCount)
        {
            // Filters supplements by any of the given supplement types and statuses; paging,
            // sorting and the ref totalCount pass unchanged to the DAO.
            logger.debug("Entering SupplementQueryService.fetchRecordSupplementBySuppTypeAndSuppStatus()");
            DataSet ds = null;

            try
            {
                ds = _supplementDao.fetchRecordSupplementBySuppTypeAndSuppStatus(AccountNo, FleetNo, FleetExpYear, FleetExpMonth, suppType, suppStatus, Count, SortDirection, CurrentIndex, sortExpression, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.fetchRecordSupplementBySuppTypeAndSuppStatus():" + e.Message, e);
                throw new Exception("Exception in SupplementQueryService.fetchRecordSupplementBySuppTypeAndSuppStatus():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.fetchRecordSupplementBySuppTypeAndSuppStatus()");
            return ds;
        }

        public DataSet fetchRecordForFTFXfrWOVehAandFltReinstatment(int AccountNo, short FleetNo, short FleetExpYear,
            short FleetExpMonth, int Count, SortDirection SortDirection, int CurrentIndex, String sortExpression, ref int totalCount)
        {
            // Same paging and sorting pass-through as above, for the reinstatement and transfer
            // query named by the method.
            logger.debug("Entering SupplementQueryService.fetchRecordForFTFXfrWOVehAandFltReinstatment()");
            DataSet dsRecordForFTFXfrWOVehAAndFltReinstatement = null;

            try
            {
                dsRecordForFTFXfrWOVehAAndFltReinstatement =
                    _supplementDao.fetchRecordForFTFXfrWOVehAandFltReinstatment(AccountNo, FleetNo, FleetExpYear,
                        FleetExpMonth, Count, SortDirection, CurrentIndex, sortExpression, ref totalCount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.fetchRecordForFTFXfrWOVehAandFltReinstatment():" + e.Message, e);
                throw new Exception("Exception in SupplementQueryService.fetchRecordForFTFXfrWOVehAandFltReinstatment():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.fetchRecordForFTFXfrWOVehAandFltReinstatment()");
            return dsRecordForFTFXfrWOVehAAndFltReinstatement;
        }

      
        /**
        * To fetch renewal supplement service transaction id which was not issued
        * @param SupplementDto
        * @return int
        * @throws Exception
        */
        public int getOldServiceTransId(SupplementDto supplementDto)
        {
            // Stays 0 only when the call throws, which rethrows; otherwise the DAO's value is
            // returned as is.
            int oldSessionId = 0;

            try
            {
                var serDao = _serviceTransDao;
                // The lookup key is the session number of the given supplement, read through
                // getSessionNbr.
                oldSessionId = serDao.getOldServiceTransId(supplementDto.getSessionNbr());
            }
            catch (Exception e)
            {
                // Rethrows without logging, unlike the other methods in this file.
                throw e;
            }
            finally
            {
               
            }

            return oldSessionId;
        }



        /// <summary>
        ///  This method is to fetch the Supplement details from SOS Database.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNo"></param>
        /// <param name="fleetExpCcyy"></param>
        /// <param name="fleetExpMm"></param>
        /// <returns>SupplementDto</returns>
        /// <exception cref="Exception"></exception>
        public SupplementDto getNextYearRenewalSupplement(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMm)
        {
            logger.debug("Entering SupplementQueryService.getNextYearRenewalSupplement()");
            SupplementDto supplementDto = null;

            try
            {
                // Returns whatever the DAO finds for the given fleet and expiry, which can be
                // null; callers must check before use.
                supplementDto = _supplementDao.getNextYearRenewalSupplement(accountNbr, fleetNo, fleetExpCcyy, fleetExpMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.getNextYearRenewalSupplement():" + e.Message, e);
                throw new Exception("Exception in SupplementQueryService.getNextYearRenewalSupplement():" + e.Message, e);
            }
            finally
            {


            }
            logger.debug("Exiting SupplementQueryService.getNextYearRenewalSupplement()");
            return supplementDto;
        }

        /// <summary>
        /// This method gets the count of supplement invoices for the account update
        /// </summary>
        /// <param name="date"></param>
        /// <param name="accNo"></param>
        /// <returns>Count</returns>
        public int getCountForTotSupInvoiceForAccUpdate(DateTime date, int accNo)
        {
            logger.debug("Entering SupplementQueryService.getCountForTotSupInvoiceForAccUpdate()");
            int count = 0;
            try
            {
                // Counts supplement invoices for the account using the given date; the meaning of
                // the date is set by the DAO query.
                count = _supplementDao.getCountForTotSupInvoiceForAccUpdate(date, accNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.getCountForTotSupInvoiceForAccUpdate():" + e.Message, e);
                throw new Exception("Exception in SupplementQueryService.getCountForTotSupInvoiceForAccUpdate():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.getCountForTotSupInvoiceForAccUpdate()");
            return count;

        }

        /** This method retrieves fiscal year supplements for the account, fleet and supplement number specified
        *
        * @param accountNbr
        * @param fltNo
        * @param fltExpCcyy
        * @param fltExpMm
        * @param suppNo
        * @return
        * @throws Exception
        */
        public SupplementDto[] searchPreviousSupplements(int accountNbr, short fltNo, short fltExpCcyy, short fltExpMm, short suppNo)
        {

            logger.debug("Entering SupplementQueryService.searchPreviousSupplements()");

            SupplementDto[] supplementArr = null;
            try
            {
                // Returns the DAO's array as is; it stays null only when the DAO throws, which
                // rethrows.
                supplementArr = _supplementDao.searchPreviousSupplements(accountNbr, fltNo, fltExpCcyy, fltExpMm, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.searchPreviousSupplements():" + e.Message, e);
                throw new Exception("Exception in SupplementQueryService.searchPreviousSupplements():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.searchPreviousSupplements()");
            return supplementArr;

        }

        /// <summary>
        /// This method receives IRP function. It returns the operation level bases on that
        /// It is used in Outstanding Supllement screen to showcase the supplement type.
        /// </summary>
        /// <param name="IRPFunction">IRP Perform Operation</param>
        /// <param name="OperationLevel">IRP operation level</param>
        /// <returns>The string value of the description.</returns>
        public String SupplementDesc(String IRPFunction, String operationLevel)
        {
            // Stays empty when no branch matches, so unmatched combinations return an empty
            // string.
            String description = string.Empty;

            //Correction
            if (StringUtil.equalsIgnoreCase(IRPFunction, IRPConstants.IRPTransactionType.EOD)
                && !StringUtil.equalsIgnoreCaseOr(operationLevel, Constants.ErrorCorrectionModule.Fleet, Constants.ErrorCorrectionModule.Weight, Constants.ErrorCorrectionModule.Mileage))
            {

                // The first branch covers EOD with any operation level other than Fleet, Weight or
                // Mileage; those three are handled further down.
                if (StringUtil.equalsIgnoreCaseOr(operationLevel.ToUpper().Trim(), Constants.ErrorCorrectionModule.Vehicle))
                {
                    // Vehicle level, after upper-casing and trimming, selects the vehicle
                    // correction label.
                    description = AppResources.lblerrCorrDoVeh;
                }
                else
                {
                    // Any other level in this branch, including an empty one, gets the distance
                    // correction label.
                    description = AppResources.lblerrCorrDodist;
                }
            }
            else if (StringUtil.equalsIgnoreCase(IRPFunction, IRPConstants.IRPTransactionType.EOU)) //Undo Correction
            {
                // EOU returns the undo label whatever the operation level is.
                description = AppResources.lblerrCorrUnDoVeh;
            }
            //#100487 : Do the fleet, Do the weight, Do the Distance reports.
            else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Fleet) && StringUtil.equalsIgnoreCase(IRPFunction, IRPConstants.IRPTransactionType.EOD))
            {
                // Only reached when IRPFunction is EOD and operationLevel is Fleet; Weight and
                // Mileage below follow the same rule.
                description = "Do-Fleet";
            }
            else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Weight) && StringUtil.equalsIgnoreCase(IRPFunction, IRPConstants.IRPTransactionType.EOD))
            {
                description = "Do-Weight";
            }
            else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Mileage) && StringUtil.equalsIgnoreCase(IRPFunction, IRPConstants.IRPTransactionType.EOD))
            {
                description = "Do-Distance";
            }

            // Upper-cases every result, so the literals come back as "DO-FLEET", "DO-WEIGHT" or
            // "DO-DISTANCE", and resource labels are upper-cased too.
            return description.ToUpper();

        }
        /// <summary>
        /// This method checks if input reported invoice numbers passed to it were associated by user
        /// or not
        /// </summary>
        /// <param name="accountNbr">Reporting Jur Account Number</param>
        /// <param name="srvcPrvdrId">Reporting Jurisdiction</param>
        /// <param name="invoice_nbr">Reported Invoice Numbers</param>
        /// <returns>List of Found Records</returns>
        /// 
        public List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int[] invoice_nbr)
        {
            logger.debug("Entering SupplementQueryService.IRPinvoicetAssociatedForUser()");
            List<int> result = new List<int>();
            try
            {
                // Sends every given invoice number to the DAO in one call; the returned list holds
                // the ones the DAO reports as associated.
                result = _supplementDao.IRPinvoicetAssociatedForUser(accountNbr, srvcPrvdrId, invoice_nbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.IRPinvoicetAssociatedForUser():" + e.Message, e);
                throw new Exception("Exception in SupplementQueryService.IRPinvoicetAssociatedForUser():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.IRPinvoicetAssociatedForUser()");
            return result;
        }

        public List<MvCustCrEscrowDto> getPrepaymentDetails(int accountNo, int prepaySession)
        {
            // Unlike the other reads here, this goes to the customer credit escrow DAO, keyed by
            // account and prepayment session.
            logger.debug("Entering SupplementQueryService.getPrepaymentDetails()");
            List<MvCustCrEscrowDto> listMvCustCrEscrowDto = new List<MvCustCrEscrowDto>();
            try
            {
                // The empty list made above is replaced by the DAO's result.
                listMvCustCrEscrowDto = _mvCustCrEscrowDao.getPrepaymentDetails(accountNo, prepaySession);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in SupplementQueryService.getPrepaymentDetails():" + e);
                throw new Exception("Exception in SupplementQueryService.getPrepaymentDetai(ls():" + e.Message, e);
            }
            logger.debug("Exiting SupplementQueryService.getPrepaymentDetails()");
            return listMvCustCrEscrowDto;
        }

        #region CFN properties updating methods

        /// <summary>
        /// Compare regstrant properties with client properties.
        /// Client properties are what we get back from the UCM web service.
        /// </summary>
        /// <returns></returns>
        public bool compareInfoWithClient(EntClientDto client, FleetDto fleet, ref List<string> fieldsForCFN)
        {
            // The result turns false when fieldsForCFN holds any entry at the end, including
            // entries the caller put there before the call.
            bool validRegistrant = true;

            // Each field is converted to text with ToString and compared ignoring case; each
            // mismatch adds that field's resource label.
            if (!StringUtil.equalsIgnoreCase(client.usdotNo.ToString(), fleet.UsdotNbr.ToString()))
            {
                fieldsForCFN.Add(AppResources.lblUSDotNo);
            }
            if (!StringUtil.equalsIgnoreCase(client.tin.ToString(), fleet.TinNbr.ToString()))
            {
                fieldsForCFN.Add(AppResources.lblTin);
            }

            // The client's business name is checked against the fleet registrant name, and the
            // doing-business-as name against the fleet DBA below.
            if (!StringUtil.equalsIgnoreCase(client.bussClient.BussName.ToString(), fleet.RegistrantName.ToString()))
            {
                fieldsForCFN.Add(AppResources.lblLegalName);
            }
            if (!StringUtil.equalsIgnoreCase(client.bussClient.dbaName.ToString(), fleet.DBA.ToString()))
            {
                fieldsForCFN.Add(AppResources.lblDbaName);
            }
            // The fleet's internal physical address is read before the client list is checked; the
            // addresses are compared only when both sides have a physical address.
            AddressDto addrFleetPhysical = _iAddressQueryService.getAddress(fleet.AccountNbr, IRPConstants.AddressType.PHYSICAL, IRPConstants.AddressOwner.OWNER_INTERNAL, fleet.FleetNbr, fleet.FltExpYear);
            if (client.address != null && client.address.Count > 0)
            {
                // Uses the first client address whose addrType is PHYSICAL; any other client
                // addresses are not compared.
                EntClientAddressDto addrClientPhysical = client.address.Where(a => a.addrType == IRPConstants.AddressType.PHYSICAL).FirstOrDefault();
                if (addrFleetPhysical != null && addrClientPhysical != null)
                {
                    // All six parts are trimmed and compared ignoring case; any one difference
                    // adds a single physical-address label, however many parts differ.
                    if (!StringUtil.equalsIgnoreCase(addrFleetPhysical.Line1.Trim(), addrClientPhysical.addrlineOne.Trim()) ||
                    !StringUtil.equalsIgnoreCase(addrFleetPhysical.Line2.Trim(), addrClientPhysical.addrlineTwo.Trim()) ||
                    !StringUtil.equalsIgnoreCase(addrFleetPhysical.JUR.Trim(), addrClientPhysical.juris.Trim()) ||
                    !StringUtil.equalsIgnoreCase(addrFleetPhysical.CityDesc.Trim(), addrClientPhysical.city.Trim()) ||
                    !StringUtil.equalsIgnoreCase(addrFleetPhysical.ZIP.Trim(), addrClientPhysical.zip.Trim()) ||
                     !StringUtil.equalsIgnoreCase(addrFleetPhysical.CountyDesc.Trim(), addrClientPhysical.county.Trim()))
                    {
                        fieldsForCFN.Add(AppResources.lblPhysicalAddress);
                    }
                }
            }
            // Counts the whole list, not only entries added here.
            if (fieldsForCFN.Count > 0)
            {
                validRegistrant = false;
            }
            return validRegistrant;
        }

        /// <summary>
        /// Compare regstrant properties with client properties.
        /// Client properties are what we get back from the CMVS web service.
        /// </summary>
        /// <returns></returns>
        public bool compareInfoWithCMVSClient(int can, FleetDto fleet, ref List<string> fieldsForCFN, SessionContext context)
        {
            #region Customer Information from CMVS
            
            CmvsCustomerDto cmvsCustomerDto = null;
            List<CmvsMvCustAddrDto> listCmvsMvCustAddrDto = null;
            CmvsCustomerIndividualResponseDto cmvsCustomerIndividualResponseDto = null;
            CmvsCustomerOrganisationResponseDto cmvsCustomerOrganisationResponseDto = null;
            bool flag = false;
            bool validRegistrant = true;

            // Fills the customer, address, individual and organisation outputs through ref; when
            // it returns false nothing is compared, and the result depends only on what the caller
            // already put in the list.
            flag = GetCustomerInformationFromCMVS(can, context, ref cmvsCustomerDto, ref listCmvsMvCustAddrDto, ref cmvsCustomerIndividualResponseDto, ref cmvsCustomerOrganisationResponseDto);
            #endregion

            #region [ Compare Info with Client ]

            if (flag)
            {
                string name = string.Empty;
                string dbaname = string.Empty;
                // A BUSINESS customer with an organisation response uses its trimmed business and
                // DBA names; every other case builds the name from the individual response.
                if (StringUtil.equalsIgnoreCase(cmvsCustomerDto.CustType, Constants.VehicleCustomerType.BUSINESS) && StringUtil.IsNotNull(cmvsCustomerOrganisationResponseDto))
                {
                    name = StringUtil.trimToEmpty(cmvsCustomerOrganisationResponseDto.BusName);
                    dbaname = StringUtil.trimToEmpty(cmvsCustomerOrganisationResponseDto.DbaName);
                }
                else
                {
                    // Non-blank name parts are joined with single spaces, skipping blank ones.
                    // Example: first X, middle blank, last Y gives "X Y".
                    if (StringUtil.isNotBlank(cmvsCustomerIndividualResponseDto.FirstName))
                    {
                        name = cmvsCustomerIndividualResponseDto.FirstName;
                    }
                    if (StringUtil.isNotBlank(cmvsCustomerIndividualResponseDto.MidName))
                    {
                        name += (StringUtil.isNotBlank(name) ? " " : string.Empty) + cmvsCustomerIndividualResponseDto.MidName;
                    }
                    if (StringUtil.isNotBlank(cmvsCustomerIndividualResponseDto.LastName))
                    {
                        name += (StringUtil.isNotBlank(name) ? " " : string.Empty) + cmvsCustomerIndividualResponseDto.LastName;
                    }
                    // Individuals have no separate trade name, so the DBA check uses the same
                    // built name.
                    dbaname = name;
                }

                // Both names are cut to 55 characters before comparing, so longer text matches a
                // fleet value holding only its first 55 characters.
                if (name.Length > 55)
                {
                    name = name.Substring(0, 55);
                }

                if (dbaname.Length > 55)
                {
                    dbaname = dbaname.Substring(0, 55);
                }

                if (!StringUtil.equalsIgnoreCase(name, fleet.RegistrantName))
                {
                    fieldsForCFN.Add(AppResources.lblLegalName);
                }
                if (!StringUtil.equalsIgnoreCase(dbaname, fleet.DBA))
                {
                    fieldsForCFN.Add(AppResources.lblDbaName);
                }


                // Read the same way as in the other compare method: the fleet's internal physical
                // address for its account, fleet number and expiry year.
                AddressDto addrFleetPhysical =
                    _iAddressQueryService.getAddress(fleet.AccountNbr, IRPConstants.AddressType.PHYSICAL, IRPConstants.AddressOwner.OWNER_INTERNAL, fleet.FleetNbr, fleet.FltExpYear);

                // With no address list, or no PHYSICAL entry, this is null and the address
                // comparison is skipped.
                CmvsMvCustAddrDto cmvsAddrPhysical = listCmvsMvCustAddrDto != null ? listCmvsMvCustAddrDto.Where(a => a.AddrType == Constants.VehicleAddressType.PHYSICAL).FirstOrDefault() : null;

                if (StringUtil.IsNotNull(addrFleetPhysical) && StringUtil.IsNotNull(cmvsAddrPhysical))
                {
                    // Seven parts are compared after trimToEmpty and ignoring case; Country is
                    // checked here but not in the other compare method. Spaces are removed from
                    // both postal codes first, so a code with a space in the middle matches the
                    // same code without one.
                    if (!StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.Line1), StringUtil.trimToEmpty(cmvsAddrPhysical.AddrLine1)) ||
                    !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.Line2), StringUtil.trimToEmpty(cmvsAddrPhysical.AddrLine2)) ||
                    !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.JUR), StringUtil.trimToEmpty(cmvsAddrPhysical.Jur)) ||
                    !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.CityDesc), StringUtil.trimToEmpty(cmvsAddrPhysical.City)) ||
                    !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.ZIP).Replace(" ", string.Empty), StringUtil.trimToEmpty(cmvsAddrPhysical.PostCd).Replace(" ", string.Empty)) ||
                    !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.Country), StringUtil.trimToEmpty(cmvsAddrPhysical.Country)) ||
                     !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(addrFleetPhysical.CountyDesc), StringUtil.trimToEmpty(cmvsAddrPhysical.CountyNm)))
                    {
                        // One label is added however many address parts differ.
                        fieldsForCFN.Add(AppResources.lblPhysicalAddress);
                    }
                }
            }

            // As in the other compare method, entries the caller passed in also turn the result
            // false.
            if (fieldsForCFN.Count > 0)
            {
                validRegistrant = false;
            }

            #endregion
            // True only when the list is still empty at the end.
            return validRegistrant;
        }


        #endregion
    }
}
