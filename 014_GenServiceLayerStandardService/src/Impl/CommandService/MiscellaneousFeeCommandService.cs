/*
 * Records a miscellaneous fee sale in one database transaction: a miscellaneous header row, one
 * fee row per entry in the view object's FeeDetailRows, and an invoice row, each followed by a
 * transaction-log entry. Before the transaction starts, a session number is created and written
 * back to the SessionContext if the context does not yet have one. The header, fee rows and
 * invoice share one invoice number taken from EntInvoiceDao. An activity-log entry, an optional
 * session activity and any supplied comments are written inside the same scope before it is
 * completed.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;


using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{

	public class MiscellaneousFeeCommandService : IMiscellaneousFeeCommandService
	{
		private readonly McsMiscellaneousDao _McsMiscellaneousDao;
		private readonly McsMiscellaneousFeeDao _McsMiscellaneousFeeDao;
		private readonly TransLog _TransLog;
		private readonly SessionNbrDao _SessionNbrDao;
		private readonly EntInvoiceDao _EntInvoiceDao;
		private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
		private readonly ICommentCommandService _CommentCommandService;
		private readonly ActivityLog _ActivityLog;

		/// <summary>
		/// Static, so one logger instance is shared by all instances of this service.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(MiscellaneousFeeCommandService));

		public MiscellaneousFeeCommandService(TransLog transLog, SessionNbrDao sessionNbrDao, EntInvoiceDao entInvoiceDao,
			McsMiscellaneousDao mcsMiscellaneousDao, McsMiscellaneousFeeDao mcsMiscellaneousFeeDao, IMcsSessionActivityCommandService mcsSessionActivityCommandService, 
			ICommentCommandService commentCommandService, ActivityLog activityLog)
		{
			_McsMiscellaneousDao = mcsMiscellaneousDao;
			_McsMiscellaneousFeeDao = mcsMiscellaneousFeeDao;
			_TransLog = transLog;
			_SessionNbrDao = sessionNbrDao;
			_EntInvoiceDao = entInvoiceDao;
			_mcsSessionActivityCommandService = mcsSessionActivityCommandService;
			_CommentCommandService = commentCommandService;
			_ActivityLog = activityLog;
			
		}
		
		/// <summary>
		/// This method inserts miscelleneous fee details
		/// </summary>
		/// <param name="mcsMiscellaneousdto"></param>
		/// <param name="srvcTransFeeDto"></param>
		/// <param name="miscellaneousFeeVM"></param>
		/// <param name="invoiceDto"></param>
		/// <param name="commentList"></param>
		/// <param name="context"></param>
		/// <returns></returns>
		public AppErrors insertMiscelleneousfeeDetails(McsMiscellaneousDto mcsMiscellaneousdto,McsMiscellaneousFeeDto srvcTransFeeDto,
								MiscellaneousFeeVo miscellaneousFeeVM,EntInvoiceDto invoiceDto,List<CommentDtoVO> commentList,SessionContext context)
		{
			logger.debug("Entering MiscellaneousFeeServiceImpl.insertMiscelleneousfeeDetails()");
			AppErrors appErrors = new AppErrors();
			int newInvoiceId;
			SessionNbrDto sessionNumberDto = new SessionNbrDto();
			// The SessionContext is read and also changed here: SessionNbr may be assigned and
			// Invoicenumber is set later. Those in-memory changes stay on the context even when
			// the transaction rolls back.
			string userId = context.getUserId();
			int sessionNbr = context.SessionNbr;
			// Zero means the context has no session yet. A new number is fetched, stored as a
			// SessionNbr row with user, office and workstation, and copied into the context so
			// later calls reuse it. This runs before the try block and outside the transaction
			// scope, so its failures are not wrapped or rolled back with the rest.
			if (sessionNbr == 0)
			{
				sessionNbr = _SessionNbrDao.getNewSessionNbr();
				sessionNumberDto.setSessionNbr(sessionNbr);
				sessionNumberDto.setLastUpdUserId(userId);
				sessionNumberDto.setLastUpdTs(DateTime.Now);
				sessionNumberDto.OfficeId = context.OfficeId;
				sessionNumberDto.WorkStationId = context.WorkstationId;
				_SessionNbrDao.insertSessionNbr(sessionNumberDto);
				context.SessionNbr = sessionNbr;
			}
			try
			{
				// ReadCommitted isolation, with a timeout given in minutes (TimeSpan hours,
				// minutes, seconds) from Constants.IrpSettings.TransactionTimeout; Required joins
				// an ambient transaction if one exists.
				TransactionOptions txOptions = new TransactionOptions();
				txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
				txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
				TransactionScope transactionScope = null;
				using (transactionScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
				{
					// One invoice number ties the header row, the context and the invoice row
					// together.
					newInvoiceId = _EntInvoiceDao.getInvNo();
					mcsMiscellaneousdto.InvoiceNbr = newInvoiceId;
					mcsMiscellaneousdto.SessionNbr = context.SessionNbr;
					_McsMiscellaneousDao.insertMcsMiscellaneousDto(mcsMiscellaneousdto);
					_TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_MISCELLANEOUS,
							"I",
							"A", TransLog.BLANK,
							mcsMiscellaneousdto.getString());
					// The single srvcTransFeeDto instance is refilled and inserted for each row,
					// so values from the previous row stay in any field this loop does not set. An
					// empty FeeDetailRows list inserts no fee rows but still creates the invoice.
					foreach (var FeeDetailRow in miscellaneousFeeVM.FeeDetailRows)
					{
						srvcTransFeeDto.SrvcFeeType = FeeDetailRow.FeeCode;
						srvcTransFeeDto.Quantity =StringUtil.ConvertToInt(FeeDetailRow.Quntity);
						srvcTransFeeDto.SrvcFeeAmt = FeeDetailRow.SrvfeeAmt.ToString() == null ? 0.00M : StringUtil.ConvertToDecimal(FeeDetailRow.SrvfeeAmt);
						srvcTransFeeDto.FeeAMT = FeeDetailRow.FeeAmount;
						srvcTransFeeDto.ADJUSTMENT = StringUtil.ConvertToDecimal(FeeDetailRow.Adjustment);
					
						// Uses the local sessionNbr, which equals context.SessionNbr whether it
						// came from the context or was newly created above.
						srvcTransFeeDto.SessionNbr = sessionNbr;
						_McsMiscellaneousFeeDao.insertMcsMiscellaneousFeeDto(srvcTransFeeDto);
						_TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_MISCELLANEOUS_FEE,
						"I", "A", TransLog.BLANK, srvcTransFeeDto.getString());

					}

					context.Invoicenumber = newInvoiceId;
					invoiceDto.setInvoiceNo(newInvoiceId);
					invoiceDto.SessionNbr = context.SessionNbr;
					_EntInvoiceDao.insertInv(invoiceDto);
					_TransLog.insertTransLog(context, context.TransectionId,
						DBTablesNames.MCS_INVOICE,
						"I",
						"A", GenServiceLayer.Standard.Util.TransLog.BLANK, invoiceDto.getString());
					_ActivityLog.addActivityToLog(Convert.ToChar(AppType.ENTERPRISE),
								context.getUserId(),
								context.getOfficeId(),
								context.getWorkstationId(),
								context.getWorkstationId(),
								"INVOICE",
								invoiceDto.getAccountNo(),
								(int)context.getSupplementNbr(),
								context.PermitCd,
								context.PermitCcYy,
								0,
								0,
								0,
								context.PermitNo,
								string.Empty,
								invoiceDto.Description,
								0,
								context,
								"INVOICE_NBR", newInvoiceId.ToString());

					// Session activity is recorded only when the global supplement-locking flag is
					// on, using the header's account number.
					if (Constants.isSupplementlockingAllowed)
					{
						_mcsSessionActivityCommandService.addSessionActivity(mcsMiscellaneousdto.AccountNbr, "MISC", context);
					}
					// Comments are written only for a non-empty list; a null commentList throws
					// here and is wrapped by the catch, rolling back the scope.
					if (commentList.Count > 0)
					{
						_CommentCommandService.insertupdateCommentDto("ENT", context, commentList, mcsMiscellaneousdto.AccountNbr, "ACCOUNTNO", 
							"MISFEE", TransLog.BLANK);
					}
					// Without Complete, disposing the scope rolls back every insert above,
					// including the log entries written through it.
					transactionScope.Complete();
				}
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching MiscellaneousFeeServiceImpl().insertMiscelleneousfeeDetails() from database." + exception.Message, exception);
				throw new Exception("MiscellaneousFeeServiceImpl.insertMiscelleneousfeeDetails()" + exception.Message, exception);
			}
			finally
			{

			}
			logger.debug("Ending MiscellaneousFeeServiceImpl.insertMiscelleneousfeeDetails()");
			// The returned AppErrors is the empty instance created at entry; no shown step adds
			// errors, so failures reach callers only as exceptions.
			return appErrors;
		}
	}
	}
