/*
 * Service methods for over-dimension permits: three query methods and two DTO lookups pass their
 * arguments to the permit DAO, log the arguments through StringUtil.GiveStringOfParas on failure,
 * and rethrow failures as BusinessException. The two update methods write a permit change and its
 * related rows inside one ReadCommitted TransactionScope, with a timeout taken from ODOWSettings.
 * Before that scope opens, both read the stored permit through the service locator using keys from
 * ODOWSettings.SessionContext. That copy is the before-state used for history rows and
 * transaction-log before-images. Work enlisted in the scope is rolled back unless every step
 * reaches scope.Complete().
 */
using System;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;
using System.Transactions;

using GenDataLayer.Dao;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using GenUtil.Dto.Routing;
using DaoException = PermitDataLayer.Dao.DaoException;

namespace PermitServiceLayer.Service.Impl
{
	public partial class ODPermitServiceImpl : ODPermitService
	{
		#region getDSForReprintBridgeAnalysisCount(int can, int tin, int usdot, String accname, short suppno, String dba, String Vinid, String platenbr, String titlenbr, String vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
		/// <summary>
		/// Returns a count from the permit DAO, or -1 when the DAO reports a timeout; every other
		/// failure is thrown as BusinessException.
		/// </summary>
		public int getDSForReprintBridgeAnalysisCount(int can, int tin, int usdot, String accname, short suppno, String dba, String Vinid, String platenbr, String titlenbr, String vehstatus, int invoiceno, bool viewallrecordinQueue, List<string> availableQTypes, short permitMm)
		{
			logger.debug("Entering ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount()");
			// The dictionary is used only to build the parameter text in the fatal log messages;
			// it is never sent to the DAO.
			Dictionary<String, object> data = new Dictionary<String, object>();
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
			int totalCnt = 0;
			try
			{
				// Only can, suppno, invoiceno and permitMm reach the DAO; the other arguments
				// appear only in the logged parameter text. The invoice number is sent as its
				// decimal string, so 1234 becomes "1234".
				totalCnt = permitDao.getDSForReprintBridgeAnalysisCount(can, suppno, Convert.ToString(invoiceno), permitMm);
			}
			catch (DaoException de)
			{
				if (de.isTimedOut())
				{
					logger.fatal("Time out Exception at ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount() -Data[" + StringUtil.GiveStringOfParas(data) + "]" +
						de.Message, de);
					// A timeout is turned into -1 rather than an exception, so callers can tell it
					// apart from a real count of zero.
					totalCnt = -1;
				}
				else
				{
					logger.fatal("Exception at ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount()-Data[" + StringUtil.GiveStringOfParas(data) + "]" +
						de.Message, de);
					// This BusinessException is not caught by the catch (Exception) clause below,
					// because a catch clause never handles exceptions thrown by a sibling catch of
					// the same try.
					throw new BusinessException("Exception at ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount() : " + de.Message, de);
				}
			}
			catch (Exception e)
			{
				// Reached only for non-DaoException failures. The message appends
				// GetBaseException(), which is the innermost exception's text, not e.Message.
				logger.fatal("Exception while fetching ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount()-Data[" + StringUtil.GiveStringOfParas(data) + "]" +
					e.Message, e);
				throw new BusinessException("Exception while fetching ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount() from database." + e.GetBaseException(), e);
			}

			logger.debug("Exiting ODPermitServiceImpl.getDSForReprintBridgeAnalysisCount()");
			return totalCnt;
		}
		#endregion

