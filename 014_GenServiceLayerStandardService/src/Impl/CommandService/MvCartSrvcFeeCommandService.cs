/*
 * Maintains rows of the mv_cart_srvc_fee table through MvCartSrvcFeeDao. insertMvCartSrvcFeeDto
 * wraps a single DAO insert. updateCartIdinMvCartSrvcFee moves fee rows to a new cart inside a
 * ReadCommitted transaction scope. For each fetched row whose CartId differs, it writes a delete
 * log entry, deletes the old row, inserts a rebuilt row carrying the new cart and the caller's
 * audit fields, and writes an insert log entry.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Transactions;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	public class MvCartSrvcFeeCommandService : IMvCartSrvcFeeCommandService
	{
		private readonly TransLog _TransLog;
		private readonly MvCartSrvcFeeDao _MvCartSrvcFeeDao;
		private static AppLogger logger = new AppLogger(typeof(MvCartSrvcFeeCommandService));
		private readonly IUtilSettings utilSettings;

		public MvCartSrvcFeeCommandService(TransLog transLog, MvCartSrvcFeeDao mvCartSrvcFeeDao, IUtilSettings utilSettings)
		{
			_TransLog = transLog;
			_MvCartSrvcFeeDao = mvCartSrvcFeeDao;
			this.utilSettings = utilSettings;
		}
		/// <summary>
		/// Inserts mv_cart_srvc_fee 
		/// </summary>
		/// <param name="mvCartSrvcFeeDto">DTO  of type mvCartSrvcFeeDto</param>
		/// <returns></returns>
		public void insertMvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFeeDto)
		{
			logger.debug("Entering in  MvCartSrvcFeeServiceImpl.insertMvCartSrvcFeeDto()");
			try
			{
				// Unlike the other methods, this one writes no exit log line; failures are logged
				// as fatal and rethrown wrapped with the original as inner exception.
				_MvCartSrvcFeeDao.insertMvCartSrvcFeeDto(mvCartSrvcFeeDto);
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in fetching MvCartSrvcFeeServiceImpl().insertMvCartSrvcFeeDto() from database." + exception.Message, exception);
				throw new Exception("Exception while fetching MvCartSrvcFeeServiceImpl.insertMvCartSrvcFeeDto() from database." + exception.Message, exception);
			}
		}
		/// <summary>
		/// This method updates cart id of the services to FNALIZED CART in mv_cart_srvc_fee table
		/// </summary>
		/// <param name="invoice_Id">int[] of type invoice_Id</param>
		/// <param name="newCartId">int of type newCartId</param>
		/// <param name="context">Session Context object of type SessionContext</param>
		/// <returns></returns>
		public void updateCartIdinMvCartSrvcFee(int[] invoice_Id, int newCartId, SessionContext context)
		{
			logger.debug("Entering of MvCartSrvcFeeServiceImpl.updateCartIdinMvCartSrvcFee()");
			try
			{
				TransactionOptions txOptions = new TransactionOptions();
				txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
				// The timeout is in minutes and comes from the injected IUtilSettings rather than
				// a static constant.
				txOptions.Timeout = new TimeSpan(0, utilSettings.TransactionTimeout, 0);
				using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
				{
					// The rows to move are chosen by the DAO from the given invoice_Id array; if
					// the list is empty, nothing changes and the scope still completes.
					List<MvCartSrvcFeeDto> mvCartSrvcFeeDtoList = _MvCartSrvcFeeDao.getMvCartSrvcFeesByMaxSrvcTransId(invoice_Id);
					foreach (var mvCartSrvcFeeDto in mvCartSrvcFeeDtoList)
					{
						// Rows already on newCartId are skipped, so calling again with the same
						// cart leaves them untouched.
						if (mvCartSrvcFeeDto.CartId != newCartId)
						{
							// The cart change is done as delete plus insert of a new DTO built
							// from the fetched one, with status "A" and create and last-update
							// audit fields reset to now and to the caller's workstation, user and
							// office.
							MvCartSrvcFeeDto newmvCartsrvcFeeDto = new MvCartSrvcFeeDto(mvCartSrvcFeeDto);
							newmvCartsrvcFeeDto.CartId = newCartId;
							newmvCartsrvcFeeDto.StatusInd = "A";
							newmvCartsrvcFeeDto.WorkstationId = context.WorkstationId;
							newmvCartsrvcFeeDto.CreateTs = DateTime.Now;
							newmvCartsrvcFeeDto.CreateUserid = context.UserId;
							newmvCartsrvcFeeDto.LastUpdTs = DateTime.Now;
							newmvCartsrvcFeeDto.LastUpdUserid = context.UserId;
							newmvCartsrvcFeeDto.OfficeId = context.OfficeId;
							// The delete log entry is written from the old DTO before the row is
							// deleted, so it captures the row as it was.
							_TransLog.insertTransLog(context, mvCartSrvcFeeDto.SrvcTransId, DBTablesNames.MV_CART_SRVC_FEE, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, mvCartSrvcFeeDto.getString());
							// The old row is removed by its fee name and service transaction id;
							// the replacement keeps the same SrvcTransId, under which the insert
							// log entry is then written.
							_MvCartSrvcFeeDao.deleteMvCartSrvcFeeDto(mvCartSrvcFeeDto.SrvcTransFeeNm, mvCartSrvcFeeDto.SrvcTransId);
							// Calls the wrapping insert method, so an insert failure is wrapped
							// there and again by this method's catch.
							insertMvCartSrvcFeeDto(newmvCartsrvcFeeDto);
							_TransLog.insertTransLog(context, newmvCartsrvcFeeDto.SrvcTransId, DBTablesNames.MV_CART_SRVC_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS,
								newmvCartsrvcFeeDto.getString());

						}
					}
					// Reached only if every row moved, so one failure rolls back all deletes,
					// inserts and log entries in the scope.
					transactionScope.Complete();
				}
			}
			catch (Exception exception)
			{
				logger.fatal("Exception in MvCartSrvcFeeServiceImpl.updateCartIdinMvCartSrvcFee():" + exception.Message);
				throw new Exception("Exception in MvCartSrvcFeeServiceImpl.updateCartIdinMvCartSrvcFee():" + exception.Message, exception); ;
			}

			logger.debug("Exiting MvCartSrvcFeeServiceImpl.updateCartIdinMvCartSrvcFee()");
		}
	}
}
