#region namespaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Transactions;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using Newtonsoft.Json;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.Routing.VO;
using GenDataLayer;
#endregion

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    ///  The Class is useful for doing any business logic
    ///  related to OD-OW Permit.
    ///  Purpose: All business logic are handled
    /// </summary>
    public partial class ODPermitServiceImpl : ODPermitService
    {

        /// <summary>
        /// One static logger is shared by every instance; each method here uses it for debug entry
        /// and exit lines and fatal failure lines.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODPermitServiceImpl));
        /// <summary>
        /// Set once, from the local clock, when the type is first initialized; nothing in these
        /// methods reads or updates it.
        /// </summary>
        private static DateTime lastLogServiceTs = DateTime.Now;

        /// <summary>
        /// Passes the context and process date straight to permitDao and returns its DataSet
        /// unchanged, null included. Any failure is logged with its full text and rethrown as a
        /// plain Exception whose message is prefixed with the method name, with the original kept
        /// as the inner exception.
        /// </summary>
        public DataSet getStaleDatedPermitDataSet(SessionContext context, DateTime processDate)
        {
            logger.debug("Entering ODPermitServiceImpl.getStaleDatedPermitDataSet()");
            DataSet DS = null;
            try
            {
                DS = permitDao.getStaleDatedPermitDataSet(context, processDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getStaleDatedPermitDataSet():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getStaleDatedPermitDataSet():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getStaleDatedPermitDataSet()");
            return DS;
        }

        public DataSet getRenewalNoticeDataSet(SessionContext context, int month, int year, int accountNo)
        {
            logger.debug("Entering ODPermitServiceImpl.getRenewalNoticeDataSet()");
            DataSet DS = null;
            try
            {
                // The configured convert user id is passed to the query alongside the caller's
                // month, year and account number, so the caller cannot override it.
                string ooConvertUserId = ODOWSettings.OOConvertUserId;

                DS = permitDao.getRenewalNoticeDataSet(context, month, year, ooConvertUserId, accountNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getRenewalNoticeDataSet():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getRenewalNoticeDataSet():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getRenewalNoticeDataSet()");
            return DS;
        }

        /// <summary>
        /// Method to get list of permitodowdto by account number
        /// </summary>
        /// <param name="AccNbr">int </param>
        /// <returns>List<ODPermitDto></returns>
        public List<ODPermitDto> getPermitDtoListByPermitAccountNbr(int AccNbr)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitDtoListByPermitAccountNbr()");
            List<ODPermitDto> lstODPermitDto = null;
            try
            {
                // Reads through the factory's DAO rather than the permitDao field; the list is
                // returned as the DAO gives it, null included.
                lstODPermitDto = odowDaoFactory.getPermitDao().getPermitDtoListByPermitAccountNbr(AccNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPermitDtoListByPermitAccountNbr():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getPermitDtoListByPermitAccountNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPermitDtoListByPermitAccountNbr()");
            return lstODPermitDto;
        }

        /// <summary>
        /// Get next Sequence number
        /// </summary>
        /// <param name="AccNbr">int</param>
        /// <param name="PermitCd">string</param>
        /// <returns>int</returns>
        public int getNewSeqNbr(int AccNbr, string PermitCd)
        {
            logger.debug("Entering ODPermitServiceImpl.getNewSeqNbr()");
            int SeqNbr = 0;
            try
            {
                // The third argument to the DAO is always 0 from this entry point, so callers only
                // choose the account number and permit code.
                SeqNbr = odowDaoFactory.getPermitDao().getNewSeqNbr(AccNbr, PermitCd, 0);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getNewSeqNbr():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getNewSeqNbr():" + ex.Message, ex);
            }

            logger.debug("Exiting ODPermitServiceImpl.getNewSeqNbr()");
            return SeqNbr;
        }

        /// <summary>
        /// Gets the Restriction Notification data.
        /// </summary>
        /// <returns>List<RestrictionNotificationVo></returns>
        /// <param name="restrictionEffDate">DateTime</param>
        /// <param name="restrictionEndDate">DateTime</param>
        public List<RestrictionNotificationVo> GetRestrictionNotificationVo(DateTime restrictionEffDate, DateTime restrictionEndDate)
        {

            logger.debug("Entering ODPermitServiceImpl.GetRestrictionNotificationVo()");

            List<RestrictionNotificationVo> restrictionNotificationVoList = null;
            try
            {
                // Both dates are forwarded unchanged; this method adds no range check of its own.
                restrictionNotificationVoList = odowDaoFactory.getPermitDao().GetRestrictionNotificationVo(restrictionEffDate, restrictionEndDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.GetRestrictionNotificationVo():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.GetRestrictionNotificationVo():" + ex.Message, ex);
            }

            logger.debug("Exiting ODPermitServiceImpl.GetRestrictionNotificationVo()");
            return restrictionNotificationVoList;
        }

        /// <summary>
        /// Method to get Permit Hist Dto based on certain parameters
        /// </summary>
        /// <param name="accountNo">int</param>
        /// <param name="permitCode">string</param>
        /// <param name="year">short</param>
        /// <param name="seqNo">int</param>
        /// <param name="permitMm">short</param>
        /// <param name="supNbr">int</param>
        /// <returns>ODPermitHistDto</returns>
        public ODPermitHistDto getPermitHistDtoForEnq(int accountNo, string permitCode, short year, int seqNo, short permitMm, int supNbr)
        {
            ODPermitHistDto odPermitHistDto = null;
            logger.debug("Entering ODPermitServiceImpl.getPermitHistDtoForEnq()");

            try
            {
                // The six values together form the lookup key; whatever the DAO returns, including
                // null when nothing matches, goes back to the caller.
                odPermitHistDto = odowDaoFactory.getPermitDao().getPermitHistDtoForEnq(accountNo, permitCode, year, seqNo, permitMm, supNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPermitHistDtoForEnq():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getPermitHistDtoForEnq():" + ex.Message, ex);
            }

            logger.debug("Exiting ODPermitServiceImpl.getPermitHistDtoForEnq()");
            return odPermitHistDto;
        }

        /// <summary>
        /// Gets the issue date for a permit based on the invoice nbr of the permit
        /// </summary>
        /// <param name="invoiceNbr">int</param>
        /// <returns>List<ODSupplementDto></returns>
        public List<ODSupplementDto> getIssueDateByInvoiceNbr(int invoiceNbr)
        {
            List<ODSupplementDto> odSupplementDtos = null;
            logger.debug("Entering ODPermitServiceImpl.getIssueDateByInvoiceNbr()");
            try
            {
                // Returns the supplement list for the invoice as given by the DAO; the issue date
                // is read from these DTOs by the caller.
                odSupplementDtos = odowDaoFactory.getPermitDao().getIssueDateByInvoiceNbr(invoiceNbr);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getIssueDateByInvoiceNbr():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getIssueDateByInvoiceNbr():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getIssueDateByInvoiceNbr()");
            return odSupplementDtos;
        }

        /// <summary>
        /// Method to compare old and new dto and insert old dto to permit hist table if
        /// anything has chnaged
        /// </summary>
        /// <param name="permitDtoOld">ODPermitDto</param>
        /// <param name="permitDto">ODPermitDto</param>
        ///<param name="prgrmGroupInd">string</param>
        public void insertPermitHistIfChanged(ODPermitDto permitDtoOld, ODPermitDto permitDto, string prgrmGroupInd, SessionContext Context)
        {
            logger.debug("Entering ODPermitServiceImpl.insertPermitHistIfChanged()");
            try
            {
                // Created before the comparison, so it exists even when nothing has changed and no
                // entry is written.
                TransLog TR = new TransLog();
                // A history row is written only if at least one of the listed fields differs
                // between the old and new DTO. Changes to any field not in this list, such as
                // LastUpdTs, are not treated as a change, and the method then returns without
                // writing anything.
                if (permitDto.PermitEffDT != permitDtoOld.PermitEffDT ||
                    permitDto.PermitEffDt2 != permitDtoOld.PermitEffDt2 ||
                    permitDto.PermitEffDt3 != permitDtoOld.PermitEffDt3 ||
                    permitDto.PermitExpDt2 != permitDtoOld.PermitExpDt2 ||
                    permitDto.PermitExpDT != permitDtoOld.PermitExpDT ||
                    permitDto.PermitExpDt3 != permitDtoOld.PermitExpDt3 ||
                    permitDto.IdenticalPermits != permitDtoOld.IdenticalPermits ||
                    permitDto.BilingualF != permitDtoOld.BilingualF ||
                    permitDto.MailingAddrUid != permitDtoOld.MailingAddrUid ||
                    permitDto.ExemptionCode != permitDtoOld.ExemptionCode
                    || permitDto.FarmPltVehF != permitDtoOld.FarmPltVehF
                    || permitDto.SrvcLocation != permitDtoOld.SrvcLocation
                    || permitDto.PermitAppStatus != permitDtoOld.PermitAppStatus
                    || permitDto.WeekendTravelF != permitDtoOld.WeekendTravelF
                    || permitDto.PermitStatus != permitDtoOld.PermitStatus
                    || permitDto.ContactUid != permitDtoOld.ContactUid
                    || permitDto.AccUID != permitDtoOld.AccUID
                    || permitDto.LastUpdUserId != permitDtoOld.LastUpdUserId
                    || permitDto.OfficeId != permitDtoOld.OfficeId
                    || permitDto.SuppNbr != permitDtoOld.SuppNbr
                    || permitDto.PermitMm != permitDtoOld.PermitMm
                    || permitDto.AppStatusDate != permitDtoOld.AppStatusDate
                    || permitDto.ContactUid != permitDtoOld.ContactUid
                    || permitDto.SrvcProviderMailingAddF != permitDtoOld.SrvcProviderMailingAddF)
                {
                    // The history row is built from the old DTO, so it keeps the permit's state
                    // before the change; this method does not save the new DTO itself.
                    ODPermitHistDto permitHistDto = convertToPermitHistDto(permitDtoOld);
                    // The history insert runs before its trans log entry. Neither runs inside a
                    // transaction scope created here, so atomicity depends on the caller.
                    permitDao.insertPermitODOWHist(permitHistDto);
                    //To Populate Trans Log before adding new row to the Table
                    TR.insertTransLog(Context, Context.getTransectionId(),
                    DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A",
                    prgrmGroupInd, permitHistDto.getString());

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODPermitServiceImpl.insertPermitHistIfChanged():" + e);
                throw new Exception("Exception in ODPermitServiceImpl.insertPermitHistIfChanged():" + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.insertPermitHistIfChanged()");
        }

        /// <summary>
        /// Gets the no of identical permit for each invoice
        /// </summary>
        /// <param name="invoiceNos">List<int></param>
        /// <returns>Dictionary<int, int></returns>
        public Dictionary<int, int> getNoOfIdenticalPermit(List<int> invoiceNos)
        {
            // The empty dictionary is replaced by the DAO result, so a null result from the DAO
            // reaches the caller as null, not as an empty dictionary.
            Dictionary<int, int> noOfIdenticalPermits = new Dictionary<int, int>();
            logger.debug("Entering ODPermitServiceImpl.getNoOfIdenticalPermit()");
            try
            {
                noOfIdenticalPermits = odowDaoFactory.getPermitDao().getNoOfIdenticalPermit(invoiceNos);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getNoOfIdenticalPermit():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getNoOfIdenticalPermit():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getNoOfIdenticalPermit()");
            return noOfIdenticalPermits;
        }

        /// <summary>
        /// Method to update permit DTO only with logging
        /// </summary>
        /// <param name="permitDto">ODPermitDto permitDto</param>
        /// <returns>void</returns>
        public void updatePermitDtoOnly(ODPermitDto permitDto, string PrgramGrpInd, ODPermitDto permitDtoOld = null)
        {
            logger.debug("Entering ODPermitServiceImpl.updatePermitDtoOnly()");
            // This dictionary is only used to put the permit DTO's parameters into the fatal log
            // message if the update fails.
            Dictionary<string, object> htParams = new Dictionary<string, object>();
            htParams.Add("permitDto", permitDto);

            // The trans log entries use the static settings context, not a context passed by the
            // caller; its user and office also become the update stamp below.
            SessionContext context = ODOWSettings.SessionContext;

            TransactionOptions transOptions = new TransactionOptions();
            transOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds) makes the setting a count of minutes; for example,
            // a TransactionTimeout of 5 gives a five-minute scope timeout.
            transOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            try
            {
                TransLog transLog = new TransLog();
                ODPermitHistDto permitHistDto = new ODPermitHistDto();
                // When the caller passes no old DTO, it is reloaded by the permit's key fields.
                // This read happens before the scope opens, so it is not part of the transaction.
                if (permitDtoOld == null)
                {
                    permitDtoOld = odowServiceLocator.getPermitService().getPermitDto(permitDto.AccountNbr, permitDto.PermitCD,
                                                                    permitDto.PermitCCYY, permitDto.SeqNbr, permitDto.PermitMm);
                }
                // Required joins an ambient transaction if one exists, or starts a new one.
                // Enlisted writes below commit only when Complete is reached; an exception before
                // that rolls them back.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {
                    // History is taken from the old state, so it must be built from permitDtoOld
                    // and never from permitDto, whose audit fields are overwritten a few lines
                    // later.
                    permitHistDto = convertToPermitHistDto(permitDtoOld);
                    odowDaoFactory.getPermitDao().insertPermitODOWHist(permitHistDto);

                    // The history entry is logged with the blank program group indicator, while
                    // the permit entries below carry the caller's PrgramGrpInd.
                    transLog.insertTransLog(context, context.getTransectionId(),
                            DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A",
                            TransLog.BLANK, permitHistDto.getString());

                    // These audit stamps change the caller's DTO object directly, so they stay on
                    // it even if the transaction later rolls back.
                    permitDto.LastUpdTs = System.DateTime.Now;
                    permitDto.LastUpdUserId = context.UserId;
                    permitDto.OfficeId = context.OfficeId;

                    // The order is kept as a before-image ("B") of the old DTO, then the row
                    // update, then an after-image ("A") of the new DTO, so the log brackets the
                    // change.
                    transLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", PrgramGrpInd, permitDtoOld.getString());
                    odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
                    transLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_PERMIT_ODOW, "U", "A", PrgramGrpInd, permitDto.getString());

                    scope.Complete();
                }
            }
            catch (Exception E)
            {
                // The failure and exit messages name updatePermit, not updatePermitDtoOnly, so log
                // searches for this method need that text.
                logger.fatal("Exception in ODPermitServiceImpl.updatePermit()" +
                    "-Data[" + StringUtil.GiveStringOfParas(htParams) + "]" + E.Message, E);
                throw new Exception("Exception in ODPermitServiceImpl.updatePermit()" + E.Message, E);
            }
            logger.debug("Exiting from ODPermitServiceImpl.updatePermit()");
        }

        /// <summary>
        /// Method to get previous number of permit purchased by an account
        /// </summary>
        /// <param name="permitCode">string</param>
        /// <param name="accountNo">int</param>
        /// <param name="createdTs">DateTime</param>
        /// <returns>short</returns>
        public short getPreviousNbrOfPermitPurchased(string permitCode, int accountNo, DateTime createdTs)
        {
            short PrevPermitCount = 0;
            logger.debug("Entering ODPermitServiceImpl.getPreviousNbrOfPermitPurchased()");
            try
            {
                // The type defaults to annual and becomes enhanced only when the session's permit
                // code, not the permitCode argument, matches either enhanced annual subtype,
                // ignoring case. The permitCode argument is still passed to the DAO unchanged.
                string PermitType = ODOWConstants.PermitCodes.ANNUAL;
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.SessionContext.PermitCd, new string[] { ODOWConstants.AnnualSubtypes.ENHANCED_GENERAL_LOADS, ODOWConstants.AnnualSubtypes.ENHANCED_ANNUAL_PREFABRICATED_BUILDINGS }))
                    PermitType = ODOWConstants.PermitCodes.ENHANCED;

                PrevPermitCount = permitDao.getPreviousNbrOfPermitPurchased(permitCode, accountNo, createdTs, PermitType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getPreviousNbrOfPermitPurchased():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getPreviousNbrOfPermitPurchased():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getPreviousNbrOfPermitPurchased()");
            return PrevPermitCount;
        }

        /// <summary>
        /// Method to get nbr of active permits created in previous 12 months
        /// </summary>
        /// <param name="permitCode">string</param>
        /// <param name="accountNo">int</param>
        /// <param name="createdTs">DateTime</param>
        /// <returns>short</returns>
        public short getNbrOfActivePermitsCreatedInPrev12Months(string permitCode, int accountNo, DateTime createdTs)
        {
            short PrevPermitCount = 0;
            logger.debug("Entering ODPermitServiceImpl.getNbrOfActivePermitsCreatedInPrev12Months()");
            try
            {
                string PermitType = ODOWConstants.PermitCodes.ANNUAL;
                // Same annual-or-enhanced choice as in getPreviousNbrOfPermitPurchased, again read
                // from the static session context rather than from permitCode.
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.SessionContext.PermitCd, new string[] { ODOWConstants.AnnualSubtypes.ENHANCED_GENERAL_LOADS, ODOWConstants.AnnualSubtypes.ENHANCED_ANNUAL_PREFABRICATED_BUILDINGS }))
                    PermitType = ODOWConstants.PermitCodes.ENHANCED;

                PrevPermitCount = permitDao.getNbrOfActivePermitsCreatedInPrev12Months(permitCode, accountNo, createdTs, PermitType);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.getNbrOfActivePermitsCreatedInPrev12Months():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.getNbrOfActivePermitsCreatedInPrev12Months():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.getNbrOfActivePermitsCreatedInPrev12Months()");
            return PrevPermitCount;
        }

        /// <summary>
        /// Method to check whether the identical permit exceeded the allowed count for activate application for SVC and SVH permit.
        /// Only the allowed number of identical permits can be issued within the configured months
        /// </summary>
        /// <param name="context">SessionContext</param>
        /// <param name="NoOfPermitReqested">int</param>
        /// <param name="permitStartDate">DateTime</param>
        /// <returns>AppErrors</returns>
        public AppErrors SVC9AxlePermitValidation(SessionContext context, int NoOfPermitReqested, DateTime permitStartDate)
        {
            // Returns an empty AppErrors for every permit code other than the 9-axle SVC type, and
            // adds at most one error otherwise.
            AppErrors appErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HIGH_PRODUCTIVITY_SAFE_9_AXLE))
            {
                // Loads the supplement identified by the context's account, permit code, year,
                // sequence, supplement number and month.
                ODSupplementDto OdSupplementData = odowServiceLocator.getODSupplementService().getSupplement(context.Can,
                        context.PermitCd,
                        context.PermitCcYy,
                        context.PermitSupSeqNo,
                        context.SupplementNbr,
                        context.PermitMm);
                // The count check runs only when no supplement exists yet, or when the supplement
                // is in state "O" and of the new-permit type; other supplements pass without a
                // check.
                if (OdSupplementData == null || (OdSupplementData != null && StringUtil.equalsIgnoreCase(OdSupplementData.SuppStateInd, "O")
                    && StringUtil.equalsIgnoreCase(OdSupplementData.SuppTypeInd, ODOWConstants.PermitSupplementType.NEW_PERMIT)))
                {
                    // Renewals are exempt from the identical-permit limit.
                    if (!StringUtil.equalsIgnoreCase(context.CurrentAction, ODOWConstants.PermitSupplementType.RENEW_PERMIT))
                    {
                        {
                            bool IdenticalPermitsAllowed = false;
                            // When the account has no earlier permits of this code, the window is
                            // measured from the current time.
                            DateTime firstEffectiveDate = DateTime.Now;
                            // Expects the first table's first row to hold the aggregate columns
                            // MIN_PERMIT_EFF_DT and TOTAL_PERMITS. A null in either column becomes
                            // an empty string and fails conversion, and with no catch here the
                            // exception reaches the caller directly.
                            DataSet permitDataSet = odowDaoFactory.getPermitDao().getPermitDtoListByAccountNbrAndPermitCd(context.PermitAccountNo, context.PermitCd);
                            if (permitDataSet.Tables[0].Rows.Count > 0)
                            {
                                firstEffectiveDate = Convert.ToDateTime(permitDataSet.Tables[0].Rows[0]["MIN_PERMIT_EFF_DT"].ToString().Trim());
                                // Existing permits are added to the requested number; for example,
                                // 3 existing plus 2 requested gives 5, which is then compared with
                                // AllowedIdenticalPermits.
                                NoOfPermitReqested = Convert.ToInt32(permitDataSet.Tables[0].Rows[0]["TOTAL_PERMITS"].ToString().Trim()) +
                                                                    NoOfPermitReqested;

                                // The limit applies only while now is before the first effective
                                // date plus LimitIdenticalPermitsForMonths. For example, with a
                                // first date of 10 January and 12 months, the limit holds until 10
                                // January of the next year, and after that any count is allowed.
                                if (System.DateTime.Now < firstEffectiveDate.AddMonths(UtilSettings.LimitIdenticalPermitsForMonths))
                                {
                                    if (NoOfPermitReqested <= UtilSettings.AllowedIdenticalPermits)
                                        IdenticalPermitsAllowed = true;
                                }
                                else
                                {
                                    IdenticalPermitsAllowed = true;
                                }
                            }
                            else
                            {
                                // With no earlier permits, only the requested count is compared
                                // with the allowed number.
                                if (NoOfPermitReqested <= UtilSettings.AllowedIdenticalPermits)
                                    IdenticalPermitsAllowed = true;
                            }
                            // If the user trys to enter more than the allowed identical permits within the limit period, the record is stopped from processing.
                            if (!IdenticalPermitsAllowed && permitStartDate <= firstEffectiveDate.AddMonths(UtilSettings.LimitIdenticalPermitsForMonths))
                            {
                                // The message is filled with the allowed count and the window end
                                // date as text.
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4497",
                                                            new string[] { UtilSettings.AllowedIdenticalPermits.ToString(),
                                                    StringUtil.DateToString(firstEffectiveDate.AddMonths(UtilSettings.LimitIdenticalPermitsForMonths))}).getMessage());
                            }
                        }
                    }
                }
            } return appErrors;
        }

        /// <summary>
        /// update the odowpermit details if changed such as 
        /// permit status or application Status
        /// </summary>
        /// <param name="supplementStatus"></param>
        /// <param name="accountNbr"></param>
        /// <param name="applicationNbr"></param>
        /// <returns></returns>
        public string GetPermitStatus(string supplementStatus, int accountNbr, int newApplicationNbr, int oldAapplicationNbr)
        {
            #region Implementation
            //When the supplement status is closed and new account nbr is greated than "0" 
            //then the status is changed. 
            if (accountNbr > 0 && StringUtil.equalsIgnoreCase(supplementStatus, ODOWConstants.SupplementStatusCode.CLOSED))
            {
                // For a closed supplement on an account number above zero, an unchanged
                // application number maps to display code "C" and a changed one to "L".
                if (newApplicationNbr == oldAapplicationNbr)
                {
                    return Constants.BulkPermitStatus.GetDisplayValue("C");
                }
                else
                {
                    return Constants.BulkPermitStatus.GetDisplayValue("L");
                }
            }
            // Every other case maps the supplement status code itself to its display value,
            // including a closed status when accountNbr is zero or less.
            return Constants.BulkPermitStatus.GetDisplayValue(supplementStatus); 
            #endregion
        }

        /// <summary>
        /// Tp get the list of permit numbers by the application number 
        /// </summary>
        /// <param name="applicationNbr">Application Number</param>
        /// <returns>List of Permit Numbers</returns>
        public string getPermitNbrByApplicationNbr(int applicationNbr, string permitNbrPara, bool showCount)
        {
            logger.debug("Entering ODPermitServiceImpl.getPermitNbrByApplicationNbr()");
            string permitNbr = string.Empty;
            // Collects the permit number of every supplement under the application, in the order
            // the supplement service returns them.
            List<string> permitNbrList = odowServiceLocator.getODSupplementService().
                                    getSupplementDtosByApplicationNbr(applicationNbr).Select(Item => Item.PermitNbr).ToList();
            // Only more than one number is formatted as ranges, with showCount passed to the
            // formatter. With one or none, the caller's permitNbrPara is returned unchanged, so
            // callers must supply that fallback. Exceptions here are not caught or wrapped.
            if (permitNbrList.Count > 1)
            {
                permitNbr = AppUtil.GetNumberRanges(permitNbrList, showCount);
            }
            else
            {
                permitNbr = permitNbrPara;
            }
            logger.debug("Entering ODPermitServiceImpl.getPermitNbrByApplicationNbr()");
            return permitNbr;
        }

        /// <summary>
        /// Method to get list of permitodowdto by special field value
        /// We use CurrentDate to pass the status of the permit to filter by effective date
        /// This is added as part of ODOW Permit Forfeiture(NSD11.0-3503)
        /// </summary>
        /// <param name="PermitNbr">string </param>
        /// <param name="CurrentDate">DateTime </param>
        /// <returns>List<ODSupplementDto></returns>
        public List<ODSupplementDto> gtPermitDtoListBySpecialFieldValue(string PermitNbr, DateTime CurrentDate)
        {
            logger.debug("Entering ODPermitServiceImpl.gtPermitDtoListBySpecialFieldValue()");
            List<ODSupplementDto> oDODSupplementDtoList = null;
            try
            {
                // The permit number and date are forwarded unchanged and the DAO's list is
                // returned as is.
                oDODSupplementDtoList = permitDao.gtPermitDtoListBySpecialFieldValue(PermitNbr, CurrentDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODPermitServiceImpl.gtPermitDtoListBySpecialFieldValue():" + ex);
                throw new Exception("Exception in ODPermitServiceImpl.gtPermitDtoListBySpecialFieldValue():" + ex.Message, ex);
            }
            logger.debug("Exiting ODPermitServiceImpl.gtPermitDtoListBySpecialFieldValue()");
            return oDODSupplementDtoList;
        }

        /// <summary>
        /// Sets the Sesion Number and Transction Id In Context. Used to set session number and transaction id
        /// in the sessioncontext for supplement updation from OD dashboard UI
        /// </summary>
        /// <param name="context"></param>
        /// <param name="odsupplementDto"></param>
        public void setSessionNbrAndTransectionIdInContext(SessionContext context, ODSupplementDto odsupplementDto)
        {
            // The service transaction is looked up by the supplement's session number before the
            // context is touched. If that lookup returns null, the session number is already set
            // on the context when reading ServiceTransId throws, and the transaction id stays as
            // it was.
            ServiceTransDto serTransDto = odowServiceLocator.getODWorkInProgressService().getTransactionIdFor(odsupplementDto.getSessionNbr());
            context.setSessionNbr(odsupplementDto.SessionNbr);
            // Trans log calls in this class read context.getTransectionId(), so this must run
            // before any update that logs against this context.
            context.setTransectionId(serTransDto.ServiceTransId);
        }
    }
}
