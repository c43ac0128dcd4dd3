/*
 * Supports resuming work-in-progress permit supplements: searching them, checking whether one may
 * be reopened, loading its details into the session context, and deciding which module to resume
 * in. Search delegates paging and sorting to the supplement DAO and returns the DAO's DataSet,
 * with the total count passed back through a ref parameter. Validation fills the session context
 * with the supplement keys, then collects blocking errors in its return value and overridable
 * locking errors in the caller's ref collection. populateIrpSessionContext copies the supplement's
 * keys, tab header, owner name and transaction id into the context. getNextModule maps the
 * supplement status to PERMIT or PAYMENT.
 */
using System;
using System.Linq;
using System.Data;
using System.Transactions;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class WIPPermitQueryService : EntServiceLayer.Standard.Service.IQuery.IWIPPermitQueryService
    {
        #region Declaration
        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WIPPermitQueryService));
        private readonly GenDataLayer.Standard.Dao.PermitSuppDao _PermitSuppDao;
        private readonly GenDataLayer.Standard.Dao.MvCartInvPayDao _MvCartInvPayDao;
        private readonly GenDataLayer.Standard.Dao.PermitDao _PermitDao;
        private readonly GenDataLayer.Standard.Dao.ServiceTransDao _ServiceTransDao;
        private readonly GenDataLayer.Standard.Dao.McsPmtVehSupDao _McsPmtVehSupDao;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdTabQueryService _CdTabQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdFunctionQueryService _CdFunctionQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _CartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService _PermitSuppQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitQueryService _PermitQueryService;

        #endregion
        #region [Constructor]
        /// <summary>
        /// All ten collaborators are injected and stored. None is checked for null here, so a
        /// missing one fails only when the method that uses it runs.
        /// </summary>
        public WIPPermitQueryService(GenDataLayer.Standard.Dao.PermitSuppDao permitSuppDao, GenDataLayer.Standard.Dao.MvCartInvPayDao mvCartInvPayDao, GenDataLayer.Standard.Dao.PermitDao permitDao, GenDataLayer.Standard.Dao.ServiceTransDao serviceTransDao, GenDataLayer.Standard.Dao.McsPmtVehSupDao mcsPmtVehSupDao, GenServiceLayer.Standard.Service.IQuery.ICdTabQueryService cdTabQueryService, GenServiceLayer.Standard.Service.IQuery.ICdFunctionQueryService cdFunctionQueryService, GenServiceLayer.Standard.Service.IQuery.ICartQueryService cartQueryService, GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService permitSuppQueryService, GenServiceLayer.Standard.Service.IQuery.IPermitQueryService permitQueryService)
        {
            _PermitQueryService = permitQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _PermitSuppDao = permitSuppDao;
            _MvCartInvPayDao = mvCartInvPayDao;
            _PermitDao = permitDao;
            _ServiceTransDao = serviceTransDao;
            _McsPmtVehSupDao = mcsPmtVehSupDao;
            _CdTabQueryService = cdTabQueryService;
            _CdFunctionQueryService = cdFunctionQueryService;
            _CartQueryService = cartQueryService;
        }

        #endregion

        #region searchPermitSuppForWIP
        /// <summary>
        /// To search the permitSupp
        /// </summary>
        /// <param name="can"></param>
        /// <param name="permitType"></param>
        /// <param name="prevPermitNbr"></param>
        /// <param name="permitno"></param>
        /// <param name="permitYr"></param>
        /// <param name="supNbr"></param>
        /// <param name="legalname"></param>
        /// <param name="currentindex"></param>
        /// <param name="sortExpression"></param>
        /// <param name="sortDirection"></param>
        /// <param name="count"></param>
        /// <param name="isVendor"></param>
        /// <param name="isInternal"></param>
        /// <param name="totalCount"></param>
        /// <returns></returns>
        public DataSet searchPermitSuppForWIP(int can, string permitType, string prevPermitNbr, string permitno, short permitYr, short supNbr, string legalname, int currentindex, string sortExpression, SortDirection sortDirection, int count,bool isVendor,bool isInternal,ref int totalCount)
        {
            #region "log Entry parameter"
            logger.debug("Entered in WIPPermitQueryService.searchPermitSuppForWIP()");
            #endregion
            // If the DAO returns null, the caller receives null. No empty DataSet is substituted.
            DataSet result = null;

            try
            {
                // Paging (currentindex and count), sorting and the vendor and internal flags are
                // passed through unchanged. totalCount is written directly by the DAO through ref,
                // so the caller's variable holds whatever the DAO last wrote, even if the call
                // then throws.
                result = _PermitSuppDao.searchPermitSuppForWIP(can, permitType, prevPermitNbr, permitno, permitYr, supNbr, legalname, currentindex, sortExpression, sortDirection, count, isVendor, isInternal, ref totalCount);
            }
            catch (Exception e)
            {
                // Only the message is logged here. The full exception is kept as the inner
                // exception of the rethrown one.
                logger.fatal("Exception in  WorkInProgressServiceImpl.searchPermitSuppForWIP() " + e.Message);
                throw new Exception("Exception in WorkInProgressServiceImpl.searchPermitSuppForWIP() " + e.Message, e);
            }
            #region "log Exit parameter"
            logger.debug("Exit from WorkInProgressServiceImpl.searchPermitSuppForWIP()");
            #endregion
            return result;
        }
        #endregion
        #region validatePermitWIP

        /// <summary>
        ///  To validate the error for the WIP
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="permitno"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="supNbr"></param>
        /// <param name="status"></param>
        /// <param name="context"></param>
        /// <param name="extractOverridableerror"></param>
        /// <returns></returns>
        public AppErrors validatePermitWIP(int accountNbr, string permitno, int fltExpCcYy, int supNbr, string status, SessionContext context, ref AppErrors extractOverridableerror)
        {
            // Blocking errors are collected in this returned collection. A supplement that another
            // user has locked adds a blocking error only for external users. Internal users
            // instead get an overridable error in extractOverridableerror, which the caller owns
            // and may already contain entries.
            AppErrors appErrors = new AppErrors();
            try
            {
                // The context keys are set before the lookup and remain set even when no
                // supplement is found or an error is raised later. The fleet number is always
                // forced to 0.
                context.setAccountNumber(accountNbr);
                context.setFleetNumber(0);
                // In the default unchecked context these casts wrap values outside the short range
                // instead of throwing.
                context.setFleetExpCcYy((short)fltExpCcYy);
                context.setSupplementNbr((short)supNbr);

                // get supplement Dto
                PermitSuppDto permitSuppDto = _PermitSuppDao.getPermitSuppDto(accountNbr, fltExpCcYy, 0, supNbr);
                // When no supplement matches, every check is skipped and an empty error collection
                // is returned.
                if (permitSuppDto != null)
                {
                    context.setIrpFunction(permitSuppDto.getPermitType());
                    context.setPermitType(permitSuppDto.getPermitType());
                    context.setSessionNbr(permitSuppDto.getSessionNbr());
                    // When the session location is one of the comma-separated hazardous-waste
                    // vendor locations, any permit type except HSP is reported. For example, a CVT
                    // supplement produces a message filled with "CVT - Combination Vehicle
                    // Permit".
                    var locationIds = UtilSettings.HazWastePermitVendorLocation.Split(",");
                    foreach (var locationId in locationIds)
                    {
                        // Only the exact type HSP, compared ignoring case, is exempt, so HSP_1 and
                        // HSP_2 are reported. Because the check runs inside the loop, a location
                        // id listed twice in the setting adds the same error twice. A blank
                        // context location never matches.
                        if (StringUtil.isNotBlank(context.LocId) && StringUtil.equalsIgnoreCase(context.LocId,locationId)  && !StringUtil.equalsIgnoreCase(permitSuppDto.PermitType, "HSP"))
                        {
                            appErrors.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.PERMITALT008,true), string.Concat(permitSuppDto.PermitType, " - ", GetPermitFullName(permitSuppDto.PermitType))));
                        }
                    }
                    if (permitSuppDto.getSupStatInd() == "I")
                    {
                        DateTime currentDate = StringUtil.ConvertToDateTime(DateTime.Now);
                        MvCartInvPayDto mvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdforCurrentDt(permitSuppDto.InvoiceNbr, currentDate);
                        if (mvCartInvPayDto != null)
                        {
                            appErrors.addAppError(UtilSettings.ErrorMessages("GENPAY01"));
                        }
                    }

                    // The lock check runs only while extractErrors reports nothing for the errors
                    // collected so far. A vendor-location or payment error therefore hides any
                    // lock conflict.
                    if (AppUtil.extractErrors(appErrors) == null)
                    {
                        string user = string.Empty;
                        // user is filled through ref by the lock check and then inserted into the
                        // GEN1243 message shown to internal users.
                        if (_PermitQueryService.IsCurrentSupplementActiveByOtherUser(context, permitSuppDto, ref user))
                        {
                            if (context.IsInternal)
                            {
                                extractOverridableerror.addAppError(new AppError("SUPPLEMENT LOCKING OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1243), user), true,
                        true, context.IsInternal));
                            }
                            else
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1244));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Nothing is logged here. The wrapped exception is rethrown, and any context
                // values set before the failure stay on the caller's session.
                throw new Exception("Exception in WorkInProgressServiceImpl.validateWIP():" + e.Message, e);
            }
            return appErrors;

        }

        /// <summary>
        /// Maps a permit type code to a display name by case-insensitive comparison. For example,
        /// "wip" gives "Weight Increase Permit", HSP, HSP_1 and HSP_2 all give "Hazardous Waste
        /// Single Permit", and an unlisted code such as "XYZ" is returned unchanged.
        /// </summary>
        private string GetPermitFullName(string permitType)
        {
            string strPermitType = string.Empty;
            if (StringUtil.equalsIgnoreCase(permitType, "CVT")) strPermitType = "Combination Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "CFT")) strPermitType = "Fuel Permit & Combination Vehicles Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "OTA")) strPermitType = "Off Load Travel Authorization Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "SFT")) strPermitType = "Fuel Permit & Single Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "SVT")) strPermitType = "Single Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "UWT")) strPermitType = "Unladen Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30")) strPermitType = "TWIP30 Weight Increase Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "WIP")) strPermitType = "Weight Increase Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "DLT")) strPermitType = "Dealer Laden Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "FTP")) strPermitType = "Fuel Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "WTP")) strPermitType = "Wrecker Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "TTP")) strPermitType = "Transporter Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "HMP")) strPermitType = "Hazardous Materials Endorsement";
            else if (StringUtil.equalsIgnoreCase(permitType, "HAP")) strPermitType = "Hazardous Waste Annual Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_1")) strPermitType = "TWIP30 Weight Increase Permit Increasing To 80000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_2")) strPermitType = "TWIP30 Weight Increase Permit Increasing To 86000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_3")) strPermitType = "TWIP30 Weight Increase Permit Increasing To 96000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_4")) strPermitType = "TWIP30 Weight Increase Permit Increasing To 106000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_5")) strPermitType = "TWIP30 Weight Increase Permit Increasing To 116000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_6")) strPermitType = "TWIP30 Weight Increase Permit Increasing To 129000";
            else if (StringUtil.equalsIgnoreCaseOr(permitType, "HSP", "HSP_1", "HSP_2")) strPermitType = "Hazardous Waste Single Permit";
            else strPermitType = permitType;
            // The fallback keeps the caller's original casing and spacing for unlisted codes.
            return strPermitType;
        }
        #endregion
        #region populateIrpSessionContext
        /// <summary>
        /// To set the session info from this permitSupp object
        /// </summary>
        /// <param name="permitSuppDto"></param>
        /// <param name="Context"></param>
        public void populateIrpSessionContext(PermitSuppDto permitSuppDto, SessionContext Context)
        {
            // Copies the supplement's identity into the session context in this order: the
            // function, the tab header, the keys, the registrant name, the status and the
            // transaction id. Any failure is wrapped and rethrown, and steps that already ran keep
            // their changes.
            try
            {
                // The switch below compares the trimmed value ignoring case, and IrpFunction gets
                // the trimmed value. So "HAP " or "hap" picks the hazardous waste tab.
                string permitType = permitSuppDto.PermitType;
                Context.IrpFunction = StringUtil.trim(permitType);

                string functionToFindTabs = String.Empty;
                // If the trimmed value is null, the ?. operator yields null and the default case
                // applies.
                switch (StringUtil.trim(permitType)?.ToUpperInvariant())
                {
                    case "HAP":
                    case "HSP":
                    case "HSP_1":
                    case "HSP_2":
                        functionToFindTabs = "IRPHAZARDOUSWASTEPERMIT";
                        break;
                    case "HMP":
                        functionToFindTabs = "IRPHAZARDOUSMATERIALSPERMIT";
                        break;
                    default:
                        // Every other type, including unlisted codes, looks up its tab through the
                        // unladen weight permit function.
                        functionToFindTabs = "IRPUNLADENWGTPERMIT";
                        break;
                }

                CdFunctionDto cdFunctionDto = _CdFunctionQueryService.getCdFunctionDto(functionToFindTabs);
                // If the function or its tab is not found, or the language preference is neither
                // English nor French, SupplementDescHeader keeps its previous value.
                if (cdFunctionDto != null)
                {
                    CdTabDto cdTabDto = _CdTabQueryService.getCdTabDtoByFunctionID(cdFunctionDto.FunctionId);

                    if (cdTabDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(Context.UserLanguagePref, LanguagePreferences.ENGLISH))
                        {
                            Context.SupplementDescHeader = AppUtil.ChangeToProperCasing(cdTabDto.TabName);
                        }
                        else if (StringUtil.equalsIgnoreCase(Context.UserLanguagePref, LanguagePreferences.FRENCH))
                        {
                            Context.SupplementDescHeader = AppUtil.ChangeToProperCasing(cdTabDto.TabNamef);
                        }
                    }
                }


                // Convert.ToInt16 throws OverflowException for numeric values outside the short
                // range. The catch below wraps that exception.
                Context.AccountNumber = permitSuppDto.Can;
                Context.FleetNumber = Convert.ToInt16(permitSuppDto.FleetNbr);
                Context.FleetExpCcYy = Convert.ToInt16(permitSuppDto.FleetExpCcyy);
                Context.PermitCcYy = Convert.ToInt16(permitSuppDto.PermitYr);
                Context.SupplementNbr = Convert.ToInt16(permitSuppDto.SupNo);

                // The permit is looked up by Context.PermitNo, which this method does not set, so
                // it must already be on the context from an earlier step.
                PermitDto permitDto = _PermitDao.getPermitDto(Context.PermitNo);

                List<McsPmtVehSupDto> mcsPmtVehSupDtos = null;
                // The vehicle list is fetched with the permit's own account, fleet and supplement
                // keys, not the supplement DTO's keys.
                if (permitDto != null)
                    mcsPmtVehSupDtos = _McsPmtVehSupDao.getMcsPmtVehSupDtoListByVin(permitDto.Can, (short)permitDto.FleetExpCcyy, (short)permitDto.FleetNbr, (short)permitDto.SupNo, "");

                // Only the first vehicle's owner name is used, and a blank name is stored as an
                // empty string. With no permit or no vehicles, the registrant name is left
                // untouched.
                if (mcsPmtVehSupDtos != null && mcsPmtVehSupDtos.Count > 0)
                {
                    Context.setRegistrantName(StringUtil.isBlank(mcsPmtVehSupDtos[0].OwnerName) ? string.Empty : mcsPmtVehSupDtos[0].OwnerName);
                }
                Context.SessionNbr = permitSuppDto.SessionNbr;
                Context.setSuppStatus(permitSuppDto.SupStatInd);
                // If getTransactionIdFor returns null, reading ServiceTransId throws and the catch
                // wraps that exception. The session and status values set above remain on the
                // context.
                ServiceTransDto serviceTransDto = _ServiceTransDao.getTransactionIdFor(permitSuppDto.SessionNbr);
                int transactionId = serviceTransDto.ServiceTransId;
                Context.TransectionId = transactionId;
            }
            catch (Exception e)
            {
                // The whole exception, including its stack trace text, goes into both the log
                // entry and the new exception's message.
                logger.fatal("Exception in WIPPermitQueryService.populateIrpSessionContext(). Exception: " + e); throw new Exception("Exception in WIPPermitQueryService.populateIrpSessionContext(). Exception: " + e, e);
            }
            finally { }
        }
        #endregion

        #region getNextModule
        /// <summary>
        /// To get the next module for this supplement
        /// </summary>
        /// <param name="suppStateInd"></param>
        /// <param name="accountNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="fleetExpYear"></param>
        /// <param name="supplementNbr"></param>
        /// <returns></returns>
        public string getNextModule(string suppStateInd, int accountNbr, short fleetNbr, short fleetExpYear, short supplementNbr)
        {
            #region "log Entry parameter"
            logger.debug("Entered in -- WorkInProgressServiceImpl.getNextModule()");
            #endregion

            // These parameters are used only for the error log in the catch block. They play no
            // part in choosing the module.
            Dictionary<String, Object> inputParameters = new Dictionary<String, Object>();
            inputParameters.Add("SupplementStateInd", suppStateInd);
            inputParameters.Add("AccountNbr", accountNbr);
            inputParameters.Add("FleetNbr", fleetNbr);
            inputParameters.Add("FleetExpYear", fleetExpYear);
            inputParameters.Add("FleetExpMonth", fleetExpYear);
            inputParameters.Add("SupplementNbr", supplementNbr);
            string nextModuleStr = "";

            string[] supplementStatusInd = { "O", "I" };



            try
            {
                // suppStateInd does not affect the decision. Only the first supplement returned
                // matters, whatever order the query service uses.
                List<PermitSuppDto> permitSuppDtos = _PermitSuppQueryService.fetchPermitSuppDtos(accountNbr, fleetNbr, fleetExpYear, supplementNbr, supplementStatusInd);
                // A null or empty list leaves the result as an empty string.
                if (permitSuppDtos != null && permitSuppDtos.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCase(permitSuppDtos[0].SupStatInd, "O"))
                    {
                        nextModuleStr = "PERMIT";
                    }
                    else if (StringUtil.equalsIgnoreCase(permitSuppDtos[0].SupStatInd, "I"))
                    {
                        MvCartInvPayDto mvCartInvPayDto = _CartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(permitSuppDtos[0].InvoiceNbr, DateTime.Now);
                        if (mvCartInvPayDto != null)
                        {
                            nextModuleStr = "PAYMENT";
                        }
                        else
                        {
                            nextModuleStr = "PERMIT";
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The serialized input parameters are logged with the exception, so the failing
                // supplement keys can be found in the log.
                logger.fatal("Exit from -- WorkInProgressServiceImpl.getNextModule()-:Data[" + SerializationUtil.GiveStringOfParas(inputParameters) + "]-- error exception : " + e);
                throw new Exception("Exception in WorkInProgressServiceImpl.getNextModule :" + e.Message, e);
            }

            logger.debug("Exit from -- WorkInProgressServiceImpl.getNextModule()");
            return nextModuleStr;
        }
        #endregion
        #region getNextModuleStr
        /// <summary>
        /// To get the next module based on the last module and supplement status
        /// </summary>
        /// <param name="lastCompletedModule"></param>
        /// <param name="suppStateInd"></param>
        /// <returns></returns>
        private string getNextModuleStr(string lastCompletedModule, string suppStateInd)
        {
            #region "log Entry parameter" 
            // The status comparison in the switch is case-sensitive, unlike in getNextModule, so
            // "i" or "o" falls through and returns an empty string. lastCompletedModule appears
            // only in the error log.
            logger.debug("Entered in -- WIPPermitQueryService.getNextModuleStr():");
            #endregion
            Dictionary<String, Object> inputParameters = new Dictionary<String, Object>();
            inputParameters.Add("LastCompletedModule", lastCompletedModule);
            inputParameters.Add("SupplementStateInd", suppStateInd);
            string nextModuleStr = "";
            try
            {
                String val = suppStateInd;
                switch (val)
                {
                    // Order complete
                    case "I":
                        // This path returns the lowercase "entpayment", not the "PAYMENT" value
                        // that getNextModule returns.
                        nextModuleStr = "entpayment";
                        break;

                    // Order progress
                    case "O":
                        nextModuleStr = "PERMIT";
                        break;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in WIPPermitQueryService.getNextModuleStr():-Data[" + SerializationUtil.GiveStringOfParas(inputParameters) + "] Exception @ " + e.Message, e);
                // The rethrown exception's message carries no input data. The parameters appear
                // only in the log entry above.
                throw new Exception("DbException @ WIPPermitQueryService.getNextModuleStr(): ", e);

            }
            finally
            {
                // Because this is in finally, the exit line is logged even when an exception is
                // rethrown.
                logger.debug("Exit from WIPPermitQueryService.getNextModuleStr().");
            }
            return nextModuleStr;
        }
        #endregion
    }

}
