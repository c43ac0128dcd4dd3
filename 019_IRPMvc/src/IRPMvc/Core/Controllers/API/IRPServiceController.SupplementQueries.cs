/*
 * Exposes supplement, error-correction, vehicle, fleet and invoice lookups as HTTP actions on the
 * IRPServiceController partial class. Most actions forward their route, query and body values to
 * an injected DAO or query service and return the result, sometimes paired in a Tuple with an
 * updated count or error set. goToModule carries most of the logic: it loads one supplement, picks
 * the error-correction or regular navigation path from its type code, fills the session and merges
 * any dual-year messages into the session's AppErrors. Every action catches any exception and
 * rethrows a new System.Exception with a method-name prefix, keeping the original as
 * InnerException. Many actions call _iSessionQueryService.sessionAbandon in a finally block, so
 * the session ends whether the call succeeds or fails; the rest leave the session alone.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using System.Data;
using System.Linq;
using Utility.Core.Util;
using FromBodyAttribute = Microsoft.AspNetCore.Mvc.FromBodyAttribute;
using HttpGetAttribute = Microsoft.AspNetCore.Mvc.HttpGetAttribute;
using HttpPostAttribute = Microsoft.AspNetCore.Mvc.HttpPostAttribute;
using RouteAttribute = Microsoft.AspNetCore.Mvc.RouteAttribute;
using RouteValueDictionary = Microsoft.AspNetCore.Routing.RouteValueDictionary;

namespace IRPMvc.Core.Controllers.API
{
   public partial class IRPServiceController : ControllerBase
    {

        #region Actions.

        /// <summary>
        /// Resolves which page a supplement should open on. It returns null when no supplement
        /// matches the five key values. Otherwise it returns a Tuple of page name and route values
        /// from one of the two page-name helpers. The finally block does nothing, so unlike many
        /// siblings this action does not end the session.
        /// </summary>
        [HttpGet, Route("goToModule")]
        public System.Tuple<string, RouteValueDictionary> goToModule(int accountNbr, short fltNbr
                                                            , short fltExpCcYy, short fltExpMm, short supNbr
                                                            , string Status,  bool isAuditPayment
                                                            , string languagePreference)
        {
            // Stays null when the supplement lookup finds nothing, and that null is what the
            // caller receives.
            System.Tuple<string, RouteValueDictionary> retVal = null;

            // Built before the try block, so a failure here is not wrapped by the catch below. The
            // same instance is later handed to getDualYearMessage and receives any merged errors.
            Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();

            try
            {
                Utility.Standard.Dto.IRP.SupplementDto supplementDto = null;

                // The supplement is identified by account number, fleet number, fleet expiration
                // year and month, and supplement number, all taken from the query string.
                supplementDto = _supplementDao.getSupplement(accountNbr, fltNbr, fltExpCcYy
                    , fltExpMm, supNbr);

                // A null result skips everything below, including the dual-year message check.
                if (supplementDto != null)
                {
                    
                    Utility.Standard.Util.AppErrors appError = null;

                    // Case-insensitive match against three type codes. An SuppTypeInd of "aud",
                    // "EOD" or "Eou" takes the error-correction path, and any other value takes
                    // the regular path.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd
                                                            , "AUD"
                                                            , "EOD"
                                                            , "EOU"))
                    {
                        // The supplement's UId is the key for both the correction-record lookup
                        // and the error-correction module decision.
                        int uId = supplementDto.UId;

                        // Expects a correction record to exist for this uId. If get returns null,
                        // correctionDto.getSuppNbr() below throws, and the catch wraps that error.
                        Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = get(accountNbr
                                                                                , fltNbr, fltExpCcYy
                                                                                , fltExpMm, uId);

                        // Error-correction routing receives both the supplement's own number
                        // (supNbr) and the correction record's supplement number, plus the
                        // isAuditPayment flag from the query string.
                        string module = getNextModuleForErrorCorrection(supplementDto.SuppTypeInd
                                                                    , supplementDto.SuppStateInd
                                                                    , accountNbr, fltNbr
                                                                    , fltExpCcYy, fltExpMm, supNbr
                                                                    , uId, correctionDto.getSuppNbr()
                                                                    , isAuditPayment);

                        // On this path the session is filled with both the supplement and the
                        // correction record before the page name is resolved. The regular path
                        // resolves the page first and populates afterwards.
                        populateIrpSessionContextForErrorCorrection(supplementDto, correctionDto, languagePreference);

                        retVal = getCorrespondingPageNameForErrorCorrection(module);
                    }
                    else
                    {
                        // Regular routing uses only the supplement type, state and key values;
                        // isAuditPayment is not passed on this path.
                        string module = getNextModule(supplementDto.SuppTypeInd, supplementDto.SuppStateInd
                                                                , accountNbr, fltNbr, fltExpCcYy, fltExpMm, supNbr);
                        
                        retVal = getCorrespondingPageName(module);

                        populateIrpSessionContext(supplementDto, languagePreference);
                    }
                    
                    // Runs after either branch, but only when a supplement was found, so a
                    // not-found request never collects dual-year messages.
                    appError = _iFleetQueryService.getDualYearMessage(sessionContext);

                    // Merging happens when the returned set holds errors, messages or both. A
                    // result with neither leaves sessionContext.AppErrors as it was.
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(appError) != null
                        || Utility.Standard.Util.Constants.AppUtil.extractMessages(appError) != null)
                    {
                        // Created only when missing, so errors already on the session are kept and
                        // the new ones are appended by addAppErrors.
                        if (sessionContext.AppErrors == null)
                        {
                            sessionContext.AppErrors = new Utility.Standard.Util.AppErrors();
                        }

                        sessionContext.AppErrors.addAppErrors(appError);
                    }
                }
                // Returns from inside the try; the client receives a null retVal when no
                // supplement matched.
                return retVal;
            }
            catch (System.Exception e)
            {
                // The original exception is kept as InnerException, so its stack trace survives
                // behind the prefixed message.
                throw new System.Exception("Exception in WorkInProgressQueryService.goToModule():" + e.Message, e);
            }
            finally
            {
               
            }
        }


        /// <summary>
        /// Ends the current session through sessionAbandon in its finally block. It returns the
        /// error variable, which remains null.
        /// </summary>
        [HttpGet, Route("CheckStatusForSupp")]
        public Utility.Standard.Util.AppErrors CheckStatusForSupp()
        {
            Utility.Standard.Util.AppErrors error = null;

            try
            {
               
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.CheckStatusForSupp() while"
                                        + " fetching  : " + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return error;
        }

        /// <summary>
        /// Route values identify the supplement and its status, and the request body carries an
        /// AppErrors set of overridable errors. The service can change that set through ref. The
        /// action returns a Tuple of the service's own errors (Item1) and the overridable set as
        /// the service left it (Item2). Key values are int here, unlike the short parameters of
        /// most other actions.
        /// </summary>
        [HttpPost, Route("validateWIP")]
        public System.Tuple<Utility.Standard.Util.AppErrors, Utility.Standard.Util.AppErrors> validateWIP(int accountNbr, int fltNbr, int fltExpCcYy, int fltExpMm, int supNbr
                                                            , string status
                                                            ,[FromBody] Utility.Standard.Util.AppErrors extractOverridableerror)
        {

            System.Tuple<Utility.Standard.Util.AppErrors, Utility.Standard.Util.AppErrors> retVal = null;

            Utility.Standard.Util.AppErrors appError = null;

            try
            {
                // Passing by ref lets the service replace or amend the caller's overridable
                // errors. The session context is built fresh from webContext for this call.
                appError = _iWorkInProgressQueryService.validateWIP(accountNbr
                                                                                       , fltNbr
                                                                                       , fltExpCcYy
                                                                                       , fltExpMm
                                                                                       , supNbr
                                                                                       , status
                                                                                       , webContext.ToSessionContext()
                                                                                       , ref extractOverridableerror);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.validateWIP() while"
                                        + " fetching  : " + exception.Message, exception);
            }
            finally
            {
                // sessionAbandon runs before the Tuple below is built, because the return
                // statement sits after the try/finally.
                _iSessionQueryService.sessionAbandon();
            }
            // Item1 is whatever validateWIP returned, null included. Item2 is the possibly updated
            // extractOverridableerror.
            return retVal = new System.Tuple<Utility.Standard.Util.AppErrors, Utility.Standard.Util.AppErrors>(appError, extractOverridableerror);
        }



        /// <summary>
        /// Filters one fleet's supplements by lists of types and statuses, sent in the body as a
        /// two-row jagged array, and returns the matches as a List.
        /// </summary>
        [HttpPost, Route("getSupplementsFor")]
        public System.Collections.Generic.List<Utility.Standard.Dto.IRP.SupplementDto> getSupplementsFor(int account_Nbr, short fleet_No, short fleet_Exp_CcYy, short fleet_Exp_MM,
                                                                        short supp_No,[FromBody] string[][] suppTypesAndStatus)  
        {
            Utility.Standard.Dto.IRP.SupplementDto[] supplements = null;

            try
            {
                // Row 0 holds the type codes and row 1 the statuses. For a body of
                // [["A","B"],["X"]], suppTypes is {"A","B"} and suppStatus is {"X"}. A body with
                // fewer than two rows throws IndexOutOfRangeException, and a null body throws
                // NullReferenceException; the catch wraps both.
                string[] suppTypes = suppTypesAndStatus[0];
                string[] suppStatus = suppTypesAndStatus[1];
                supplements = _iWorkInProgressQueryService.getSupplementsFor(account_Nbr, fleet_No, fleet_Exp_CcYy, fleet_Exp_MM, supp_No, suppTypes, suppStatus);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.getSupplementsFor() while"
                                        + " fetching  : " + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            // ToList runs after the finally, outside the catch. If the service returned null, the
            // ArgumentNullException from ToList reaches the caller unwrapped.
            return supplements.ToList();
        }

        /// <summary>
        /// Paged search for work-in-progress supplements, with the sort direction sent in the body.
        /// totalCount arrives as a query value and is passed by ref, so the returned Tuple pairs
        /// the DataSet with the count as the service left it.
        /// </summary>
        [HttpPost, Route("searchSupplementForWIPWEBP")]
        public System.Tuple<DataSet, int>  searchSupplementForWIPWEBP(int accountNbr,short fleetNbr,short fleetExpYear,
                                            short fleetExpMonth,short supplementNbr,int currentIndex,
                                            string sortingText,[FromBody] Utility.Standard.Vo.Enterprise.SortDirection sortDirection
                                            ,int Count,int totalCount, bool flag)
        {
            DataSet dataSet = null;
            System.Tuple<DataSet, int> retVal = null;

            try
            {
                // currentIndex, Count, sortingText and flag are passed through unchanged; of the
                // value arguments, only totalCount can come back altered.
                dataSet = _iWorkInProgressQueryService.searchSupplementForWIPWEBP(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr, currentIndex,
                                                sortingText, sortDirection, Count, ref totalCount, flag);  
            }            
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.searchSupplementForWIPWEBP() while"
                                        + " fetching  : " + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            // Item2 carries the total as updated through ref, alongside whatever DataSet the
            // service produced.
            return retVal = new System.Tuple<DataSet, int>(dataSet, totalCount);
        }

        /// <summary>
        /// Follows the same paging pattern as searchSupplementForWIPWEBP. The difference is that
        /// the body is a Tuple whose two string arrays and sort direction are unpacked into
        /// separate service arguments, and there is no flag.
        /// </summary>
        [HttpPost, Route("searchSupplementForWIP")]
        public System.Tuple<DataSet, int> searchSupplementForWIP(int accountNbr, short fleetNbr, short fleetExpYear,
        short fleetExpMonth, short supplementNbr, int currentIndex,
        string sortingText, int Count, int totalCount, [FromBody]System.Tuple<string[], string[], Utility.Standard.Vo.Enterprise.SortDirection> tuple1)
        {
            System.Tuple<DataSet, int> retVal = null;

            DataSet dataSet = null;

            try
            {
                // Item1 and Item2 go in just before currentIndex, and Item3 fills the
                // sort-direction position after sortingText. A null body fails on tuple1.Item1,
                // and the catch wraps that failure.
                dataSet = _iWorkInProgressQueryService.searchSupplementForWIP(accountNbr, fleetNbr, fleetExpYear,
                    fleetExpMonth, supplementNbr, tuple1.Item1,tuple1.Item2, currentIndex,
                    sortingText, tuple1.Item3, Count, ref totalCount);

            }
            catch(System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.searchSupplementForWIP() while"
                                        + " fetching  : " + exception.Message,exception);
            } 
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            // Returns the page of rows together with the total as updated by the service.
            return retVal = new System.Tuple<DataSet, int>(dataSet, totalCount);
        }



        [HttpGet, Route("fetchInvoicedAuditDetails")]
        public System.Collections.Generic.List<Utility.Standard.Dto.Enterprise.EntInvoiceDto> fetchInvoicedAuditDetails(int accountNbr)
        {

            System.Collections.Generic.List<Utility.Standard.Dto.Enterprise.EntInvoiceDto> entInvoices = new System.Collections.Generic.List<Utility.Standard.Dto.Enterprise.EntInvoiceDto>();

            try
            {
                // The empty list created above is replaced by the DAO's list, so the client gets
                // exactly what the DAO returned, null included.
                entInvoices = _supplementDao.fetchInvoicedAuditDetails(accountNbr);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.fetchInvoicedAuditDetails()" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return entInvoices;
        }

        [HttpGet, Route("getSupplementDetails")]
        public Utility.Standard.Dto.IRP.SupplementDto getSupplementDetails(int SessionNo)
        {

            Utility.Standard.Dto.IRP.SupplementDto supplementDto = new Utility.Standard.Dto.IRP.SupplementDto();

            try
            {
                // The preallocated empty SupplementDto is discarded. A null from the DAO is
                // returned as null, not as that empty object.
                supplementDto = _supplementDao.getSupplementDetails(SessionNo);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.getSupplementDetails()" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return supplementDto;
        }
        
        [HttpGet, Route("IRPinvoicetAssociatedForUser")]
        public System.Collections.Generic.List<int> IRPinvoicetAssociatedForUser(int accountNbr, int srvcPrvdrId, int[] invoice_nbr)
        {

            System.Collections.Generic.List<int> entInvoices = new System.Collections.Generic.List<int>();
            try
            {
                // Passes the account, service-provider id and invoice numbers straight to the DAO
                // and returns its list of ints as-is.
                entInvoices = _supplementDao.IRPinvoicetAssociatedForUser(accountNbr, srvcPrvdrId, invoice_nbr);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.IRPinvoicetAssociatedForUser()" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return entInvoices;
        }



        [HttpGet, Route("fetchAuditDetailsWithInvoice")]
        public Utility.Standard.Dto.Errorcorrection.CorrectionDto fetchAuditDetailsWithInvoice(int invoiceNbr)
        {

            Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = new Utility.Standard.Dto.Errorcorrection.CorrectionDto();

            try
            {
                // Unlike the other correction reads in this file, this one goes through
                // _iErrorCorrectionQueryService and takes only an invoice number. The preset empty
                // CorrectionDto is overwritten by the service result.
                correctionDto = _iErrorCorrectionQueryService.fetchAuditDetailsWithInvoice(invoiceNbr);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.fetchAuditDetailsWithInvoice()" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return correctionDto;
        }

        
        [HttpPost, Route("chkFleetExistForAuditStartification")]
        public System.Collections.Generic.List<System.Tuple<int, string>> chkFleetExistForAuditStartification
                                                                           ([FromBody] System.Collections.Generic.List<int> accList, short year)
        {

            System.Collections.Generic.List<System.Tuple<int, string>> exists = new System.Collections.Generic.List<System.Tuple<int, string>>();

            try
            {
                // Takes a body list of account numbers plus a year from the query, and returns the
                // service's list of (int, string) pairs unchanged.
                exists = _iFleetQueryService.chkFleetExistForAuditStartification(accList, year);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryService.chkFleetExistForAuditStartification()" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return exists;
        }

        [HttpGet, Route("isOpenSupplementExist")]
        public bool isOpenSupplementExist(int accountNo)
        {
           
            bool isOpenSupplementExist = false;
            try
            {
                // The result comes straight from the DAO. Any exception is rethrown rather than
                // turned into a default false.
                isOpenSupplementExist = _supplementDao.isOpenSupplementExist(accountNo);            

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPQueryServiceImpl.isOpenSupplementExist():" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return isOpenSupplementExist;
        }

        [HttpGet, Route("IsAuditOpenOrPaidSupplements")]
        public string IsAuditOpenOrPaidSupplements(int accountNo)
        {
            string paidSupplements;
            try
            {
                // No initial value is needed because every path either assigns the service's
                // string or throws.
                paidSupplements = _iSupplementQueryService.IsAuditOpenOrPaidSupplements(accountNo);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPQueryServiceImpl.IsAuditOpenOrPaidSupplements():" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return paidSupplements;
        }


        /// <summary>
        /// Reads one correction record directly from _correctionDao by fleet key and correction
        /// UId. This action and the next four have no finally block, so they do not end the
        /// session.
        /// </summary>
        [HttpGet, Route("getCorrectionDto")]
        public Utility.Standard.Dto.Errorcorrection.CorrectionDto getCorrectionDto(int accountNumber, short fleetNumber, short fleetExpYear,
                                                                                    short fleetExpMonth, int corUid)
        {
            Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = null;

            try
            {
                correctionDto = _correctionDao.get(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, corUid);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryServiceImpl.getCorrectionDto(int accountNumber, short fleetNumber," +
                                    " short fleetExpYear, short fleetExpMonth, short suppNo)  : " + exception.Message, exception);
            }
            return correctionDto;
        }

        [HttpGet, Route("getCorBaseVehFee")]
        public System.Collections.Generic.List<Utility.Standard.Dto.Errorcorrection.CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNbr, short fltNbr,
                                    short fltExpCcYy, short fltExpMm, int coruid)
        {
            System.Collections.Generic.List<Utility.Standard.Dto.Errorcorrection.CorrectionBaseVehFeesDto> getBaseVehFee = null;

            try
            {                
                // The final argument is a fixed -1 on every call; callers cannot supply their own
                // value for it.
                getBaseVehFee = _correctionBaseVehFeesDao.getCorBaseVehFee(accountNbr, fltNbr, fltExpCcYy, fltExpMm, coruid, -1);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception occured at IRPQueryServiceImpl.getCorBaseVehFee() while"
                                                + " updating SupplementFee : " + exception.Message, exception);
            }

            return getBaseVehFee;
        }

        [HttpGet, Route("getDetailsForEc")]
        public System.Collections.Generic.List<Utility.Standard.Dto.Errorcorrection.CorrectionVehicleFeeDto> getDetailsForEc(int accountNbr, short fltNbr
                                    , short fltExpCcYy, short fltExpMm, int coruid)
        {
            System.Collections.Generic.List<Utility.Standard.Dto.Errorcorrection.CorrectionVehicleFeeDto> getBaseVehFee = null;

            try
            {
                // ToList sits inside the try here, so a null DAO result surfaces as a wrapped
                // exception.
                getBaseVehFee = _correctionVehicleFeeDao.getDetailsForEc(accountNbr, fltNbr, fltExpCcYy, fltExpMm, coruid).ToList();
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception occured at IRPQueryServiceImpl.getDetailsForEc() while"
                                                + " updating SupplementFee : " + exception.Message, exception);
            }

            return getBaseVehFee;
        }
       
        [HttpGet, Route("getCorSuppFeeFor")]
        public System.Collections.Generic.List<Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto> getCorSuppFeeFor(int accountNumber, short fleetNumber, 
                                                                    short fleetExpYear, short fleetExpMonth, short suppNo, int corUid)
        {
            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] correctionSuppFeeDtos = null;

            try
            {
                // Keyed by fleet, supplement number and correction UId together.
                correctionSuppFeeDtos = _correctionSupplementFeeDao.getSuppFeeFor(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, corUid);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryServiceImpl.getCorSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)  : " + exception.Message, exception);
            }
            // ToList sits outside the try, so a null array from the DAO throws an unwrapped
            // ArgumentNullException.
            return correctionSuppFeeDtos.ToList();
        }


        [HttpGet, Route("getNewSupplementNbr")]
        public short getNewSupplementNbr(int accountNo, short fltNbr,short fleetExpYear, short fleetExpMonth)
        {
            short suppNbr = 0;

            try
            {
                // Any failure is wrapped and rethrown, so a 0 reaches the caller only when the
                // service itself returns 0.
                suppNbr = _iSupplementQueryService.getNewSupplementNbr(accountNo, fltNbr,fleetExpYear, fleetExpMonth);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at IRPQueryServiceImpl.getNewSupplementNbr(int accountNo, short fltNbr, short fleetExpYear, short fleetExpMonth)  : " + exception.Message, exception);
            }
            return suppNbr;
        }


        [HttpGet, Route("searchPreviousSupplements")]
        public Utility.Standard.Dto.IRP.SupplementDto[] searchPreviousSupplements(int accountNbr, short fleetNo,
                                                                    short fleetExpCcyy, short fltExpMm, short suppNo)
        {
            Utility.Standard.Dto.IRP.SupplementDto[] supplementDtos = null;

            try
            {
                // Returns the service's array directly, without the List conversion some sibling
                // actions apply.
                supplementDtos = _iSupplementQueryService.searchPreviousSupplements(accountNbr, fleetNo, fleetExpCcyy, fltExpMm, suppNo);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPQueryServiceImpl.searchPreviousSupplements():" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return supplementDtos;
        }


        [HttpGet, Route("getAVECountForUserActivityService")]
        public int getAVECountForUserActivityService(string CMVFleetType, string userID, string badgeNumber,
                                                        string portLocation, System.DateTime ActivityDate, System.DateTime FromDate,
                                                        System.DateTime ToDate)
        {
            //AveCount is variable used to get the Avesupplement count.
            int AveCount = 0;

            try
            {
                // Counts vehicles for AVE supplement activity, filtered by fleet type, user,
                // badge, port location and three dates, and returns the service's integer.
                AveCount = _iVehicleQueryService.FetchVehicleCountForAveSupplement(CMVFleetType, userID, badgeNumber, portLocation,
                                                                                                               ActivityDate, FromDate, ToDate);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPQueryServiceImpl.getAVECountForUserActivityService():" + exception.Message,
                                            exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return AveCount;
        }


        [HttpGet, Route("FetchSuspendedVehicleCount")]
        public int FetchSuspendedVehicleCount(string userID, string badgeNumber,
                                                        string portLocation, System.DateTime ActivityDate, System.DateTime FromDate,
                                                        System.DateTime ToDate)
        {
            int suspensionCount = 0;

            try
            {
                // Uses the same filters as getAVECountForUserActivityService except the fleet
                // type, sent to FetchSuspendedVehicleCount.
                suspensionCount = _iVehicleQueryService.FetchSuspendedVehicleCount(userID, badgeNumber, portLocation,
                                                                                                               ActivityDate, FromDate, ToDate);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPQueryServiceImpl.FetchSuspendedVehicleCount():" + exception.Message,
                                            exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return suspensionCount;
        }


        [HttpGet, Route("getSupplementDtoForFinancialTrans")]
        public Utility.Standard.Dto.IRP.SupplementDto getSupplementDtoForFinancialTrans(int financialTransId)
        {
            Utility.Standard.Dto.IRP.SupplementDto supplementDto = null;
            try
            {
                // Reads through _iSupplementDao, a different field from the _supplementDao used
                // elsewhere in this file. There is no finally block, so the session is not ended.
                supplementDto = _iSupplementDao.getSupplementDtoForFinancialTrans(financialTransId);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Entering SupplementServiceImpl.getSupplementDtoForFinancialTrans() : " + exception.Message, exception);
            }
            return supplementDto;
        }


        [HttpGet, Route("getSupplementBySessionNbr")]
        public Utility.Standard.Dto.IRP.SupplementDto getSupplementBySessionNbr(int sessionId)
        {
            Utility.Standard.Dto.IRP.SupplementDto supplementDto = null;

            try
            {
                // Also reads through _iSupplementDao, with no finally block, so the session is
                // left as it is.
                supplementDto = _iSupplementDao.getSupplementBySessionNbr(sessionId);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in SupplementServiceImpl.getSupplementBySessionNbr():" + exception.Message, exception);
            }
            return supplementDto;
        }


        [HttpGet, Route("getNoOfActiveVehicles")]
        public short getNoOfActiveVehicles(int accountNbr, short fltNbr, short fltExpYear, string[] bodyStyle )
        {
            short noOfActiveVehicles = 0;

            try
            {
                // bodyStyle is passed as an array alongside account, fleet and expiration year; no
                // expiration month is used here.
                noOfActiveVehicles = _fleetVehicleDao.getNoOfActiveVehicles(accountNbr, fltNbr, fltExpYear, bodyStyle);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPQueryService.getNoOfActiveVehicles():" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return noOfActiveVehicles;
        }

        [HttpGet, Route("getMaxSuppDtoForFleet")]
        public Utility.Standard.Dto.IRP.SupplementDto getMaxSuppDtoForFleet(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy,
            short fleet_exp_Month)
        {

            Utility.Standard.Dto.IRP.SupplementDto supplementDto = new Utility.Standard.Dto.IRP.SupplementDto();

            try
            {
                // Returns the DAO result, replacing the preset empty SupplementDto, including when
                // that result is null.
                supplementDto = _supplementDao.getMaxSuppDtoForFleet(account_Nbr, fleet_Nbr, fleet_Exp_CcYy, fleet_exp_Month);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in SupplementServiceImpl.getMaxSuppDtoForFleet():" + exception.Message, exception);
            }
            return supplementDto;
        }

        [HttpGet, Route("getVehicleSupplementFor")]
        public System.Collections.Generic.List<Utility.Standard.Dto.IRP.VehicleSupplementDto> getVehicleSupplementFor(int account_nbr, short fleet_nbr,
                                                                            short fleet_exp_ccyy, short fleet_Exp_Mm, short supp_nbr)
        {
            System.Collections.Generic.List<Utility.Standard.Dto.IRP.VehicleSupplementDto> vehicleSupplements = null;

            try
            {
                // Converted to a List inside the try, so a null DAO result is wrapped like any
                // other failure.
                vehicleSupplements = _vehicleSupplementDao.getVehicleSupplementFor(account_nbr, fleet_nbr, fleet_exp_ccyy, fleet_Exp_Mm,
                                                                                  supp_nbr).ToList();
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception at VehicleServiceImpl.getVehicleSupplementFor() while"
                                                + " fetching VehicleSupplement : " + exception.Message, exception);
            }

            return vehicleSupplements;
        }

        [HttpGet, Route("fetchVehicleSupplementWithMaxSupNbrByVEHID")]
        public Utility.Standard.Dto.IRP.VehicleSupplementDto fetchVehicleSupplementWithMaxSupNbrByVEHID(int accountNbr, short fltNbr, 
                                                                                    short fltExpYear, short fltExpMonth, int vehId)
        {

            Utility.Standard.Dto.IRP.VehicleSupplementDto vehSupplementDto = null;

            try
            {
                // Selects by vehicle id within the fleet key; the choice of which supplement
                // counts as the maximum belongs to the DAO.
                vehSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbrByVEHID(accountNbr, fltNbr, fltExpYear, fltExpMonth, vehId);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in VehicleServiceImpl.fetchVehicleSupplementWithMaxSupNbrByVEHID():" + exception.Message, exception);
            }
            return vehSupplementDto;
        }

        [HttpPost, Route("getInvoiceNosByServiceProvider")]
        public System.Collections.Generic.Dictionary<int,bool> getInvoiceNosByServiceProvider([FromBody] System.Collections.Generic.List<int> invoiceNos, int srvcProviderCan)
        {
            System.Collections.Generic.Dictionary<int, bool> validSrvcProvider = new System.Collections.Generic.Dictionary<int, bool>();
            try
            {
                // The body carries the invoice numbers and the query carries the service provider.
                // The service's dictionary replaces the empty one created above.
                validSrvcProvider = _iSupplementQueryService.getInvoiceNosByServiceProvider(invoiceNos, srvcProviderCan);
            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in VehicleServiceImpl.getInvoiceNosByServiceProvider():" + exception.Message, exception);
            }
            return validSrvcProvider;
        }

        [HttpGet, Route("getNextYearRenewalSupplement")]
        public Utility.Standard.Dto.IRP.SupplementDto getNextYearRenewalSupplement(int accountNbr, short fleetNo, short fleetExpCcyy, short fleetExpMm)
        {

            Utility.Standard.Dto.IRP.SupplementDto suppDto = null;
            try
            {

                // Looks up by the current fleet key. The finally block ends the session whatever
                // the outcome.
                suppDto = _supplementDao.getNextYearRenewalSupplement(accountNbr, fleetNo, fleetExpCcyy, fleetExpMm);

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in IRPServiceImpl.getNextYearRenewalSupplement():" + exception.Message, exception);
            }
            finally
            {
                _iSessionQueryService.sessionAbandon();
            }
            return suppDto;
        }


        /// <summary>
        /// Runs as a batch pass over active fleets whose insurance has expired as of today, looking
        /// up each fleet's INS_EXP letter notification. It returns nothing to the client.
        /// </summary>
        [HttpGet, Route("InsertNotificationForFleetWithInsuranceExpired")]
        public void InsertNotificationForFleetWithInsuranceExpired()
        {
            System.Collections.Generic.List<Utility.Standard.Dto.IRP.FleetDto> fleetDtos = new System.Collections.Generic.List<Utility.Standard.Dto.IRP.FleetDto>();
            try
            {
                // These assignments change the shared webContext itself. The session context built
                // next, and any later reader of webContext on this controller, sees blank
                // workstation and office ids and the batch-process user.
                webContext.WorkstationId = " ";
                webContext.OfficeId = " ";
                webContext.UserId = Utility.Standard.Util.Constants.UserId.BatchProcess;

                Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
                // DateTime.Today gives the local date at midnight, and the status array holds only
                // the ACTIVE code.
                fleetDtos = _fleetDao.getFleetDtosWithInsuranceExpired(System.DateTime.Today, new string[] { Utility.Standard.Util.Constants.FleetStatusCodes.ACTIVE });

                foreach (Utility.Standard.Dto.IRP.FleetDto fleetDto in fleetDtos)
                {
                    // Each lookup combines the fleet's account, fleet number and expiration year
                    // and month with supplement number 0 and the INS_EXP code.
                    Utility.Standard.Dto.Enterprise.LetterNotificationDto letterNotificationDto = _iCorrespondenceQueryService.getLetterNotificationDto(fleetDto.AccountNbr,
                                                                fleetDto.FleetNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, (short)0, "INS_EXP");

                    if (letterNotificationDto == null)
                    {
                        if (!Utility.Standard.Util.StringUtil.isEmpty(fleetDto.EMailID))
                        {

                        }
                    }
                }

            }
            catch (System.Exception exception)
            {
                throw new System.Exception("Exception in FleetServiceImpl.InsertNotificationForFleetWithInsuranceExpired():" + exception.Message, exception);
            }
            finally
            {

            }
        }
        #endregion
	}
}