		#region getPermitDsForAnnualOverDimension(int accountNbr, String PermitVCENbr, string legalName, int CurrentIndex, String SortExpression, ref int totalCount, string permitCode, short permitMm, int count, SortDirection sortDirection)
		/// <summary>
		/// Delegates to the DAO's getPermitDsForSearchPage. totalCount is passed by ref, so the DAO
		/// sets the caller's total, while CurrentIndex, SortExpression, count and sortDirection
		/// pass through unchanged.
		/// </summary>
		public DataSet getPermitDsForAnnualOverDimension(int accountNbr, String PermitVCENbr, string legalName, int CurrentIndex, String SortExpression,
										ref int totalCount, string permitCode, short permitMm, int count, SortDirection sortDirection)
		{
			logger.debug("Entering ODPermitServiceImpl.getPermitDsForAnnualOverDimension()");
			Dictionary<String, object> data = new Dictionary<String, object>();
			data.Add("accountNbr", accountNbr);
			data.Add("PermitID", PermitVCENbr);
			data.Add("permitCode", permitCode);
			data.Add("LegalName", legalName);
			data.Add("permitMm", permitMm);
			DataSet ds = new DataSet();
			try
			{
				// The DAO result replaces the empty DataSet created above, so the caller receives
				// exactly what the DAO returns.
				ds = odowDaoFactory.getPermitDao().getPermitDsForSearchPage(accountNbr, PermitVCENbr, permitCode, legalName, permitMm,
												CurrentIndex, SortExpression, ref totalCount, count, sortDirection);
			}
			catch (DaoException de)
			{
				// A timeout is logged and rethrown as a BusinessException, so the caller can tell
				// it apart from a search with no matching permits.
				if (de.isTimedOut())
				{
					logger.fatal("Time out Exception at ODPermitServiceImpl.getPermitDsForAnnualOverDimension()-Data[" + StringUtil.GiveStringOfParas(data) + "]" +
						de.Message, de);
					throw new BusinessException("Time out Exception at ODPermitServiceImpl.getPermitDsForAnnualOverDimension() : " + de.Message, de);
				}
				else
				{
					logger.fatal("Exception at ODPermitServiceImpl.getPermitDsForAnnualOverDimension() -Data[" + StringUtil.GiveStringOfParas(data) + "]" +
						de.Message, de);
					throw new BusinessException("Exception at ODPermitServiceImpl.getPermitDsForAnnualOverDimension() : " + de.Message, de);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDsForAnnualOverDimension()-Data[" + StringUtil.GiveStringOfParas(data) + "]" +
					e.Message, e);
				throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDsForAnnualOverDimension() from database." + e.GetBaseException(), e);
			}
			logger.debug("Exiting ODPermitServiceImpl.getPermitDsForAnnualOverDimension()");
			return ds;
		}
		#endregion

		#region getPermitDsForVCEOverDimension(int accountNbr, String VCENbr, string permitCode, string legalName, short permitMm)
		/// <summary>
		/// Returns the DAO's DataSet as is; ds stays null only if the DAO itself returns null,
		/// because every exception path throws.
		/// </summary>
		public DataSet getPermitDsForVCEOverDimension(int accountNbr, String VCENbr, string permitCode, string legalName, short permitMm)
		{
			logger.debug("Entering ODPermitServiceImpl.getPermitDsForVCEOverDimension()");
			Dictionary<String, object> data = new Dictionary<String, object>();
			data.Add("accountNbr", accountNbr);
			data.Add("PermitID", VCENbr);
			data.Add("PermitCode", permitCode);
			data.Add("LegalName", legalName);
			data.Add("permitMm", permitMm);
			DataSet ds = null;
			try
			{
				ds = odowDaoFactory.getPermitDao().getPermitDsForVCEOverDimension(accountNbr, VCENbr, permitCode, legalName, permitMm);
			}
			catch (DaoException de)
			{
				// A timeout is logged and rethrown as a BusinessException rather than returning
				// null.
				if (de.isTimedOut())
				{
					logger.fatal("Time out Exception at ODPermitServiceImpl.getPermitDsForVCEOverDimension()-Data[" + StringUtil.GiveStringOfParas(data) + "]" +
						de.Message, de);
					throw new BusinessException("Time out Exception at ODPermitServiceImpl.getPermitDsForVCEOverDimension() : " + de.Message, de);
				}
				else
				{
					logger.fatal("Exception at ODPermitServiceImpl.getPermitDsForVCEOverDimension() -Data[" + StringUtil.GiveStringOfParas(data) + "]" +
						de.Message, de);
					throw new BusinessException("Exception at ODPermitServiceImpl.getPermitDsForVCEOverDimension() : " + de.Message, de);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDsForVCEOverDimension()-Data[" + StringUtil.GiveStringOfParas(data) + "]" +
					e.Message, e);
				throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDsForVCEOverDimension() from database." + e.GetBaseException(), e);
			}
			logger.debug("Exiting ODPermitServiceImpl.getPermitDsForVCEOverDimension()");
			return ds;
		}
		#endregion

