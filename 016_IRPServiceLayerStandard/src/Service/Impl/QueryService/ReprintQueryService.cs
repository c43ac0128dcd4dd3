/*
 * Validates the criteria pages for reprinting renewal notices, supplement invoices, cab cards,
 * MV-1/MV-2 forms, shipping documents, TA documents and vehicle permits. Bad input is reported
 * through a returned AppErrors collection rather than by throwing. Each method turns the model's
 * optional numbers into integers, using -1 for absent, and looks up the fleet. It then checks the
 * chosen delivery type: E for email, F for fax and, in two methods, P for printer. When email or
 * fax is blank and the fleet record has one, the fleet value is written back into the model, so
 * callers must use both the returned errors and the changed model.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Holds no per-call state. Every method starts a new AppErrors, and the only shared members
    /// are the injected lookups and a static logger common to all instances.
    /// </summary>
    public class ReprintQueryService : IReprintQueryService
    {
        /// <summary>
        /// Direct fleet lookup used by every validation except the renewal one, which asks
        /// _iFleetQueryService instead.
        /// </summary>
        private readonly FleetDao _fleetDao;
        /// <summary>
        /// Used only by the TA validation, both for the header supplement and for each checked grid
        /// row's supplement.
        /// </summary>
        private readonly SupplementDao _supplementDao;
        /// <summary>
        /// Static, so one logger serves all instances; it records debug entry and exit for the
        /// MV-1/MV-2 validation and fatal entries before exceptions are rethrown.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ReprintQueryService));
        /// <summary>
        /// Consulted only by the TA validation, to read the account's tear suspension flag and
        /// date.
        /// </summary>
        private readonly IAccountQueryService _iAccountQueryService;
        /// <summary>
        /// Supplement lookups for the invoice and shipping validations.
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;
        /// <summary>
        /// Fleet lookup used only by the renewal validation.
        /// </summary>
        private readonly IFleetQueryService _iFleetQueryService;



        /// <summary>
        /// Every dependency must be non-null: none is checked here, and each is dereferenced
        /// without a guard in the method that uses it.
        /// </summary>
        public ReprintQueryService(FleetDao fleetDao, SupplementDao supplementDao,  IAccountQueryService iAccountQueryService, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService)
        {
            _supplementDao = supplementDao;
            _fleetDao = fleetDao;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iAccountQueryService = iAccountQueryService;
        }
        #region GEN7240 validateRenewalSelectionPage

        /// <summary>
        /// Validates the Input for the Reports based on selected Filters 
        /// </summary>
        /// <returns></returns>

        public AppErrors validateRenewalSelectionPage(RenewalSelectionVo model, string irpFunction)
        {

            // Renewal validation has no try/catch, so lookup exceptions reach the caller
            // unwrapped. It also never returns early, so every applicable message is gathered
            // before the single return.
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            // AccountNo is converted without a missing-value test, so Convert.ToInt32 turns null
            // into 0 rather than the -1 sentinel.
            inAccountNbr = Convert.ToInt32(model.AccountNo);
            // A missing fleet number or month becomes -1, which the fleet lookup receives as-is.
            // FltExpYear, like AccountNo, is converted directly, so a null year becomes 0.
            inFleetNbr = !model.FleetNbr.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            inFltExpYear = Convert.ToInt16(model.FltExpYear);
            inFltExpMonth = !model.FltExpMonth.HasValue ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
            // Goes through the fleet query service rather than the DAO. A null result skips the
            // fleet-type checks and leaves nothing to copy for the email and fax defaults below.
            FleetDto fleetDto = _iFleetQueryService.getFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);

            if (fleetDto != null)
            {
                // The branches form one else-if chain, so at most one fleet-type message is added.
                // The trailer message applies only when the base jurisdiction setting is WV;
                // otherwise a trailer fleet falls through to the later type tests.
                if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                {
                    // irpFunction is passed as a message argument; this is the only place the
                    // parameter is used.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP33, irpFunction));
                }

                else if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type))
                {
                    // The message arguments are the renewal notice header, a literal fleet-type
                    // label and the reprint header; the label text is fixed here, not read from
                    // the fleet record.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH65", AppResources.hdrRenewalNotice, "Logo Fleet Type", AppResources.hdrReprint));
                }

                else if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH65", AppResources.hdrRenewalNotice, "Permanent Trailer Fleet", AppResources.hdrReprint));
                }
            }

            // These checks run on the string form of numbers that were already converted and
            // already used for the fleet lookup, so they add messages but cannot stop that lookup.
            if (!StringUtil.isNumeric(inAccountNbr.ToString()))
            {
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1006));
            }
            // A fleet number equal to the -1 sentinel is exempt, so an omitted fleet number never
            // yields GEN1007.
            if (!StringUtil.isNumeric(inFleetNbr.ToString()) && inFleetNbr != -1)
            {
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1007));
            }
            if (!StringUtil.isNumeric(inFltExpYear.ToString()))
            {
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1009));
            }
            // The three email branches are exclusive. An address copied from the fleet record gets
            // the IRPPAY75 message but is not passed to ValidateEmailId.
            if (model.SelectedElectronicDelieveryType == "E")
            {
                // Blank means null or exactly empty, so an address made only of spaces counts as
                // entered and goes to ValidateEmailId. The fleet address is used only when it is
                // non-blank after trimming.
                if ((model.EmailId == "" || model.EmailId == null) && fleetDto != null && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                {
                    model.EmailId = fleetDto.getEmailId().Trim();
                    // Built as a new AppError from the message text with false as the second
                    // argument, unlike the plain addAppError calls around it, which pass the
                    // message object.
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress).getMessage(),false));

                }
                else if (model.EmailId == "" || model.EmailId == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));
                }else
                {
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmail, model.EmailId));
                }
            }

            // Fax numbers are normalised by removing underscores and dashes and then trimming. A
            // fully masked ___-___-____ counts as empty, and 123-456-7890 becomes the ten
            // characters 1234567890.
            if (model.SelectedElectronicDelieveryType == "F")
            {
                // When the entered fax is blank and the fleet has a non-blank fax, the fleet value
                // is copied untrimmed and IRPPAY50 is added. The inner test repeats the blank
                // check of the outer one, so the copy always happens once this block is entered.
                if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                {
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        model.FaxNo = fleetDto.getFaxNbr();
                    }
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo).getMessage());
                }
                // Runs after any default, so a copied fleet fax is checked too. The number must be
                // non-empty and exactly 10 characters after normalisation; 123-456-78 leaves 8
                // characters and adds IRPBILL34.
                if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                }
                else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                }
            }
            // Any email or fax default shows up both as a message in this collection and as a
            // changed field on the model.
            return appErrors;
        }
        #endregion

        #region IRPBILL48-Validate ReprintInvoicePage

        /// <summary>
        /// Validates the Input for Reprint supplement Invoice Criteria page
        /// </summary>
        /// <returns></returns>

        public AppErrors validateReprintInvoicePage(ReprintInvoiceVo model)
        {

            // A missing or non-reprintable supplement ends validation with no errors and sets the
            // flag to display the invoice grid instead.
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            Int16 inSupNbr = -1;
            AppErrors appErrorsdata = new AppErrors();
            // AccountNo, FleetNbr and FltExpYear are converted without missing-value tests, so
            // nulls become 0. Only the month and the supplement number use the -1 sentinel.
            inAccountNbr = Convert.ToInt32(model.AccountNo);
            inFleetNbr = Convert.ToInt16(model.FleetNbr);
            inFltExpYear = Convert.ToInt16(model.FltExpYear);
            // The month is overwritten below whenever the fleet is found, so -1 here only matters
            // for the fleet lookup itself.
            inFltExpMonth = (!model.FltExpMonth.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
            inSupNbr = (!model.SupNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
            try
            {
                // Fetched through the DAO inside the try, so a failure here or in any later step
                // is logged and rethrown wrapped by the catch.
                FleetDto fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);
                if (fleetDto != null)
                {
                    // The stored expiration month replaces the input, so the supplement lookup
                    // still works when the user left the month blank (-1).
                    inFltExpMonth = fleetDto.getFltExpMonth();
                }
                // Supplement checks run only when a supplement number was given; without one the
                // method moves straight to the delivery checks.
                if (inSupNbr != -1)
                {
                    SupplementDto selectedSupplement = _iSupplementQueryService.getSupplement(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth, inSupNbr);
                    // A missing supplement, a state of O or F, or a type of AFF each return an
                    // empty collection and set isDisplayInvoiceGrid, so none of the delivery
                    // checks run in those cases.
                    if (selectedSupplement == null)
                    {
                        model.isDisplayInvoiceGrid = true;
                        return appErrors;
                    }
                    // Compared with == against literals, so this state match is case-sensitive,
                    // unlike the equalsIgnoreCaseOr test on the supplement type below.
                    if (selectedSupplement.getSuppStateInd() == "O" || selectedSupplement.getSuppStateInd() == "F")
                    {
                        model.isDisplayInvoiceGrid = true;
                        return appErrors;
                    }
                    if (StringUtil.equalsIgnoreCaseOr(selectedSupplement.getSuppTypeInd(), new string[] { "AFF" }))
                    {
                        model.isDisplayInvoiceGrid = true;
                        return appErrors;
                    }
                }
                // Reached when no supplement number was given or the supplement passed the checks
                // above.
                if (model.SelectedElectronicDelieveryType == "E")
                {
                    // Without a fleet record there is no address to copy, so a blank email falls
                    // through to IRPPAY01.
                    if (fleetDto != null)
                    {
                        if ((model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                        {
                            model.EmailId = fleetDto.getEmailId().Trim();
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress));
                        }
                    }
                    // This test is separate from the defaulting one. A copied fleet address is
                    // therefore also run through ValidateEmailId here, unlike in the renewal
                    // validation.
                    if (model.EmailId == "" || model.EmailId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY01));
                    }
                    else
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
                if (model.SelectedElectronicDelieveryType == "F")
                {
                    // Same fax defaulting and 10-character rule as the renewal validation, except
                    // that IRPPAY50 is added as the message object rather than its text.
                    if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                    {
                        if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        {
                            model.FaxNo = fleetDto.getFaxNbr();
                        }
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo));
                    }
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL34));
                    }
                }
                // Printer delivery needs a printer whose string form is non-empty after trimming.
                // A null printer adds IRPPAY67 without being converted.
                if (model.SelectedElectronicDelieveryType == "P")
                {
                    if (model.Printer == null || Convert.ToString(model.Printer).Trim().Equals(string.Empty))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs at fatal level, then rethrows a plain Exception whose message is prefixed
                // with the method name and keeps the original as InnerException. The finally block
                // is empty.
                logger.fatal("Exception occured in ReprintQueryService.validateReprintInvoicePage()-" + ex);
                throw new Exception("Exception @ ReprintQueryService.validateReprintInvoicePage() @ " + ex.Message, ex);
            }
            finally
            {
            }
            return appErrors;
        }
        #endregion

        #region IRPBILL49-Validate ReprintCabcardGenerateBtn page

        /// <summary>
        /// Validate the input in Reprint Cab Card Form btn click 
        /// </summary>
        /// <returns></returns>

        public AppErrors validateReprintCabcardGenerateBtn(ReprintcabcardVo model)
        {
            // Every id field is optional here and becomes -1 when missing, and those values are
            // passed straight to fetchFleet.
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            inAccountNbr = (!model.AccountNo.HasValue) ? -1 : Convert.ToInt32(model.AccountNo);
            inFleetNbr = (!model.FleetNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            inFltExpYear = (!model.FltExpYear.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
            inFltExpMonth = (!model.FltExpMM.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM);
            Int16 inSupNbr = (!model.SupNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
            try
            {
                // The fleet is fetched even when some ids are -1. A null result only turns off the
                // email and fax defaults.
                FleetDto fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);
                if (model.SelectedElectronicDelieveryType == "E")
                {

                    // When the vehicle grid is present and the email is blank, IRPPAY01 is added
                    // at once and the fleet address is not copied. The fleet default applies only
                    // when the grid is null.
                    if (model.reprintcabcardVM != null && (model.EmailId == "" || model.EmailId == null))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                    }
                    else if (fleetDto != null && (model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                    {
                        model.EmailId = fleetDto.getEmailId().Trim();
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress).getMessage(), false));
                    }
                    // The grid-null guard keeps IRPPAY01 from appearing twice. With a grid it was
                    // already added above; without one it is added here only if no fleet address
                    // was copied.
                    if (model.EmailId == "" || model.EmailId == null)
                    {
                        if (model.reprintcabcardVM == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                        }
                    }
                    else
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
                if (model.SelectedElectronicDelieveryType == "F")
                {

                    // Same split as for email: with a grid present, a blank fax adds GEN01
                    // immediately and skips the fleet default.
                    if (model.reprintcabcardVM != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == ""))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                    {
                        if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        {
                            model.FaxNo = fleetDto.getFaxNbr();
                        }
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo).getMessage());
                    }
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        // Adds GEN01 only when the grid is absent, because the grid case already
                        // added it above.
                        if (model.reprintcabcardVM == null)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                        }
                    }
                    else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                    }
                }
                // Reprinting all vehicles requires a supplement number. When it is missing the
                // method returns at once, keeping the delivery messages already gathered but
                // skipping the selection check.
                if (model.ReprintAllVehicle && inSupNbr == -1)          //Supplement Number is mandatory
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP27));
                    return appErrors;
                }
                // For a partial reprint the grid must have at least one selected row. A null grid
                // skips this check entirely.
                if (!model.ReprintAllVehicle)
                {
                    if (model.reprintcabcardVM != null)
                    {
                        bool isSelected = model.reprintcabcardVM.Any(a => a.isSelected);
                        if (!isSelected)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1298).getMessage());
                            return appErrors;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ReprintQueryService.validateReprintCabcardGenerateBtn()-" + ex);
                throw new Exception("Exception @ ReprintQueryService.validateReprintCabcardGenerateBtn() @ " + ex.Message, ex);
            }
            finally
            { }
            return appErrors;

        }

        #endregion
        #region GEN1267 </summary>
        /// <summary>
        /// Validate the inputs on Reprint MV-1/MV-2 form page 
        /// </summary>
        /// <returns></returns>

        public AppErrors validateReprintMv1Mv2GenerateBtn(ReprintMv1Mv2Vo model)
        {
            // Logs entry at debug level. The matching exit log runs only when neither early return
            // is taken.
            logger.debug("Entering ReprintQueryService.validateReprintMv1Mv2GenerateBtn.");
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            // Same -1 conversions as the cab card validation; all of them feed only the fleet
            // lookup.
            inAccountNbr = (!model.AccountNo.HasValue) ? -1 : Convert.ToInt32(model.AccountNo);
            inFleetNbr = (!model.FleetNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            inFltExpYear = (!model.FltExpYear.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
            inFltExpMonth = (!model.FltExpMM.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM);
            Int16 inSupNbr = (!model.SupNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
            try
            {
                FleetDto fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);

                if (model.SelectedElectronicDelieveryType == "E")
                {

                    // As in the cab card validation, a present grid with a blank email adds
                    // IRPPAY01 straight away and skips the fleet default.
                    if (model.reprintMv1Mv2VM != null && (model.EmailId == "" || model.EmailId == null))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));
                    }
                    else if (fleetDto != null && (model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                    {
                        model.EmailId = fleetDto.getEmailId().Trim();
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress).getMessage(), false));
                    }
                    // This check has no grid guard, so with a grid present and a blank email
                    // IRPPAY01 is added a second time.
                    if (model.EmailId == "" || model.EmailId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                    }
                    else
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
                if (model.SelectedElectronicDelieveryType == "F")
                {

                    // With a grid present, a blank fax adds GEN01 here and bypasses the fleet fax
                    // default.
                    if (model.reprintMv1Mv2VM != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == ""))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));//This field is required
                    }
                    else if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                    {
                        if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        {
                            model.FaxNo = fleetDto.getFaxNbr();
                        }
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo).getMessage());
                    }
                    // Also without a grid guard, so with a grid present and a blank fax GEN01
                    // appears twice.
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                    }
                }
                // Selection is checked before the form choice. With no row selected, GEN1298 is
                // returned and the MV-1/MV-2 choice is not examined.
                if (model.reprintMv1Mv2VM != null)
                {
                    bool isSelected = model.reprintMv1Mv2VM.Any(a => a.isSelected);
                    if (!isSelected)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1298).getMessage());
                        return appErrors;
                    }
                }

                // Validation Msg - Select the form to be reprinted: [MV1, MV2, Both MV1 and MV2 ] must be selected
                if (StringUtil.isBlank(model.Mv1Mv2))
                {
                    // This early return comes at the last check, so its only effect is to skip the
                    // exit debug log.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN316).getMessage());
                    return appErrors;
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ReprintQueryService.validateReprintMv1Mv2GenerateBtn()-" + ex);
                throw new Exception("Exception @ ReprintQueryService.validateReprintMv1Mv2GenerateBtn() @ " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ReprintQueryService.validateReprintMv1Mv2GenerateBtn.");
            return appErrors;
        }
        #endregion
        #region IRPBILL0048, GEN1298 -Validate ReprintShippingPage

        /// <summary>
        /// Validates the input for reprint Shipdoc form page
        /// </summary>
        /// <returns></returns>

        public AppErrors validateReprintShippingPage(ReprintShippingVo model)
        {
            // Unlike the grid-based validations, this one reports missing account and fleet
            // numbers itself. It has no try/catch, so DAO and service exceptions propagate
            // unwrapped.
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            int inSupNbr = -1;

            // Each optional field becomes -1 when it has no value; the account and supplement
            // numbers stay int, and the rest are narrowed to Int16.
            inAccountNbr = (model.AccountNo.HasValue && model.AccountNo.ToString() != "") ? Convert.ToInt32(model.AccountNo) : -1;
            inFleetNbr = (model.FleetNbr.HasValue && model.FleetNbr.ToString() != "") ? Convert.ToInt16(model.FleetNbr) : Convert.ToInt16(-1);
            inFltExpYear = (model.FltExpYear.HasValue && model.FltExpYear.ToString() != "") ? Convert.ToInt16(model.FltExpYear) : Convert.ToInt16(-1);
            inFltExpMonth = (model.FltExpMm.HasValue && model.FltExpMm.ToString() != "") ? Convert.ToInt16(model.FltExpMm) : Convert.ToInt16(-1);
            inSupNbr = (model.SupNbr.HasValue && model.SupNbr.ToString() != "") ? Convert.ToInt32(model.SupNbr) : Convert.ToInt32(-1);

            //Validating Account, Fleet,Fleet Expiration Year/Month input
            if (inAccountNbr == -1)
            {
                // Account Number field is compulsury field
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC06));
            }

            if (inFleetNbr == -1)
            {
                // Fleet Number field is compulsury field
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT56));
            }

            // The year is always validated, including the string -1 produced for a missing year,
            // so ValidateYear decides what a missing year reports.
            appErrors.addAppErrors(AppUtil.ValidateYear(inFltExpYear.ToString(), AppResources.lblFleetExpirationYear));

            // The month is validated only when supplied, using the model's own value rather than
            // the converted Int16.
            if (inFltExpMonth != -1)
            {
                appErrors.addAppErrors(AppUtil.ValidateMonth(model.FltExpMm.ToString(), AppResources.lblFleetExpirationMonth));
            }

            FleetDto fleetDto = null;
            // The fleet is fetched only when account, fleet and year are all present. Otherwise
            // fleetDto stays null, the grid flag is left untouched and email and fax cannot
            // default.
            if (inAccountNbr != -1 && inFleetNbr != -1 && inFltExpYear != -1)
            {
                fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);
                if (fleetDto == null)
                {
                    // A fleet that does not exist hides the shipping grid without adding a
                    // message.
                    model.isDisplayShippingGrid = false;
                }
                else
                {
                    // Validating Supplement Number only if its passed.
                    if (inSupNbr != -1)
                    {
                        SupplementDto supplementDto = null;
                        // Narrowed to Int16 for the supplement services; only values other than
                        // the -1 sentinel reach this cast.
                        Int16 supplementNumber = (Int16)inSupNbr;
                        // With a month the standard supplement lookup is used. Without one,
                        // getSupplementForShippingDoc searches by account, fleet, year and
                        // supplement number alone.
                        if (inFltExpMonth != -1)
                        {
                            supplementDto = _iSupplementQueryService.getSupplement(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth, supplementNumber);
                        }
                        else
                        {
                            supplementDto = _iSupplementQueryService.getSupplementForShippingDoc(inAccountNbr, inFleetNbr, inFltExpYear, supplementNumber);
                        }

                        if (supplementDto != null &&
                            StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "O", "I", "P"))
                        {
                            // Shipping documents not allowed on Suppplement State Ind share with Out-Of-State, Invalid or Pending
                            model.isDisplayShippingGrid = false;
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP55));
                        }

                    }
                }
            }

            // Email and fax checks run even when the fleet lookup was skipped or found nothing; in
            // that case only the user's own entries are checked.
            if (model.SelectedElectronicDelieveryType == "E")
            {
                if (fleetDto != null)
                {
                    if ((model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                    {
                        model.EmailId = fleetDto.getEmailId().Trim();
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress));
                    }
                }
                // A separate test, so a copied fleet address is also checked by ValidateEmailId.
                if (model.EmailId == "" || model.EmailId == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY01));
                }
                else
                {
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                }
            }

            if (model.SelectedElectronicDelieveryType == "F")
            {
                if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                {
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        model.FaxNo = fleetDto.getFaxNbr();
                    }
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo));
                }
                // Runs after any fleet default: the fax must be non-empty and exactly 10
                // characters once underscores and dashes are removed.
                if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                }
                else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL34));
                }
            }
            return appErrors;
        }
        #endregion
        #region IRPBILL48-Validate ReprintTAGenerateBtn

        /// <summary>
        /// Validates the TA data for Reprint/Extend
        /// </summary>
        /// <returns></returns>

        public AppErrors validateReprintTAGenerateBtn(ReprintTAVo model, Int16 supplementNbr)
        {
            // Checks run in this order: fleet existence, account tear suspension, extension end
            // date, delivery details, row selection, day range and each selected row's supplement
            // state.
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpbYear = -1;
            Int16 inFltExpMonth = -1;
            Int16 inSupNbr = -1;
            String strVin = null;
            String strPlateNumber = null;
            String strUnitNumber = null;

            // Missing ids become -1 before the fleet lookup.
            inAccountNbr = (!model.AccountNo.HasValue) ? -1 : Convert.ToInt32(model.AccountNo);
            inFleetNbr = (!model.FleetNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            inFltExpbYear = (!model.FltExpYear.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
            inFltExpMonth = (!model.FltExpMonth.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
            // When the model has no supplement number, the supplementNbr argument is used instead
            // of -1, so the caller supplies the default.
            inSupNbr = (!model.SupNbr.HasValue) ? supplementNbr : Convert.ToInt16(model.SupNbr);
            strVin = ((model.VIN == null) || (model.VIN.Trim().Length == 0)) ? "" : Convert.ToString(model.VIN.Trim());
            strPlateNumber = ((model.PlateNbr == null) || (model.PlateNbr.Trim().Length == 0)) ? "" : Convert.ToString(model.PlateNbr.Trim());
            strUnitNumber = ((model.UnitNbr == null) || (model.UnitNbr.Length == 0)) ? "" : Convert.ToString(model.UnitNbr.Trim());
            // A missing fleet ends validation with no errors and hides the TA grid. From here on
            // fleetDto is non-null, so the later null tests always pass.
            FleetDto fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpbYear, inFltExpMonth);
            if (fleetDto == null)
            {
                model.isDisplayTAGrid = false;
                return appErrors;
            }
            // Uses the stored fleet month instead of the user's month, so a blank month (-1) still
            // finds the supplement. A null result only skips the extension date check.
            SupplementDto selectedSupplement = _supplementDao.getSupplement(inAccountNbr, inFleetNbr, inFltExpbYear, fleetDto.FltExpMonth, inSupNbr);
            AccountDto accountDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(inAccountNbr));
            // An account with a tear suspension flag of Y and a suspension date of today or later
            // stops validation with IRPBILL68 before any other check.
            if (accountDto != null && accountDto.TearSusF == "Y" && accountDto.TearSusDate >= DateTime.Now.Date)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL68));
                return appErrors;
            }
            if (fleetDto != null)
                inFltExpMonth = fleetDto.getFltExpMonth();

            bool isSelected = false;
            if (fleetDto != null)
            {

                if (model.reprintTAVM != null)
                {
                    if (model.reprintTAVM.Count > 0)
                    {
                        // isSelected stays false when the grid is null or empty, and the selection
                        // check below treats that as nothing selected.
                        isSelected = model.reprintTAVM.Any(a => a.isSelected);
                    }
                }
                // Built from the stored year, month and day. Invalid stored values make the
                // DateTime constructor throw ArgumentOutOfRangeException, which nothing here
                // catches.
                DateTime fleetExpDate = new DateTime(Convert.ToInt32(fleetDto.FltExpYear), Convert.ToInt32(fleetDto.FltExpMonth), Convert.ToInt32(fleetDto.FltExpDay));
                if (selectedSupplement != null)
                {
                    
                    // The tear period starts on the later of the supplement effective date and
                    // today, with time of day dropped from both.
                    var effdate = StringUtil.ConvertToDateTime(selectedSupplement.SuppEffDate).Date >= DateTime.Now.Date ? StringUtil.ConvertToDateTime(selectedSupplement.SuppEffDate).Date : DateTime.Now.Date;
                    // The start day counts as the first tear day. A start of today with NoOfDays
                    // 30 ends 29 days from today, and that end date is compared with the fleet
                    // expiration.
                    var noOfTearDays = effdate.AddDays(Convert.ToInt32(model.NoOfDays) - 1);

                    // Only an extension (EXT) is limited by the fleet expiration here; REP and REI
                    // skip this comparison.
                    if (noOfTearDays > fleetExpDate && model.SelectedTAType == "EXT")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH314));

                    }
                }


                // Exclusive branches, as in the renewal validation: a copied fleet address is not
                // run through ValidateEmailId, and there is no grid guard.
                if (model.SelectedElectronicDelieveryType == "E")
                {
                    if (fleetDto != null && (model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                    {
                        model.EmailId = fleetDto.getEmailId().Trim();
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress));
                    }
                    else if (model.EmailId == "" || model.EmailId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY01));
                    }
                    else
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
                // Same fax defaulting and 10-character rule as the other validations.
                if (model.SelectedElectronicDelieveryType == "F")
                {
                    if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                    {
                        if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        {
                            model.FaxNo = fleetDto.getFaxNbr();
                        }
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo));
                    }
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL34));
                    }
                }
                // Printer delivery needs a printer that is non-empty after trimming, otherwise
                // IRPPAY67 is added.
                if (model.SelectedElectronicDelieveryType == "P")
                {
                    if (model.Printer == null || model.Printer.Trim().Equals(string.Empty))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                    }
                }
            }

            // With ReprintAllVehicle off, at least one grid row must be selected. The early return
            // skips the day range and the supplement checks.
            if (!model.ReprintAllVehicle && !isSelected)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1298));
                return appErrors;
            }
            else
            {
                // Only the types EXT, REI and REP get further checks; any other type value ends
                // validation here, with the messages gathered so far.
                if (StringUtil.equalsIgnoreCaseOr(model.SelectedTAType, "EXT", "REI", "REP"))
                {
                    // The day range applies to EXT and REI only; REP skips it.
                    if (!StringUtil.equalsIgnoreCaseOr(model.SelectedTAType, "REP"))
                    {
                        // The 60-day ceiling is lifted when the base jurisdiction setting is ID.
                        // NoOfDays 61 adds IRPVEH295 elsewhere but passes under ID.
                        // Convert.ToInt16 throws OverflowException for values outside the Int16
                        // range.
                        if (Convert.ToInt16(model.NoOfDays) > 60 && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH295, "60"));
                            //"Tear duration cannot be beyond 60 days."
                        }

                        // A missing NoOfDays converts to 0 and so fails this lower bound.
                        if (Convert.ToInt16(model.NoOfDays) < 1)
                        {
                            //Number of tear Days Cannot be less than 1
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH310, AppResources.lblTearNoOfDays));
                        }
                    }




                    // A row is checked when it is selected or when all vehicles are reprinted.
                    // Each failing row adds its own message, so several rows in the same state
                    // produce repeated messages.
                    if (model.reprintTAVM != null)
                    {
                        foreach (ReprintTAVo repTa in model.reprintTAVM)
                        {
                            if (repTa.isSelected || model.ReprintAllVehicle)
                            {
                                // repTa.SupNbr.Value throws InvalidOperationException for a row
                                // with no supplement number. This lookup also uses the stored
                                // fleet month.
                                SupplementDto suppliDto = _supplementDao.getSupplement(inAccountNbr, inFleetNbr, inFltExpbYear, fleetDto.FltExpMonth, repTa.SupNbr.Value);
                                if (suppliDto != null && StringUtil.equalsIgnoreCaseOr(suppliDto.SuppStateInd, "C", "I"))
                                {
                                    if (StringUtil.equalsIgnoreCase(suppliDto.SuppStateInd, "I"))
                                    {
                                        if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "REP"))
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1452, AppResources.hdrReprint));
                                        }
                                        else
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1452, AppResources.lblExtend));
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(suppliDto.SuppStateInd, "C"))
                                    {
                                        // State C blocks only extensions; REP and REI rows in
                                        // state C add no message.
                                        if (StringUtil.equalsIgnoreCase(model.SelectedTAType, "EXT"))
                                        {
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1409, AppResources.lblExtend));
                                        }

                                    }
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(model.SelectedTAType, "REP") && suppliDto != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(suppliDto.SuppStateInd, "I"))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1452, AppResources.hdrReprint));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return appErrors;
        }
        #endregion
        #region IRPSUPP09-Validate ReprintCabcardGenerateBtn
        /// <summary>
        /// Validate the input in Reprint Cab Card Form on  btn click 
        /// </summary>
        /// <returns></returns>

        public AppErrors validateReprintCabcardGenerateBtn(ReprintDeleteVehicleVo model)
        {
            // Follows the first cab card validation but reads the grid from
            // ReprintDeleteVehicleVMList and tests FleetNbr and SupNo against null rather than
            // HasValue.
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            inAccountNbr = (!model.AccountNo.HasValue) ? -1 : Convert.ToInt32(model.AccountNo);
            inFleetNbr = (model.FleetNbr==null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            inFltExpYear = (!model.FltExpYear.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
            inFltExpMonth = (!model.FltExpMonth.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMonth);
            // A null SupNo becomes -1, which the all-vehicle check below treats as no supplement
            // number.
            Int16 inSupNbr = (model.SupNo==null) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNo);
            try
            {
                FleetDto fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);
                if (model.SelectedElectronicDelieveryType == "E")
                {

                    // A present grid with a blank email adds IRPPAY01 at once and skips the fleet
                    // address default.
                    if (model.ReprintDeleteVehicleVMList != null && (model.EmailId == "" || model.EmailId == null))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                    }
                    else if (fleetDto != null && (model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                    {
                        model.EmailId = fleetDto.getEmailId().Trim();
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress).getMessage(), false));
                    }
                    // This check has no grid guard, so with the grid present and a blank email
                    // IRPPAY01 is added twice.
                    if (model.EmailId == "" || model.EmailId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                    }
                    else
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
                if (model.SelectedElectronicDelieveryType == "F")
                {

                    // A present grid with a blank fax adds GEN01 at once and skips the fleet fax
                    // default.
                    if (model.ReprintDeleteVehicleVMList != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == ""))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                    {
                        if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        {
                            model.FaxNo = fleetDto.getFaxNbr();
                        }
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo).getMessage());
                    }
                    // Also without a grid guard, so with the grid present and a blank fax GEN01
                    // appears twice.
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                    }
                }
                // As in the other cab card validation, an all-vehicle reprint without a supplement
                // number returns at once with IRPSUPP27.
                if (model.ReprintAllVehicle && inSupNbr == -1)          //Supplement Number is mandatory
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP27));
                    return appErrors;
                }
                if (!model.ReprintAllVehicle)
                {
                    // A null grid skips the selection check, so a partial reprint with no grid
                    // passes it.
                    if (model.ReprintDeleteVehicleVMList != null)
                    {
                        bool isSelected = model.ReprintDeleteVehicleVMList.Any(a => a.isSelected);
                        if (!isSelected)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1298).getMessage());
                            return appErrors;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ReprintQueryService.validateReprintCabcardGenerateBtn()-" + ex);
                throw new Exception("Exception @ ReprintQueryService.validateReprintCabcardGenerateBtn() @ " + ex.Message, ex);
            }
            finally
            { }
            return appErrors;


        }
        #endregion
        #region 

        /// <summary>
        /// Checks only the email and fax delivery details. It has no supplement, selection or
        /// printer check.
        /// </summary>
        public AppErrors validateReprintVehiclePermitGenerateBtn(ReprintVehiclePermitVo model)
        {
            AppErrors appErrors = new AppErrors();
            int inAccountNbr = -1;
            Int16 inFleetNbr = -1;
            Int16 inFltExpYear = -1;
            Int16 inFltExpMonth = -1;
            inAccountNbr = (!model.AccountNo.HasValue) ? -1 : Convert.ToInt32(model.AccountNo);
            inFleetNbr = (!model.FleetNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNbr);
            inFltExpYear = (!model.FltExpYear.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpYear);
            inFltExpMonth = (!model.FltExpMM.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.FltExpMM);
            Int16 inSupNbr = (!model.SupNbr.HasValue) ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNbr);
            try
            {
                // Fetched only to supply email and fax defaults; a null result just leaves them
                // blank.
                FleetDto fleetDto = _fleetDao.fetchFleet(inAccountNbr, inFleetNbr, inFltExpYear, inFltExpMonth);

                if (model.SelectedElectronicDelieveryType == "E")
                {

                    // With the permit grid present and a blank email, IRPPAY01 is added and the
                    // fleet default is skipped. The later unguarded check then adds it again.
                    if (model.reprintvehiclepermitVM != null && (model.EmailId == "" || model.EmailId == null))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                    }
                    else if (fleetDto != null && (model.EmailId == "" || model.EmailId == null) && fleetDto.getEmailId() != null && fleetDto.getEmailId().Trim() != "")
                    {
                        model.EmailId = fleetDto.getEmailId().Trim();
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY75, AppResources.lblEmailAddress).getMessage(), false));
                    }
                    if (model.EmailId == "" || model.EmailId == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY01));  //Enter Email addresss Field
                    }
                    else
                    {
                        appErrors.addAppErrors(AppUtil.ValidateEmailId(AppResources.lblEmailAddress, model.EmailId));
                    }
                }
                if (model.SelectedElectronicDelieveryType == "F")
                {

                    // With the grid present and a blank fax, GEN01 is added here and again by the
                    // unguarded check below.
                    if (model.reprintvehiclepermitVM != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == ""))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (fleetDto != null && (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "") && fleetDto.getFaxNbr() != null && fleetDto.getFaxNbr().Trim() != "")
                    {
                        if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                        {
                            model.FaxNo = fleetDto.getFaxNbr();
                        }
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY50, AppResources.lblFaxNo).getMessage());
                    }
                    // Runs after any fleet default, so a copied fleet fax must also reduce to
                    // exactly 10 characters.
                    if (model.FaxNo == null || model.FaxNo.Replace("_", "").Replace("-", "").Trim() == "")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                    }
                    else if (!model.FaxNo.Replace("_", "").Replace("-", "").Trim().Length.Equals(10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBILL34));
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in ReprintQueryService.validateReprintCabcardGenerateBtn()-" + ex);
                throw new Exception("Exception @ ReprintQueryService.validateReprintCabcardGenerateBtn() @ " + ex.Message, ex);
            }
            finally
            { }
            return appErrors;

        }

        #endregion
    }
}
