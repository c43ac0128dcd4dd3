/*
 * Validates enterprise payments and prepares their data, handing nearly all data access to
 * injected DAOs and query services. validate runs the payment edit matrix for IRP work and, when
 * asked, goes through a supplement's vehicles to check that credential documents are tracked,
 * adding errors to one shared AppErrors. The other methods convert payment keys between a
 * positional "Key:Value" string and EntPayDataDto, label an invoice with English and French
 * program-area text, compute late-payment penalties through ref arguments, and start a payment
 * batch. Several methods log entry and exit and rethrow any exception as a plain Exception that
 * names the method and keeps the original as InnerException.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;

using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Resources;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    public class EntPaymentQueryService : IEntPaymentQueryService
    {
        /// <summary>
        /// Static, so shared by every instance; its messages name the method being entered, exited
        /// or failing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntPaymentQueryService));

        private readonly TransLog _transLog;

        private readonly SupplementDao _supplementDao;

        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;

        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;

        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;

        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        /// <summary>
        /// Used only when an invoice has no supplement, to find out whether it belongs to an
        /// installment payment plan.
        /// </summary>
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        /// <summary>
        /// Reads correction audit details for EOD invoices so ProgAreaFromInvoiceNo can tell
        /// vehicle corrections from distance corrections.
        /// </summary>
        private readonly CorrectionDao _correctionDao;
        /// <summary>
        /// Supplies the grace-day counts that calculatePenalty adds to its deadlines.
        /// </summary>
        private readonly IIrpSettings irpSettings;

        public EntPaymentQueryService(SupplementDao supplementDao,
           VehicleSupplementDao vehicleSupplementDao
            , CorrectionVehicleSupplementDao correctionVehicleSupplementDao
            , IPaymentQueryService iPaymentQueryService
            , TransLog transLog
            , IVehicleQueryService iVehicleQueryService
            , ISupplementQueryService iSupplementQueryService
            , IDocumentTrackingQueryService iDocumentTrackingQueryService
            , IFleetQueryService iFleetQueryService
            , IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService
            , ICodeTableQueryService iCodeTableQueryService
            , IDocumentQueryService iDocumentQueryService
            , IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService
            , CorrectionDao correctionDao
            , IIrpSettings irpSettings)
        {
            // The constructor only stores the collaborators; nothing is checked or called here, so
            // a null dependency fails only when a method first uses it.
            _iCodeTableQueryService = iCodeTableQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _correctionDao = correctionDao;
            this.irpSettings = irpSettings;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            _transLog = transLog;
            _supplementDao = supplementDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
        }

        /// <summary>
        /// validate()
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="appTypeInd"></param>
        /// <param name="depinvid"></param>     
        /// <returns>AppErrors</returns>
        public AppErrors validate(SessionContext irpSessionContext
            , string appTypeInd
            , ref int depinvid
            , int[] InvoiceIds
            , bool checkDocumentStatus = false)
        {
            // Business errors are collected rather than thrown: editMatrix results and any
            // document-tracking errors go into returnAppErrors, which is returned even when it is
            // non-empty. Only unexpected exceptions escape, and they are rewrapped.
            logger.debug("Entering EntPaymentQueryService.validate()");
            AppErrors returnAppErrors = new AppErrors();

            try
            {
                // Only the IRP app type, compared ignoring case, runs the edit matrix. depinvid is
                // passed on by ref, so any value editMatrix assigns reaches validate's caller.
                if (StringUtil.equalsIgnoreCase(appTypeInd, AppType.IRP))
                {
                    returnAppErrors.addAppErrors(_iPaymentQueryService.editMatrix(irpSessionContext, irpSessionContext.getIrpFunction(), UtilSettings.BaseJuris, "~", ref depinvid, InvoiceIds));
                }

                // Document checks run only when requested, and they run whatever the app type.
                if (checkDocumentStatus)
                {
                    List<VehicleSupplementDto> vehicleSuppDtos = new List<VehicleSupplementDto>();
                    VehicleSupplementDto[] vehicleSuppDto = null;

                    // An EOD session reads vehicles from the correction data, keyed by the old
                    // supplement number and the correction uid. Every other function reads the
                    // live vehicle supplement rows for the current supplement number. A null array
                    // from either source makes the loop below throw, and the catch rewraps that
                    // exception.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOD"))
                    {
                        vehicleSuppDto = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid());
                    }
                    else
                    {
                        vehicleSuppDto = _vehicleSupplementDao.fetchVehicleSuppDetails(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    }

                    // The supplement is always read by the current SupplementNbr, even for EOD.
                    // Its SuppTypeInd is passed to every document check below.
                    SupplementDto suppDto = _supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.SupplementNbr);

                    bool isCredentialAdded = false;

                    // Each vehicle is handled on its own, but every check receives the same
                    // returnAppErrors by ref, so errors from several vehicles accumulate in one
                    // result.
                    for (int i = 0; i < vehicleSuppDto.Length; i++)
                    {
                        if (!(StringUtil.equalsIgnoreCaseOr(vehicleSuppDto[i].SrvcTypeInd.ToUpper(), new String[] { "VCF", "AXF" })))
                            vehicleSuppDtos.Add(vehicleSuppDto[i]);

                        // The condition admits every vehicle whose service type is not AXF,
                        // because a DEV type already satisfies the first test. Only AXF vehicles
                        // skip the credential checks below.
                        if (!StringUtil.equalsIgnoreCaseOr(vehicleSuppDto[i].SrvcTypeInd.ToUpper(), new String[] { "AXF" }) ||
                            (StringUtil.equalsIgnoreCaseOr(vehicleSuppDto[i].SrvcTypeInd.ToUpper(), new String[] { "DEV" }) && Constants.IsPlateReturnDate))
                        {
                            // For RWC, the document query service reports per vehicle whether a
                            // credential document exists. When it reports none, checkForDocuments
                            // is called with regId 0 to add the required credentials document, and
                            // its bool result is ignored.
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "RWC"))
                            {
                                if (!_iDocumentQueryService.CheckDocumentForCredentialForVehicle(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getSupplementNbr(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), vehicleSuppDto[i].VehID))
                                {
                                    isCredentialAdded = true;
                                    // add a credentials reqd document
                                    _iDocumentTrackingQueryService.checkForDocuments(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getSupplementNbr(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), "VEH", suppDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, irpSessionContext, ref returnAppErrors, false, vehicleSuppDto[i].VehID, true, 0);
                                }
                            }
                            else
                            {
                                // For EOD, the first checkForDocuments call serves as the test and
                                // passes the vehicle's RegId. A false result leads to a second
                                // call with identical arguments, and both calls receive
                                // returnAppErrors by ref.
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOD"))
                                {
                                    if (!_iDocumentTrackingQueryService.checkForDocuments(Convert.ToInt32(irpSessionContext.getAccountNumber())
                                        , irpSessionContext.getFleetNumber()
                                        , irpSessionContext.getSupplementNbr()
                                        , irpSessionContext.getFleetExpCcYy()
                                        , irpSessionContext.getFleetExpMm()
                                        , "VEH"
                                        , suppDto.SuppTypeInd
                                        , RequiredDocumentStatus.CREDENTIALS
                                        , irpSessionContext, ref returnAppErrors, false, vehicleSuppDto[i].VehID, true, vehicleSuppDto[i].RegId))
                                    {
                                        isCredentialAdded = true;
                                        _iDocumentTrackingQueryService.checkForDocuments(Convert.ToInt32(irpSessionContext.getAccountNumber())
                                       , irpSessionContext.getFleetNumber()
                                       , irpSessionContext.getSupplementNbr()
                                       , irpSessionContext.getFleetExpCcYy()
                                       , irpSessionContext.getFleetExpMm()
                                       , "VEH"
                                       , suppDto.SuppTypeInd
                                       , RequiredDocumentStatus.CREDENTIALS
                                       , irpSessionContext, ref returnAppErrors, false, vehicleSuppDto[i].VehID, true, vehicleSuppDto[i].RegId);
                                    }
                                }
                                else if (!StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "DEV"))
                                {
                                    // Functions other than RWC, EOD and DEV check credential
                                    // documents only when the base jurisdiction is ID, using the
                                    // same test-then-call pattern as EOD but with regId 0. Other
                                    // jurisdictions get no per-vehicle check.
                                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                                    {
                                        if (!_iDocumentTrackingQueryService.checkForDocuments(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getSupplementNbr(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), "VEH", suppDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, irpSessionContext, ref returnAppErrors, false, vehicleSuppDto[i].VehID, true, 0))
                                        {
                                            isCredentialAdded = true;
                                            // add a credentials reqd document
                                            _iDocumentTrackingQueryService.checkForDocuments(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getSupplementNbr(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), "VEH", suppDto.SuppTypeInd, RequiredDocumentStatus.CREDENTIALS, irpSessionContext, ref returnAppErrors, false, vehicleSuppDto[i].VehID, true, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a null fetch result or a conversion error, is logged and
                // rethrown as a plain Exception with the original as InnerException, so callers
                // cannot catch the specific exception type.
                logger.fatal("Exception in EntPaymentQueryService.validate():" + e.Message, e);
                throw new Exception("Expeption in EntPaymentQueryService.validate():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting EntPaymentQueryService.validate()");
            return returnAppErrors;

        }

        public AppErrors validateForQuarterPayment(SessionContext context)
        {
            // Flags a quarterly-payment supplement whose effective month has already passed: error
            // IRPBILL23 is added when today falls in a later calendar month than the supplement's
            // effective date. Example: effective month 3 with today in month 4 of the same year,
            // or in any month of a later year, adds the error; any day in month 3 itself does not.
            // Base jurisdiction MO never gets this check.
            logger.debug("Entering EntPaymentQueryService.validateForQuarterPayment()");
            AppErrors errors = new AppErrors();
            try
            {
                // Context values are narrowed with Convert.ToInt16, so a value outside
                // -32768..32767 throws OverflowException, which the catch rewraps. A null
                // supplement simply yields no errors.
                SupplementDto supDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(context.getAccountNumber()), Convert.ToInt16(context.getFleetNumber()), Convert.ToInt16(context.getFleetExpCcYy()), Convert.ToInt16(context.getFleetExpMm()), Convert.ToInt16(context.getSupplementNbr()));
                if (supDto != null && StringUtil.equalsIgnoreCase(supDto.QuatPaymF, "Y") && !StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new String[] { "MO" }))
                {
                    // Only year and month are compared below, so day and time do not matter.
                    // DateTime.MinValue is treated as no effective date and skips the check.
                    DateTime effectiveSuppDate = supDto.SuppEffDate.Date;
                    DateTime currentDate = DateTime.Now.Date;
                    if ((effectiveSuppDate != DateTime.MinValue))
                    {
                        if (((currentDate.Year == effectiveSuppDate.Year && currentDate.Month > effectiveSuppDate.Month) ||
                            (currentDate.Year > effectiveSuppDate.Year)))
                        {
                            // The message text is read from the application messages keyed by
                            // IRPBILL23. This method adds at most this one error.
                            errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL23));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentQueryService.validateForQuarterPayment():" + e.Message, e);
                throw new Exception("Expeption in EntPaymentQueryService.validateForQuarterPayment():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting EntPaymentQueryService.validateForQuarterPayment()");
            return errors;
        }

        /// <summary>
        /// convertEntPayDataToEntPayDataDto
        /// </summary>
        /// <param name="entPayData"></param>
        /// <returns>EntPayDataDto</returns>
        public EntPayDataDto convertEntPayDataToEntPayDataDto(String entPayData)
        {
            // Parses the string built by convertEntPayDataDtoToEntPayData: comma-separated
            // Key:Value pairs read by position, not by key, keeping only the text between the
            // first and any second colon. Example:
            // "AppType:X,CustNo:1234,SupNo:2,FlYr:30,FlMm:6,FlNo:1", with X equal to AppType.IRP,
            // gives AccountNbr 1234, SupNbr 2, FltExpYear 30, FltExpMonth 6 and FltNbr 1.
            EntPayDataDto entPayDataDto = null;
            logger.debug("Entering EntPaymentQueryService.convertEntPayDataToEntPayDataDto()");

            try
            {
                entPayDataDto = new EntPayDataDto();
                String[] strArray = entPayData.Split(',');
                // The first pair's value alone decides the layout. The key names before the colons
                // are never checked.
                entPayDataDto.AppType = strArray[0].Split(':')[1];
                // IRP is matched with ==, so the match is case-sensitive, while IFTA and
                // PREPAYMENT are matched ignoring case. Any other app type returns a DTO with only
                // AppType set.
                if (entPayDataDto.AppType == AppType.IRP)
                {
                    // Positions 1 to 5 hold account, supplement, expiry year, expiry month and
                    // fleet. Too few pairs or a pair without a colon throws
                    // IndexOutOfRangeException, and a non-numeric or out-of-range value throws
                    // FormatException or OverflowException; the catch rewraps all of these.
                    entPayDataDto.AccountNbr = Convert.ToInt32(strArray[1].Split(':')[1]);
                    entPayDataDto.SupNbr = Convert.ToInt16(strArray[2].Split(':')[1]);
                    entPayDataDto.FltExpYear = Convert.ToInt16(strArray[3].Split(':')[1]);
                    entPayDataDto.FltExpMonth = Convert.ToInt16(strArray[4].Split(':')[1]);
                    entPayDataDto.FltNbr = Convert.ToInt16(strArray[5].Split(':')[1]);
                }
                else if (StringUtil.equalsIgnoreCase(entPayDataDto.AppType, AppType.IFTA))
                {
                    // IFTA uses positions 1 to 6 for account, return year (stored in FltExpYear),
                    // return quarter, fleet, amendment and fuel type. FuelType is kept as text.
                    entPayDataDto.AccountNbr = Convert.ToInt32(strArray[1].Split(':')[1]);
                    entPayDataDto.FltExpYear = Convert.ToInt16(strArray[2].Split(':')[1]);
                    entPayDataDto.ReturnQtr = Convert.ToInt16(strArray[3].Split(':')[1]);
                    entPayDataDto.FltNbr = Convert.ToInt16(strArray[4].Split(':')[1]);
                    entPayDataDto.AmendmentNbr = Convert.ToInt16(strArray[5].Split(':')[1]);
                    entPayDataDto.FuelType = strArray[6].Split(':')[1];
                }
                else if (StringUtil.equalsIgnoreCase(entPayDataDto.AppType, AppType.PREPAYMENT))
                {
                    // Same layout as IFTA, so both app types fill the same fields.
                    entPayDataDto.AccountNbr = Convert.ToInt32(strArray[1].Split(':')[1]);
                    entPayDataDto.FltExpYear = Convert.ToInt16(strArray[2].Split(':')[1]);
                    entPayDataDto.ReturnQtr = Convert.ToInt16(strArray[3].Split(':')[1]);
                    entPayDataDto.FltNbr = Convert.ToInt16(strArray[4].Split(':')[1]);
                    entPayDataDto.AmendmentNbr = Convert.ToInt16(strArray[5].Split(':')[1]);
                    entPayDataDto.FuelType = strArray[6].Split(':')[1];
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentQueryService.convertEntPayDataToEntPayDataDto():" + e.Message, e);
                throw new Exception("Exception in EntPaymentQueryService.convertEntPayDataToEntPayDataDto():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting EntPaymentQueryService.convertEntPayDataToEntPayDataDto()");
            return entPayDataDto;
        }

        /// <summary>
        /// convertEntPayDataDtoToEntPayData
        /// </summary>
        /// <param name="entPayDataDto"></param>
        /// <returns>String</returns>
        public String convertEntPayDataDtoToEntPayData(EntPayDataDto entPayDataDto)
        {
            // Builds the inverse of the parser above. The key names differ by app type (FlYr or
            // RtYr for the same FltExpYear), but the parser reads by position, so each layout
            // round-trips. All three app types are compared with ==, so the match is
            // case-sensitive, and an unmatched type returns the empty string. There is no try
            // block here, so a null DTO throws NullReferenceException without being rewrapped.
            String entPayData = "";

            if (entPayDataDto.AppType == AppType.IRP)
            {
                // Example: AccountNbr 1234, SupNbr 2, FltExpMonth 6 and FltNbr 1 produce
                // "...,CustNo:1234,SupNo:2,FlYr:<year>,FlMm:6,FlNo:1". The field order must match
                // the positions the parser reads.
                entPayData = "AppType:" + entPayDataDto.AppType + ",CustNo:" + entPayDataDto.AccountNbr.ToString()
                       + ",SupNo:" + entPayDataDto.SupNbr.ToString() + ",FlYr:" + entPayDataDto.FltExpYear.ToString()
                        + ",FlMm:" + entPayDataDto.FltExpMonth.ToString() + ",FlNo:" + entPayDataDto.FltNbr.ToString();

            }
            else if (entPayDataDto.AppType == AppType.IFTA)
            {
                // A FuelType that contains a comma or a colon shifts or cuts the fields when this
                // string is parsed back.
                entPayData = "AppType:" + entPayDataDto.AppType + ",CustNo:" + entPayDataDto.AccountNbr.ToString()
                     + ",RtYr:" + entPayDataDto.FltExpYear.ToString() + ",RtQr:" + entPayDataDto.ReturnQtr.ToString()
                      + ",FlNo:" + entPayDataDto.FltNbr.ToString() + ",AmdNo:" + entPayDataDto.AmendmentNbr.ToString()
                      + ",FlType:" + entPayDataDto.FuelType;
            }
            else if (entPayDataDto.AppType == AppType.PREPAYMENT)
            {
                entPayData = "AppType:" + entPayDataDto.AppType + ",CustNo:" + entPayDataDto.AccountNbr.ToString()
                     + ",RtYr:" + entPayDataDto.FltExpYear.ToString() + ",RtQr:" + entPayDataDto.ReturnQtr.ToString()
                      + ",FlNo:" + entPayDataDto.FltNbr.ToString() + ",AmdNo:" + entPayDataDto.AmendmentNbr.ToString()
                      + ",FlType:" + entPayDataDto.FuelType;
            }

            return entPayData;
        }

        /// <summary>
        /// ProgAreaFromInvoiceNo
        /// </summary>
        /// <param name="invoiceNo"></param>       
        /// <returns>string</returns>
        public string ProgAreaFromInvoiceNo(int invoiceNo)
        {
            // Returns a display label in the form "English#French" for the program area behind an
            // invoice number, or the empty string when nothing matches. The supplement found for
            // the invoice decides the label. Without a supplement, an invoice with
            // installment-plan rows gets the upper-cased installment header, with no "#". Example:
            // an EOU supplement gives the undo-vehicle label followed by "#" and nothing after the
            // separator.
            logger.debug("Entering EntPaymentQueryService.ProgAreaFromInvoiceNo()");
            String returnStr = "";
            try
            {
                SupplementDto suppDto = _supplementDao.getSupplement(invoiceNo);
                FleetDto fleetDto = null;
                // This fleet is used only for the AUD intrastate case below.
                if (suppDto != null)
                    fleetDto = _iFleetQueryService.getFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);

                if (suppDto != null)
                {
                    string suppType = suppDto.SuppTypeInd;
                    // EOD is compared with ==, so only an exact upper-case match counts, unlike
                    // the case-insensitive checks that follow. An EOD invoice without audit
                    // details leaves the result empty.
                    if(suppType == "EOD")
                    {

                        CorrectionDto corrdto = _correctionDao.fetchAuditDetailsWithInvoice(invoiceNo);
                        if (corrdto != null)
                        {
                            // Vehicle corrections get the do-vehicle label, and every other
                            // operation type gets the distance label. Both labels end in "#" with
                            // no French part.
                            if (StringUtil.equalsIgnoreCase(corrdto.OperationType, Constants.ErrorCorrectionModule.Vehicle))
                            {
                                returnStr = AppResources.lblErrorDoVehicle + "#";
                            }
                            else
                            {
                                returnStr = AppResources.lblErrorDoDistance + "#";
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(suppType, "EOU"))
                    {
                        returnStr = AppResources.lblErrorUndoVehicle + "#";
                    }
                    else
                    {

                        // AAC and AFL fetch the fleet again. For an intrastate fleet, compared
                        // with ==, the English text comes from code suppType + CMV_FLEET_TYPES.IRP
                        // while the French text still uses the plain code. A null fleet here
                        // throws, and the catch rewraps the exception.
                        if (StringUtil.equalsIgnoreCaseOr(suppType, new String[] { "AAC", "AFL" }))
                        {
                            FleetDto fleetDto1 = _iFleetQueryService.getFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                            if (fleetDto1.CMVFleetType == CMV_FLEET_TYPES.INTRASTATE)
                            {
                                returnStr = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType + Constants.CMV_FLEET_TYPES.IRP, LanguagePreferences.ENGLISH)
                                             + "#" + _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType, LanguagePreferences.FRENCH);
                            }
                            else
                            {
                                returnStr = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType, LanguagePreferences.ENGLISH)
                                            + "#" + _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType, LanguagePreferences.FRENCH);
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(suppType, "AUD") && fleetDto != null && StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType))
                        {
                            // The same literal text is used for both languages instead of a
                            // code-table lookup.
                            returnStr = "INTRASTATE AUDIT" + "#" + "INTRASTATE AUDIT";
                        }
                        else
                        {
                            // All remaining types read their English and French descriptions from
                            // the SUPPTYPE code table.
                            returnStr = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType, LanguagePreferences.ENGLISH)
                            + "#" + _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", suppType, LanguagePreferences.FRENCH);
                        }
                    }
                    
                }
                else
                {
                    // With no supplement, a null or empty installment-plan list leaves the result
                    // empty.
                    List<McsPaymentPlanDto> mcsInstallmentPlanDtos = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDto(invoiceNo);
                    if (mcsInstallmentPlanDtos != null && mcsInstallmentPlanDtos.Count > 0)
                    {
                        returnStr = StringUtil.upperCase(AppResources.hdrInstallmentPayment);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntPaymentQueryService.ProgAreaFromInvoiceNo():" + e);
                throw new Exception("Exception in EntPaymentQueryService.ProgAreaFromInvoiceNo():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting EntPaymentQueryService.ProgAreaFromInvoiceNo()");
            return returnStr;
        }

        public void calculatePenalty(SupplementDto supplementDto, ref decimal latePaymentPnlty, ref decimal aavtLatePnlty, decimal registrationFee, decimal creditApplied, decimal aavtFee, decimal aavtCreditApplied, DateTime receiptDt)
        {
            // Sets two penalties through ref. latePaymentPnlty is computed on registrationFee
            // minus creditApplied at the RLPPTY rate, and aavtLatePnlty on aavtFee minus
            // aavtCreditApplied at the ALPPTY rate, with each SrvcFeeAmt treated as a percentage.
            // A penalty applies only when receiptDt is strictly later than its deadline and the
            // net amount is positive; otherwise it is set to 0.00. Example: fee 500, credit 100
            // and rate 10 give 400 * 10 / 100 = 40.00. Both rates are fetched even for DEV.
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.FetchRecordByAdminFeeType("ALPPTY");
            CdSrvcFeeTypeDto cdSrvcFeeTypeDto1 = _iCodeTableQueryService.FetchRecordByAdminFeeType("RLPPTY");
            // RWC deadlines run from the previous year's fleet expiry date rather than from the
            // invoice date. The registration penalty gets no grace days, while the AAVT penalty
            // adds AAVTLatePaymentPenaltyDays. The built DateTime is midnight, so a receiptDt with
            // a time of day on the expiry day itself already counts as late. SuppTypeInd is
            // compared case-sensitively.
            if(supplementDto.SuppTypeInd.Equals("RWC"))
            {
                FleetDto fleetDto = _iFleetQueryService.fetchFleetDtoPreviousYear(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy,supplementDto.FltExpMm);
                // Math.Round on a decimal uses banker's rounding by default, so a midpoint value
                // such as 12.345 becomes 12.34.
                if (receiptDt > new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay) && registrationFee - creditApplied > 0)
                    latePaymentPnlty = Math.Round(((registrationFee - creditApplied) * cdSrvcFeeTypeDto1.SrvcFeeAmt / 100), 2);
                else
                    latePaymentPnlty = 0.00M;

                if (receiptDt > new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay).AddDays(irpSettings.AAVTLatePaymentPenaltyDays) && aavtFee - aavtCreditApplied > 0)
                    aavtLatePnlty = Math.Round(((aavtFee - aavtCreditApplied) * cdSrvcFeeTypeDto.SrvcFeeAmt / 100), 2);
                else
                    aavtLatePnlty = 0.00M;
            }
            else if(!supplementDto.SuppTypeInd.Equals("DEV"))
            {
                // Other types count from InvoiceD, with LatePaymentPenaltyDays for registration
                // and AAVTLatePaymentPenaltyDays for AAVT, so the two penalties can start on
                // different days. DEV supplements leave both ref values as the caller passed them.
                if (receiptDt > supplementDto.InvoiceD.AddDays(irpSettings.LatePaymentPenaltyDays) && registrationFee - creditApplied > 0)
                    latePaymentPnlty = Math.Round(((registrationFee - creditApplied) * cdSrvcFeeTypeDto1.SrvcFeeAmt / 100), 2);
                else
                    latePaymentPnlty = 0.00M;

                if (receiptDt > supplementDto.InvoiceD.AddDays(irpSettings.AAVTLatePaymentPenaltyDays) && aavtFee - aavtCreditApplied > 0)
                    aavtLatePnlty = Math.Round(((aavtFee - aavtCreditApplied) * cdSrvcFeeTypeDto.SrvcFeeAmt / 100), 2);
                else 
                    aavtLatePnlty = 0.00M;
            }
        }

        public void setAllFeesFromSuppFeeDtos(SuppFeeDto[] suppFeeDtos, SupplementDto suppDto, ref InitPaymentVo model)
        {
            
        }

        /// <summary>
        /// Starts a payment batch only when the button is not BACK and the transaction is unpaid,
        /// and returns the id that initPayment gives. Otherwise it returns 0 without calling
        /// initPayment.
        /// </summary>
        public int addToCart(bool isTransactionPaid, PayButton payButton, int depInvId, int invoiceNumber, SessionContext context)
        {
            int batchId = 0;

            if (payButton != PayButton.BACK)
            {
                if (!isTransactionPaid)
                {
                    bool isFlagged = false;
                    batchId = _iPaymentQueryService.initPayment(payButton, ref isFlagged, invoiceNumber, depInvId, context);
                }
            }

            return batchId;
        }
    }
}