		/// <summary>
		/// Looks up a permit DTO by account, permit number, year, sequence and permitMm; it is null
		/// only if the DAO returns null.
		/// </summary>
		public ODPermitDto getPermitDtoForNewPermit(int accountNo, String permitNo, int year, int seqNo, short permitMm)
		{
			logger.debug("Entering ODPermitServiceImpl.getPermitDtoForNewPermit()");
			Dictionary<String, object> data = new Dictionary<String, object>();
			data.Add("accountNo", accountNo);
			data.Add("permitNo", permitNo);
			data.Add("year", year);
			data.Add("seqNo", seqNo);
			data.Add("permitMm", permitMm);

			ODPermitDto permitDto = null;
			try
			{
				// Uses the permitDao field instead of odowDaoFactory.getPermitDao(), unlike the
				// search methods above.
				permitDto = permitDao.getPermitDtoForNewPermit(accountNo, permitNo, year, seqNo, permitMm);
			}
			catch (Exception e)
			{
				logger.fatal("Exception while fetching ODPermitServiceImpl.getPermitDtoForNewPermit() -Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				// Every exception, timeouts included, ends up as a BusinessException here; the
				// message appends e.Message rather than the base exception.
				throw new BusinessException("Exception while fetching ODPermitServiceImpl.getPermitDtoForNewPermit() from database." + e.Message, e);
			}
			logger.debug("Ending of ODPermitServiceImpl.getPermitDtoForNewPermit()");
			return permitDto;
		}

		/// <summary>
		/// Fetches an ODPermitDto by route UID through permitDao and wraps any failure in
		/// BusinessException.
		/// </summary>
		public ODPermitDto getRoutingDtoForRoutingUid(int routeUid)
		{
			logger.debug("Entering ODRoutingServiceImpl.getRoutingDtoForRoutingUid()");
			Dictionary<String, object> data = new Dictionary<String, object>();
			data.Add("routeUid", routeUid);
			ODPermitDto permitDto = null;
			try
			{
				permitDto = permitDao.getRoutingDtoForRoutingUid(routeUid);
			}
			catch (Exception e)
			{
				logger.fatal("Exception while fetching ODRoutingServiceImpl.getRoutingDtoForRoutingUid()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				throw new BusinessException("Exception while inserting ODRoutingServiceImpl.getRoutingDtoForRoutingUid() to database." + e.GetBaseException(), e);
			}
			// No exit debug line is written on this path, unlike the other methods.
			return permitDto;
		}

		/// <summary>
		/// Writes a history row from the stored permit, then updates the permit, its comments and
		/// the activity log in one transaction.
		/// </summary>
		public void updatePermit(ODPermitDto permitDto, List<CommentDtoVO> commentList)
		{
			logger.debug("Entering ODPermitServiceImpl.updatePermit()");
			Dictionary<String, object> data = new Dictionary<String, object>();
			data.Add("permitDto", permitDto);
			SessionContext sessionContext = ODOWSettings.SessionContext;
			TransactionOptions transactionAttributes = new System.Transactions.TransactionOptions();
			transactionAttributes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			// TimeSpan(hours, minutes, seconds), so a TransactionTimeout setting of 5 gives a
			// five-minute transaction timeout.
			transactionAttributes.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
			// This runs before the try and outside the transaction scope, so a failure here
			// propagates unwrapped and unlogged, and the read is not part of the transaction.
			int maxUID = odowDaoFactory.getAccountDao().getMaxClientUID(permitDto.AccountNbr);
			permitDto.AccUID = maxUID;
			try
			{
				TransLog transLog = new TransLog();
				// The stored permit is keyed by session context values, not by permitDto, so the
				// session must point at the same permit being saved. Because it is read before the
				// scope opens, the read is not enlisted in the transaction.
				ODPermitDto originalPermit = odowServiceLocator.getPermitService().getPermitDto(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitCcYy(),
				   sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
				// TransactionScopeOption.Required joins an ambient transaction if the caller
				// already has one, and otherwise starts a new one.
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionAttributes))
				{
					// The history row is built from the stored copy and inserted before the
					// update, so it holds the pre-change values.
					ODPermitHistDto histDto = convertToPermitHistDto(originalPermit);
					odowDaoFactory.getPermitDao().insertPermitODOWHist(histDto);


					// Audit fields are overwritten from the clock and session, so any values the
					// caller set on permitDto for them are replaced.
					permitDto.LastUpdTs = DateTime.Now;
					permitDto.LastUpdUserId = sessionContext.UserId;
					permitDto.OfficeId = sessionContext.OfficeId;

					odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
					GenServiceLayer.service.GenServiceFactory.getCommentService().insertupdateCommentDto(GenUtil.Util.AppType.OO, sessionContext, commentList,
						"PERMIT", TransLog.BLANK);

					// Reads the client address from System.Web.HttpContext.Current, so this needs
					// a live HTTP request; without one the call throws and the transaction rolls
					// back.
					new ActivityLog().addActivityToLog(Convert.ToChar(GenUtil.Util.AppType.OO), sessionContext.getUserId(), sessionContext.getOfficeId(),
					   sessionContext.getWorkstationId(), System.Web.HttpContext.Current.Request.UserHostAddress, "PERMIT DETAILS",
					   sessionContext.PermitAccountNo, sessionContext.SupplementNbr, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSeqNbr,
					   sessionContext.PermitSupSeqNo, sessionContext.ApplNbr, sessionContext.PermitNo, sessionContext.PermitCategory, "", sessionContext.PermitMm);
					// Complete() must stay the last step in the scope. If anything above throws,
					// disposing the scope without Complete() rolls back the enlisted writes.
					scope.Complete();
				}

			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODPermitServiceImpl.updatePermit()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				// Failures are rethrown as plain System.Exception, not BusinessException, with the
				// original kept as the inner exception.
				throw new Exception("Exception in ODPermitServiceImpl.updatePermit()" + e.Message, e);
			}
			logger.debug("Exiting from ODPermitServiceImpl.updatePermit()");
		}
		/// <summary>
		/// Saves an edited permit and its related rows in one transaction. It replaces bulk
		/// transaction rows, conditionally writes history, and updates the permit, work queue,
		/// supplement, comments, route status and special field values. For CPR it may also add a
		/// load-dimension entry.
		/// </summary>
		public void updateMcsPermitOdowDto(ODPermitDto permitDto, List<CommentDtoVO> commentList, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, ODSupplementDto odSupplementDto, List<McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtosCurrent)
		{
			logger.debug("Entering ODPermitServiceImpl.updatePermitDto()");
			Dictionary<String, object> data = new Dictionary<String, object>();
			data.Add("permitDto", permitDto);
			SessionContext sessionContext = ODOWSettings.SessionContext;
			TransactionOptions transactionAttributes = new System.Transactions.TransactionOptions();
			transactionAttributes.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
			transactionAttributes.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
			// The max client UID is looked up by the session's permit account number, not by
			// permitDto.AccountNbr.
			int maxUID = accountDao.getMaxClientUID(sessionContext.getPermitAccountNo());
			permitDto.setAccUID(maxUID);
			try
			{
				TransLog transLog = new TransLog();
				ODPermitHistDto originalHistDto = new ODPermitHistDto();
				// This is the before-state for the field comparison and for the transaction-log
				// before-image. It is read outside the scope from session keys.
				ODPermitDto originalPermit = odowServiceLocator.getPermitService().getPermitDto(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitCcYy(),
				   sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
				using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionAttributes))
				{
					// Bulk rows are rewritten only when a current list is supplied and the
					// session's IrpFunction passes the CPR/HPT check.
					if (mcsOdowBulkTransactionDtosCurrent != null && StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, new string[] { "CPR", "HPT" }))
					{
						// The count adds one to the bulk rows, so three current bulk rows give 4.
						// It is written to both the permit and the supplement before the change
						// comparison below.
						int identicalPermits = (mcsOdowBulkTransactionDtosCurrent.Count + 1);
						permitDto.IdenticalPermits = identicalPermits;
						odSupplementDto.PermitCount = identicalPermits;
						List<McsOdowBulkTransactionDto> mcsOdowBulkTransactionDtosOriginal = odowServiceLocator.getMcsOdowBulkTransactionService().
							getMcsOdowBulkTransactionDtoBySource(sessionContext.getPermitAccountNo(), sessionContext.getPermitCd(), sessionContext.getPermitCcYy(),
								sessionContext.PermitSupSeqNo, sessionContext.PermitMm, sessionContext.SupplementNbr);
						if (mcsOdowBulkTransactionDtosOriginal.Count > 0)
						{
							// Each stored row is written to the transaction log as a delete
							// before-image ("D", "B"), and then all stored rows are removed in a
							// single delete call.
							foreach (McsOdowBulkTransactionDto mcsOdowBulkTransactionDto in mcsOdowBulkTransactionDtosOriginal)
							{
								transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_ODOW_BULK_TRANSACTION, "D", "B", TransLog.BLANK, mcsOdowBulkTransactionDto.getString());
							}
							odowServiceLocator.getMcsOdowBulkTransactionService().deleteMcsOdowBulkTransaction(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy,
							   sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
						}
						// Inserts run after the delete, so the supplied list fully replaces the
						// stored rows; each insert is logged as an after-image ("I", "A").
						foreach (McsOdowBulkTransactionDto mcsOdowBulkTransactionDto in mcsOdowBulkTransactionDtosCurrent)
						{
							odowServiceLocator.getMcsOdowBulkTransactionService().insertMcsOdowBulkTransaction(mcsOdowBulkTransactionDto);
							transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_ODOW_BULK_TRANSACTION, "I", "A", TransLog.BLANK, mcsOdowBulkTransactionDto.getString());
						}
					}
					// A history row is written only when at least one of these fields differs from
					// the stored permit. Since IdenticalPermits may have just been changed by the
					// bulk branch, a change in bulk row count alone is enough to trigger it.
					if (permitDto.PermitEffDT != originalPermit.PermitEffDT || permitDto.PermitEffDt2 != originalPermit.PermitEffDt2 || permitDto.PermitEffDt3 != originalPermit.PermitEffDt3
						   || permitDto.PermitExpDT != originalPermit.PermitExpDT || permitDto.PermitExpDt2 != originalPermit.PermitExpDt2 || permitDto.PermitExpDt3 != originalPermit.PermitExpDt3
						   || permitDto.IdenticalPermits != originalPermit.IdenticalPermits || permitDto.BilingualF != originalPermit.BilingualF || permitDto.MailingAddrUid != originalPermit.MailingAddrUid
						   || permitDto.ExemptionCode != originalPermit.ExemptionCode || permitDto.FarmPltVehF != originalPermit.FarmPltVehF || permitDto.SrvcLocation != originalPermit.SrvcLocation
						   || permitDto.PermitAppStatus != originalPermit.PermitAppStatus || permitDto.WeekendTravelF != originalPermit.WeekendTravelF || permitDto.PermitStatus != originalPermit.PermitStatus
						   || permitDto.ContactUid != originalPermit.ContactUid || permitDto.SrvcProviderMailingAddF != originalPermit.SrvcProviderMailingAddF)
					{
						ODPermitHistDto histDto = convertToPermitHistDto(originalPermit);
						permitDao.insertPermitODOWHist(histDto);
						transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, histDto.getString());
					}
					// The before-image of the permit is logged whether or not a history row was
					// written.
					transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, originalPermit.getString());

