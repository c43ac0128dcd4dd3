/*
 * Acts as a thin service layer over the supplement, vehicle-supplement, fleet-vehicle,
 * owner-address and supplement-fee data access objects, mostly passing the caller's keys straight
 * to one DAO call and returning its result unchanged. Most wrappers share one shape: log entry,
 * call the DAO, and on any exception log it at fatal level and rethrow a new Exception whose
 * message carries the method name and whose inner exception is the original. A few members do
 * their own work instead: building a document relation DTO, counting vehicles in a supplement, two
 * session-driven checks, and validating the supplement inquiry search form. The session checks
 * read the account, fleet and expiration keys from the SessionContext, so that context must
 * already hold the current fleet before they are called.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using System.Data;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Summary description for SupplementQueryService.
    /// </summary>
    public partial class SupplementQueryService : ISupplementQueryService
    {
        /// <summary>
        /// Returns the supplements whose payment date lies in the given range, as decided by the
        /// DAO; a null or empty list from the DAO is passed through as is. Note that the DAO takes
        /// the HQ-only flag before the batch process string, so the arguments are reordered here.
        /// </summary>
        public List<SupplementDto> getSupplementDtoBtweenPaymentDate(DateTime startDate, DateTime endDate, string batchProcess, bool isHqWOFCLocationOnly = false)
        {
            logger.debug("Entering SupplementQueryService.getSupplementDtoBtweenPaymentDate()");

            List<SupplementDto> supplementDtoList = null;
            try
            {
                // The flag defaults to false, so callers that omit it get the DAO's
                // non-HQ-restricted query.
                supplementDtoList = _supplementDao.getSupplementDtoBtweenPaymentDate(startDate, endDate, isHqWOFCLocationOnly, batchProcess);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplementDtoBtweenPaymentDate():" + exe);
                // Wrapping keeps the original exception as InnerException, so callers can still
                // inspect the DAO failure; the outer message only adds the method name in front of
                // it.
                throw new Exception("Exception in SupplementQueryService.getSupplementDtoBtweenPaymentDate():" + exe.Message, exe);
            }

            logger.debug("Exiting SupplementQueryService.getSupplementDtoBtweenPaymentDate()");

            return supplementDtoList;

        }

        /// <summary>
        /// Same pattern as the method above, for the DAO query that selects fully paid supplements
        /// in the payment date range; there is no HQ-only flag on this path.
        /// </summary>
        public List<SupplementDto> getSupplementDtosFullPayBtweenPaymentDate(DateTime startDate, DateTime endDate, string batchProcess)
        {
            logger.debug("Entering SupplementQueryService.getSupplementDtosFullPayBtweenPaymentDate()");

            List<SupplementDto> supplementDtoList = null;
            try
            {
                supplementDtoList = _supplementDao.getSupplementDtosFullPayBtweenPaymentDate(startDate, endDate, batchProcess);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getSupplementDtosFullPayBtweenPaymentDate():" + exe);
                throw new Exception("Exception in SupplementQueryService.getSupplementDtosFullPayBtweenPaymentDate():" + exe.Message, exe);
            }

            logger.debug("Exiting SupplementQueryService.getSupplementDtosFullPayBtweenPaymentDate()");

            return supplementDtoList;
        }
        /// <summary>
        /// Returns the highest supplement number the DAO finds for the fleet key, limited to the
        /// given supplement types. The local starts at 0 but is always overwritten by the DAO
        /// result or left behind by the rethrow, so the 0 is never returned on failure.
        /// </summary>
        public short getMaxSuppNo(int account_Nbr, int fleet_Nbr, int fleet_Exp_CcYy, string[] suppTypes)
        {
            logger.debug("Entering SupplementQueryService.getMaxSuppNo()");
            short maxSuppNo = 0;
            try
            {
                maxSuppNo = _supplementDao.getMaxSuppNo(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, suppTypes);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getMaxSuppNo():" + exe);
                throw new Exception("Exception in SupplementQueryService.getMaxSuppNo():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getMaxSuppNo()");
            return maxSuppNo;
        }
        /// <summary>
        /// Looks up one owner address row by address type and registration id through the
        /// owner-address DAO; whatever the DAO returns for no match, including null, reaches the
        /// caller unchanged.
        /// </summary>
        public McsIrRegOwnerAddrDto getMcsIrRegOwnerAddrDto(string addrType, int regId)
        {
            logger.debug("Entering SupplementQueryService.getMcsIrRegOwnerAddrDto()");
            McsIrRegOwnerAddrDto mcsIrRegOwnerAddrDto = null;
            try
            {
                mcsIrRegOwnerAddrDto = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto(addrType, regId);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getMcsIrRegOwnerAddrDto():" + exe);
                throw new Exception("Exception in SupplementQueryService.getMcsIrRegOwnerAddrDto():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getMcsIrRegOwnerAddrDto()");
            return mcsIrRegOwnerAddrDto;
        }

		/// <summary>
		/// Fetches the single supplement identified by account, fleet number, fleet expiration year
		/// and supplement number for shipping document use, with no expiration month in the key.
		/// </summary>
		public SupplementDto getSupplementForShippingDoc(int can, short flNbr, short flExpYear, short supNo)
		{
			logger.debug("Entering SupplementQueryService.getSupplementForShippingDoc()");
			SupplementDto suppDto = null;
			try
			{
				suppDto = _supplementDao.getSupplementForShippingDoc(can, flNbr, flExpYear, supNo);
			}
			catch (Exception exe)
			{
				logger.fatal("Exception in SupplementQueryService.getSupplementForShippingDoc():" + exe);
				throw new Exception("Exception in SupplementQueryService.getSupplementForShippingDoc():" + exe.Message, exe);
			}
			logger.debug("Exiting SupplementQueryService.getSupplementForShippingDoc()");
			return suppDto;
		}

        /// <summary>
        /// Returns the fee amount the supplement-fee DAO reports for one administrative fee type
        /// over the from/to date range.
        /// </summary>
        public decimal getSuppFeeByFeeType(string admFeeType, DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering SupplementQueryService.getSuppFeeByFeeType()");
            decimal feeAmount = 0;
            try
            {
                // The local starts at 0, but the rethrow in the catch block means a failed lookup
                // never returns that 0.
                feeAmount = _suppFeeDao.getSuppFeeByFeeType(admFeeType, fromDate, toDate);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getSuppFeeByFeeType():" + exe);
                throw new Exception("Exception in SupplementQueryService.getSuppFeeByFeeType():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getSuppFeeByFeeType()");
            return feeAmount;
        }

        /// <summary>
        /// Totals administrative fees for one supplement and one VIN through the supplement-fee
        /// DAO, for jurisdiction inquiry screens.
        /// </summary>
        public decimal getSuppAdmFeeTotalForJurInq(int accountNumber, short fleetNumber, short fleetExpYear, short suppNo, string vin)
        {
            logger.debug("Entering SupplementQueryService.getSuppAdmFeeTotalForJurInq()");
            decimal suppAdmFeeTotal = 0;
            try
            {
                suppAdmFeeTotal = _suppFeeDao.getSuppAdmFeeTotalForJurInq(accountNumber, fleetNumber, fleetExpYear, suppNo, vin);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getSuppAdmFeeTotalForJurInq():" + exe);
                throw new Exception("Exception in SupplementQueryService.getSuppAdmFeeTotalForJurInq():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getSuppAdmFeeTotalForJurInq()");
            return suppAdmFeeTotal;
        }
        /// <summary>
        /// Returns an array, not a list, of supplements matching the full fleet key including
        /// expiration month plus a supplement type; null from the DAO is returned as null.
        /// </summary>
        public SupplementDto[] fetchSupplementForSupType(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supp_no, string suppType)
        {
            logger.debug("Entering SupplementQueryService.fetchSupplementForSupType()");
            SupplementDto[] supplementDtoArray = null;
            try
            {
                supplementDtoArray = _supplementDao.fetchSupplementForSupType(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_mm, supp_no, suppType);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.fetchSupplementForSupType():" + exe);
                throw new Exception("Exception in SupplementQueryService.fetchSupplementForSupType():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.fetchSupplementForSupType()");
            return supplementDtoArray;
        }
        /// <summary>
        /// Asks the vehicle-supplement DAO for the supplement record under which the given vehicle
        /// was added to the fleet; the key has no expiration year or month, only account, fleet and
        /// vehicle id.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fleetNo, int vehId)
        {
            logger.debug("Entering SupplementQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            VehicleSupplementDto vehicleSuppDto = null;
            try
            {
                vehicleSuppDto = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(accountNo, fleetNo, vehId);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.fetchVehicleSuppDtoInWhichVehIsAdded():" + exe);
                throw new Exception("Exception in SupplementQueryService.fetchVehicleSuppDtoInWhichVehIsAdded():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.fetchVehicleSuppDtoInWhichVehIsAdded()");
            return vehicleSuppDto;
        }
        /// <summary>
        /// Stamps the fleet and supplement key onto the caller's DTO and returns that same
        /// instance, so the argument itself is changed. No DAO is called, and a null DTO throws a
        /// NullReferenceException on the first assignment.
        /// </summary>
        public McsDocumentRelIrpDto getDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocRelIrpDto, int can, short FlNbr, short FlExpCcyy, short FlExpMm, short SupNbr)
        {
            mcsDocRelIrpDto.AccountNbr = can;
            mcsDocRelIrpDto.FlNbr = FlNbr;
            mcsDocRelIrpDto.FlExpCcyy = FlExpCcyy;
            mcsDocRelIrpDto.FlExpMm = FlExpMm;
            mcsDocRelIrpDto.SupNbr = SupNbr;

            return mcsDocRelIrpDto;
        }

        /// <summary>
        /// Reads the fleet key from the session, asks the DAO for the next supplement number, then
        /// loads supplements using that number minus one. For example, a next number of 5 searches
        /// with 4. Failures are logged and rethrown wrapped like the other methods.
        /// </summary>
        public void checkOpenEdit(SessionContext irpSessionContext, System.DateTime suppEffDt, AppErrors irpErrors)
        {
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short expMonth = irpSessionContext.getFleetExpMm();
            short expYear = irpSessionContext.getFleetExpCcYy();
            string function = irpSessionContext.getIrpFunction();

            try
            {
                short newSuppNbr = _supplementDao.getNewSupplementNbr(accountNumber, fleetNumber, expYear, expMonth);
                // The cast back to short is needed because short minus int yields an int.
                SupplementDto[] supplements = _supplementDao.searchPreviousSupplements(accountNumber, fleetNumber, expYear, expMonth, (short)(newSuppNbr - 1));// most recent prior supp (i.e. previous month)

                // The null test in the loop condition makes a null result from the DAO behave like
                // an empty array, so no iterations run.
                for (int suppIndex = 0; supplements != null && suppIndex < supplements.Length; suppIndex++)
                {
                    SupplementDto dto = supplements[suppIndex];
                    // Null entries in the array are skipped, so the body only ever sees real DTOs.
                    if (dto == null)
                    {
                        continue;
                    }

                    StringUtil.equalsIgnoreCaseOr(StringUtil.trim(dto.getSuppStateInd()), new string[] { "C", "R" });
                }
            }
            catch (Exception exe)
            {
                logger.fatal("Exception occured in SupplementQueryService.checkOpenEdit()-" + exe);
                throw new Exception("Exception @ SupplementQueryService.checkOpenEdit() @ " + exe.Message, exe);
            }
        }

        /// <summary>
        /// Adds error IRPFLT108 to the passed-in collection when the fleet has no active vehicles,
        /// and returns that same collection. Unlike the wrappers, this has no try/catch, so DAO
        /// exceptions reach the caller unwrapped.
        /// </summary>
        public AppErrors checkActiveVehicleForRenewal(SessionContext irpSessionContext, AppErrors irpErrors)
        {
            logger.debug("Entering SupplementQueryService.checkActiveVehicleForRenewal()");

            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short expMonth = irpSessionContext.getFleetExpMm();
            short expYear = irpSessionContext.getFleetExpCcYy();
            string function = irpSessionContext.getIrpFunction();

            // check whether there are one or more active vehicles in the fleet for which this 
            // supplement is being added..
            List<FleetVehicleDto> fleetVeicleDtos = null;
            // Active vehicles are looked up for the previous expiration year with the same month.
            // For example, a session fleet expiring in 2025 queries 2024, which is the fleet term
            // being renewed from.
            FleetVehicleDto[] fleetVehicleDtoArr = _fleetVehicleDao.fetchActiveVehicle(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), (short)(irpSessionContext.getFleetExpCcYy() - 1), irpSessionContext.getFleetExpMm());
            // The List constructor throws if the DAO returns null instead of an empty array, so
            // this relies on the DAO always returning an array.
            fleetVeicleDtos = new List<FleetVehicleDto>(fleetVehicleDtoArr);
            // All three conditions must hold for the error: no active vehicles, a role that is not
            // in the comma-separated super-role setting, and an internal user. External users and
            // super roles pass with an empty fleet.
            if (fleetVehicleDtoArr.Length == 0 &&
                    !StringUtil.equalsIgnoreCaseOr(irpSessionContext.Role, Constants.UtilSettings.SuperRoles.Split(',')) && irpSessionContext.IsInternal)
            {
                irpErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT108));
            }
            logger.debug("Exiting SupplementQueryService.checkActiveVehicleForRenewal()");
            return irpErrors;
        }

        /// <summary>
        /// Returns the DAO's DataSet for quarterly payment of one supplement, keyed without
        /// expiration month; the table layout is defined entirely by the DAO.
        /// </summary>
        public DataSet getDataForQuarterlyPayment(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supNo)
        {
            logger.debug("Entering SupplementQueryService.getDataForQuarterlyPayment()");
            DataSet ds = null;
            try
            {
                ds = _supplementDao.getDataForQuarterlyPayment(account_nbr, fleet_no, fleet_exp_ccyy, supNo);
            }
            catch (Exception exe)
            {
                // Unlike the other wrappers, only the exception message is logged here, so the
                // fatal log line has no stack trace; the rethrown exception still carries the
                // original as InnerException.
                logger.fatal("Exception in SupplementQueryService.getDataForQuarterlyPayment():" + exe.Message);
                throw new Exception("Exception in SupplementQueryService.getDataForQuarterlyPayment():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getDataForQuarterlyPayment()");
            return ds;
        }

        /// <summary>
        /// Like the quarterly payment query but for cancelling a quarterly payment: it adds the
        /// expiration month and a plan number to the key and returns the DAO's DataSet.
        /// </summary>
        public DataSet getDataForQuarterlyCancelPayment(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_mm, short supNo, string planNo)
        {
            logger.debug("Entering SupplementQueryService.getDataForQuarterlyCancelPayment()");
            DataSet ds = null;
            try
            {
                ds = _supplementDao.getDataForQuarterlyCancelPayment(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_mm, supNo, planNo);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getDataForQuarterlyCancelPayment():" + exe);
                throw new Exception("Exception in SupplementQueryService.getDataForQuarterlyCancelPayment():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getDataForQuarterlyCancelPayment()");
            return ds;
        }

        /// <summary>
        /// Returns the DAO's DataSet for quarterly supplement inquiry, keyed by account, fleet,
        /// expiration year, supplement number and plan number, without the expiration month.
        /// </summary>
        public DataSet getDataForQuarterSuppInq(int account_nbr, short fleet_no, short fleet_exp_ccyy, short supNo, string planNo)
        {
            logger.debug("Entering SupplementQueryService.getDataForQuarterSuppInq()");
            DataSet ds = null;
            try
            {
                ds = _supplementDao.getDataForQuarterSuppInq(account_nbr, fleet_no, fleet_exp_ccyy, supNo, planNo);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getDataForQuarterSuppInq():" + exe);
                throw new Exception("Exception in SupplementQueryService.getDataForQuarterSuppInq():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getDataForQuarterSuppInq()");
            return ds;
        }

        /// <summary>
        /// Returns the fleet's highest supplement as found by the DAO. The new DTO created first is
        /// discarded once the DAO call succeeds, so a null DAO result reaches the caller as null
        /// rather than an empty DTO.
        /// </summary>
        public SupplementDto getMaxSuppDtoForFleet(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_exp_Month)
        {
            logger.debug("Entering SupplementQueryService.getMaxSuppDtoForFleet()");
            SupplementDto supplementDt = new SupplementDto();
            try
            {
                supplementDt = _supplementDao.getMaxSuppDtoForFleet(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fleet_exp_Month);
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in SupplementQueryService.getMaxSuppDtoForFleet():" + exe);
                throw new Exception("Exception in SupplementQueryService.getMaxSuppDtoForFleet():" + exe.Message, exe);
            }
            logger.debug("Exiting SupplementQueryService.getMaxSuppDtoForFleet()");
            return supplementDt;
        }


        /// <summary>
        /// Counts the vehicles in one supplement by calling the same DAO count twice, once with the
        /// type flag true and once with false, and adding the two. For example, 3 and 2 give 5.
        /// There is no logging or exception wrapping here.
        /// </summary>
        public int GetNoOfVehicleInSup(int accountNo, short fleetNo, short fltExpYear, short fleet_exp_Month, short supNo)
        {
            int newRegisterSupVehToDelete = _vehicleSupplementDao.fetchVehicleSuppCountByType(accountNo, fleetNo, fltExpYear, fleet_exp_Month, supNo, true);
            int oldRegisterSupVehToDelete = _vehicleSupplementDao.fetchVehicleSuppCountByType(accountNo, fleetNo, fltExpYear, fleet_exp_Month, supNo, false);
            return newRegisterSupVehToDelete + oldRegisterSupVehToDelete;
        }

        /// <summary>
        /// Builds a fresh error collection for the inquiry form and returns it; an empty collection
        /// means the search may run. Each field is checked on its own, so errors accumulate across
        /// fields, but within one field only the first failing test in its if/else chain adds an
        /// error.
        /// </summary>
        public AppErrors validateSupplementInquirySearch(SupplementInquiryVo supplemenInquiryModel)
        {
            AppErrors appErrors = new AppErrors();

            // GEN1001 is raised only when every listed criterion is missing, and in that case no
            // per-field checks run. CVOR is not in this list, so a search with only CVOR filled
            // still gets GEN1001. Also, LegalName counts as missing only when null, while the
            // fleet type and status strings count as missing when blank after trimming.
            if (!supplemenInquiryModel.AccountNO.HasValue
                && !supplemenInquiryModel.FleetNo.HasValue
                && !supplemenInquiryModel.FleetExpiryYear.HasValue
                && !supplemenInquiryModel.FleetExpiryMonth.HasValue
                && !supplemenInquiryModel.USDOTNo.HasValue
                && !supplemenInquiryModel.Tin.HasValue
                && !supplemenInquiryModel.SupplementNo.HasValue
                && !supplemenInquiryModel.invoiceNbr.HasValue
                && (supplemenInquiryModel.cmvFleetType == null || supplemenInquiryModel.cmvFleetType.Trim() == string.Empty)
                && (supplemenInquiryModel.SupplementStatus == null || supplemenInquiryModel.SupplementStatus.Trim() == string.Empty)
                && (supplemenInquiryModel.LegalName == null)
                && StringUtil.equalsIgnoreCaseOr(supplemenInquiryModel.SupplementType, new string[] { string.Empty, null }))
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1001));
            }
            else
            {
                // The fleet number must be numeric and between 1 and 999. For example, 0 passes
                // the numeric test and then fails the range test, giving GEN1080.
                if (supplemenInquiryModel.FleetNo.HasValue)
                {
                    if (!StringUtil.isNumeric(supplemenInquiryModel.FleetNo.ToString()))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1007)));
                    }
                    else if ((Convert.ToInt16(supplemenInquiryModel.FleetNo.ToString()) < 1)
                            || (Convert.ToInt16(supplemenInquiryModel.FleetNo.ToString()) > 999))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1080)));
                    }
                }

                // The year checks run in order: numeric, then exactly four digits, then greater
                // than zero, then above 1900 and at most 2100. For example, 1899 has four digits
                // and is positive, so it reaches the last test and gets the GEN05 range message.
                // That message takes its bounds from the MinYear and MaxYear settings, while the
                // test itself uses the literals 1900 and 2100.
                if (supplemenInquiryModel.FleetExpiryYear.HasValue)
                {
                    if (!StringUtil.isNumeric(supplemenInquiryModel.FleetExpiryYear.ToString()))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1009)));
                    }
                    else if (supplemenInquiryModel.FleetExpiryYear.ToString().Length != 4)
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1010)));
                    }
                    else if (Convert.ToInt32(supplemenInquiryModel.FleetExpiryYear.ToString()) <= 0)
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1010)));
                    }
                    else if (supplemenInquiryModel.FleetExpiryYear > 2100 || supplemenInquiryModel.FleetExpiryYear <= 1900)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                    }
                }


                // The month must be numeric, at most two digits, positive and no more than 12. For
                // example, 13 passes the length and sign tests and then gets the GEN05 message
                // with the bounds 1 and 12; 123 stops at the length test with GEN1047.
                if (supplemenInquiryModel.FleetExpiryMonth.HasValue)
                {
                    if (!StringUtil.isNumeric(supplemenInquiryModel.FleetExpiryMonth.ToString()))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1046)));
                    }
                    else if (supplemenInquiryModel.FleetExpiryMonth.ToString().Length > 2)
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1047)));
                    }
                    else if (Convert.ToInt32(supplemenInquiryModel.FleetExpiryMonth.ToString()) <= 0)
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1047)));
                    }
                    else if (supplemenInquiryModel.FleetExpiryMonth > 12 || supplemenInquiryModel.FleetExpiryMonth <= 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", new string[] { AppResources.lblFleetExpirationMonth, "1", "12" }));
                    }
                }

                // The USDOT number is range-checked only when its text is numeric; a non-numeric
                // value adds no error here. The allowed range is 1 to 999999999.
                if (supplemenInquiryModel.USDOTNo.HasValue)
                {
                    if (StringUtil.isNumeric(supplemenInquiryModel.USDOTNo.ToString()))
                    {
                        int usdot = StringUtil.ConvertToInt(supplemenInquiryModel.USDOTNo.ToString());
                        if (usdot < 1 || usdot > 999999999)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1077));
                        }
                    }
                }

                // The TIN is tested for non-blank text rather than numeric text before conversion,
                // then must fall in 1 to 999999999, otherwise GEN1076 is added.
                if (supplemenInquiryModel.Tin.HasValue)
                {
                    if (StringUtil.isNotBlank(supplemenInquiryModel.Tin.ToString()))
                    {
                        int tin = StringUtil.ConvertToInt(supplemenInquiryModel.Tin.ToString());
                        if (tin < 1 || tin > 999999999)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1076));
                        }
                    }
                }

                // Any non-null status, even blank text, requires an account number or a fleet
                // expiry year. With neither present, GEN1392 is added, in addition to any errors
                // already collected above.
                if (supplemenInquiryModel.SupplementStatus != null)
                {
                    if ((!supplemenInquiryModel.AccountNO.HasValue && !supplemenInquiryModel.FleetExpiryYear.HasValue))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1392)));
                    }
                }

                // A CVOR value of exactly 0 adds GEN4031 with the CVOR label as its argument; any
                // other value, or no value at all, passes.
                if (supplemenInquiryModel.CVOR.HasValue)
                {
                    if (supplemenInquiryModel.CVOR == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN4031, new string[] { AppResources.lblcvor }));
                    }
                }

            }

            return appErrors;
        }
    }
}
