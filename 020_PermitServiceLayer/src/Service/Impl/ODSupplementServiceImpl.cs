/*
 * Serves the service layer for permit supplements. Most public methods put their arguments into a
 * dictionary, call one ODSupplementDao query, and turn a failure into a logged BusinessException
 * or Exception that wraps the cause. WIPRedirect checks an account and a work-in-progress
 * supplement, loads the supplement's keys into the session context and redirects to the page for
 * its status. newSupplementInsert opens the next supplement of a permit inside a TransactionScope
 * and writes history, permit, web-process and transaction-log rows. doInsertForRenewal copies a
 * previous supplement screen by screen within one transaction, and several of these copiers read
 * UtilSettings.SessionContext, so the session must already hold the permit keys. The rest
 * validates exemption codes and computes permit-count variance percentages.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;

using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;

using GenDataLayer.Dao;
using PermitDataLayer.Dao;

using GenServiceLayer.service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;

using System.Transactions;
using System.Linq;
using System.Resources;
using System.Reflection;
using System.Web.UI;
using PermitGenUtil.Util;
using PermitGenUtil;
using System.ServiceModel;
using Newtonsoft.Json.Linq;
using GenUtil.Dto.Routing;
using DaoException = PermitDataLayer.Dao.DaoException;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Implements ODSupplementService over ODSupplementDao. Several flows call back through
    /// odowServiceLocator.getODSupplementService() instead of using this instance directly. This
    /// applies to the supplement lookups in WIPRedirect, newSupplementInsert, doRouteScreenEntry
    /// and doInsertForRenewal, so those calls reach whatever instance the locator returns.
    /// </summary>
    public class ODSupplementServiceImpl : ODSupplementService
    {
        /// <summary>
        /// One logger shared by all instances. Most methods log entry and exit at debug level and
        /// failures at fatal level, with the arguments they collected.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODSupplementServiceImpl));

        /// <summary>
        /// Main data access for supplement rows, assigned once in the constructor and used by most
        /// queries. A few methods fetch the same DAO again from odowDaoFactory on every call
        /// instead of using this field.
        /// </summary>
        private ODSupplementDao odSupplementDao;
        /// <summary>
        /// Used only by newSupplementInsert, to write the web-processing row for a non-internal
        /// session.
        /// </summary>
        private PermitWebProcessDao webProcessingDao;
        /// <summary>
        /// Supplies a new session number in newSupplementInsert when the context reports none.
        /// </summary>
        private SessionNbrDao snDao;

        /// <summary>
        /// Each instance takes its three DAOs from the factories at construction. Nothing else in
        /// the class reassigns them, so an instance keeps the same DAO objects for its lifetime.
        /// </summary>
        public ODSupplementServiceImpl()
        {
            this.odSupplementDao = odowDaoFactory.getODSupplementDao();
            this.snDao = GenDataLayer.Dao.GenDaoFactory.getSessionNbrDao();
            this.webProcessingDao = odowDaoFactory.getWebProcessDao();
        }

        /// <summary>
        /// Looks up one supplement by its full key: account, permit code, permit year, permit
        /// sequence, supplement number and permit month. WIPRedirect and the SVC and route copiers
        /// use this overload with the keys held in the session context.
        /// </summary>
        public ODSupplementDto getSupplement(int accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplement()");

            // The dictionary feeds only the failure log below, where StringUtil.GiveStringOfParas
            // renders it. Adding or dropping an entry changes the log text and nothing else.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNumber", accountNumber);
            data.Add("permitCd", permitCd);
            data.Add("permitCcyy", permitCcyy);
            data.Add("seqNbr", seqNbr);
            data.Add("supNbr", supNbr);
            data.Add("permitMm", permitMm);

            ODSupplementDto odSupplementDto = null;
            try
            {
                // Any exception from the DAO becomes a BusinessException. Its message carries the
                // base exception's text and its inner exception is the original, so the full chain
                // stays available to callers.
                odSupplementDto = odSupplementDao.getSupplement(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplement() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupplement() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDto;
        }

        /// <summary>
        /// Overload keyed by application number alone. This is the number newSupplementInsert draws
        /// from getApplicationNbrSequence and stores in ApplicationNbr for each new supplement.
        /// </summary>
        public ODSupplementDto getSupplement(int ApplNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplement()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("applNbr", ApplNbr);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getSupplement(ApplNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplement() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupplement() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDto;
        }

        /// <summary>
        /// Fetches one page of the work-in-progress grid from typed arguments. CurrentIndex, count,
        /// SortExpression and sortDirection drive the paging, and the DAO writes the full row count
        /// back through totalCount. The internal flag is not a parameter: it is read from
        /// ODOWSettings.SessionContext at call time, so the result depends on the current session
        /// as well as on the arguments.
        /// </summary>
        public DataSet getSupDsForWIP(int accountno, Int16 permityear, string permitNbr, string permitcode, string regName, string userId,
            int applNbr, Int16 permitMm, int queueid,  int srvcProviderCan, int CurrentIndex, string SortExpression, ref int totalCount, string permitCode, int count, SortDirection sortDirection)
        {
            logger.debug("Entering ODSupplementServiceImpl.getSupDsForWIP()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountno", accountno);
            data.Add("permityear", permityear);
            data.Add("permitcode", permitcode);
            data.Add("regName", regName);
            data.Add("userId", userId);
            data.Add("applNbr", applNbr);
            data.Add("permitMm", permitMm);
           
            data.Add("srvcProviderCan", srvcProviderCan);
            DataSet ds = null;
            try
            {
                // queueid, permitNbr, permitCode and the paging values reach the DAO but are not
                // in the failure-log dictionary, so a logged failure shows only the search keys
                // added above.
                ds = odSupplementDao.getSupDsForWIP(accountno, permityear, permitNbr, permitcode, regName, userId, applNbr, permitMm, queueid, ODOWSettings.SessionContext.IsInternal, srvcProviderCan, CurrentIndex, SortExpression, ref totalCount, permitCode, count, sortDirection);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupDsForWIP()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupDsForWIP() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Ending ODSupplementServiceImpl.getSupDsForWIP()");
            return ds;
        }

        /// <summary>
        /// String-typed front end to the same DAO query as getSupDsForWIP. It turns search-box text
        /// into the values the DAO expects: a blank or whitespace-only numeric field becomes -1,
        /// and a blank name becomes an empty string. For example, "  " for the account gives -1,
        /// while " 1234 " gives 1234.
        /// </summary>
        public DataSet SearchWIP(string accountNbrStr, string permitCCYYStr, string permitNbrStr,
            string permitCodeStr, string regNameStr, string applicationNbrStr, string queueIdStr, string userIdString,
            string PermitMMStr, int SrvcProviderCan, int CurrentIndex, string SortExpression, ref int totalCount, string permitCode, int count, SortDirection sortDirection)
        {
            logger.debug("Entering ODSupplementServiceImpl.SearchWIP()");
            DataSet dsRecords = null;

            try
            {
                // Non-numeric text makes Convert throw FormatException, a year such as "40000"
                // overflows Int16, and a null string fails at Trim. All three end in the catch
                // below and surface as a plain Exception, not a BusinessException.
                int accountNumber = (accountNbrStr.Trim().Length == 0) ? -1 : Convert.ToInt32(accountNbrStr.Trim());
                short permitCCYY = (permitCCYYStr.Trim().Length == 0) ? Convert.ToInt16(-1) : Convert.ToInt16(permitCCYYStr.Trim());
                short permitMM = (PermitMMStr.Trim().Length == 0) ? Convert.ToInt16(-1) : Convert.ToInt16(PermitMMStr.Trim());
                // The permit number is only trimmed, with no -1 or other marker, so an empty
                // search box reaches the DAO as an empty string.
                string permitNumber = permitNbrStr.Trim();
                string regName = (regNameStr.Trim().Length == 0) ? string.Empty : Convert.ToString(regNameStr.Trim());
                int applicationNbr = (applicationNbrStr.Trim().Length == 0) ? -1 : Convert.ToInt32(applicationNbrStr.Trim());
                int queueId = (queueIdStr.Trim().Length == 0) ? -1 : Convert.ToInt32(queueIdStr.Trim());

                
                // permitCodeStr and userIdString are passed as received, without trimming. The
                // separate permitCode argument also goes to the DAO alongside the paging values.
                dsRecords = odSupplementDao.getSupDsForWIP(accountNumber, permitCCYY, permitNumber, permitCodeStr, regName, userIdString,
                     applicationNbr, permitMM, queueId, ODOWSettings.SessionContext.IsInternal ,SrvcProviderCan, CurrentIndex, SortExpression,ref totalCount, permitCode,count, sortDirection);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.SearchWIP():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.SearchWIP():" + ex.Message, ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.SearchWIP()");

            return dsRecords;
        }
        /// <summary>
        /// Resumes a work-in-progress supplement chosen from the search grid. Checks run in a fixed
        /// order: client status, account status, errors already in appErrors, validateWIP, the
        /// status rules, and for external users the web-processing state. The first failing check
        /// sets the CustomValidator's message, marks it invalid and stops. Only when every check
        /// passes is the session context reset, filled with the supplement's keys, and the browser
        /// redirected to the page matching status.
        /// </summary>
        public void WIPRedirect(AppErrors appErrors, CustomValidator customvaliacc, SessionContext context, int accountno, Int16 suppno, Int16 permityear, string permitcode,
                    int SeqNo, string permitno, string supplementDesc, Int16 permitMm, string status)
        {
            logger.debug("Entering ODSupplementServiceImpl.WIPRedirect()");

            try
            {

                // The ResourceManager supplies the localized lblDenied and lblClosed labels. It is
                // loaded by assembly name, so it resolves only where the App_GlobalResources
                // assembly can be loaded.
                ResourceManager rm = new ResourceManager("Resources.Text", Assembly.Load("App_GlobalResources"));

                // The client record fetched here serves the whole method. It drives the status
                // check below, and near the end it supplies DbaName and NscNumber to the session
                // context.
                EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountno);
                // An inactive client account blocks the resume. A null client lookup does not
                // block it here, and the client-derived session fields are then not filled.
                if (entClientDto != null && !StringUtil.equalsIgnoreCase(entClientDto.getClientStatus(), "A"))
                {
                    // The message is formatted with the client's account number and with the
                    // ENTCLSTS code-table description of the client's status.
                    customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("PERMITACC02", new String[] { entClientDto.Can1.ToString(), GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDescNew("ENTCLSTS", entClientDto.clientStatus) }).getMessage();
                    customvaliacc.IsValid = false;
                    return;
                }

                // An account whose status indicator is S or I (case-insensitive) is rejected with
                // GEN4057, while a missing account record passes. The record is kept and later
                // supplies ViolationF for the violation warning.
                ODAccountDto odAccountDto = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountno);
                if (odAccountDto != null && StringUtil.equalsIgnoreCaseOr(odAccountDto.getAcStatusInd(), new String[] { "S", "I" }))
                {
                    customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("GEN4057").getMessage();
                    customvaliacc.IsValid = false;
                    return;
                }

                // Errors handed in by the caller are shown without a return statement. The rest of
                // the flow sits in the else branch, so either way nothing further runs once an
                // error is reported.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    customvaliacc.IsValid = false;
                    customvaliacc.ErrorMessage = AppUtil.extractString(appErrors);
                }
                else
                {
                    // validateWIP checks the supplement against the session. Any error it returns
                    // is shown and, as in the branch above, ends the method before the context is
                    // touched.
                    AppErrors Text = odowServiceLocator.getODWorkInProgressService().validateWIP(accountno, permitcode, permityear, SeqNo, suppno, context, permitMm);
                    if (AppUtil.extractErrors(Text) != null)
                    {
                        customvaliacc.IsValid = false;
                        customvaliacc.ErrorMessage = AppUtil.extractString(Text);
                    }
                    else
                    {
                        // Normalizing to trimmed upper case makes every later comparison exact;
                        // for example, " review " becomes "REVIEW". A null status throws here and
                        // is wrapped by the general catch.
                        status = status.ToUpper().Trim();
                        // External users cannot resume a supplement under review and get GEN4214.
                        // Internal users continue, and the status mapping further down sends them
                        // to Billing with the same message queued as an error.
                        if (status == "REVIEW" && !(context.IsInternal))
                        {
                            customvaliacc.ErrorMessage =  IrpSettings.ApplicationMessages("GEN4214").getMessage();
                            customvaliacc.IsValid = false;
                            return;
                        }

                        // A denied supplement cannot be resumed by anyone, internal or external.
                        if (status == "DENIED")
                        {
                            customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("GEN4226").getMessage();
                            customvaliacc.IsValid = false;
                            return;
                        }

                        // External users are also checked against the supplement's web-processing
                        // record. A Denied or Closed status indicator, compared after trimming and
                        // upper-casing, gives PERMITWEB03 with the matching localized label.
                        if (!context.IsInternal)
                        {
                            PermitWebProcessDto permitWebProcessDto = odowServiceLocator.getWebProcessingService().getMcsPermitWebProcessDto(accountno, permitcode, permityear, SeqNo, suppno, permitMm);
                            if (permitWebProcessDto.StatusInd.Trim().ToUpper() == ODOWConstants.WebprocessingStatus.Denied)
                            {
                                customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("PERMITWEB03", new String[] { rm.GetString("lblDenied") }).getMessage();
                                customvaliacc.IsValid = false;
                                return;
                            } else if (permitWebProcessDto.StatusInd.Trim().ToUpper() == ODOWConstants.WebprocessingStatus.Closed)
                            {
                                customvaliacc.ErrorMessage = IrpSettings.ApplicationMessages("PERMITWEB03", new String[] {rm.GetString("lblClosed") }).getMessage();
                                customvaliacc.IsValid = false;
                                return;
                            }

                        }

                        // The reset and the clearing of action, programs, IRP function and
                        // operation level run before any key is set. Whatever they clear is
                        // refilled only from this supplement's data below.
                        context.reset();
                        context.IsAync = false;
                        context.CurrentAction = string.Empty;
                        context.setToProgram(string.Empty);
                        context.setFromProgram(string.Empty);
                        context.setIrpFunction(string.Empty);
                        context.setOperationLevel(string.Empty);
                        // Internal sessions get the account set to zero, and the next statement
                        // sets it to accountno. Both internal and external paths therefore end
                        // with the requested account.
                        if (context.IsInternal)
                        {
                            context.setPermitAccountNo(0);
                        }

                        context.setPermitAccountNo(accountno);
                        // With no client record, DbaName and NscNumber keep whatever value reset()
                        // left them.
                        if (entClientDto != null)
                        {
                            context.DbaName = entClientDto.bussClient.BussName;
                            context.NscNumber = entClientDto.NscNo;
                        }
                        context.setCan(accountno);
                        context.setPermitCd(permitcode);
                        context.setPermitCcYy(permityear);
                        // The permit category and the trip-permit flag are derived from the permit
                        // code alone, before the supplement is read.
                        context.PermitCategory = PermitServiceUtil.getPermitCategory(permitcode);
                        context.IsTripPermit = PermitServiceUtil.isTripPermit(permitcode);
                        context.setSupplementNbr(suppno);
                        context.setPermitNo(permitno);
                        // The supplement is read back from storage by its key, and that stored
                        // record fills the remaining context fields. Its type indicator becomes
                        // IrpFunction, which the CPR and HPT branch at the end of this method
                        // reads.
                        ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountno, permitcode, permityear,
                            SeqNo, suppno, permitMm);
                        // The work-queue status reaches the context only when a queue record
                        // exists for the supplement's queue id. Otherwise QueueStatus keeps
                        // whatever reset() left.
                        ODWorkQueueDto odWorkQueueDto = odowServiceLocator.getODWorkQueueService().getWorkQueueDto(odSupplementDto.getQueueId());
                        context.setSupplementDesc(GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("PMTTRNS", odSupplementDto.getSuppTypeInd()));
                        string suppTypeInd = odSupplementDto.getSuppTypeInd();
                        string suppStateInd = odSupplementDto.getSuppStateInd();
                        context.setIrpFunction(suppTypeInd);
                        context.setPermitSupSeqNo((int)odSupplementDto.getSupplimentSeqNbr());
                        context.PermitSeqNbr = odSupplementDto.PermitDefSeqNbr;
                        context.PermitMm = odSupplementDto.PermitMm;
                        context.QueueId = odSupplementDto.QueueId;
                        context.ApplNbr = odSupplementDto.ApplicationNbr;
                        context.PermitYear = odSupplementDto.PermitYear;
                        context.SupplementNbr = odSupplementDto.SuppNbr;
                        if (odWorkQueueDto != null)
                            context.QueueStatus = odWorkQueueDto.getStatus();

                        // The code table is chosen by permit code: REGT and FUEL use the PT table
                        // and every other code uses PCD. The description returned by either call
                        // is not assigned.
                        if (StringUtil.equalsIgnoreCaseOr(permitcode, new string[] { "REGT", "FUEL" }))
                            GenServiceFactory.getCodeTableService().getCodeTableDesc("PT", permitcode);
                        else
                            GenServiceFactory.getCodeTableService().getCodeTableDesc("PCD", permitcode);

                        // The displayed permit type is the supplement's trip-permit value when it
                        // is non-blank after trimming. Otherwise it is looked up in the PermitCD
                        // map by permit code.
                        if ((odSupplementDto.getTripPermit() != null) && (odSupplementDto.getTripPermit().Trim() != string.Empty))
                            context.setPermitType(odSupplementDto.getTripPermit().Trim());
                        else
                            context.setPermitType(PermitServiceUtil.PermitCD[permitcode]);

                        // The permit service places the session number and transaction id for
                        // later log writes into the context, based on this supplement.
                        odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(context, odSupplementDto);

                        context.PermitStatus = suppStateInd;

                        // routeUid keeps -1 only if there is no supplement.
                        // getMaxMcsPermitRouteDto is then asked for that value, and its answer
                        // sets the routing flag below.
                        int routeUid = -1;

                        if (odSupplementDto != null)
                        {
                            routeUid = odSupplementDto.getRouteUid();
                        }

                        // The automated-routing flag is true when the route's status is
                        // AUTOMATEDROUTING or when no route record is returned. A route with any
                        // other status value sets it to false.
                        McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(routeUid);

                        if (mcsPermitRouteDto != null)
                        {
                            if (mcsPermitRouteDto.RouteStatus == "AUTOMATEDROUTING")
                            {
                                context.AutomatedRoutingFlag = true;
                            }
                            else
                            {
                                context.AutomatedRoutingFlag = false;
                            }
                        }
                        else
                        {
                            context.AutomatedRoutingFlag = true;
                        }

                        // Maps the grid status to a page key. PERMIT becomes permit, LOAD becomes
                        // LoadandDimension, ROUTE becomes Routing, and SVC, CONDITIONS and
                        // VERIFICATION become their page names. BILLING, PAYMENT, REVIEW and
                        // APPROVED all become Billing. Any other status keeps its upper-cased text
                        // and matches none of the mixed-case redirect targets.
                        string currentStatus = status;
                        if (StringUtil.equalsIgnoreCase(currentStatus, "PERMIT"))
                        {
                            currentStatus = "permit";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "LOAD"))
                        {
                            currentStatus = "LoadandDimension";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "ROUTE"))
                        {
                            currentStatus = "Routing";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "SVC"))
                        {
                            currentStatus = "SVC";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "CONDITIONS"))
                        {
                            currentStatus = "PermitConditions";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "VERIFICATION"))
                        {
                            currentStatus = "Verification";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "BILLING"))
                        {
                            currentStatus = "Billing";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "PAYMENT"))
                        {
                            currentStatus = "Billing";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "REVIEW"))
                        {
                           // An internal user resuming a REVIEW supplement reaches Billing with
                           // GEN4214 queued in the context's errors for the next page to show.
                           context.AppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4214").getMessage());
                            currentStatus = "Billing";
                        }
                        else
                            if (StringUtil.equalsIgnoreCase(currentStatus, "APPROVED"))
                        {
                            // APPROVED also goes to Billing, and GEN4286 is queued in the
                            // context's errors, formatted with the localized lblDenied label.
                            context.AppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4286", new String[] { rm.GetString("lblDenied") }).getMessage());
                            currentStatus = "Billing";
                        }


                        // The permit header is read with the keys just stored in the context. Its
                        // application status feeds the violation check, and its IdenticalPermits
                        // count chooses the bulk action at the end of this method.
                        ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), context.getPermitCcYy(),
                            context.PermitSupSeqNo, context.PermitMm);

                        if ((odSupplementDto.getSuppStateInd() != "I" ||
                            !StringUtil.equalsIgnoreCaseOr(permitDto.PermitAppStatus,
                                             new String[] { "NS", "A" }))
                            && odAccountDto != null && odAccountDto.ViolationF == "Y")
                        {
                            appErrors = new AppErrors();
                            appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4111").getMessage(), false));
                            context.AppErrors.addAppErrors(appErrors);
                        }


                        // Each redirect passes false for endResponse, so it raises no
                        // ThreadAbortException. Execution continues, and the CurrentAction lines
                        // below still update the context after the redirect is issued.
                        HttpResponse response = HttpContext.Current.Response;
                        if (currentStatus == "LoadandDimension")
                        {
                            response.Redirect("~/LoadDimension/LoadDimensionDetails.aspx", false);
                        }
                        else
                        if (currentStatus == "PermitConditions")
                        {
                            response.Redirect("~/Permit/PermitConditions.aspx", false);
                        }
                        else
                        if (currentStatus == "Verification")
                        {
                            response.Redirect("~/Permit/Verification.aspx", false);
                        }
                        else
                        if (currentStatus == "Routing")
                        {
                           // Routing goes through the page controller with an encrypted forward
                           // key instead of a direct URL. If that call ends the request with a
                           // ThreadAbortException, the catch below swallows it and the
                           // CurrentAction lines are skipped.
                           PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
                        }
                        else
                        if (currentStatus == "Billing")
                        {
                            response.Redirect("~/Billing/Billing.aspx", false);
                        }
                        else
                        if (currentStatus == "permit")
                        {
                            response.Redirect("~/Permit/PermitDetails.aspx", false);
                        }
                        else
                        if (currentStatus == "TripPermit")
                        {
                            response.Redirect("~/Trip Permit/TripPermitDetails.aspx", false);
                        }
                        else
                        if (currentStatus == "SVC")
                        {
                            response.Redirect("~/Permit/SVC.aspx", false);
                        }

                        // For CPR and HPT supplements the action becomes BULK_CPR or BULK_HPT when
                        // the permit's IdenticalPermits count is positive, and the plain
                        // supplement type otherwise. Other types keep the empty CurrentAction set
                        // earlier. IrpFunction was set from the stored supplement type above, so
                        // this tests that type.
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { "CPR" }))
                        {                            
                            if (permitDto.IdenticalPermits > 0)
                            {
                                context.CurrentAction = "BULK_CPR";
                            }
                            else
                            {
                                context.CurrentAction = suppTypeInd;
                            }

                        }
                        else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { "HPT" }))
                        {
                            if (permitDto.IdenticalPermits > 0)
                            {
                                context.CurrentAction = "BULK_HPT";
                            }
                            else
                            {
                                context.CurrentAction = suppTypeInd;
                            }

                        }
                        
                    }
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
                // do nothing here.
            }
            catch (Exception ex)
            {
                // Every other failure is logged with its full text and rethrown as a plain
                // Exception wrapping it. Any validator changes made before the failure stay in
                // place.
                logger.fatal("Exception in ODSupplementServiceImpl.WIPRedirect():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.WIPRedirect():" + ex.Message, ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.WIPRedirect()");
        }

        /// <summary>
        /// Variant of the WIP query with no queue id, paging, sort or session-derived internal
        /// flag. The DAO receives only the eight arguments given here.
        /// </summary>
        public DataSet getSupDsForWIPForWebProcess(int accountno, Int16 permityear, string permitNbr, string permitcode, string regName, string userId,
    int applNbr, Int16 permitMm)
        {
            logger.debug("Entering ODSupplementServiceImpl.getSupDsForWIPForWebProcess()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountno", accountno);
            data.Add("permityear", permityear);
            data.Add("permitcode", permitcode);
            data.Add("regName", regName);
            data.Add("userId", userId);
            data.Add("applNbr", applNbr);
            data.Add("permitMm", permitMm);

            DataSet ds = null;
            try
            {
                // permitNbr reaches the DAO but is not in the failure-log dictionary.
                ds = odSupplementDao.getSupDsForWIPForWebProcess(accountno, permityear, permitNbr, permitcode, regName, userId, applNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupDsForWIPForWebProcess()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupDsForWIPForWebProcess() to database." + ex.GetBaseException(), ex);
            }
            logger.debug("Ending ODSupplementServiceImpl.getSupDsForWIPForWebProcess()");
            return ds;
        }


  

        /// <summary>
        /// Fetches the DAO's latest supplement for one permit key (account, code, year, sequence,
        /// month). newSupplementInsert numbers the next supplement as that record's SuppNbr plus
        /// one, so new numbers depend on this record carrying the current highest number.
        /// </summary>
        public ODSupplementDto getMaxSupplement(int accountNumber, string permitCd, Int16 permitCcyy, Int32 seqNbr, Int16 permitMm)
        {

            logger.debug("Entering ODSupplementServiceImpl.getMaxSupplement()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNumber", accountNumber);
            data.Add("permitCd", permitCd);
            data.Add("permitCcyy", permitCcyy);
            data.Add("seqNbr", seqNbr);
            data.Add("permitMm", permitMm);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getMaxSupplement(accountNumber, permitCd, permitCcyy, seqNbr, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getMaxSupplement() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getMaxSupplement() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDto;
        }

        /// <summary>
        /// Opens a new supplement on an existing permit inside one ReadCommitted TransactionScope.
        /// The steps are: a fresh session number, the next supplement row built from the latest
        /// one, history rows, a permit header update with before and after log images, a
        /// web-process row for external users, a context update, optional CPR copies and an
        /// activity-log entry. If no latest supplement is found, nothing is written and the scope
        /// still completes.
        /// </summary>
        public void newSupplementInsert(SessionContext irpSessionContext, ODSupplementDto odSupplementDto, ODPermitDto odPermitDto)
        {
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(0, n, 0) reads as hours, minutes, seconds, so a TransactionTimeout setting
            // of 5 gives a five-minute timeout.
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            // The supplement type comes from the session's IrpFunction, read once before any step.
            // A null value fails when it is trimmed for the new row and rolls the scope back.
            string PermitTransType = irpSessionContext.getIrpFunction();
            try
            {

                // TransactionScopeOption.Required joins an ambient transaction if the caller
                // already has one. In that case the rows written here commit or roll back together
                // with the caller's work.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    PermitServiceLayer.Util.PermitTransLog permitTransLog=new PermitServiceLayer.Util.PermitTransLog();
                    // Both values are zeroed first, so the check below finds zero and draws a new
                    // number from snDao instead of reusing the session number already in the
                    // context.
                    irpSessionContext.setSessionNbr(0);
                    irpSessionContext.setTransectionId(0);
                    int sessionNbr = irpSessionContext.getSessionNbr();
                    
                    
                    if (sessionNbr == 0)
                        sessionNbr = Convert.ToInt32(this.snDao.getNewSessionNbr());
                    irpSessionContext.setSessionNbr(sessionNbr);


                    // The latest supplement is re-read from storage rather than taken from
                    // odSupplementDto. The caller's DTO supplies only the key and, for HPT, the
                    // hold dates.
                    ODSupplementDto odNewSuppDto = odowServiceLocator.getODSupplementService().getMaxSupplement(Convert.ToInt32(odSupplementDto.getAccountNbr()),
                        Convert.ToString(odSupplementDto.getPermitCode()), Convert.ToInt16(odSupplementDto.getPermitYear()), Convert.ToInt32(odSupplementDto.getSupplimentSeqNbr()), odSupplementDto.PermitMm);
                    if (odNewSuppDto != null)
                    {
                        ODSupplementDto suppDto = new ODSupplementDto();
                        suppDto.setAccountNbr(odNewSuppDto.getAccountNbr());
                        suppDto.setPermitCode(odNewSuppDto.getPermitCode());
                        suppDto.setPermitYear(odNewSuppDto.getPermitYear());
                        suppDto.setSupplimentSeqNbr(odNewSuppDto.getSupplimentSeqNbr());
                        // Next supplement number: a latest SuppNbr of 3 gives 4. Convert.ToInt16
                        // throws OverflowException when the latest is 32767, which aborts the
                        // whole transaction.
                        suppDto.setSuppNbr(Convert.ToInt16(odNewSuppDto.getSuppNbr() + 1));
                        suppDto.setSuppTypeInd(PermitTransType.Trim());
                        // A new supplement starts in state O. Billing, invoice, payment and
                        // shipment fields are set to zero or DateTime.MinValue, the flags to N,
                        // there are no route or load-dimension links, the queue is 0 and the
                        // permit count is 1.
                        suppDto.setSuppStateInd("O");
                        suppDto.setSuppEffDate(DateTime.Now.Date);
                        suppDto.setStatusEffDate(DateTime.MinValue);
                        suppDto.setFinancialTrans(0);
                        suppDto.setSessionNbr(sessionNbr);
                        suppDto.setBillDate(DateTime.MinValue);
                        suppDto.setInvoiceNbr(0);
                        suppDto.setInvoiceD(DateTime.MinValue);
                        suppDto.setAdminFeeAmount(0.0);
                        suppDto.setWaiverF("N");
                        suppDto.setPaymentMode("C");
                        suppDto.setPaymentD(DateTime.MinValue);
                        suppDto.setShipmentD(DateTime.MinValue);
                        suppDto.setDeliveryType("");
                        suppDto.setInsuranceF("N");
                        suppDto.setFinancialStatF("N");
                        suppDto.TariffF = "N";
                        suppDto.setReportF("N");
                        suppDto.setSafetyCertF("N");
                        suppDto.setLdUid(0);
                        suppDto.setRouteUid(0);
                        suppDto.setMcsComment("");
                        suppDto.setCreateUserId(irpSessionContext.getUserId());
                        suppDto.setCreateTS(DateTime.Now);
                        suppDto.setLastUpdUserId(irpSessionContext.getUserId());
                        // CreateTS is the current time, while LastUpdTs is copied from the latest
                        // supplement's value rather than set to now.
                        suppDto.setLastUpdTs(odNewSuppDto.getLastUpdTs());
                        suppDto.setQueueId(0);
                        suppDto.setPermitCount(1);
                        suppDto.setStartPermitNbr(string.Empty);
                        suppDto.setEndPermitNbr(string.Empty);
                        suppDto.setTripPermit(string.Empty);
                        suppDto.OfficeId = irpSessionContext.getOfficeId();
                        suppDto.PermitMm = odNewSuppDto.PermitMm;
                        suppDto.GenSvcPermitName = odNewSuppDto.GenSvcPermitName;
                        suppDto.AuthMvmtE = string.Empty;
                        suppDto.AuthMvmtF = string.Empty;
                        suppDto.FleetPermitF = odNewSuppDto.FleetPermitF;
                        suppDto.FarmPlateNbr = odNewSuppDto.FarmPlateNbr;
                        suppDto.NoOfActivePermitsCreatedInPrevYear = odNewSuppDto.NoOfActivePermitsCreatedInPrevYear;
                        suppDto.PreviousNbrOfPermitPurchased = odNewSuppDto.PreviousNbrOfPermitPurchased;

                        // The permit number depends on the type. Amendment, HPT and CPT keep the
                        // stored permit number and copy it into the session, and RPT clears both.
                        // Any other type leaves PermitNbr unassigned and the session's PermitNo
                        // unchanged. HPT also takes its hold dates from the caller's DTO, not from
                        // the stored record.
                        if (PermitTransType == ODOWConstants.PermitSupplementType.AMEND_PERMIT)
                        {
                            suppDto.PermitNbr = odNewSuppDto.PermitNbr;
                            irpSessionContext.PermitNo = odNewSuppDto.PermitNbr;
                        }
                        else if (PermitTransType == "RPT")
                        {
                            suppDto.PermitNbr = string.Empty;
                            irpSessionContext.PermitNo = "";
                        }
                        else if (PermitTransType == "HPT")
                        {
                            suppDto.HoldStartDate = odSupplementDto.HoldStartDate;
                            suppDto.HoldEndDate = odSupplementDto.HoldEndDate;
                            suppDto.PermitNbr = odNewSuppDto.PermitNbr;
                            irpSessionContext.PermitNo = odNewSuppDto.PermitNbr;
                        }
                        else if (PermitTransType == "CPT")
                        {
                            suppDto.PermitNbr = odNewSuppDto.PermitNbr;
                            irpSessionContext.PermitNo = odNewSuppDto.PermitNbr;
                        }

                        // Every new supplement draws a fresh application number and pushes it into
                        // the session. The web-process row and the activity log below then carry
                        // the same number.
                        suppDto.ApplicationNbr = this.odSupplementDao.getApplicationNbrSequence();
                        irpSessionContext.ApplNbr = suppDto.ApplicationNbr;
                        suppDto.PermitDefSeqNbr = irpSessionContext.PermitSeqNbr;


                        // Service-provider users stamp their own CAN on the supplement. The
                        // session role must equal one entry of the comma-separated
                        // ServiceProviderRole setting exactly.
                        if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').ToArray().Contains<string>(irpSessionContext.Role))
                        {
                            suppDto.SrvcProviderCan = Convert.ToInt32(irpSessionContext.SrvcProviderCan);
                        }

                        suppDto.NoOfLoads = odNewSuppDto.NoOfLoads;

                        // The insert and its log row use the session's transaction id, which each
                        // log call reads from the context at call time.
                        this.odSupplementDao.insertPermitSup(suppDto);
                        permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "I", "A", TransLog.BLANK, suppDto.getString());
                        /* Permit Hist Table updation */                        
                        ODPermitHistDto permitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(odPermitDto);
                        // The permit, as it stood before this supplement, goes to history. The DTO
                        // is converted before any field below is changed.
                        odowDaoFactory.getPermitDao().insertPermitODOWHist(permitHistDto);
                        permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, permitHistDto.getString());

                        // A second history copy is converted from the same unchanged permit, and
                        // only RPT and CPR write it, with status D or A. For example, RPT writes
                        // two history rows, one with the permit's current status and one marked D,
                        // while an amendment writes only the first.
                        permitHistDto = odowServiceLocator.getPermitService().convertToPermitHistDto(odPermitDto);
                        if (irpSessionContext.IrpFunction.Trim().Equals("RPT"))
                        {
                            permitHistDto.PermitStatus = "D";
                            // LessorName is set on the permit DTO after the history copy was
                            // taken, so it affects only the header update further down.
                            odPermitDto.LessorName = "Y";
                            odowDaoFactory.getPermitDao().insertPermitODOWHist(permitHistDto);
                            permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, permitHistDto.getString());
                        }
                        else if (irpSessionContext.IrpFunction.Trim().Equals("CPR"))
                        {
                            permitHistDto.PermitStatus = "A";
                            odowDaoFactory.getPermitDao().insertPermitODOWHist(permitHistDto);
                            permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, permitHistDto.getString());

                        }

                        // This row, marked B, records the header before the changes. The row
                        // marked A after the update records the new state, so the log holds both
                        // images of the same row.
                        permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, odPermitDto.getString());

                        odPermitDto.LastUpdTs = DateTime.Now;
                        odPermitDto.LastUpdUserId = irpSessionContext.UserId;
                        odPermitDto.OfficeId = irpSessionContext.OfficeId;
                        // The header is reopened for the new supplement: status and issue time are
                        // cleared and the supplement number is advanced. The application status
                        // becomes NS with the current date, the identical count becomes 1, and the
                        // permit is flagged as an original application.
                        odPermitDto.PermitStatus = string.Empty;
                        odPermitDto.PermitIssueTS = DateTime.MinValue;
                        odPermitDto.SuppNbr = suppDto.SuppNbr;
                        odPermitDto.PermitAppStatus = "NS";
                        odPermitDto.AppStatusDate = DateTime.Now;
                        odPermitDto.IdenticalPermits = 1;

                        odPermitDto.OriginalApplicationF = Constants.YES;

                        // The second and third effective and expiry date pairs are cleared unless
                        // the type is HPT, CPT or RPT, or the permit definition's property 153
                        // equals OPT-1 (case-insensitive). For example, an amendment on a permit
                        // whose property is OPT-2 loses those dates, while an HPT keeps them.
                        if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new String[] { "HPT", "CPT", "RPT" }) == false &&
                             StringUtil.equalsIgnoreCase(odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, irpSessionContext.PermitCd, 153, irpSessionContext.PermitSeqNbr).PropertyValue, "OPT-1") == false)
                        {
                            odPermitDto.PermitEffDt2 = DateTime.MinValue;
                            odPermitDto.PermitExpDt2 = DateTime.MinValue;
                            odPermitDto.PermitEffDt3 = DateTime.MinValue;
                            odPermitDto.PermitExpDt3 = DateTime.MinValue;
                        }

                        odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(odPermitDto);

                        permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, odPermitDto.getString());

                        // External sessions also get an In Process web-processing row with low
                        // priority, keyed by the new supplement. SubmittedDt and LastUpdTs share
                        // one timestamp taken once.
                        if (!irpSessionContext.IsInternal)
                        {
                            PermitWebProcessDto webProcessingDto = new PermitWebProcessDto();
                            DateTime pCurDateTime = StringUtil.ConvertToDateTime(DateTime.Now);
                            webProcessingDto.setAccountNbr(suppDto.getAccountNbr());
                            webProcessingDto.setPermitCd(suppDto.getPermitCode());
                            webProcessingDto.setPermitCcyy(suppDto.getPermitYear());
                            webProcessingDto.setSeqNbr(suppDto.getSupplimentSeqNbr());
                            webProcessingDto.setSupNbr(suppDto.getSuppNbr());
                            webProcessingDto.setSubmittedDt(pCurDateTime);
                            webProcessingDto.setWebUserid(irpSessionContext.getUserId());
                            webProcessingDto.setCreateTs(suppDto.getCreateTS());
                            webProcessingDto.setImagefile(" ");
                            webProcessingDto.setStatusInd(ODOWConstants.WebprocessingStatus.InProcess);
                            webProcessingDto.setLastUpdTs(pCurDateTime);
                            webProcessingDto.setLastUpdUserid(irpSessionContext.getUserId());
                            webProcessingDto.OfficeId = irpSessionContext.OfficeId;
                            webProcessingDto.PermitMm = suppDto.PermitMm;
                            webProcessingDto.SuppTypeInd = suppDto.SuppTypeInd;
                            webProcessingDto.PriorityInd = ODOWConstants.WebprocessingPriority.LOW;
                            webProcessingDto.SrvcLocation = string.Empty;
                            webProcessingDto.ApplicationNbr = suppDto.ApplicationNbr;
                            webProcessingDao.insertMcsPermitWebProcessDto(webProcessingDto);
                            permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_WEB_PROCESS, "I", "A", "", webProcessingDto.getString());
                        }

                        // The session moves onto the new supplement so the CPR copies and the
                        // activity log below read its keys. CurrentData carries the permit code.
                        irpSessionContext.setPermitAccountNo(suppDto.getAccountNbr());
                        irpSessionContext.setPermitCcYy(suppDto.getPermitYear());
                        irpSessionContext.setPermitSupSeqNo((int )suppDto.getSupplimentSeqNbr());
                        irpSessionContext.setSupplementNbr(suppDto.getSuppNbr());
                        irpSessionContext.CurrentData = suppDto.getPermitCode();
                        irpSessionContext.PermitMm = suppDto.PermitMm;


                        // CPR copies parts of the previous supplement depending on what changed.
                        // With DateChange false and either LoadDimensionChange or RouteChange
                        // true, the general screen is updated. changeTransaction is true only when
                        // DateChange is false, so the second block runs when RouteChange is true
                        // and LoadDimensionChange is false. For example, a route-only change gives
                        // both steps, a load-dimension change gives only the general update, and a
                        // date change gives neither.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "CPR"))
                        {
                            bool changeTransaction = false;
                            if (!irpSessionContext.DateChange)
                            {
                                if (irpSessionContext.LoadDimensionChange || irpSessionContext.RouteChange)
                                {
                                    changeTransaction = true;
                                    this.doUpdateGeneralScreenEntry(suppDto);
                                }
                            }

                            if (changeTransaction && !irpSessionContext.LoadDimensionChange)
                            {
                                if (irpSessionContext.DateChange || irpSessionContext.RouteChange)
                                {
                                    ODSupplementDto prevSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(suppDto.AccountNbr, suppDto.PermitCode,
                                        suppDto.PermitYear, suppDto.SupplimentSeqNbr, suppDto.PermitMm, suppDto.SuppNbr);
                                    // HttpContext.Current must be available here and in the
                                    // activity log below, so this method only completes inside a
                                    // web request.
                                    this.doInsertLoadDimensionScreenEntry(prevSupplementDto, irpSessionContext, HttpContext.Current.Request.UserHostAddress);
                                }
                            }
                        }

                        // The activity entry is described by the PMTTRNS code-table text for the
                        // transaction type and records the session keys set just above.
                        CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", PermitTransType);
                        new ActivityLog().addActivityToLog(Convert.ToChar(AppType.OO), irpSessionContext.getUserId(),
                              irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(),
                              HttpContext.Current.Request.UserHostAddress, codeTableDto.TableE,
                              irpSessionContext.getPermitAccountNo(), (int)irpSessionContext.SupplementNbr, irpSessionContext.PermitCd, irpSessionContext.PermitCcYy, irpSessionContext.PermitSeqNbr,
                              irpSessionContext.PermitSupSeqNo, irpSessionContext.ApplNbr, irpSessionContext.PermitNo, irpSessionContext.PermitCategory, "", irpSessionContext.PermitMm);
                    }
                    // Complete is reached only after every write succeeded. Any exception before
                    // it leaves the scope uncompleted, and disposing the scope rolls back every
                    // row written above.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // The log dumps the session and the caller's DTO through StringUtil.InvokeMethods.
                // The rethrow is a BusinessException carrying the original message and exception.
                logger.fatal("Exception while inserting ODSupplementServiceImpl.newSupplementInsert() -Data["
                    + StringUtil.InvokeMethods(irpSessionContext) + "," + StringUtil.InvokeMethods(odSupplementDto) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while updating ODSupplementServiceImpl.newSupplementInsert() from 			database." + ex.Message, ex);
            }
        }


        /// <summary>
        /// Counts the supplements matching the search filters. A DAO timeout is not treated as an
        /// error: it is logged and reported as -1, so callers must read a negative count as "could
        /// not count". Any other DaoException, or any other exception, becomes a BusinessException.
        /// </summary>
        public int getSupplementDsForCount(int can, int tin, int usdot, string accname, Int16 suppno, string dba, string Vinid,
            string platenbr, string titlenbr, string vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, Int16 permitMm)
        {

            logger.debug("Entering ODAccountServiceImpl.getSupplementDsForCount()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("can", can);
            data.Add("tin", tin);
            data.Add("usdot", usdot);
            data.Add("accname", accname);
            data.Add("suppno", suppno);
            data.Add("dba", dba);
            data.Add("Vinid", Vinid);
            data.Add("platenbr", platenbr);
            data.Add("titlenbr", titlenbr);
            data.Add("vehstatus", vehstatus);
            data.Add("invoiceno", invoiceno);
            data.Add("viewallrecordinQueue", viewallrecordinQueue);
            data.Add("availableQTypes", availableQTypes);

            int count = 0;
            try
            {
                // The DAO receives eight of the filter values, in its own order. The others go
                // only into the failure-log dictionary.
                count = odSupplementDao.getSupplementDsForCount(can, accname, suppno, invoiceno, tin, usdot, dba, vehstatus);

            }
            catch (DaoException ex)
            {
                // isTimedOut separates a query timeout from other DAO failures. The DaoException
                // catch sits before the general catch, so a timeout never reaches the general
                // branch.
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODAccountServiceImpl.getSupplementDsForCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at ODAccountServiceImpl.getSupplementDsForCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    throw new BusinessException("Exception at ODAccountServiceImpl.getSupplementDsForCount() : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODAccountServiceImpl.getSupplementDsForCount()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODAccountServiceImpl.getSupplementDsForCount() from database." + ex.GetBaseException(), ex);
            }

            logger.debug("Exiting ODAccountServiceImpl.getSupplementDsForCount()");
            return count;
        }


        /// <summary>
        /// Returns one page of supplements for the search grid. totalCount is recomputed only when
        /// the caller passes 0, so the first request counts and later page requests reuse the
        /// value. On a DAO timeout the method returns null with isTimeOut true. totalCount may
        /// already hold the new count if only the page query timed out.
        /// </summary>
        public DataSet getSupplementDs(int pageindex, int pagesize, string sortexpression, SortDirection direction, int can, int tin, int usdot, string accname, Int16 suppno, string dba, string Vinid,
            string platenbr, string titlenbr, string qType, string vehstatus, int invoiceno, out bool isTimeOut, ref int totalCount, bool isFirstTime, bool viewallrecords, List<string> availableQTypes, Int16 permtiMm)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementDs()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("pageindex", pageindex);
            data.Add("pagesize", pagesize);
            data.Add("sortexpression", sortexpression);
            data.Add("direction", direction);
            data.Add("can", can);
            data.Add("tin", tin);
            data.Add("usdot", usdot);
            data.Add("invoiceno", invoiceno);
            data.Add("accname", accname);
            data.Add("suppno", suppno);
            data.Add("dba", dba);
            data.Add("Vinid", Vinid);
            data.Add("platenbr", platenbr);
            data.Add("titlenbr", titlenbr);
            data.Add("qType", qType);
            data.Add("vehstatus", vehstatus);
            data.Add("totalCount", totalCount);
            data.Add("isFirstTime", isFirstTime);
            data.Add("viewallrecords", viewallrecords);
            data.Add("availableQTypes", availableQTypes);

            DataSet dsRecords = null;
            // isTimeOut is an out parameter, so it must be assigned on every path. It starts false
            // and only the timeout branch sets it true.
            isTimeOut = false;
            try
            {
                if (totalCount == 0)
                    totalCount = odSupplementDao.getSupplementDsForCount(can, accname, suppno, invoiceno, tin, usdot, dba, vehstatus);

                // Sorting, direction, page size and page index go to the DAO, which returns only
                // the requested page.
                dsRecords = odSupplementDao.getSupplementDs(can, accname, suppno, invoiceno, tin, usdot, dba, sortexpression, direction, pagesize, pageindex, vehstatus);
            }
            catch (DaoException ex)
            {
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODSupplementServiceImpl.getSupplementDs() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODSupplementServiceImpl.getSupplementDs() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    throw new BusinessException("Exception at ODSupplementServiceImpl.getSupplementDs() from database : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementDs() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getSupplementDs() from database." + ex.GetBaseException(), ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.getSupplementDs()");
            return dsRecords;
        }

        /// <summary>
        /// Looks up the supplement tied to an invoice number. getSupplementByInvoiceNo calls the
        /// same DAO method.
        /// </summary>
        public ODSupplementDto getSupplemetDetails(int invoiceNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplemetDetails()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("invoiceNbr", invoiceNbr);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getSupplemetDetails(invoiceNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplemetDetails() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupplemetDetails() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDto;

        }

        /// <summary>
        /// Finds the supplement for an account within a given work queue. Both values appear in the
        /// failure log.
        /// </summary>
        public ODSupplementDto getSupplemetDetailsByQueueId(int accountNbr, int queueId)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplemetDetailsByQueueId()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("queueId", queueId);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getSupplemetDetailsByQueueId(accountNbr, queueId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplemetDetailsByQueueId() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupplemetDetailsByQueueId() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDto;

        }

        /// <summary>
        /// Returns the account's supplements for monthly billing as the array the DAO produced. The
        /// inquiry variant below differs only in the DAO query it calls.
        /// </summary>
        public ODSupplementDto[] getSupplementForMonthlyBill(int accountno)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementForMonthlyBill()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountno", accountno);

            ODSupplementDto[] odSupplementDtos = null;
            try
            {
                odSupplementDtos = odSupplementDao.getSupplementForMonthlyBill(accountno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementForMonthlyBill() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getSupplementForMonthlyBill() from database." + ex.GetBaseException(), ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.getSupplementForMonthlyBill()");
            return odSupplementDtos;

        }

        /// <summary>
        /// Same shape as getSupplementForMonthlyBill, but it calls the DAO's inquiry query for the
        /// account.
        /// </summary>
        public ODSupplementDto[] getSupplementForMonthlyBillInquiry(int accountno)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementForMonthlyBillInquiry()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountno", accountno);

            ODSupplementDto[] odSupplementDtos = null;
            try
            {
                odSupplementDtos = odSupplementDao.getSupplementForMonthlyBillInquiry(accountno);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementForMonthlyBillInquiry() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getSupplementForMonthlyBillInquiry() from database." + ex.GetBaseException(), ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.getSupplementForMonthlyBillInquiry()");
            return odSupplementDtos;

        }

        /// <summary>
        /// Reads the DAO's next-year renewal supplement for a permit key and supplement number. All
        /// six values are logged if the call fails.
        /// </summary>
        public ODSupplementDto getNextYearRenewalSupplement(int accountno, String permitcode, Int16 permityear, int seqno, Int16 permitMm, Int16 supNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getNextYearRenewalSupplement()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountno);
            data.Add("permitcd", permitcode);
            data.Add("permityear", permityear);
            data.Add("seqno", seqno);
            data.Add("PermitMm", permitMm);
            data.Add("SupNo", supNbr);

            ODSupplementDto odSupplementDto = null;

            try
            {
                odSupplementDto = odSupplementDao.getNextYearRenewalSupplement(accountno, permitcode, permityear, seqno, permitMm, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getNextYearRenewalSupplement()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getNextYearRenewalSupplement() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getNextYearRenewalSupplement()");
            return odSupplementDto;
        }


        /// <summary>
        /// Returns supplements for document collection, filtered by account, code, year, supplement
        /// number, registrant name and month. The permit sequence is not part of this filter.
        /// </summary>
        public ODSupplementDto[] getSuppDtoforDocCollection(int accountNumber, string permitCd, Int16 permitCcyy, Int16 supNbr, string regName, Int16 permitMm)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSuppDtoforDocCollection()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNumber", accountNumber);
            data.Add("permitCd", permitCd);
            data.Add("permitCcyy", permitCcyy);
            data.Add("supNbr", supNbr);
            data.Add("regName", regName);
            data.Add("permitMm", permitMm);


            ODSupplementDto[] odSupplementDtos = null;
            try
            {
                odSupplementDtos = odSupplementDao.getSuppDtoforDocCollection(accountNumber, permitCd, permitCcyy, supNbr, regName, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSuppDtoforDocCollection() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSuppDtoforDocCollection() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDtos;
        }

        /// <summary>
        /// Writes the whole supplement DTO back through the DAO. doRouteScreenEntry uses it to
        /// store a new route id. Failures are rethrown as a plain Exception, with the DTO dumped in
        /// the log.
        /// </summary>
        public void updatePermitSup(ODSupplementDto supplementDto)
        {

            logger.debug("Entering ODSupplementServiceImpl.updatePermitSup()");

            try
            {
                odSupplementDao.updatePermitSup(supplementDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.updatePermitSup()-Data[" + StringUtil.InvokeMethods(supplementDto) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODSupplementServiceImpl.updatePermitSup()" + ex.Message, ex);
            }

            logger.debug("Exiting from ODSupplementServiceImpl.updatePermitSup()");
        }

        /// <summary>
        /// Paged supplement list for cancelling payments, filtered by account, year, permit number,
        /// type and month. The DAO also receives the language preference and base jurisdiction, and
        /// it fills totalCount.
        /// </summary>
        public DataSet getSupplementsForCancelPayment(int accountNbr, Int16 permitYear, string permitNbr, string permitType, Int16 permitMm, ref int totalCount, int CurrentIndex, string SortExpression, SortDirection sortDirection, int blockSize, String languagePreferences,String baseJur)
        {
            logger.debug("Entering ODSupplementServiceImpl.getSupplementsForCancelPayment()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permitYear", permitYear);
            data.Add("permitNbr", permitNbr);
            data.Add("permitType", permitType);
            data.Add("permitMm", permitMm);

            DataSet dsDataSet = null;
            try
            {
                // Takes the DAO from the factory on each call instead of using the odSupplementDao
                // field. seqno-style keys are not involved here.
                dsDataSet = odowDaoFactory.getODSupplementDao().getSupplementsForCancelPayment(accountNbr, permitYear, permitNbr, permitType, permitMm, ref totalCount,  CurrentIndex,  SortExpression, sortDirection,  blockSize,  languagePreferences,  baseJur);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.getSupplementsForCancelPayment()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODSupplementServiceImpl.getSupplementsForCancelPayment()" + ex.Message, ex);
            }

            logger.debug("Exiting from ODSupplementServiceImpl.getSupplementsForCancelPayment()");
            return dsDataSet;

        }
        /// <summary>
        /// Supplement rows for cancelling a bill, keyed by account, year, permit number, type,
        /// sequence, supplement number and month. A failure is rethrown as a plain Exception.
        /// </summary>
        public DataSet getSupplementsForCancelBill(int accountNbr, Int16 permitYear, string permitNbr, string permitType, int seqno, Int16 supNbr, Int16 permitMm)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementsForCancelBill()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permitYear", permitYear);
            data.Add("permitNbr", permitNbr);
            data.Add("permitType", permitType);
            data.Add("permitMm", permitMm);

            DataSet dsDataSet = null;
            try
            {
                // seqno and supNbr narrow the DAO query but are not in the failure-log dictionary.
                dsDataSet = odowDaoFactory.getODSupplementDao().getSupplementsForCancelBill(accountNbr, permitYear, permitNbr, permitType, seqno, supNbr, permitMm);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.getSupplementsForCancelBill()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODSupplementServiceImpl.getSupplementsForCancelBill()" + ex.Message, ex);
            }

            logger.debug("Exiting from ODSupplementServiceImpl.getSupplementsForCancelBill()");
            return dsDataSet;

        }

        /// <summary>
        /// Per-user counts for a date range. The empty dictionary created here is replaced by
        /// whatever the DAO returns.
        /// </summary>
        public Dictionary<string, int> getCountByUserId(DateTime fromDate, DateTime toDate)
        {

            logger.debug("Entering ODSupplementServiceImpl.getCountByUserId()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fromDate", fromDate);
            data.Add("toDate", toDate);

            Dictionary<string, int> countFromDatabase = new Dictionary<string, int>();
            try
            {

                countFromDatabase = odowDaoFactory.getODSupplementDao().getCountByUserId(fromDate, toDate);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.getCountByUserId()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new Exception("Exception in ODSupplementServiceImpl.getCountByUserId()" + ex.Message, ex);
            }

            logger.debug("Exiting from ODSupplementServiceImpl.getCountByUserId()");
            return countFromDatabase;

        }

        /// <summary>
        /// Returns the DAO's open-transaction counts as a string-to-int map. The method takes no
        /// arguments, so the failure log carries only the message.
        /// </summary>
        public Dictionary<string, int> getOpenTrans()
        {

            logger.debug("Entering ODSupplementServiceImpl.getOpenTrans()");


            Dictionary<string, int> countFromDatabase = new Dictionary<string, int>();
            try
            {

                countFromDatabase = odowDaoFactory.getODSupplementDao().getOpenTrans();

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.getOpenTrans()" + ex.Message, ex);
                throw new Exception("Exception in ODSupplementServiceImpl.getOpenTrans()" + ex.Message, ex);
            }

            logger.debug("Exiting from ODSupplementServiceImpl.getOpenTrans()");
            return countFromDatabase;

        }

        /// <summary>
        /// Returns the matching supplements as a list for a permit year, number, code, sequence,
        /// supplement type and month. Callers get the rows, not a number.
        /// </summary>
        public List<ODSupplementDto> getODSupCount(Int16 permityear, string permitNbr, string permitcode, int seqno, string supTypeInd, Int16 permitMm)
        {

            logger.debug("Entering ODSupplementServiceImpl.getODSupCount()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("permityear", permityear);
            data.Add("permitNbr", permitNbr);
            data.Add("permitcode", permitcode);
            data.Add("seqno", seqno);
            data.Add("supTypeInd", supTypeInd);
            data.Add("permitMm", permitMm);

            List<ODSupplementDto> odSupplementDtos = null;
            try
            {
                odSupplementDtos = PermitDataLayer.Dao.odowDaoFactory.getODSupplementDao().getODSupCount(permityear, permitNbr, permitcode, seqno, supTypeInd, permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getODSupCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getODSupCount() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.getODSupCount()");
            return odSupplementDtos;

        }


        /// <summary>
        /// Saves comments and vehicles, or a status change, in one transaction. Comments are
        /// written under program id PERMIT when the function is PERMITMAINTENANCE, and under the
        /// trimmed function name otherwise. Vehicles are inserted only when the supplement has none
        /// yet and the function is not PERMITMAINTENANCE. A maintenance call instead sets the
        /// permit status to permitSts, with before and after log rows.
        /// </summary>
        public void insertReplacePermitDetails(SessionContext irpSessionContext, List<CommentDtoVO> commentList, ODPermitVehDto[] vehDtos, ODPermitDto odPermitDto, String permitSts)
        {
            logger.debug("Entering ODSupplementServiceImpl.insertReplacePermitDetails()");

            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    PermitServiceLayer.Util.PermitTransLog permitTransLog = new PermitServiceLayer.Util.PermitTransLog();
                    String programId = irpSessionContext.getIrpFunction().Trim() == "PERMITMAINTENANCE" ? "PERMIT" : irpSessionContext.getIrpFunction().Trim();

                    GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, irpSessionContext, commentList, programId, TransLog.BLANK);

                    // The existence test uses the session's supplement number, so repeating this
                    // call for the same supplement inserts the vehicles only once.
                    if (odowServiceLocator.getPermitVehService().getPermitVehDto(odPermitDto.getAccountNbr(), odPermitDto.getPermitCD().Trim(), odPermitDto.getPermitCCYY(),
                       odPermitDto.getSeqNbr(), irpSessionContext.getSupplementNbr()).Length == 0)
                    {
                        for (int ctr = 0; ctr < vehDtos.Length; ctr++)
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "PERMITMAINTENANCE") == false)
                            {
                                // Each vehicle is stamped with the session's supplement number as
                                // its amendment number, plus the current user and time, before it
                                // is inserted and logged.
                                vehDtos[ctr].setAmendNbr(irpSessionContext.getSupplementNbr());
                                vehDtos[ctr].setLastUpdTs(DateTime.Now);
                                vehDtos[ctr].setLastUpdUserId(irpSessionContext.getUserId());
                                odowDaoFactory.getpermitVehDao().insertPermitVeh(vehDtos[ctr]);
                                permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_VEH, "I", "A", "", vehDtos[ctr].getString());
                            }
                        }
                    }

                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new String[] { "PERMITMAINTENANCE" }))
                    {
                        permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", "", odPermitDto.getString());
                        odPermitDto.setPermitStatus(permitSts);
                        odPermitDto.setLastUpdTs(DateTime.Now);
                        odPermitDto.setLastUpdUserId(irpSessionContext.getUserId());
                        // The update is keyed by the session's permit keys rather than the DTO's
                        // own, and the B and A log rows around it record the header before and
                        // after.
                        odowDaoFactory.getPermitDao().UpdateForAsyncUpdate(irpSessionContext.getPermitAccountNo(),
                            irpSessionContext.getPermitCd(), irpSessionContext.getPermitCcYy(), irpSessionContext.getPermitSupSeqNo(), odPermitDto, irpSessionContext.PermitMm);
                        permitTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", "", odPermitDto.getString());
                    }

                    // Comment, vehicle and status writes commit together here. Any failure before
                    // this point rolls all of them back.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting  ODSupplementServiceImpl.insertReplacePermitDetails() -Data["
                    + StringUtil.InvokeMethods(irpSessionContext) + "," + StringUtil.InvokeMethods(commentList) + "," + StringUtil.InvokeMethods(vehDtos) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while updating  ODSupplementServiceImpl.insertReplacePermitDetails() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.insertReplacePermitDetails()");

        }

        /// <summary>
        /// Returns the DAO's description text for a permit code. The empty initial value is always
        /// overwritten on success.
        /// </summary>
        public string getPermitDescforPayInfo(string PermitCD)
        {

            logger.debug("Entering ODSupplementServiceImpl.getPermitDescforPayInfo()");

            string dstrPermitDesc = "";
            try
            {
                dstrPermitDesc = odSupplementDao.getPermitDescforPayInfo(PermitCD);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getPermitDescforPayInfo()" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getPermitDescforPayInfo() from database." + ex.GetBaseException(), ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.getPermitDescforPayInfo()");
            return dstrPermitDesc;

        }

        /// <summary>
        /// Passes through the DAO's yes-or-no answer for whether a permit number already exists. A
        /// failure throws rather than returning false.
        /// </summary>
        public bool checkExistingAnnualPermitNbr(string PermitNbr)
        {
            logger.debug("Entering ODSupplementServiceImpl.checkExistingAnnualPermitNbr()");
            bool IsAnnualPermitNbrExisting;
            try
            {
                IsAnnualPermitNbrExisting = odSupplementDao.checkExistingAnnualPermitNbr(PermitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.checkExistingAnnualPermitNbr()" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.checkExistingAnnualPermitNbr() from database." + ex.GetBaseException(), ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.checkExistingAnnualPermitNbr()");
            return IsAnnualPermitNbrExisting;
        }

        /// <summary>
        /// Returns an ODSupplementDto found by permit number. Its log lines use the
        /// ODPermitServiceImpl prefix, so search the logs under that name.
        /// </summary>
        public ODSupplementDto getPermitDtoByPermitNbr(string permitNbr)
        {

            logger.debug("Entering ODPermitServiceImpl.getPermitDtoByPermitNbr()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("permitNbr", permitNbr);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getPermitDtoByPermitNbr(permitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDtoByPermitNbr() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDtoByPermitNbr() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ODPermitServiceImpl.getPermitDtoByPermitNbr()");
            return odSupplementDto;

        }

        /// <summary>
        /// All supplements sharing one application number. The empty list created here is replaced
        /// by the DAO result.
        /// </summary>
        public List<ODSupplementDto> getSupplementDtosByApplicationNbr(int applNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementDtosByApplicationNbr()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("applNbr", applNbr);
            List<ODSupplementDto> odSupplementDtos = new List<ODSupplementDto>();
            try
            {
                odSupplementDtos = odowDaoFactory.getODSupplementDao().getSupplementDtosByApplicationNbr(applNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementDtosByApplicationNbr() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getSupplementDtosByApplicationNbr() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDtos;
        }


        /// <summary>
        /// Returns the DAO's data set for bulk supplement selection under one application number.
        /// </summary>
        public System.Data.DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getDataForBulkSupplimentSelectionByApplicationNbr()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("applNbr", applNbr);
            DataSet ds = null;
            try
            {
                ds = odowDaoFactory.getODSupplementDao().getDataForBulkSupplimentSelectionByApplicationNbr(applNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getDataForBulkSupplimentSelectionByApplicationNbr() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getDataForBulkSupplimentSelectionByApplicationNbr() to database." + ex.GetBaseException(), ex);
            }

            return ds;
        }

        /// <summary>
        /// Paged supplement search with an expiry date range, user id, language preference and the
        /// current action, all passed to the DAO, which fills totalCount.
        /// </summary>
        public DataSet getSupplementData(int accountno, Int16 permityear, string permitNbr, string permitcode, string regName, string userId,
    int applNbr, DateTime expiryFrom, DateTime Expiryto, Int16 permitMm, int CurrentIndex, string SortExpression, SortDirection sortDirection, int blockSize, ref int totalCount, string languagePreferences, string CurrentAction, out bool isTimeOut)
        {
            logger.debug("Entering ODSupplementServiceImpl.getSupplementData()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountno", accountno);
            data.Add("permityear", permityear);
            data.Add("permitcode", permitcode);
            data.Add("regName", regName);
            data.Add("userId", userId);
            data.Add("applNbr", applNbr);
            data.Add("expiryFrom", expiryFrom);
            data.Add("expiryTo", Expiryto);
            data.Add("permitMm", permitMm);
            DataSet ds = null;
            isTimeOut = false;
            try
            {
                ds = odSupplementDao.getSupplementData(accountno, permityear, permitNbr, permitcode, regName, userId, applNbr, expiryFrom, Expiryto, permitMm, CurrentIndex, SortExpression, sortDirection, blockSize,ref totalCount,languagePreferences, CurrentAction);
            }
            catch (DaoException ex)
            {
                // On a timeout, the method returns null with isTimeOut set. Other DAO failures
                // are rethrown.
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODSupplementServiceImpl.getSupplementData() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODSupplementServiceImpl.getSupplementData() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    throw new BusinessException("Exception at ODSupplementServiceImpl.getSupplementData() from database : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementData()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getSupplementData() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Ending ODSupplementServiceImpl.getSupplementData()");
            return ds;
        }


        /// <summary>
        /// Supplements of one type for a permit key. SuppType reaches the DAO but is not included
        /// in the failure log.
        /// </summary>
        public List<ODSupplementDto> getTotalsupplementsbysuppType(int accountNbr, string permitcd, Int16 permityear, int seqno, string SuppType, Int16 permitMm)
        {
            logger.debug("Entering ODSupplementServiceImpl.getTotalsupplementsbysuppType()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permitcd", permitcd);
            data.Add("permityear", permityear);
            data.Add("seqno", seqno);
            data.Add("permitMm", permitMm);

            List<ODSupplementDto> odSupplementDtos = null;

            try
            {
                odSupplementDtos = odSupplementDao.getTotalsupplementsbysuppType(accountNbr, permitcd, permityear, seqno, SuppType,permitMm);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getTotalsupplementsbysuppType()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getTotalsupplementsbysuppType() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getTotalsupplementsbysuppType()");

            return odSupplementDtos;
        }

        /// <summary>
        /// Reads the DAO's previous supplement for supNbr on the same permit.
        /// doUpdateGeneralScreenEntry reads special fields from it, and the CPR path of
        /// newSupplementInsert copies its load dimensions.
        /// </summary>
        public ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, Int16 permityear, int seqno, Int16 permitMm, Int16 supNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getPrevsupplement()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permitcd", permitcd);
            data.Add("permityear", permityear);
            data.Add("seqno", seqno);
            data.Add("permitMm", permitMm);

            ODSupplementDto odSupplementDto = null;

            try
            {
                odSupplementDto = odSupplementDao.getPrevsupplement(accountNbr, permitcd, permityear, seqno, permitMm, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getPrevsupplement()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getPrevsupplement() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getPrevsupplement()");

            return odSupplementDto;
        }

        /// <summary>
        /// Returns only the type indicator of that previous supplement. The empty-string default is
        /// overwritten whenever the DAO call succeeds.
        /// </summary>
        public string getPrevsupplementType(int accountNbr, string permitcd, Int16 permityear, int seqno, Int16 permitMm, Int16 supNbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getPrevsupplementType()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("permitcd", permitcd);
            data.Add("permityear", permityear);
            data.Add("seqno", seqno);
            data.Add("permitMm", permitMm);
            string suppType = string.Empty;

            try
            {
                suppType = odSupplementDao.getPrevsupplementType(accountNbr, permitcd, permityear, seqno, permitMm, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getPrevsupplementType()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getPrevsupplementType() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getPrevsupplementType()");

            return suppType;
        }

        /// <summary>
        /// Looks up an issued supplement by its VCE number, logging under the ODPermitServiceImpl
        /// prefix.
        /// </summary>
        public ODSupplementDto getIssuedVCEDtoByVCENbr(string permitNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getIssuedVCEDtoByVCENbr()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("permitNbr", permitNbr);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getIssuedVCEDtoByVCENbr(permitNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getIssuedVCEDtoByVCENbr() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getIssuedVCEDtoByVCENbr() from database." + ex.Message, ex);
            }

            logger.debug("Exiting ODPermitServiceImpl.getIssuedVCEDtoByVCENbr()");
            return odSupplementDto;
        }

        /// <summary>
        /// Looks up a supplement by VCE number and wraps any failure in a BusinessException.
        /// </summary>
        public ODSupplementDto getSupplementDtoByVCENbr(string VCENbr)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementDtoByVCENbr()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("VCENbr", VCENbr);

            ODSupplementDto odSupplementDto = null;

            try
            {
                odSupplementDto = odSupplementDao.getSupplementDtoByVCENbr(VCENbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementDtoByVCENbr()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getSupplementDtoByVCENbr() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getSupplementDtoByVCENbr()");

            return odSupplementDto;
        }

        /// <summary>
        /// Returns the DAO's escort-type data set for a travel date range, legal name, origin,
        /// destination and escort type. All six values appear in the failure log.
        /// </summary>
        public DataSet getDataforEscortType(DateTime fromTravelDate, DateTime toTravelDate, string legalName, string origin, string destination, string escortType)
        {
            logger.debug("Entering ODSupplementServiceImpl.getDataforEscortType()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fromTravelDate", fromTravelDate);
            data.Add("toTravelDate", toTravelDate);
            data.Add("legalName", legalName);
            data.Add("origin", origin);
            data.Add("destination", destination);
            data.Add("escortType", escortType);

            DataSet ds = null;
            try
            {
                ds = odSupplementDao.getDataforEscortType(fromTravelDate, toTravelDate, legalName, origin, destination, escortType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getDataforEscortType()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getDataforEscortType() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Ending ODSupplementServiceImpl.getDataforEscortType()");

            return ds;
        }

        /// <summary>
        /// Same DAO call as getSupplemetDetails, under its own log prefix and parameter name.
        /// </summary>
        public ODSupplementDto getSupplementByInvoiceNo(int inovoiceNo)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementByInvoiceNo()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("inovoiceNo", inovoiceNo);

            ODSupplementDto odSupplementDto = null;
            try
            {
                odSupplementDto = odSupplementDao.getSupplemetDetails(inovoiceNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementByInvoiceNo() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupplementByInvoiceNo() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDto;
        }


        /// <summary>
        /// Timeout handling matches getSupplementDs: the result is null with isTimeOut true.
        /// lastUpdDate and reportType reach the DAO but are not in the failure log.
        /// </summary>
        public DataSet getDataforMonitoringWorkflow(DateTime issueFrmDate, DateTime issueToDate, DateTime lastUpdDate, string srvcLocId, string permitType, string assignedWorkgroup, string assignedUser, out bool isTimeOut,string reportType)
        {
            logger.debug("Entering ODSupplementServiceImpl.getDataforMonitoringWorkflow()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("issueFrmDate", issueFrmDate);
            data.Add("issueToDate", issueToDate);
            data.Add("srvcLocId", srvcLocId);
            data.Add("permitType", permitType);
            data.Add("assignedWorkgroup", assignedWorkgroup);
            data.Add("assignedUser", assignedUser);

            DataSet ds = null;
            isTimeOut = false;
            try
            {
                ds = odSupplementDao.getDataforMonitoringWorkflow(issueFrmDate, issueToDate, lastUpdDate, srvcLocId, permitType, assignedWorkgroup, assignedUser, reportType);
            }
            catch (DaoException ex)
            {
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODSupplementServiceImpl.getDataforMonitoringWorkflow() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODSupplementServiceImpl.getDataforMonitoringWorkflow()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                    throw new BusinessException("Exception at ODSupplementServiceImpl.getDataforMonitoringWorkflow() from database : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getDataforMonitoringWorkflow()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getDataforMonitoringWorkflow() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getDataforMonitoringWorkflow()");

            return ds;
        }

        /// <summary>
        /// Builds the ledger report rows through the DAO. isSuperRole, isSummary and reportType
        /// shape the query but are not logged on failure.
        /// </summary>
        public List<LedgerReportVO> getAllsupplementforLedgerReport(DateTime fromDate, DateTime toDate, DateTime paymentDate,
            string UserID, string officeID, bool isSuperRole, bool isSummary, string reportType)
        {

            logger.debug("Entering ODSupplementServiceImpl.getAllsupplementforLedgerReport()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("fromDate", fromDate);
            data.Add("toDate", toDate);
            data.Add("paymentDate", paymentDate);
            data.Add("UserID", UserID);
            data.Add("officeID", officeID);

            List<LedgerReportVO> ledgerReportData = null;
            try
            {
                ledgerReportData = odSupplementDao.getAllsupplementforLedgerReport(fromDate, toDate, paymentDate, UserID, officeID, isSuperRole, isSummary, reportType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getAllsupplementforLedgerReport()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getAllsupplementforLedgerReport() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.getAllsupplementforLedgerReport()");

            return ledgerReportData;

        }
        /// <summary>
        /// Returns cart ids for an account, service provider, payment date range, permit type and
        /// issue location. The empty list is replaced by the DAO result.
        /// </summary>
        public List<int> getListOfCartId(int accountNumber, string srvsProvider, DateTime PaymentStartDt, DateTime PaymentEndDt, String permitType, String issuedLocation)
        {
            logger.debug("Entering ODSupplementServiceImpl.getListOfCartId()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNumber", accountNumber);
            data.Add("srvsProvider", srvsProvider);
            data.Add("PaymentStartDt", PaymentStartDt);
            data.Add("PaymentEndDt", PaymentEndDt);
            data.Add("permitType", permitType);
            data.Add("issuedLocation", issuedLocation);

            List<int> listofCart = new List<int>();
            try
            {
                listofCart = odSupplementDao.getListOfCartId(accountNumber, srvsProvider, PaymentStartDt, PaymentEndDt, permitType, issuedLocation);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getListOfCartId() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getListOfCartId() to database." + ex.GetBaseException(), ex);
            }

            return listofCart;
        }
        /// <summary>
        /// Returns the DAO's permit-code string for a jurisdiction and permit type, with
        /// allPermitsExcVCE passed through.
        /// </summary>
        public string getPermitCodeListPermitWise(string juris, string permitType, bool allPermitsExcVCE)
        {

            logger.debug("Entering ODSupplementServiceImpl.getPermitCodeListPermitWise()");

            string subAccountPermitCodesString = string.Empty;
            try
            {
                subAccountPermitCodesString = odSupplementDao.getPermitCodeListPermitWise(juris, permitType, allPermitsExcVCE);
            }
            catch (Exception Exce)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getPermitCodeListPermitWise()" + Exce.Message, Exce);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.getPermitCodeListPermitWise() from database." + Exce.GetBaseException(), Exce);
            }

            logger.debug("Exiting ODSupplementServiceImpl.getPermitCodeListPermitWise()");
            return subAccountPermitCodesString;

        }
        /// <summary>
        /// Returns the DAO's amendment count for one supplement key. The failure log names the keys
        /// in column style, such as ACCOUNT_NBR and SUP_NBR.
        /// </summary>
        public int getAmendmentCount(int accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm)
        {
            logger.debug("Entering ODSupplementServiceImpl.getAmendmentCount()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("ACCOUNT_NBR", accountNumber);
            data.Add("PERMIT_CD", permitCd);
            data.Add("PERMIT_CCYY", permitCcyy);
            data.Add("SEQ_NBR", seqNbr);
            data.Add("SUP_NBR", supNbr);
            data.Add("PERMIT_MM", permitMm);


            int amendmentCount = 0;
            try
            {
                amendmentCount = odowDaoFactory.getODSupplementDao().getAmendmentCount(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }

            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getAmendmentCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while getAmendmentCount ODSupplementServiceImpl.getAmendmentCount() to database." + ex.GetBaseException(), ex);
            }

            return amendmentCount;
        }
        /// <summary>
        /// Supplements assigned to one user id. The empty list is replaced by the DAO result.
        /// </summary>
        public List<ODSupplementDto> getSupplementDataByAssignUserId(string AssignedUserId)
        {

            logger.debug("Entering ODSupplementServiceImpl.getSupplementDataByAssignUserId()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("AssignedUserId", AssignedUserId);

            List<ODSupplementDto> odSupplementDtos = new List<ODSupplementDto>();
            try
            {
                odSupplementDtos = odSupplementDao.getSupplementDataByAssignUserId(AssignedUserId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.getSupplementDataByAssignUserId() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while inserting ODSupplementServiceImpl.getSupplementDataByAssignUserId() to database." + ex.GetBaseException(), ex);
            }

            return odSupplementDtos;
        }

        /// <summary>
        /// Supplements tied to one financial transaction id. A failure surfaces as a plain
        /// Exception under the ODPermitServiceImpl log prefix.
        /// </summary>
        public List<ODSupplementDto> getSupplementDtosByFinancialTrans(int financialTransId)
        {
            List<ODSupplementDto> odSupplementDtos = new List<ODSupplementDto>();
            logger.debug("Entering ODPermitServiceImpl.getSupplementDtosByFinancialTrans()");

            try
            {
                odSupplementDtos = odSupplementDao.getSupplementDtosByFinancialTrans(financialTransId);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getSupplementDtosByFinancialTrans():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getSupplementDtosByFinancialTrans():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getSupplementDtosByFinancialTrans()");

            return odSupplementDtos;
        }

        /// <summary>
        /// Maps each requested invoice number to whether the DAO returned a supplement with that
        /// InvoiceNbr for the service provider. For example, input 101 and 102 with only 102 found
        /// gives 101 false and 102 true. A repeated invoice number in the input makes
        /// Dictionary.Add throw, which surfaces as an Exception.
        /// </summary>
        public Dictionary<int, bool> getInvoiceNosByServiceProvider(List<int> invoiceNos, int srvcProviderCan)
        {
            logger.debug("Entering ODPermitServiceImpl.getInvoiceNosByServiceProvider()");

            List<ODSupplementDto> odSupplementDtos = new List<ODSupplementDto>();
            Dictionary<int, bool> venSupDictionary= new Dictionary<int, bool>();

            try
            {
                odSupplementDtos = odSupplementDao.getInvoiceNosByServiceProvider(invoiceNos, srvcProviderCan);
                

                foreach (int inv in invoiceNos)
                {
                    // Find scans the DAO list once per requested invoice, so the cost grows with
                    // the product of the two list sizes.
                    if (odSupplementDtos.Find(a => a.InvoiceNbr == inv) == null)
                    {
                        venSupDictionary.Add(inv, false);

                    }
                    else { 
                    venSupDictionary.Add(inv,true);
                }
                 }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getInvoiceNosByServiceProvider():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getInvoiceNosByServiceProvider():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getInvoiceNosByServiceProvider()");

            return venSupDictionary;
        }

        /// <summary>
        /// Refreshes the permit header and supplement for a CPR supplement. It reads the session
        /// from UtilSettings.SessionContext, not from a parameter, so the session must already
        /// point at the current supplement, as newSupplementInsert arranges before calling it.
        /// </summary>
        public void doUpdateGeneralScreenEntry(ODSupplementDto currentsupplementDto)
        {
            logger.debug("Entering ODSupplementServiceImpl.doUpdateGeneralScreenEntry()");

            try
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(currentsupplementDto.AccountNbr, currentsupplementDto.PermitCode,
                    currentsupplementDto.PermitYear, currentsupplementDto.SupplimentSeqNbr, currentsupplementDto.PermitMm);
                // The header is reset to one identical permit with status NS dated today, and RPT
                // also marks the permit D.
                odPermitDto.IdenticalPermits = 1;
                odPermitDto.PermitAppStatus = "NS";
                odPermitDto.AppStatusDate = DateTime.Now.Date;
                if (sessionContext.getIrpFunction() == "RPT")
                {
                    odPermitDto.PermitStatus = "D";
                }
                currentsupplementDto.PermitCount = 1;

                if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').ToArray().Contains<string>(sessionContext.Role))
                {
                    currentsupplementDto.SrvcProviderCan = Convert.ToInt32(sessionContext.SrvcProviderCan);
                }

                // Special-field values are read from the previous supplement's number, with 301
                // and 401 passed as the service's two numeric arguments. The update below then
                // carries them onto the current supplement.
                ODSupplementDto prevOdSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(currentsupplementDto.AccountNbr, currentsupplementDto.PermitCode,
                    currentsupplementDto.PermitYear, currentsupplementDto.SupplimentSeqNbr, currentsupplementDto.PermitMm, currentsupplementDto.SuppNbr);

                List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos = 
                    odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(currentsupplementDto.AccountNbr,
                    currentsupplementDto.PermitCode, currentsupplementDto.PermitYear, currentsupplementDto.SupplimentSeqNbr, prevOdSupplementDto.SuppNbr, 301,
                    401, currentsupplementDto.PermitMm);
               
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, new String[] { "RPT" }))
                {
                    odPermitDto.LessorName = string.Empty;
                }

                // For RPT on any category except SINGLE, an effective date already in the past
                // moves to now, while a future date is kept.
                if (!sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE) && sessionContext.IrpFunction == "RPT" && odPermitDto.PermitEffDT < System.DateTime.Now)
                {
                    odPermitDto.PermitEffDT = System.DateTime.Now;
                }

                // The update receives an empty comment list, the special fields, the current
                // supplement and null as its last argument.
                odowServiceLocator.getPermitService().updateMcsPermitOdowDto(odPermitDto, new List<CommentDtoVO>(), McsPermitSpecialFieldValueDtos, currentsupplementDto, null);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.doUpdateGeneralScreenEntry():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.doUpdateGeneralScreenEntry():" + ex.Message, ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.doUpdateGeneralScreenEntry()");
        }

        /// <summary>
        /// Creates the general-screen rows of a renewal from a previous supplement. fillPermitDto
        /// and fillPermitSuppDto rebuild the permit header and supplement, special-field values
        /// come from the previous supplement, and insertPermitDetails writes them with no comments.
        /// </summary>
        public void doInsertGeneralScreenEntry(ODSupplementDto prevSupplementDto, string remoteAddress)
        {
            logger.debug("Entering ODSupplementServiceImpl.doInsertGeneralScreenEntry()");

            try
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                ODPermitDto prevOdPermitDto = odowServiceLocator.getPermitService().getPermitDto(prevSupplementDto.AccountNbr, prevSupplementDto.PermitCode,
                                                         prevSupplementDto.PermitYear, prevSupplementDto.SupplimentSeqNbr, prevSupplementDto.PermitMm);
                // Both helpers read UtilSettings.SessionContext, so the session's permit code,
                // sequence, category and role decide what is carried over.
                ODSupplementDto supplementDto = fillPermitSuppDto(prevSupplementDto);
                ODPermitDto odPermitDto = fillPermitDto(prevOdPermitDto);
                List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos =
                    odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(prevSupplementDto.AccountNbr,
                    prevSupplementDto.PermitCode, prevSupplementDto.PermitYear, prevSupplementDto.SupplimentSeqNbr, prevSupplementDto.SuppNbr, 301,
                    401, prevSupplementDto.PermitMm);

                odowServiceLocator.getPermitService().insertPermitDetails(sessionContext, odPermitDto, remoteAddress, new List<CommentDtoVO>(), McsPermitSpecialFieldValueDtos, false, TransLog.BLANK, supplementDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.doInsertGeneralScreenEntry():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.doInsertGeneralScreenEntry():" + ex.Message, ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.doInsertGeneralScreenEntry()");
        }

        /// <summary>
        /// Builds a minimal supplement carrying over only the fields the permit definition allows.
        /// These are the generic service name for codes in ODOWSettings.GenericSVC, the fleet flag
        /// when definition property 124 is Y, the report flag when property 147 equals
        /// Constants.YES, and the referenced permit number for certificates. A missing definition
        /// record clears the related flag.
        /// </summary>
        private ODSupplementDto fillPermitSuppDto(ODSupplementDto prevOdSupplementDto)
        {
            ODSupplementDto supplementDto = new ODSupplementDto();
            SessionContext context = UtilSettings.SessionContext;
            // GenericSVC is a comma-separated list compared exactly with the session's permit
            // code.
            if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
            {
                supplementDto.GenSvcPermitName = prevOdSupplementDto.GenSvcPermitName;
            }
            else
            {
                supplementDto.GenSvcPermitName = String.Empty;
            }

            CdPermitDefinitionDto cdPermitDefinitionDtoFleet = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(),
                                                                    124, context.PermitSeqNbr);
            if (cdPermitDefinitionDtoFleet != null)
            {
                if (cdPermitDefinitionDtoFleet.PropertyValue == "Y")
                {
                    supplementDto.FleetPermitF = prevOdSupplementDto.FleetPermitF;
                }
                else
                {
                    supplementDto.FleetPermitF = String.Empty;
                }
            }
            else
            {
                supplementDto.FleetPermitF = String.Empty;
            }

            CdPermitDefinitionDto cdPermitDefinitionDtoRpt = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 147, context.PermitSeqNbr);
            if (cdPermitDefinitionDtoRpt != null && cdPermitDefinitionDtoRpt.PropertyValue == Constants.YES)
            {
                supplementDto.setReportF(prevOdSupplementDto.ReportF);
            }
            else
            {
                supplementDto.setReportF(String.Empty);
            }

            // Only the CERTIFICATE category copies RefsAnPermitNbr, and every other category
            // leaves it at the new DTO's default.
            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
            {
                supplementDto.RefsAnPermitNbr = prevOdSupplementDto.RefsAnPermitNbr;
            }

            // Service-provider users are stamped with their own CAN, and everyone else inherits
            // the previous supplement's provider CAN.
            supplementDto.PermitCount = 1;
            if (UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').ToArray().Contains<string>(context.Role))
            {
                supplementDto.SrvcProviderCan = Convert.ToInt32(context.SrvcProviderCan);
            }
            else
            {
                supplementDto.SrvcProviderCan = prevOdSupplementDto.SrvcProviderCan;
            }
            return supplementDto;
        }

        /// <summary>
        /// Builds the renewal permit header. The effective date is the day after the previous
        /// expiry. For categories other than VCE and SINGLE, the expiry comes from definition
        /// property 102, read as a number and a unit separated by a space. Other fields are copied
        /// from the previous header or fixed: one identical permit, an original application, status
        /// NS dated now, and the session's supplement number.
        /// </summary>
        private ODPermitDto fillPermitDto(ODPermitDto prevOdPermitDto)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            ODPermitDto odPermitDto = new ODPermitDto();
            odPermitDto.PermitEffDT = prevOdPermitDto.PermitExpDT.AddDays(1);

            if (sessionContext.PermitCategory != ODOWConstants.PermitCategory.VCE && sessionContext.PermitCategory != ODOWConstants.PermitCategory.SINGLE)
            {
                CdPermitDefinitionDto cdPermitDefinitionDtoPermitEffOpt = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.PermitCd, 102, sessionContext.PermitSeqNbr);
                if (cdPermitDefinitionDtoPermitEffOpt != null)
                {
                    // Units: D adds that many days, Y adds years and T adds months, each then
                    // minus one day. M treats the number as a month and ends on that month's last
                    // day. For example, a previous expiry on day X gives effective day X+1 and,
                    // with "30 D", expiry X+30. A value without a unit, or with another unit,
                    // leaves PermitExpDT at its default.
                    string[] dstrPermitExpryArr = cdPermitDefinitionDtoPermitEffOpt.getPropertyValue().Trim().Trim().Split(' ');
                    if (dstrPermitExpryArr.Count() > 1)
                    {
                        if (dstrPermitExpryArr[1].Trim().Equals("D"))
                        {
                            DateTime tempDateAdd = odPermitDto.PermitEffDT.AddDays(Convert.ToDouble(dstrPermitExpryArr[0].Trim()));
                            odPermitDto.PermitExpDT = tempDateAdd.Subtract(new TimeSpan(1, 00, 00, 00));
                        }
                        else if (dstrPermitExpryArr[1].Trim().Equals("Y"))
                        {
                            DateTime tempMonthAdd = odPermitDto.PermitEffDT.AddYears(Convert.ToInt32(dstrPermitExpryArr[0].Trim()));
                            odPermitDto.PermitExpDT = tempMonthAdd.Subtract(new TimeSpan(1, 00, 00, 00));
                        }
                        else if (dstrPermitExpryArr[1].Trim().Equals("M"))
                        {
                            odPermitDto.PermitExpDT = getLastDateOfMonth(Convert.ToInt32(dstrPermitExpryArr[0].Trim()), odPermitDto.PermitEffDT);
                        }
                        else if (dstrPermitExpryArr[1].Trim().Equals("T"))
                        {
                            DateTime dt = odPermitDto.PermitEffDT.AddMonths(Convert.ToInt32(dstrPermitExpryArr[0].Trim()));
                            odPermitDto.PermitExpDT = dt.Subtract(new TimeSpan(1, 00, 00, 00));
                        }

                    }
                }
            }



            odPermitDto.IdenticalPermits = 1;
            odPermitDto.OriginalApplicationF = Constants.YES;
            odPermitDto.BilingualF = prevOdPermitDto.BilingualF;
            odPermitDto.MailingAddrUid = prevOdPermitDto.MailingAddrUid;
            odPermitDto.ExemptionCode = prevOdPermitDto.ExemptionCode;
            odPermitDto.FarmPltVehF = prevOdPermitDto.FarmPltVehF;
            // Internal sessions get the fixed service location 61, and external ones get none.
            odPermitDto.SrvcLocation = sessionContext.IsInternal ? "61" : string.Empty;
            odPermitDto.PermitAppStatus = "NS";
            odPermitDto.AppStatusDate = System.DateTime.Now;
            odPermitDto.EvaluationOnlyF = prevOdPermitDto.EvaluationOnlyF;
            odPermitDto.WeekendTravelF = prevOdPermitDto.WeekendTravelF;
            odPermitDto.PermitNbr = prevOdPermitDto.PermitNbr;
            odPermitDto.SuppNbr = sessionContext.getSupplementNbr();
            odPermitDto.ContactUid = prevOdPermitDto.ContactUid;
            odPermitDto.SrvcProviderMailingAddF = prevOdPermitDto.SrvcProviderMailingAddF;

            return odPermitDto;
        }

        /// <summary>
        /// Returns the last day of month Fixedmonth, in the effective date's year or in the next
        /// year if the effective month is already past it. For example, effective month 7 with
        /// Fixedmonth 3 moves to the next year and gives day 31 of month 3, while equal months stay
        /// in the same year. The result is parsed by StringUtil.ConvertToDateTime from a
        /// day/month/year string. A Fixedmonth outside 1 to 12 makes DaysInMonth throw.
        /// </summary>
        private DateTime getLastDateOfMonth(int Fixedmonth, DateTime EffectiveDate)
        {
            int month = EffectiveDate.Month;
            DateTime fullDate = System.DateTime.Now;
            int value = 0;
            if (month > Fixedmonth)
            {
                EffectiveDate = EffectiveDate.AddYears(1);
                value = DateTime.DaysInMonth(EffectiveDate.Year, Fixedmonth);
                fullDate = StringUtil.ConvertToDateTime(value.ToString() + "/" + Fixedmonth.ToString() + "/" + EffectiveDate.Year.ToString());
            }
            else
            {
                value = DateTime.DaysInMonth(EffectiveDate.Year, Fixedmonth);
                fullDate = StringUtil.ConvertToDateTime(value.ToString() + "/" + Fixedmonth.ToString() + "/" + EffectiveDate.Year.ToString());
            }
            return fullDate;
        }

        /// <summary>
        /// Copies the previous supplement's load-dimension record, comments, special fields, load
        /// chart values and axle weights onto the supplement the context now points at. Nothing
        /// happens when the previous supplement has no load-dimension link (LdUid of 0 or less).
        /// </summary>
        public void doInsertLoadDimensionScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context, String remoteAddr)
        {
            logger.debug("Entering in ODSupplementServiceImpl.doInsertLoadDimensionScreenEntry()");

            try
            {
                int accountNbr = prevOdSupplementDto.AccountNbr;
                int permitYear = prevOdSupplementDto.PermitYear;
                string permitCd = prevOdSupplementDto.PermitCode;
                int supplementSeqNbr = prevOdSupplementDto.SupplimentSeqNbr;
                string permitNbr = prevOdSupplementDto.PermitNbr;
                int suppNbr = prevOdSupplementDto.SuppNbr;
                int ldUid = prevOdSupplementDto.LdUid;
                Int16 permitMm = prevOdSupplementDto.PermitMm;

                if (ldUid > 0)
                {
                    // Definition property 153 selects how axle weights are gathered below. A
                    // missing definition record throws here and aborts the copy.
                    string dstrPropDefPermitEffDate = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, prevOdSupplementDto.PermitCode,
                                            153, prevOdSupplementDto.PermitDefSeqNbr).PropertyValue;

                    List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgts = new List<List<PermitAxleWgtDtoVo>>();

                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(ldUid);
                    List<CommentDtoVO> commentDtoVos = null;
                    // For RPT, CPR and RWC the comments are not copied and stay null. Otherwise
                    // the LOADDIM comments are fetched and each CommentNbr is set to -1 before
                    // they are passed to the insert.
                    if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { "RPT", "CPR", "RWC" }))
                    {
                        commentDtoVos = GenServiceFactory.getCommentService().getCommentVOList(accountNbr, permitYear, supplementSeqNbr, suppNbr, permitNbr, permitCd, "LOADDIM", permitMm);
                        commentDtoVos.ForEach(a => a.CommentNbr = -1);
                    }
                    List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos =
                        odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(accountNbr, permitCd, (Int16)permitYear, supplementSeqNbr, (Int16)suppNbr, permitMm);
                    List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, permitCd, prevOdSupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                    // With OPT-2 or OPT-3, one axle-weight list is fetched per distinct AxleUid
                    // among load chart rows flagged WeightSpcOnly Y. For example, flagged rows
                    // with axle ids 5, 5 and 9 give two lists. Any other value fetches one list
                    // for the record's own AxleUid.
                    if (StringUtil.equalsIgnoreCaseOr(dstrPropDefPermitEffDate, new string[] { "OPT-2", "OPT-3" }))
                    {
                        foreach (int axleUid in permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList().Select(a => a.AxleUid).Distinct().ToList())
                        {
                            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().
                            getMcsPermitAxleWgtDtos(axleUid);

                            mcsPermitAxleWgts.Add(permitAxleWgtDtoVos);
                        }

                    }
                    else
                    {
                        List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().
                            getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);

                        mcsPermitAxleWgts.Add(permitAxleWgtDtoVos);
                    }

                    // The permit header is read with the session's supplement sequence, not the
                    // previous supplement's, so the copy attaches to the current permit.
                    ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr,
                                                permitCd, (Int16)permitYear, context.PermitSupSeqNo, permitMm);
                    bool reducedLoadF = false;
                    bool tireRatingF = false;
                    bool exceptionalLoadF = false;

                    // The three flags look only at the first axle list. reducedLoadF needs at
                    // least two entries, one of them with positive ReqWgtPerAxle, TireWidth and
                    // TireRating. tireRatingF is true when any entry has ReducedLoad above zero,
                    // and exceptionalLoadF when any has ExceptionalLoad above zero. An empty first
                    // list leaves all three false.
                    if (mcsPermitAxleWgts.Count > 0 && mcsPermitAxleWgts[0].Count > 0)
                    {
                        reducedLoadF = mcsPermitAxleWgts[0].Count > 1 && (mcsPermitAxleWgts[0].Where(a => a.ReqWgtPerAxle > 0 && a.TireWidth > 0 && a.TireRating > 0).Count()) > 0;
                        tireRatingF = mcsPermitAxleWgts[0].Where(a => a.ReducedLoad > 0).Count() > 0;
                        exceptionalLoadF = mcsPermitAxleWgts[0].Where(a => a.ExceptionalLoad > 0).Count() > 0;
                    }

                    odowServiceLocator.getODLoadDimensionService().insertLoadDimensionNew(context, mcsPermitOdowLoadDimDto,
                        odPermitDto, remoteAddr, commentDtoVos, permitLoadChartValDtoVos, mcsPermitAxleWgts,
                        McsPermitSpecialFieldValueDtos, reducedLoadF, tireRatingF, exceptionalLoadF, false, TransLog.BLANK);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occurred at ODSupplementServiceImpl().doInsertLoadDimensionScreenEntry()." + ex.Message, ex);
                throw new Exception("Exception occured at ODSupplementServiceImpl.doInsertLoadDimensionScreenEntry() : " + ex.Message, ex);
            }

            logger.debug("Ending of ODSupplementServiceImpl.doInsertLoadDimensionScreenEntry()");
        }

        /// <summary>
        /// Copies permit conditions from the previous supplement to the current one. For RWC, the
        /// active conditions (Category A) are rerun through the default-selection rules, and the
        /// resulting province, state and card-lock lists replace the copied set, in that order.
        /// Nothing is inserted when the final list is empty.
        /// </summary>
        public void doInsertConditionsScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context, string remoteAddress)
        {
            logger.debug("Entering in ODSupplementServiceImpl.doInsertConditionsScreenEntry()");

            try
            {
                int accountNbr = prevOdSupplementDto.AccountNbr;
                int permitYear = prevOdSupplementDto.PermitYear;
                string permitCd = prevOdSupplementDto.PermitCode;
                int supplementSeqNbr = prevOdSupplementDto.SupplimentSeqNbr;
                int suppNbr = prevOdSupplementDto.SuppNbr;
                Int16 permitMm = prevOdSupplementDto.PermitMm;

                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos =
                    odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(accountNbr,
                    permitYear,
                    permitCd,
                    supplementSeqNbr,
                    suppNbr,
                    permitMm, context.PermitSeqNbr);

                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { "RWC" }))
                {
                    string strProvSpecList = string.Empty;
                    List<McsPermitOdowCondDtoVo> provinceConditions = new List<McsPermitOdowCondDtoVo>(), stateConditions = new List<McsPermitOdowCondDtoVo>(), cardLockStateConditions = new List<McsPermitOdowCondDtoVo>();
                    int ruleCount = 0;

                    List<McsPermitOdowCondDtoVo> activeMcsPermitOdowCondDtoVos = mcsPermitOdowCondDtoVos.Where(m => m.Category == "A").ToList();
                    // strProvSpecList goes in empty and ruleCount starts at zero. The three
                    // condition lists come back filled through ref.
                    odowServiceLocator.getMcsPermitOdowCondService().executeRuleForDefaultCondSelection(context, true, activeMcsPermitOdowCondDtoVos, strProvSpecList,
                                            prevOdSupplementDto, ref provinceConditions, ref stateConditions, ref cardLockStateConditions, ref ruleCount);
                    mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();
                    mcsPermitOdowCondDtoVos.AddRange(provinceConditions);
                    mcsPermitOdowCondDtoVos.AddRange(stateConditions);
                    mcsPermitOdowCondDtoVos.AddRange(cardLockStateConditions);

                }
                // The conversion runs even for an empty list. Only the count check below decides
                // whether anything is written.
                List<McsPermitOdowCondDto> mcsPermitOdowCondDtos = McsPermitOdowCondDtoVosToDtos(mcsPermitOdowCondDtoVos);

                if (mcsPermitOdowCondDtoVos.Count > 0)
                {
                    odowServiceLocator.getMcsPermitOdowCondService().insertMcsPermitOdowCondDtos(mcsPermitOdowCondDtos, context, remoteAddress, PermitTransLog.CONDITIONS_PROGRAM_ID);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occurred at ODSupplementServiceImpl().doInsertConditionsScreenEntry()." + ex.Message, ex);
                throw new Exception("Exception occured at ODSupplementServiceImpl.doInsertConditionsScreenEntry() : " + ex.Message, ex);
            }

            logger.debug("Ending of ODSupplementServiceImpl.doInsertConditionsScreenEntry()");
        }

        /// <summary>
        /// Copies SVC details from the previous supplement. The current supplement is re-read from
        /// the session keys and given the previous authorized-movement texts. All of it goes to
        /// insertSvcDetails only when definition property 135 for the permit code equals Y;
        /// otherwise nothing is written.
        /// </summary>
        public void doInsertSVCScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context, string remoteAddress)
        {
            logger.debug("Entering in ODSupplementServiceImpl.doInsertSVCScreenEntry()");

            try
            {
                int accountNbr = prevOdSupplementDto.AccountNbr;
                int permitYear = prevOdSupplementDto.PermitYear;
                Int16 permitMm = prevOdSupplementDto.PermitMm;
                string permitCd = prevOdSupplementDto.PermitCode;
                int supplementSeqNbr = prevOdSupplementDto.SupplimentSeqNbr;
                string permitNbr = prevOdSupplementDto.PermitNbr;
                int suppNbr = prevOdSupplementDto.SuppNbr;

                List<CommentDtoVO> commentDtoVos = new List<CommentDtoVO>();
                // Unlike the load-dimension copy, skipped comments here leave an empty list rather
                // than null.
                if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new String[] { "RPT", "CPR", "RWC" }))
                {
                    commentDtoVos = GenServiceFactory.getCommentService().getCommentVOList(accountNbr, permitYear, supplementSeqNbr, suppNbr, permitNbr, permitCd, "SVC", permitMm);
                    commentDtoVos.ForEach(a => a.CommentNbr = -1);
                }

                CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 135, context.PermitSeqNbr);
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                    context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                odSupplementDto.AuthMvmtE = prevOdSupplementDto.AuthMvmtE;
                odSupplementDto.AuthMvmtF = prevOdSupplementDto.AuthMvmtF;


                // The authorized-movement values copied above reach storage only through this
                // insert, since the re-read supplement is not saved anywhere else in this method.
                if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.getPropertyValue().Equals("Y"))
                {
                    List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos =
                        odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(accountNbr,
                        permitCd, (Int16)permitYear, supplementSeqNbr, (Int16)suppNbr, 306,
                        -1, permitMm);

                    odowServiceLocator.getSvcDetailsServiceImpl().insertSvcDetails(context, McsPermitSpecialFieldValueDtos, commentDtoVos, TransLog.BLANK, remoteAddress, odSupplementDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occurred at ODSupplementServiceImpl().doInsertSVCScreenEntry()." + ex.Message, ex);
                throw new Exception("Exception occured at ODSupplementServiceImpl.doInsertSVCScreenEntry() : " + ex.Message, ex);
            }

            logger.debug("Ending of ODSupplementServiceImpl.doInsertSVCScreenEntry()");
        }

        /// <summary>
        /// Gives the current supplement a copy of the previous supplement's latest route when it
        /// has none (RouteUid 0). insertRoute returns the new id through routeUid, which then
        /// replaces the supplement's RouteUid. For example, current 0 with a previous route found
        /// and new id 88 saves 88. The supplement is rewritten with before and after log rows in
        /// every case.
        /// </summary>
        public void doRouteScreenEntry(ODSupplementDto prevOdSupplementDto, SessionContext context)
        {
            logger.debug("Entering in ODSupplementServiceImpl.doRouteScreenEntry()");

            try
            {
                int routeUid = -1;
                int totalTollCost = -1;
                bool isCommdetySafetyRatingChanges = false;
                ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
                GenServiceLayer.Util.TransLog transLog = new GenServiceLayer.Util.TransLog();
                McsPermitRouteDto McsPermitRouteDto = null;

                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

                // The transaction id is read once, before the scope, and used for all three log
                // rows.
                int trans_seq = context.TransectionId;

                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                        context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                    if (odSupplementDto.RouteUid == 0)
                    {
                        McsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(prevOdSupplementDto.RouteUid);
                        if (McsPermitRouteDto != null)
                        {
                            // The copy goes to insertRoute with RouteUid -1, and the new id comes
                            // back through the ref argument.
                            McsPermitRouteDto.RouteUid = routeUid;
                            odowServiceLocator.getMcsPermitRouteService().insertRoute(McsPermitRouteDto, context, ref routeUid, ref totalTollCost, ref isCommdetySafetyRatingChanges);
                            transLog.insertTransLog(context, trans_seq, DBTablesNames.MCS_PERMIT_ROUTE, "I", "A", GenServiceLayer.Util.TransLog.BLANK, McsPermitRouteDto.getString());
                        }
                    }
                    transLog.insertTransLog(context, trans_seq, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", GenServiceLayer.Util.TransLog.BLANK, odSupplementDto.getString());
                    // routeUid still -1 means no route was copied, so the supplement keeps its
                    // existing RouteUid.
                    odSupplementDto.RouteUid = routeUid == -1 ? odSupplementDto.RouteUid : routeUid;
                    odSupplementService.updatePermitSup(odSupplementDto);
                    transLog.insertTransLog(context, trans_seq, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", GenServiceLayer.Util.TransLog.BLANK, odSupplementDto.getString());

                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occurred at ODSupplementServiceImpl().doRouteScreenEntry()." + ex.Message, ex);
                throw new Exception("Exception occured at ODSupplementServiceImpl.doRouteScreenEntry() : " + ex.Message, ex);
            }

            logger.debug("Ending of ODSupplementServiceImpl.doRouteScreenEntry()");
        }

        /// <summary>
        /// One-to-one conversion that keeps the input order. An empty list gives an empty list and
        /// a null list throws.
        /// </summary>
        public List<McsPermitOdowCondDto> McsPermitOdowCondDtoVosToDtos(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos)
        {
            List<McsPermitOdowCondDto> mcsPermitOdowCondDtos = new List<McsPermitOdowCondDto>();
            foreach (McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo in mcsPermitOdowCondDtoVos)
            {
                mcsPermitOdowCondDtos.Add(new McsPermitOdowCondDto(mcsPermitOdowCondDtoVo));
            }
            return mcsPermitOdowCondDtos;
        }

        /// <summary>
        /// Accepts codes of at least 11 characters. Position 0 is T or P, positions 1 to 7 are
        /// digits forming a Julian day number, position 8 is a check digit, and positions 9 and 10
        /// are letters. P codes are valid whenever these checks pass, while T codes also expire 30
        /// days after their day number. Shorter codes are invalid.
        /// </summary>
        public bool validateExamptionCode(String exemptionCode)
        {
            Boolean valid = false;
            int numExmptToLen = exemptionCode.Trim().Length;

            int remainder = 0;
            int originalJulianDate = 0;

            if (numExmptToLen >= 11)
            {
                // Positions 1 to 7 are weighted 3, 7, 9, 10, 5, 8 and 4. Position 8 must equal the
                // first character of the weighted sum modulo 11, so a remainder of 10 expects 1.
                // For example, digits 2451545 give 6+28+45+10+25+32+20 = 166, and 166 mod 11 is 1.
                // Any non-digit stops the loop with valid false.
                for (int i = 1; i < 9; i++)
                {
                    // valid is set true at each step, so only a failing step sets it false, and
                    // the check at position 8 is the loop's last step.
                    valid = true;

                    if (Char.IsDigit(exemptionCode[i].ToString(), 0) == false)
                    {
                        valid = false;
                        break;
                    }

                    if (i == 1)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 3);
                    }
                    else if (i == 2)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 7);
                    }
                    else if (i == 3)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 9);
                    }
                    else if (i == 4)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 10);
                    }
                    else if (i == 5)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 5);
                    }
                    else if (i == 6)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 8);
                    }
                    else if (i == 7)
                    {
                        remainder = remainder + (Convert.ToInt32(exemptionCode[i].ToString()) * 4);
                    }

                    if (i == 8)
                    {
                        if ((exemptionCode[i].ToString()) != ((remainder % 11).ToString()).Substring(0, 1))
                        {
                            valid = false;
                        }
                    }
                }

                // Positions 9 and 10 must be letters after upper-casing, so an ending of AB passes
                // and 1B fails.
                for (int i = 9; i < 11; i++)
                {
                    if (i == 9 || i == 10)
                    {
                        if ((Char.IsLetter(exemptionCode.ToUpper().Trim(), i)) == false)
                        {
                            valid = false;
                            break;
                        }
                    }
                }

                if (valid)
                {
                    // The seven digits after the prefix form the day number; for T24515451AB that
                    // is 2451545.
                    originalJulianDate = Convert.ToInt32((exemptionCode.Substring(1, 7)));

                    if (exemptionCode[0].ToString().ToUpper() == "T")
                    {
                        // A T code is valid for 30 days from its day number and fails once that
                        // day plus 30 is before now. For example, T24515451AB fails because its
                        // day is long past, while P24515451AB passes.
                        DateTime expirationDate = ConvertFromJulian(originalJulianDate);
                        expirationDate = expirationDate.AddDays(30);

                        if (expirationDate < DateTime.Now)
                        {
                            valid = false;
                        }
                    }
                    else if (exemptionCode[0].ToString().ToUpper() == "P")
                    {
                        valid = true;
                    }
                    else
                    {
                        valid = false;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Integer arithmetic that turns a Julian day number into year, month and day, relying on
        /// truncating division. For example, 2451545 gives C = 68, I = 99 and L = 11, then D = 1, M
        /// = 1 and Y = 100*(68-49)+99+1 = 2000. The DateTime constructor throws if the result is
        /// out of range.
        /// </summary>
        private static DateTime ConvertFromJulian(int m_JulianDate)
        {
            Int64 intJ = m_JulianDate + 68569;
            Int64 intC = (4 * intJ) / 146097;
            intJ = intJ - (146097 * intC + 3) / 4;
            Int64 intI = (4000 * (intJ + 1)) / 1461001;
            intJ = intJ - (1461 * intI) / 4 + 31;
            Int64 intL = (80 * intJ) / 2447;
            Int32 intD = (Int32)(intJ - (2447 * intL) / 80);
            intJ = intL / 11;
            Int32 intM = (Int32)(intL + 2 - 12 * intJ);
            Int32 intY = (Int32)(100 * (intC - 49) + intI + intJ);
            DateTime dtFromConvertedJulian = new DateTime(intY, intM, intD);
            return dtFromConvertedJulian;
        }

        /// <summary>
        /// Runs the permit's configured edits of types HS, WR and OR for product 301. The rule
        /// parameters are the caller's list plus the special-condition service's static parameters.
        /// Each edit tries its dynamic code first and falls back to its rule set if that did not
        /// apply. Errors from those calls go to appErrorsHardStop, and an applied edit adds its own
        /// message to the list for its type. The caller's parameter list is changed in place.
        /// </summary>
        public void validateEditsForGeneralPage(AppErrors appErrorsHardStop, AppErrors appErrorsWarning, AppErrors appErrorsOverridable, SessionContext context
            , List<PermitRuleParamVo> permitRuleParamVoListForSpcField, string isBilingual, string WeekendTravelF, string permitName, DateTime startDate, bool isFromVerificationPage)
        {
            SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
            permitRuleParamVoListForSpcField.AddRange(specialConditionService.getStaticParameters(context, null));
            CdPermitTypesDto cdPermitTypeDto = null;
            // Unless the call comes from the verification page, screen values replace the
            // parameters BILINGUAL_F and WEEKEND TRAVEL REQUESTED. For generic SVC permit codes,
            // PERMIT NAME and EFFECTIVE DATE are replaced too, the date formatted by
            // StringUtil.DateToString.
            if (!isFromVerificationPage)
            {
                foreach (PermitRuleParamVo permitRuleParamVo in permitRuleParamVoListForSpcField)
                {
                    if (permitRuleParamVo.ParamName == "BILINGUAL_F")
                    {
                        permitRuleParamVo.ParamValue = isBilingual;
                    }
                    else if (permitRuleParamVo.ParamName == "WEEKEND TRAVEL REQUESTED")
                    {
                        permitRuleParamVo.ParamValue = WeekendTravelF;
                    }
                    else if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
                    {
                        if (permitRuleParamVo.ParamName == "PERMIT NAME")
                        {
                            permitRuleParamVo.ParamValue = permitName;
                        }
                        else if (permitRuleParamVo.ParamName == "EFFECTIVE DATE")
                        {
                            permitRuleParamVo.ParamValue = StringUtil.DateToString(startDate);
                        }
                    }
                }
            }
            // Edits are looked up by the permit type's code and sequence in the base jurisdiction.
            cdPermitTypeDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, context.PermitCd);

            foreach (PermitEditsDtoVo permitEditsDtoVo in specialConditionService.GetMcsPermitEditsDtoByPermit(cdPermitTypeDto.PermitCd, cdPermitTypeDto.PermitSeqNbr, new string[] { "HS", "WR", "OR" }, 301))
            {
                bool isHardStopErrorApplied = false;
                bool isWarningErrorApplied = false;
                bool isOverridableAppErrorApplied = false;
                List<int> productIdList = new List<int>();
                productIdList.Add(301);
                // Each edit type sets only its own flag through out, so each edit adds at most one
                // message below.
                if (permitEditsDtoVo.EditType == "WR")
                {
                    appErrorsHardStop.addAppErrors(specialConditionService.ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, productIdList, null, permitEditsDtoVo.DynamicCode, permitRuleParamVoListForSpcField, out isWarningErrorApplied));
                    if (!isWarningErrorApplied)
                    {
                        appErrorsHardStop.addAppErrors(specialConditionService.ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoListForSpcField, out isWarningErrorApplied));
                    }
                }
                else if (permitEditsDtoVo.EditType == "HS")
                {
                    appErrorsHardStop.addAppErrors(specialConditionService.ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, productIdList, null, permitEditsDtoVo.DynamicCode, permitRuleParamVoListForSpcField, out isHardStopErrorApplied));
                    if (!isHardStopErrorApplied)
                    {
                        appErrorsHardStop.addAppErrors(specialConditionService.ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoListForSpcField, out isHardStopErrorApplied));
                    }
                }
                else if (permitEditsDtoVo.EditType == "OR")
                {
                    appErrorsHardStop.addAppErrors(specialConditionService.ValidatePermitDynamicCode(permitEditsDtoVo.PermitCd, permitEditsDtoVo.PermitSeqNbr, productIdList, null, permitEditsDtoVo.DynamicCode, permitRuleParamVoListForSpcField, out isOverridableAppErrorApplied));
                    if (!isOverridableAppErrorApplied)
                    {
                        appErrorsHardStop.addAppErrors(specialConditionService.ValidatePermitRuleSet(permitEditsDtoVo.RulesetId, permitEditsDtoVo.RulesetVersion, permitRuleParamVoListForSpcField, out isOverridableAppErrorApplied));
                    }
                }

                if (isHardStopErrorApplied)
                {
                    // Any language preference other than English selects the French text.
                    string errorMessage = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                    appErrorsHardStop.addAppError(errorMessage);
                }
                else if (isWarningErrorApplied)
                {
                    string errorMessage = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                    // Warnings and overridable errors are added as AppError objects built with
                    // extra flags, while hard stops are added as plain messages.
                    appErrorsWarning.addAppError(new AppError(errorMessage, false));
                }
                else if (isOverridableAppErrorApplied)
                {
                    string errorMessage = context.UserLanguagePref == Constants.LanguagePreferences.ENGLISH ? permitEditsDtoVo.MessageDisplayE : permitEditsDtoVo.MessageDisplayF;
                    appErrorsOverridable.addAppError(new AppError(errorMessage, false, true));
                }
            }
        }

        /// <summary>
        /// Copies a previous supplement into the renewal screen by screen inside one transaction.
        /// General data comes first: from the given DTOs when isGeneralPage is true, otherwise
        /// rebuilt from the previous supplement. SVC, load dimension, route and conditions follow
        /// according to the session's permit category. Nested methods that open Required scopes
        /// join this one, so a failure anywhere rolls back every screen.
        /// </summary>
        public void doInsertForRenewal(ODSupplementDto prevOdSupplementDto, ODSupplementDto currOdSupplementDto, ODPermitDto currOdPermitDto, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, SessionContext context, string remoteAddress, bool isGeneralPage)
        {
            logger.debug("Entering in ODSupplementServiceImpl.doInsertForRenewal()");

            try
            {
                ODSupplementService odSupplementService = odowServiceLocator.getODSupplementService();
                TransactionOptions options = new TransactionOptions();
                options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
                {
                    if (isGeneralPage)
                    {
                        odSupplementService.doInsertGeneralPageForRenewal(prevOdSupplementDto, currOdSupplementDto, currOdPermitDto, McsPermitSpecialFieldValueDtos, remoteAddress);
                    }
                    else
                    {
                        odSupplementService.doInsertGeneralScreenEntry(prevOdSupplementDto, remoteAddress);
                    }

                    // SVC details are copied only for the SVC category.
                    if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new String[] { ODOWConstants.PermitCategory.SVC }))
                    {
                        odSupplementService.doInsertSVCScreenEntry(prevOdSupplementDto, context, remoteAddress);
                    }

                    // Load dimensions are copied for SINGLE, ANNUAL, PROJECT and VCE, and for
                    // certificates whose code is listed in SingleTripBatchCertificates. Routes are
                    // copied for SINGLE and PROJECT and for the same certificates, so an ANNUAL
                    // permit gets load dimensions but no route.
                    if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.PROJECT, ODOWConstants.PermitCategory.VCE }) || (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && (ODOWSettings.SingleTripBatchCertificates.ToString().Split(',').Contains(context.PermitCd))))
                    {
                        odSupplementService.doInsertLoadDimensionScreenEntry(prevOdSupplementDto, context, remoteAddress);
                    }

                    if (StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT }) || (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) && (ODOWSettings.SingleTripBatchCertificates.ToString().Split(',').Contains(context.PermitCd))))
                    {
                        odSupplementService.doRouteScreenEntry(prevOdSupplementDto, context);
                    }

                    // Conditions are skipped only for a certificate whose code is listed in
                    // TowTruckCertificates, and every other permit copies them.
                    if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE) || (!(ODOWSettings.TowTruckCertificates.ToString().Split(',').Contains(context.PermitCd))))
                    {
                        odSupplementService.doInsertConditionsScreenEntry(prevOdSupplementDto, context, remoteAddress);
                    }

                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occurred at ODSupplementServiceImpl().doInsertForRenewal()." + ex.Message, ex);
                throw new Exception("Exception occured at ODSupplementServiceImpl.doInsertForRenewal() : " + ex.Message, ex);
            }

            logger.debug("Ending of ODSupplementServiceImpl.doInsertForRenewal()");
        }

        /// <summary>
        /// Writes the caller-prepared permit header, special fields and supplement as the renewal's
        /// general page through insertPermitDetails, with no comments. The session comes from
        /// UtilSettings.SessionContext.
        /// </summary>
        public void doInsertGeneralPageForRenewal(ODSupplementDto prevSupplementDto, ODSupplementDto supplementDto, ODPermitDto currOdPermitDto, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, String remoteAddress)
        {
            logger.debug("Entering ODSupplementServiceImpl.doInsertGeneralPageForRenewal()");

            try
            {
                SessionContext sessionContext = UtilSettings.SessionContext;

                odowServiceLocator.getPermitService().insertPermitDetails(sessionContext, currOdPermitDto, remoteAddress, new List<CommentDtoVO>(), McsPermitSpecialFieldValueDtos, false, TransLog.BLANK, supplementDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.doInsertGeneralPageForRenewal():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.doInsertGeneralPageForRenewal():" + ex.Message, ex);
            }

            logger.debug("Exiting ODSupplementServiceImpl.doInsertGeneralPageForRenewal()");
        }

        /// <summary>
        /// Allows the variance only when the previous purchase count exceeds minNoOfPermits and
        /// GetPercentageValue's result is at or below percentageValue. For example, previous 40,
        /// minimum 10, active 25 and new 5 give 75.0, which passes a limit of 80 and fails a limit
        /// of 70. A previous count equal to the minimum fails regardless.
        /// </summary>
        public bool CheckPermitCountVariance(Int16 prevNbrOfPermitPurchased, Int16 noOfIdenticalpermits, Int16 percentageValue,
            Int16 minNoOfPermits, Int16 NbrOfActivePermitsCreated)
        {
            logger.debug("Entering ODSupplementServiceImpl.CheckPermitCountVariance()");
            try
            {
                bool bIsVarianceAllowed = false;

                if (prevNbrOfPermitPurchased > minNoOfPermits && GetPercentageValue(prevNbrOfPermitPurchased, noOfIdenticalpermits, NbrOfActivePermitsCreated) <= percentageValue)
                {
                    bIsVarianceAllowed = true;
                }

                return bIsVarianceAllowed;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.CheckPermitCountVariance():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.CheckPermitCountVariance():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Computes (active + requested) * 100 / previous, rounded to two decimals, after passing
        /// each Int16 through StringUtil's number-to-string conversion and back. For example, 25
        /// active, 5 requested and 40 previous give 75.0. A previous count of zero or less returns
        /// 0 instead of dividing.
        /// </summary>
        public double GetPercentageValue(Int16 prevNbrOfPermitPurchased, Int16 noOfPermits, Int16 NbrOfActivePermitsCreated)
        {
            logger.debug("Entering ODSupplementServiceImpl.GetPercentageValue()");
            double nPercentage = 0;
            try
            {
                if (prevNbrOfPermitPurchased > 0)
                {
                    nPercentage = (((StringUtil.ConvertToDouble(StringUtil.numberToString(NbrOfActivePermitsCreated)) + StringUtil.ConvertToDouble(StringUtil.numberToString(noOfPermits))) * 100.0) / StringUtil.ConvertToDouble(StringUtil.numberToString(prevNbrOfPermitPurchased)));
                    nPercentage = Math.Round(nPercentage, 2);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODSupplementServiceImpl.GetPercentageValue():" + ex);
                throw new Exception("Exception in ODSupplementServiceImpl.GetPercentageValue():" + ex.Message, ex);
            }
            logger.debug("Exiting ODSupplementServiceImpl.GetPercentageValue()");
            return nPercentage;

        }

        /// <summary>
        /// Returns the DAO's answer on whether the account has an open supplement. A failure throws
        /// a BusinessException instead of returning false.
        /// </summary>
        public bool isOpenSupplementExist(Int32 accountNo)
        {
            logger.debug("Entering ODSupplementServiceImpl.isOpenSupplementExist()");

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            bool status = false;
            try
            {
                status = odowDaoFactory.getODSupplementDao().isOpenSupplementExist(accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODSupplementServiceImpl.isOpenSupplementExist()-Data[" + AppUtil.GiveStringOfParas(data) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODSupplementServiceImpl.isOpenSupplementExist() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Ending ODSupplementServiceImpl.isOpenSupplementExist()");
            return status;
        }
    }
}
