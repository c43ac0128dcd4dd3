/*
 * Records a permit amendment and serves a set of permit lookups. The amendment path reads the
 * current permit and copies it into a history row stamped by convertToPermitHistDto. It then
 * updates the permit, inserts an open amendment supplement, and writes comments, an activity entry
 * and special-field values, all inside one ReadCommitted TransactionScope with a transaction-log
 * entry beside each table write. Most other methods pass their arguments straight to a DAO, log
 * the argument dictionary at fatal level on failure and rethrow a wrapped exception; two lookups
 * instead swallow a DAO timeout. convertToPermitHistDto and convertToPermitDto copy fields between
 * the live and history shapes, and the former advances the lastLogServiceTs field on every call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.UI.WebControls;

using GenServiceLayer.Util;
using GenServiceLayer.service;

using GenUtil;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO;

using GenUtil.Util;
using GenUtil.Util.OO;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl : ODPermitService
    {
        /// <summary>
        /// Saves an amendment for the permit identified by the session keys (account, permit code,
        /// year, supplement sequence and PermitMm). permitDto carries the edited values and
        /// odSupplementDto the current supplement, whose SuppNbr is the base for the new number.
        /// The steps run in a fixed order: a history copy of the unchanged permit, the permit
        /// update, a new supplement row, comments, an activity entry and special-field values. Each
        /// table write is paired with a TransLog entry. Either all writes inside the scope commit
        /// together or none do.
        /// </summary>
        public void insertPermitDetailsforAmendment(ODPermitDto permitDto, List<CommentDtoVO> commentList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, ODSupplementDto odSupplementDto)
        {
            logger.debug("Entering ODPermitServiceImpl.updatePermitDto()");
            // The dictionary is used only to put the permit into the fatal log message if the try
            // block fails.
            Dictionary<string, Object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("permitDto", permitDto);
            SessionContext sessionContext = ODOWSettings.SessionContext;

            // The timeout setting is read as minutes, because TimeSpan(hours, minutes, seconds)
            // puts it in the middle slot; a setting of 5 gives a five-minute transaction limit.
            TransactionOptions txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = new System.TimeSpan(0, ODOWSettings.TransactionTimeout, 0);

            // The audit fields below are stamped before the try block. An exception from
            // getMaxClientUID or the session getters therefore reaches the caller unlogged and
            // unwrapped, and no transaction has been opened yet.
            int accuid = accountDao.getMaxClientUID(sessionContext.getPermitAccountNo());
            permitDto.setAccUID(accuid);
            permitDto.setPermitIssueTS(DateTime.Now);
            permitDto.CreateTS = DateTime.Now;
            permitDto.CreateUserId = sessionContext.getUserId();
            permitDto.LastUpdTs = DateTime.Now;
            permitDto.LastUpdUserId = sessionContext.getUserId();
            permitDto.OfficeId = sessionContext.getOfficeId();

            // The amended permit is always saved with status "O", and its status date is reset to
            // now, whatever status the caller's DTO held.
            permitDto.PermitStatus = "O";
            permitDto.PermitStatusDT = DateTime.Now;

            ODPermitHistDto permitHistDto = new ODPermitHistDto();

            try
            {
                // One TransLog instance records every before and after image written in this
                // method under the session's transaction id.
                TransLog transLog = new TransLog();
                
                // The current database copy is read before the scope opens and before anything is
                // changed. It is the source of both the history row and the BEFORE image logged at
                // the permit update, so it must still hold the old values at that point.
                ODPermitDto permitDtoObjBefoUpd = odowServiceLocator.getPermitService().getPermitDto(sessionContext.getCan(), sessionContext.getPermitCd(),
                                                            sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
                
                // TransactionScope rolls back any enlisted work if the block exits without
                // reaching scope.Complete(), for example when any step below throws.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // The history row is written first so the pre-amendment state is stored before
                    // the permit row is overwritten. convertToPermitHistDto also gives it a
                    // PermitTs that is more than one second later than the previous history
                    // timestamp it produced.
                    permitHistDto = convertToPermitHistDto(permitDtoObjBefoUpd);
                    permitDao.insertPermitODOWHist(permitHistDto);
                    transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, ODOWConstants.D_U_I_FLAG.INSERT, ODOWConstants.AB_FLAG.AFTER_UPDATE_OR_INSERT, TransLog.BLANK, permitHistDto.getString());

                    short suppNbr = 1; //when amendment process also update some permit's data like import,export info, bridges destroyed etc.
                    // The BEFORE image comes from the copy read before the scope, and the AFTER
                    // image two lines down comes from the caller's DTO, so the log shows both
                    // states of the same row.
                    transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, ODOWConstants.D_U_I_FLAG.UPDATE, ODOWConstants.AB_FLAG.BEFORE_UPDATE_OR_INSERT, TransLog.BLANK, permitDtoObjBefoUpd.getString());
                    // The permit's new supplement number is the incoming supplement number plus
                    // one, computed from odSupplementDto.SuppNbr before that field is itself
                    // incremented further down. With an incoming SuppNbr of 3, the permit gets 4.
                    permitDto.SuppNbr =  (short)(odSupplementDto.SuppNbr + (int)suppNbr);
                    odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
                    transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, ODOWConstants.D_U_I_FLAG.UPDATE, ODOWConstants.AB_FLAG.AFTER_UPDATE_OR_INSERT, TransLog.BLANK, permitDto.getString());

                    // The incoming supplement DTO is reused as the new supplement. It is marked as
                    // an open amendment effective today, and its billing, payment, shipment, flag
                    // and link fields are reset to zero, "No" or DateTime.MinValue, with payment
                    // mode "C" and mail delivery.
                    odSupplementDto.setSuppTypeInd(ODOWConstants.PermitSupplementType.AMEND_PERMIT);
                    odSupplementDto.setSuppStateInd(ODOWConstants.SupplementStatus.OPEN);
                    odSupplementDto.setSuppEffDate(DateTime.Now.Date);
                    odSupplementDto.setStatusEffDate(DateTime.MinValue);

                    odSupplementDto.setFinancialTrans(0);
                    odSupplementDto.setSessionNbr(sessionContext.getSessionNbr());
                    odSupplementDto.setBillDate(DateTime.MinValue);                  

                    odSupplementDto.setInvoiceNbr(0);
                    odSupplementDto.setInvoiceD(DateTime.MinValue);
                    odSupplementDto.setAdminFeeAmount(0.0);
                    odSupplementDto.setWaiverF(ODOWConstants.CommonValues.NO);
                    odSupplementDto.setPaymentMode("C");
                    odSupplementDto.setPaymentD(DateTime.MinValue);

                    odSupplementDto.setShipmentD(DateTime.MinValue);
                    odSupplementDto.setDeliveryType(ODOWConstants.PermitDeliveryType.MAIL);
                    odSupplementDto.setInsuranceF(ODOWConstants.CommonValues.NO);
                    odSupplementDto.setFinancialStatF(ODOWConstants.CommonValues.NO);
                    odSupplementDto.TariffF = ODOWConstants.CommonValues.NO;
                    odSupplementDto.setSafetyCertF(ODOWConstants.CommonValues.NO);
                    odSupplementDto.setLdUid(0);
                    odSupplementDto.setRouteUid(0);
                    odSupplementDto.setCreateUserId(sessionContext.getUserId());
                    // The supplement's create timestamp is taken from the permit's CreateTS, which
                    // was set to now above, so both rows carry a creation time from this call.
                    odSupplementDto.setCreateTS(permitDto.getCreateTS());
                    odSupplementDto.OfficeId = sessionContext.getOfficeId();

                    odSupplementDto.PermitDefSeqNbr = sessionContext.PermitSeqNbr;
                    // A fresh application number is drawn from a sequence for every amendment, so
                    // repeated amendments of one permit each get their own application number.
                    odSupplementDto.ApplicationNbr = supplementDao.getApplicationNbrSequence();
                    // The supplement is incremented by one here, matching the permit's SuppNbr set
                    // earlier. With an incoming SuppNbr of 3, both the permit and the new
                    // supplement row end up with 4.
                    odSupplementDto.SuppNbr = (short)(odSupplementDto.SuppNbr + (int)suppNbr);
                    odSupplementDto.LastUpdTs = DateTime.Now;
                    odSupplementDto.LastUpdUserId = sessionContext.getUserId();

                    supplementDao.insertPermitSup(odSupplementDto);

                    // The session is updated before the remaining steps because the activity log
                    // call below reads sessionContext.SupplementNbr. The special-field loop also
                    // reads the session's supplement number.
                    sessionContext.ApplNbr = odSupplementDto.ApplicationNbr;
                    sessionContext.SupplementNbr = odSupplementDto.SuppNbr;

                    transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, ODOWConstants.D_U_I_FLAG.INSERT, ODOWConstants.AB_FLAG.AFTER_UPDATE_OR_INSERT, TransLog.BLANK, odSupplementDto.getString());

                    //insert permit comments and values for special fields

                    GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, sessionContext, commentList, ODOWConstants.CommentTypeCodes.PERMIT, TransLog.BLANK);

                    // HttpContext.Current.Request is read for the client address, so this method
                    // must run during an HTTP request; outside one, HttpContext.Current is null
                    // and the call throws, rolling the scope back.
                    new ActivityLog().addActivityToLog(Convert.ToChar(AppType.OO), sessionContext.getUserId(), sessionContext.getOfficeId(), sessionContext.getWorkstationId(), HttpContext.Current.Request.UserHostAddress,
                "PERMIT DETAILS", sessionContext.getPermitAccountNo(), sessionContext.SupplementNbr,
                sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSeqNbr, sessionContext.PermitSupSeqNo, odSupplementDto.ApplicationNbr,
                odSupplementDto.PermitNbr, sessionContext.PermitCategory, string.Empty, sessionContext.PermitMm);



                    // Every special-field value is stamped with the session's account, year,
                    // supplement sequence, supplement number and PermitMm before the bulk save, so
                    // they attach to the amended supplement. The user id is upper-cased and
                    // trimmed. An empty list skips the loop and passes an empty list on.
                    foreach (McsPermitSpecialFieldValueDto t in McsPermitSpecialFieldValueDtos)
                    {
                        t.AccountNbr = sessionContext.PermitAccountNo;
                        t.PermitCcyy = sessionContext.PermitCcYy;
                        t.SupSeqNbr = sessionContext.PermitSupSeqNo;
                        t.SupNbr = sessionContext.getSupplementNbr();
                        t.LastUpdTs = DateTime.Now;
                        t.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
                        t.OfficeId = sessionContext.OfficeId;
                        t.PermitMm = sessionContext.PermitMm;
                    }

                    odowServiceLocator.getPermitSpecialFieldValueService().InsertUpdateMcsPermitSpecialFieldValueDto(sessionContext, McsPermitSpecialFieldValueDtos, TransLog.BLANK);

                    // Complete is reached only after every write above has succeeded. Disposing
                    // the scope at the closing brace then commits. Without this call the whole
                    // amendment is rolled back.
                    scope.Complete();
                }
            }

            catch (Exception e)
            {
                // Any failure inside the try, including the read before the scope, is logged with
                // the permit data and rethrown as a plain Exception that wraps the original.
                logger.fatal("Exception in ODPermitServiceImpl.updatePermitDto()-Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new Exception("Exception in ODPermitServiceImpl.updatePermitDto()" + e.Message, e);
            }
            logger.debug("Exiting from ODPermitServiceImpl.updatePermitDto()");
        }


        /// <summary>
        /// Updates one permit row, identified by account, permit code, year, sequence number and
        /// PermitMm, with the values in permitDto through the DAO's UpdateForAsyncUpdate. No
        /// transaction scope or TransLog entry is created here.
        /// </summary>
        public void updatePermitDto(int accountNo, string permitCd, int year, int seqNo, ODPermitDto permitDto, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.updatePermitDto()");
            Dictionary<string, Object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("accountNo", accountNo);
            keyValuePairs.Add("permitCd", permitCd);
            keyValuePairs.Add("year", year);
            keyValuePairs.Add("seqNo", seqNo);
            keyValuePairs.Add("permitMm", permitMm);

            try
            {
                // year is cast to short, and C# casts are unchecked by default, so year must fit
                // in a short to reach the DAO unchanged.
                odowDaoFactory.getPermitDao().UpdateForAsyncUpdate(accountNo, permitCd, (short)year, seqNo, permitDto, permitMm);
            }
            catch (Exception e)
            {
                // The failure log adds the output of StringUtil.InvokeMethods on permitDto to the
                // key fields, so the DTO's values appear next to the key parameters.
                logger.fatal("Exception in ODPermitServiceImpl.updatePermitDto()-Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "," + GenUtil.Util.StringUtil.InvokeMethods(permitDto) + "]" + e.Message, e);
                throw new Exception("Exception in ODPermitServiceImpl.updatePermitDto()" + e.Message, e);
            }
            logger.debug("Exiting from ODPermitServiceImpl.updatePermitDto()");
        }

        /// <summary>
        /// Returns one page of permits matching the permit number, USDOT, tag and VIN filters,
        /// sorted by the given expression and direction. totalNoRecords is written back to the
        /// caller with the full match count.
        /// </summary>
        public DataSet getPermitRevocationDS(string permitNo, int USDOT, string tagNo, string VIN, string sortExpression, string sortDirection, int pageIndex, int pageSize, ref int totalNoRecords)
        {
            logger.debug("Entering in ODPermitServiceImpl.getPermitRevocationDS()");
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            keyValuePairs.Add("permitNo", permitNo);
            keyValuePairs.Add("USDOT", USDOT);
            keyValuePairs.Add("tagNo", tagNo);
            keyValuePairs.Add("VIN", VIN);
            keyValuePairs.Add("sortExpression", sortExpression);
            keyValuePairs.Add("sortDirection", sortDirection);
            keyValuePairs.Add("pageIndex", pageIndex);
            keyValuePairs.Add("pageSize", pageSize);
            // totalNoRecords is captured here with the value the caller passed in, before the
            // count query replaces it, so the failure log shows the incoming value.
            keyValuePairs.Add("totalNoRecords", totalNoRecords);
            DataSet permitRevocationDS = null;
            try
            {
                // The count query runs first and its result is then passed by ref into the page
                // query. Whatever that query leaves in totalNoRecords is what the caller receives.
                totalNoRecords = permitDao.getPermitRevocationDSCount(permitNo, USDOT, tagNo, VIN);
                permitRevocationDS = permitDao.getPermitRevocationDS(permitNo, USDOT, tagNo, VIN, sortExpression, sortDirection, pageIndex, pageSize, ref totalNoRecords);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPermitRevocationDS() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                // The wrapped BusinessException message includes e.GetBaseException(), which gives
                // the innermost exception's text rather than the outer message.
                throw new BusinessException("Exception in ODPermitServiceImpl.getPermitRevocationDS() from database." + e.GetBaseException(), e);
            }
            logger.debug("Ending of ODPermitServiceImpl.getPermitRevocationDS()");
            return permitRevocationDS;
        }

        /// <summary>
        /// Returns one page of reprint candidates for the account, year, permit code, permit
        /// number, registrant name and PermitMm, by calling getDSForReprintPermit with three of its
        /// filters fixed.
        /// </summary>
        public DataSet getDSForReprintPermitForWizard(int accountno, short permityear, string permitcode, string permitno, string regName, string sortexpression,
                        SortDirection direction, int pageindex, int pagesize, short permitMm)
        {
            logger.debug("Entering in ODPermitServiceImpl.getDSForReprintPermitForWizard()");
            Dictionary<string, object> keyValuePairs = new Dictionary<string, object>();
            keyValuePairs.Add("accountno", accountno);
            keyValuePairs.Add("permityear", permityear);
            keyValuePairs.Add("permitcode", permitcode);
            keyValuePairs.Add("permitno", permitno);
            keyValuePairs.Add("regName", regName);
            keyValuePairs.Add("sortexpression", sortexpression);
            keyValuePairs.Add("direction", direction);
            keyValuePairs.Add("pagesize", pagesize);
            keyValuePairs.Add("pageindex", pageindex);
            keyValuePairs.Add("permitMm", permitMm);
            DataSet ds = null;
            try
            {
                // The fixed arguments -1, DateTime.MinValue and "" are always sent in place of
                // three of the DAO's filters. pagesize is passed by ref, but it is a value
                // parameter of this method, so anything the DAO writes back stays local and is not
                // returned.
                ds = permitDao.getDSForReprintPermit(accountno, permityear, permitcode, permitno, -1, regName, DateTime.MinValue, "", pageindex, sortexpression, direction, ref pagesize, permitMm);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getDSForReprintPermitForWizard() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new BusinessException("Exception in ODPermitServiceImpl.getDSForReprintPermitForWizard() from database." + e.GetBaseException(), e);
            }
            logger.debug("Ending of ODPermitServiceImpl.getDSForReprintPermitForWizard()");
            return ds;
        }

        /// <summary>
        /// Returns the permits the DAO finds for routing reports by permit number.
        /// </summary>
        public List<ODPermitDto> getPermitDtosforRoutingReports(string permitnbr)
        {
            logger.debug("Entering OdPermitServiceImpl.getPermitDtosforRoutingReports()");
            Dictionary<string, Object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("permitnbr", permitnbr);
            // The list starts empty so that a timed-out query, which is swallowed below, returns
            // an empty list instead of null.
            List<ODPermitDto> permitDtos = new List<ODPermitDto>();
            try
            {
                permitDtos = permitDao.getPermitDtosforRoutingReports(permitnbr);
            }
            catch (DaoException de)
            {
                // A timeout is logged and not rethrown, so the caller cannot tell a timeout from a
                // search with no results. Any other DaoException becomes a BusinessException.
                if (de.isTimedOut())
                {
                    logger.fatal("Time out Exception at OdPermitServiceImpl.getPermitDtosforRoutingReports() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + de.Message, de);
                }
                else
                {
                    logger.fatal("Exception at OdPermitServiceImpl.getPermitDtosforRoutingReports() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + de.Message, de);
                    // This BusinessException is not caught by the catch (Exception) clause below,
                    // because C# does not pass an exception thrown inside one catch clause to a
                    // sibling clause.
                    throw new BusinessException("Exception at OdPermitServiceImpl.getPermitDtosforRoutingReports() from database : " + de.Message, de);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching OdPermitServiceImpl.getPermitDtosforRoutingReports() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching OdPermitServiceImpl.getPermitDtosforRoutingReports() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting OdPermitServiceImpl.getPermitDtosforRoutingReports()");
            return permitDtos;
        }

        /// <summary>
        /// Looks up one permit by account, permit number, date range, load type, weight, status and
        /// PermitMm. The dates and weight are passed as strings exactly as given, and the result is
        /// whatever the DAO returns.
        /// </summary>
        public ODPermitDto getPermitDtoByPermitDetails(int accountNo, string permitNbr, string fromdate, string todate, string loadtype, string weight, string permitStatus, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDtoByPermitDetails()");

            Dictionary<string, Object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("accountNo", accountNo);
            keyValuePairs.Add("permitNbr", permitNbr);
            keyValuePairs.Add("fromdate", fromdate);
            keyValuePairs.Add("todate", todate);
            keyValuePairs.Add("loadtype", loadtype);
            keyValuePairs.Add("weight", weight);
            keyValuePairs.Add("permitStatus", permitStatus);
            keyValuePairs.Add("permitMm", permitMm);


            ODPermitDto dto = null;
            try
            {
                dto = permitDao.getPermitDtoByPermitDetails(accountNo, permitNbr, fromdate, todate, loadtype, weight, permitStatus, permitMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDtoByPermitDetails()-Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDtoByPermitDetails() from database." + e.Message, e);
            }
            logger.debug("Ending of ODPermitServiceImpl.getPermitDtoByPermitDetails()");
            return dto;
        }

        /// <summary>
        /// Returns the permits the DAO selects for the replace-permit process, filtered by account,
        /// year, permit number, registrant name, permit type and PermitMm. The list is whatever the
        /// DAO returns.
        /// </summary>
        public List<ODPermitDto> getDtoForReplacePermitProcess(int accountNo, int permitYear, string permitNo, string regName, string permitType, short permitMm)
        {
            logger.debug("Entering ODPermitServiceImpl.getDtoForReplacePermitProcess()");
            Dictionary<string, Object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("accountNo", accountNo);
            keyValuePairs.Add("permitYear", permitYear);
            keyValuePairs.Add("permitNo", permitNo);
            keyValuePairs.Add("regName", regName);
            keyValuePairs.Add("permitType", permitType);
            keyValuePairs.Add("permitMm", permitMm);

            List<ODPermitDto> permitDtos = null;
            try
            {
                permitDtos = permitDao.getDtoForReplacePermitProcess(accountNo, permitYear, permitNo, regName, permitType, permitMm);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getDtoForReplacePermitProcess() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDtoForReplacePermitProcess() from database." + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getDtoForReplacePermitProcess()");
            return permitDtos;
        }

        #region convertToPermitHistDto
        /// <summary>
        /// Builds a history row from a live permit by copying each field. It assigns a new PermitTs
        /// that moves forward on every call, so history rows written in quick succession do not
        /// share a timestamp.
        /// </summary>
        public ODPermitHistDto convertToPermitHistDto(ODPermitDto permitDto)
        {
            ODPermitHistDto permitHistDo = new ODPermitHistDto();
            permitHistDo.AccountNbr = permitDto.AccountNbr;
            permitHistDo.PermitCD = permitDto.PermitCD;
            permitHistDo.PermitCCYY = permitDto.PermitCCYY;
            permitHistDo.SeqNbr = permitDto.SeqNbr;
            // Rebuilding the time from its parts keeps the current time only to whole
            // milliseconds, dropping the finer ticks of DateTime.Now.
            DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, DateTime.Now.Millisecond);
            // The loop adds whole seconds until the time is more than one second past the previous
            // stamp. With a previous stamp of 10:00:00.500 and a current time of 10:00:01.200, one
            // step gives 10:00:02.200, which is past 10:00:01.500, so the loop stops there.
            while (dt <= lastLogServiceTs.AddSeconds(1))
                dt = dt.AddSeconds(1);
            // A time in the last 100 milliseconds of a second is pushed 101 ms into the next
            // second. For example, 10:00:05.950 becomes 10:00:06.051, so a stored stamp never has
            // a millisecond value of 900 or more.
            if (dt.Millisecond >= 900)
                dt = dt.AddMilliseconds(101);
            // The stamp is saved in the lastLogServiceTs field so that the next call starts from
            // it. Later history rows from this object are therefore always more than one second
            // apart.
            lastLogServiceTs = dt;
            permitHistDo.PermitTs = dt;
            permitHistDo.AccUID = permitDto.AccUID;
            permitHistDo.PermitIssueTS = permitDto.PermitIssueTS;
            permitHistDo.PermitEffDT = permitDto.PermitEffDT;
            permitHistDo.PermitExpDT = permitDto.PermitExpDT;
            permitHistDo.PermitStatus = permitDto.PermitStatus;
            permitHistDo.PermitStatusDT = permitDto.PermitStatusDT;
            permitHistDo.RequesterName = permitDto.RequesterName;
            permitHistDo.RequesterNbr = permitDto.RequesterNbr;
            permitHistDo.RequestDt = permitDto.RequestDt;
            permitHistDo.RequestType = permitDto.RequestType;
            permitHistDo.GrossWGT = permitDto.GrossWGT;
            permitHistDo.TotalAxles = permitDto.TotalAxles;
            permitHistDo.EscortF = permitDto.EscortF;
            permitHistDo.IssueTo = permitDto.IssueTo;
            permitHistDo.IssueToLimit = permitDto.IssueToLimit;
            permitHistDo.RoutingReqF = permitDto.RoutingReqF;
            permitHistDo.IsConsecutiveDays = permitDto.IsConsecutiveDays;
            permitHistDo.SafetyUsdot = permitDto.SafetyUsdot;
            permitHistDo.LessorName = permitDto.LessorName;
            permitHistDo.CreateTS = permitDto.CreateTS;
            permitHistDo.CreateUserId = permitDto.CreateUserId;
            permitHistDo.LastUpdTs = permitDto.LastUpdTs;
            permitHistDo.LastUpdUserId = permitDto.LastUpdUserId;
            permitHistDo.OfficeId = permitDto.OfficeId;
            permitHistDo.IdenticalPermits = permitDto.IdenticalPermits;
            permitHistDo.BilingualF = permitDto.BilingualF;
            permitHistDo.MailingAddrUid = permitDto.MailingAddrUid;
            permitHistDo.ExemptionCode = permitDto.ExemptionCode;
            permitHistDo.FarmPltVehF = permitDto.FarmPltVehF;
            permitHistDo.SrvcLocation = permitDto.SrvcLocation;
            permitHistDo.PermitAppStatus = permitDto.PermitAppStatus;
            permitHistDo.OriginalApplicationF = permitDto.OriginalApplicationF;
            permitHistDo.EvaluationOnlyF = permitDto.EvaluationOnlyF;
            permitHistDo.SuppNbr = permitDto.SuppNbr;
            permitHistDo.WeekendTravelF = permitDto.WeekendTravelF;
            permitHistDo.PermitEffDt2 = permitDto.PermitEffDt2;
            permitHistDo.PermitExpDt2 = permitDto.PermitExpDt2;
            permitHistDo.PermitMm = permitDto.PermitMm;
            permitHistDo.AppStatusDate = permitDto.AppStatusDate;
            permitHistDo.ContactUid = permitDto.ContactUid;
            permitHistDo.SrvcProviderMailingAddF = permitDto.SrvcProviderMailingAddF;
            permitHistDo.PermitEffDt3 = permitDto.PermitEffDt3;
            permitHistDo.PermitExpDt3 = permitDto.PermitExpDt3;

            return permitHistDo;
        }
        #endregion


        /// <summary>
        /// Builds a live permit from a history row by copying each field. The history-only PermitTs
        /// is not carried over, so the result's timestamps are the copied CreateTS and LastUpdTs
        /// values.
        /// </summary>
        public ODPermitDto convertToPermitDto(ODPermitHistDto permitHistDto)
        {
            ODPermitDto permitDo = new ODPermitDto();
            permitDo.AccountNbr = permitHistDto.AccountNbr;
            permitDo.PermitCD = permitHistDto.PermitCD;
            permitDo.PermitCCYY = permitHistDto.PermitCCYY;
            permitDo.SeqNbr = permitHistDto.SeqNbr;
            permitDo.LastUpdTs = permitHistDto.LastUpdTs;
            permitDo.AccUID = permitHistDto.AccUID;
            permitDo.PermitIssueTS = permitHistDto.PermitIssueTS;
            permitDo.PermitEffDT = permitHistDto.PermitEffDT;
            permitDo.PermitExpDT = permitHistDto.PermitExpDT;
            permitDo.PermitStatus = permitHistDto.PermitStatus;
            permitDo.PermitStatusDT = permitHistDto.PermitStatusDT;
            permitDo.RequesterName = permitHistDto.RequesterName;
            permitDo.RequesterNbr = permitHistDto.RequesterNbr;
            permitDo.RequestDt = permitHistDto.RequestDt;
            permitDo.RequestType = permitHistDto.RequestType;
            permitDo.GrossWGT = permitHistDto.GrossWGT;
            permitDo.TotalAxles = permitHistDto.TotalAxles;
            permitDo.EscortF = permitHistDto.EscortF;
            permitDo.IssueTo = permitHistDto.IssueTo;
            permitDo.IssueToLimit = permitHistDto.IssueToLimit;
            permitDo.RoutingReqF = permitHistDto.RoutingReqF;
            permitDo.IsConsecutiveDays = permitHistDto.IsConsecutiveDays;
            permitDo.SafetyUsdot = permitHistDto.SafetyUsdot;
            permitDo.LessorName = permitHistDto.LessorName;
            permitDo.IdenticalPermits = permitHistDto.IdenticalPermits;
            permitDo.BilingualF = permitHistDto.BilingualF;
            permitDo.MailingAddrUid = permitHistDto.MailingAddrUid;
            permitDo.ExemptionCode = permitHistDto.ExemptionCode;
            permitDo.FarmPltVehF = permitHistDto.FarmPltVehF;
            permitDo.SrvcLocation = permitHistDto.SrvcLocation;
            permitDo.PermitAppStatus = permitHistDto.PermitAppStatus;
            permitDo.AppStatusDate = permitHistDto.AppStatusDate;
            permitDo.OriginalApplicationF = permitHistDto.OriginalApplicationF;
            permitDo.CreateTS = permitHistDto.CreateTS;
            permitDo.CreateUserId = permitHistDto.CreateUserId;
            permitDo.LastUpdTs = permitHistDto.LastUpdTs;
            permitDo.LastUpdUserId = permitHistDto.LastUpdUserId;
            permitDo.OfficeId = permitHistDto.OfficeId;
            permitDo.EvaluationOnlyF = permitHistDto.EvaluationOnlyF;
            permitDo.SuppNbr = permitHistDto.SuppNbr;
            permitDo.WeekendTravelF = permitHistDto.WeekendTravelF;
            permitDo.PermitEffDt2 = permitHistDto.PermitEffDt2;
            permitDo.PermitExpDt2 = permitHistDto.PermitExpDt2;
            permitDo.PermitMm = permitHistDto.PermitMm;
            permitDo.ContactUid = permitHistDto.ContactUid;
            permitDo.SrvcProviderMailingAddF = permitHistDto.SrvcProviderMailingAddF;
            permitDo.PermitEffDt3 = permitHistDto.PermitEffDt3;
            permitDo.PermitExpDt3 = permitHistDto.PermitExpDt3;

            return permitDo;
        }


        /// <summary>
        /// Returns the permits linked to a request number through the DAO's
        /// getPermitDtoListByRequestNbr. The failure log holds only the exception text and none of
        /// the input values.
        /// </summary>
        public List<ODPermitDto> getPemitDtosByRequestNo(int requestNo)
        {
            logger.debug("Entering ODPermitServiceImpl.getPemitDtosByRequestNo()");

            List<ODPermitDto> odPermitDtoList = null;

            try
            {
                odPermitDtoList = odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(requestNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPemitDtosByRequestNo():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.getPemitDtosByRequestNo():" + e.Message, e);
            }

            logger.debug("Exiting ODPermitServiceImpl.getPemitDtosByRequestNo()");

            return odPermitDtoList;
        }

        /// <summary>
        /// Returns the sequence number the DAO gives for the account and permit code. The local
        /// starts at 0, but any exception is rethrown, so the caller receives either the DAO's
        /// value or an exception.
        /// </summary>
        public int getpermitSeqnbr(int accNbr, string permitCD)
        {
            logger.debug("Entering ODPermitServiceImpl.getpermitSeqnbr()");

            int permitseqnbr = 0;

            try
            {
                permitseqnbr = odowDaoFactory.getPermitDao().getpermitSeqnbr(accNbr, permitCD);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getpermitSeqnbr():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.getpermitSeqnbr():" + e.Message, e);
            }

            logger.debug("Exiting ODPermitServiceImpl.getpermitSeqnbr()");

            return permitseqnbr;
        }

        /// <summary>
        /// Runs the paged permit search with every filter passed to the DAO unchanged. totalCount
        /// is written back by ref with the match count, and isTimeOut tells the caller whether a
        /// timeout produced the empty result.
        /// </summary>
        public DataSet getPermitDtoListForSearch(int accountNbr, int cvor,
                        string nscNbr, string legalName, string permitCode, string permitCategory, Boolean useNotIn, string basejur, int appNbr, string appStatus,
                        string IssuedLocation, string PermitNbr, string PermitStatus, int ExpiryYear, short permitMm, string SupType, string startDate, string endDate,
                        int CurrentIndex, string SortExpression, SortDirection sortDirection, int count, ref int totalCount, string application,
                        string issueFromDate, string issueToDate, int invoiceNbr, int srvcProviderCan, string distinctFields, string languagePreferences, out Boolean isTimeOut)
        {
            logger.debug("Entering in ODPermitDaoSql.getPermitDtoListForSearch()");
            // The logged dictionary holds only some of the filters. useNotIn, SupType, the paging
            // and sort arguments, application, the issue dates and languagePreferences do not
            // appear in failure logs.
            Dictionary<string, object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("AccountNbr", accountNbr);
            keyValuePairs.Add("CVOR", cvor);
            keyValuePairs.Add("NscNbr", nscNbr);
            keyValuePairs.Add("LegalName", legalName);
            keyValuePairs.Add("PermitCode", permitCode);
            keyValuePairs.Add("PermitCategory", permitCategory);
            keyValuePairs.Add("BaseJur", basejur);
            keyValuePairs.Add("ApplicationNumber", appNbr);
            keyValuePairs.Add("ApplicationStatus", appStatus);
            keyValuePairs.Add("IssuedLocation", IssuedLocation);
            keyValuePairs.Add("PermitVCENumber", PermitNbr);
            keyValuePairs.Add("PermitVCEStatus", PermitStatus);
            keyValuePairs.Add("ExpiryYear", ExpiryYear);
            keyValuePairs.Add("StartDate", startDate);
            keyValuePairs.Add("EndDate", endDate);
            keyValuePairs.Add("Count", count);
            keyValuePairs.Add("permitMm", permitMm);
            keyValuePairs.Add("invoiceNbr", invoiceNbr);
            keyValuePairs.Add("srvcProviderCan", srvcProviderCan);
            keyValuePairs.Add("distinctFields", distinctFields);

            // As an out parameter, isTimeOut must be assigned before any return. It is set to
            // false first so every successful path reports no timeout, and only the timeout branch
            // below changes it.
            isTimeOut = false;
            // A new empty DataSet is the value returned when the query times out. On success it is
            // replaced by the DAO's result.
            DataSet dsPermit = new DataSet();
            try
            {
                dsPermit = odowDaoFactory.getPermitDao().getPermitDtoListForSearch(accountNbr, cvor, nscNbr,
                                                    legalName, permitCode, permitCategory, useNotIn, basejur, appNbr, appStatus, IssuedLocation, PermitNbr, PermitStatus,
                                                    ExpiryYear, permitMm, SupType, startDate, endDate, CurrentIndex, SortExpression, sortDirection, count, ref totalCount, application, issueFromDate, issueToDate, invoiceNbr, srvcProviderCan, distinctFields, languagePreferences);

            }
            catch (DaoException de)
            {
                // A timed-out query is swallowed here and sets isTimeOut, so the caller receives
                // the empty DataSet created above. Any other DaoException is logged and rethrown.
                if (de.isTimedOut())
                {
                    logger.fatal("Time out Exception at ActivityLogServiceImpl.getDetailsOfUserDS() -Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + de.Message, de);
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception in ODPermitServiceImpl.getPermitDtoListForSearch()-Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + de.Message, de);
                    // The non-timeout DaoException is rethrown as a plain Exception. The catch
                    // (Exception) clause below does not see it, because it is thrown from inside a
                    // sibling catch.
                    throw new Exception("Exception in ODPermitServiceImpl.getPermitDtoListForSearch()" + de.Message, de);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPermitDtoListForSearch()-Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new Exception("Exception in ODPermitServiceImpl.getPermitDtoListForSearch()" + e.Message, e);
            }
            logger.debug("Exiting from ODPermitServiceImpl.getPermitDtoListForSearch()");
            return dsPermit;
        }

        /// <summary>
        /// Returns the permits linked to a request number. It calls the same DAO method as
        /// getPemitDtosByRequestNo but adds the request number to the failure log.
        /// </summary>
        public List<ODPermitDto> getPermitDtoListByRequestNbr(int requestNbr)
        {
            logger.debug("Entering in ODPermitServiceImpl.getPermitDtoListByRequestNbr()");
            Dictionary<string, object> keyValuePairs = new Dictionary<string, Object>();
            keyValuePairs.Add("requestNbr", requestNbr);

            List<ODPermitDto> odPermitDtoList = new List<ODPermitDto>();
            try
            {
                // The empty list created above is replaced by the DAO's result. Because every
                // exception is rethrown, the caller never receives that initial empty list from a
                // failed call.
                odPermitDtoList = odowDaoFactory.getPermitDao().getPermitDtoListByRequestNbr(requestNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPermitDtoListByRequestNbr()-Data[" + StringUtil.GiveStringOfParas(keyValuePairs) + "]" + e.Message, e);
                throw new Exception("Exception in ODPermitServiceImpl.getPermitDtoListByRequestNbr()" + e.Message, e);
            }
            logger.debug("Exiting from ODPermitServiceImpl.getPermitDtoListByRequestNbr()");
            return odPermitDtoList;
        }

    }
}