					permitDto.LastUpdTs = DateTime.Now;
					permitDto.LastUpdUserId = sessionContext.UserId;
					permitDto.OfficeId = sessionContext.OfficeId;
					// PermitStatus is cleared after the comparison, so the comparison used the
					// caller's status while the stored status always becomes an empty string.
					permitDto.PermitStatus = string.Empty;

					odowDaoFactory.getPermitDao().updateMcsPermitOdowDto(permitDto);
					transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, permitDto.getString());

					// When the supplement carries a work queue ID, the queue entry is set to "IA"
					// and the permit's application status is set to "NS" through
					// UpdateForWorkflow.
					if (odSupplementDto.QueueId > 0)
					{
						ODWorkQueueService ODWorkQueueService = odowServiceLocator.getODWorkQueueService();
						ODWorkQueueDto odWorkQueueDto = ODWorkQueueService.getWorkQueueDto(odSupplementDto.QueueId);
						odWorkQueueDto.Status = "IA";
						odWorkQueueDto.LastUpdTs = DateTime.Now;
						odWorkQueueDto.LastUpdUserId = sessionContext.getUserId().ToUpper();
						ODWorkQueueService.updateWorkQueue(sessionContext, odWorkQueueDto);

						// The workflow update works on a copy built from permitDto, so permitDto
						// itself keeps its application status. The before-image logged here is
						// permitDto as it was just saved.
						ODPermitDto odAppStatus = new ODPermitDto(permitDto);
						transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, permitDto.getString());
						odAppStatus.PermitAppStatus = "NS";
						odAppStatus.AppStatusDate = DateTime.Now;
						odAppStatus.setLastUpdTs(DateTime.Now);
						odAppStatus.setLastUpdUserId(sessionContext.getUserId().ToUpper());
						odowDaoFactory.getPermitDao().UpdateForWorkflow(odAppStatus.AccountNbr, odAppStatus.PermitCD, odAppStatus.PermitCCYY, odAppStatus.SeqNbr, odAppStatus, odAppStatus.PermitMm);
						transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, odAppStatus.getString());
					}

					// The comparison is case-sensitive and untrimmed. It must run before the
					// activity log, because it copies the supplement's application number into
					// sessionContext.ApplNbr, which the activity log then records.
					if (!sessionContext.IrpFunction.Equals("UPDATE_PERMIT"))
					{

						odSupplementDto.LastUpdTs = DateTime.Now;
						odSupplementDto.LastUpdUserId = sessionContext.UserId;
						odSupplementDto.OfficeId = sessionContext.OfficeId;

						odowDaoFactory.getODSupplementDao().updateSupplementDto(odSupplementDto);
						sessionContext.ApplNbr = odSupplementDto.ApplicationNbr;
					}
					GenServiceLayer.service.GenServiceFactory.getCommentService().insertupdateCommentDto(GenUtil.Util.AppType.OO, sessionContext, commentList,
						"PERMIT", TransLog.BLANK);

					// Unless the trimmed function is "RPT" and only when a route UID is set, the
					// latest route row has its status date reset to DateTime.MinValue. The before
					// and after images are logged around that update.
					if (!sessionContext.IrpFunction.Trim().Equals("RPT") && odSupplementDto.RouteUid > 0)
					{
						McsPermitRouteDto mcsPermitRouteDto = odowDaoFactory.getMcsPermitRouteDao().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);
						// A RouteStatusDate of DateTime.MinValue is treated as already cleared, so
						// no update or log entry is made.
						if (mcsPermitRouteDto.RouteStatusDate != DateTime.MinValue)
						{
							transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ROUTE, "U", "B", TransLog.BLANK, mcsPermitRouteDto.getString());
							mcsPermitRouteDto.RouteStatusDate = DateTime.MinValue;
							mcsPermitRouteDto.LastUpdTs = DateTime.Now;
							mcsPermitRouteDto.LastUpdUserid = sessionContext.UserId;
							odowDaoFactory.getMcsPermitRouteDao().updateMcsPermitRouteDto(mcsPermitRouteDto);
							transLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_PERMIT_ROUTE, "U", "A", TransLog.BLANK, mcsPermitRouteDto.getString());
						}
					}

					// Like updatePermit, this reads the client address from HttpContext.Current
					// and needs an active HTTP request.
					new ActivityLog().addActivityToLog(Convert.ToChar(GenUtil.Util.AppType.OO), sessionContext.getUserId(), sessionContext.getOfficeId(),
						sessionContext.getWorkstationId(), System.Web.HttpContext.Current.Request.UserHostAddress, "PERMIT DETAILS",
						sessionContext.getPermitAccountNo(), sessionContext.SupplementNbr, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSeqNbr,
						sessionContext.PermitSupSeqNo, sessionContext.ApplNbr, sessionContext.PermitNo, sessionContext.PermitCategory, "", sessionContext.PermitMm);

					// The list must not be null: foreach over null throws inside the scope and
					// rolls the whole update back. Each entry's keys and audit fields are taken
					// from the session, not from the caller.
					foreach (McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto in McsPermitSpecialFieldValueDtos)
					{
						mcsPermitSpecialFieldValueDto.AccountNbr = sessionContext.PermitAccountNo;
						mcsPermitSpecialFieldValueDto.PermitCcyy = sessionContext.PermitCcYy;
						mcsPermitSpecialFieldValueDto.SupSeqNbr = sessionContext.PermitSupSeqNo;
						mcsPermitSpecialFieldValueDto.SupNbr = sessionContext.getSupplementNbr();
						mcsPermitSpecialFieldValueDto.LastUpdTs = DateTime.Now;
						mcsPermitSpecialFieldValueDto.LastUpdUserid = sessionContext.UserId.ToUpper().Trim();
						mcsPermitSpecialFieldValueDto.OfficeId = sessionContext.OfficeId;
						mcsPermitSpecialFieldValueDto.PermitMm = sessionContext.PermitMm;
					}

					// All special field values are saved in one service call after the loop has
					// stamped them.
					odowServiceLocator.getPermitSpecialFieldValueService().InsertUpdateMcsPermitSpecialFieldValueDto(sessionContext, McsPermitSpecialFieldValueDtos, TransLog.BLANK);

					if (StringUtil.equalsIgnoreCase(sessionContext.IrpFunction, "CPR"))
					{
						// routeInMidstream is true only when there is no date change and either
						// the load dimensions or the route changed.
						bool routeInMidstream = false;
						if (!sessionContext.DateChange)
						{
							if (sessionContext.LoadDimensionChange || sessionContext.RouteChange)
							{
								routeInMidstream = true;
							}
						}
						// Tracing the flags, this insert happens only when LdUid is 0, DateChange
						// is true and LoadDimensionChange is false. For example, RouteChange true
						// with DateChange false makes routeInMidstream true and skips it. The
						// entry is built from the previous supplement.
						if (odSupplementDto.LdUid == 0 && !routeInMidstream && !sessionContext.LoadDimensionChange)
						{
							if (sessionContext.DateChange || sessionContext.RouteChange)
							{
								ODSupplementDto prevSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(odSupplementDto.AccountNbr, odSupplementDto.PermitCode, odSupplementDto.PermitYear, odSupplementDto.SupplimentSeqNbr, odSupplementDto.PermitMm, odSupplementDto.SuppNbr);
								odowServiceLocator.getODSupplementService().doInsertLoadDimensionScreenEntry(prevSupplementDto, sessionContext, System.Web.HttpContext.Current.Request.UserHostAddress);
							}
						}
					}
					// Must stay last so that every write above commits or rolls back together.
					scope.Complete();
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODPermitServiceImpl.updatePermitDto()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				// Wrapped as plain System.Exception, so callers catching BusinessException will
				// not see failures from this method.
				throw new Exception("Exception in ODPermitServiceImpl.updatePermitDto()" + e.Message, e);
			}
			logger.debug("Exiting from ODPermitServiceImpl.updatePermitDto()");
		}
	}
}
