/*
 * Creates and updates inventory product records and the batch rows that track each run. The batch
 * insert numbers one product per index from startInd to endInd and inserts them all inside one
 * ReadCommitted TransactionScope. It builds a fixed-width text report in the DTO's BatchResponse
 * and then marks the batch row uidNo as SUCCESS or FAILURE. The remaining methods forward to
 * McsInventoryDao, logging and rewrapping any exception. A single McsInventoryDto instance is
 * changed on every loop pass, so the caller sees the last control number and the finished report
 * on it afterwards.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
	//COMMAND
	public class McsInventoryCommandService : IMcsInventoryCommandService
	{
		/// <summary>
		/// Unlike the loggers in the other services, this one is an instance field, so each service
		/// object creates its own.
		/// </summary>
		private AppLogger Applogger = new AppLogger(typeof(McsInventoryCommandService));

		private readonly McsInventoryDao _McsInventoryDao;
		public McsInventoryCommandService(McsInventoryDao mcsInventoryDao)
		{
			_McsInventoryDao = mcsInventoryDao;
		}
		/// <summary>
		/// Inserts products numbered startInd to endInd inclusive as a single unit. The batch
		/// status row is then updated outside the transaction, and counts and report lines go to
		/// the DTO and to batchlogger.
		/// </summary>
		public void insertMcsInventoryDtoForBatch(McsInventoryDto mcsInventoryDto,
		   int startInd, int endInd, string prefix,
		   ref BatchLogger batchlogger, int uidNo, SessionContext sessionContext)
		{
			Applogger.debug("Entering insertMcsInventoryDtoForBatch.insert()");
			AppErrors appErrors = new AppErrors();
			// Replaces any existing BatchResponse, so report text from an earlier call on the same
			// DTO is discarded.
			mcsInventoryDto.BatchResponse = new BatchResponse();

			int succRecords = 0;

			int TotalRecords = 0;
			bool batchStatus = true;

			try
			{
				batchlogger.CommonProcess("Start - insertMcsInventoryDto.insert().".PadRight(212, '-') );
				// Inclusive count: startInd 100 and endInd 104 give 5. If endInd is less than
				// startInd the count is zero or negative, the loop does not run, the scope
				// completes and the batch is still marked SUCCESS.
				TotalRecords = endInd - startInd + 1;
				// Sufix is never reassigned, so every control number is the current index followed
				// by prefix; startInd 100 with prefix "AB" gives "100AB", then "101AB".
				string Sufix = "";

				mcsInventoryDto.BatchResponse.Info.AppendLine("Process Date : " + DateTime.Now.ToString());
				// The header widths 16, 10, 16, 20, 35 and 25 match the data rows appended below,
				// so the columns line up.
				mcsInventoryDto.BatchResponse.Info.AppendLine(StringUtil.center("Order Date", 16) + StringUtil.center("Type", 10) +
						 StringUtil.center("Product Number", 16) + StringUtil.center("User Id", 20) + StringUtil.center("User TimeStamp", 35) + StringUtil.center("Status", 25));
				mcsInventoryDto.BatchResponse.Info.AppendLine(StringUtil.center("________________", 16)
						 + StringUtil.center("__________", 10) + StringUtil.center("________________", 16) + StringUtil.center("____________________", 20)
						 + StringUtil.center("___________________________________", 35) + StringUtil.center("_________________________", 25));

				try
				{
					// Required joins an ambient transaction if one exists and creates one
					// otherwise. TimeSpan(0, m, 0) sets the timeout to
					// IrpSettings.TransactionTimeout minutes.
					using (TransactionScope tx = new TransactionScope(
										 TransactionScopeOption.Required, new TransactionOptions
										 {
											 IsolationLevel = IsolationLevel.ReadCommitted,
											 Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0)
										 }))
					{

						var comment = new List<CommentDtoVO>();

						for (int i = 0; i < TotalRecords; i++)
						{
							// Set before the insert, so if the insert throws the failure row below
							// still shows the number that failed.
							mcsInventoryDto.ProdCntlNbr = startInd.ToString() + prefix + Sufix;

							_McsInventoryDao.insertMcsInventory(mcsInventoryDto);

							// One report row is added per successful DAO insert, stamped with the
							// current time rather than a database value.
							mcsInventoryDto.BatchResponse.Info.AppendLine(

								  StringUtil.center(mcsInventoryDto.StatusEffDt.Date.ToShortDateString(), 16) +
								  StringUtil.center(mcsInventoryDto.ProdType, 10) +
								  StringUtil.center(mcsInventoryDto.ProdCntlNbr, 16) +
								  StringUtil.center(mcsInventoryDto.LastUpdUserid, 20) +
								  StringUtil.center(DateTime.Now.ToString(), 35) +
								  StringUtil.center("Inserted Successfully", 25)
							 );


							succRecords++;

							// Moves to the next product number: 100, 101, and so on up to endInd.
							startInd++;
						}
						// Reached only after every insert has succeeded. If any insert throws,
						// Complete is skipped and disposing the scope rolls back all the work
						// enlisted in it, including earlier rows.
						tx.Complete();
					}
				}
				catch (Exception e)
				{
					// Stops the SUCCESS update below from running for this call.
					batchStatus = false;

					// This runs in the catch, after the using block has disposed the scope, so the
					// FAILURE status write is not part of the rolled-back transaction.
					McsInventoryBatchDto mcsInventoryBatchDto = new McsInventoryBatchDto();
					mcsInventoryBatchDto.UID = uidNo;
					mcsInventoryBatchDto.Status = InventoryBatchStatus.FAILURE;
					mcsInventoryBatchDto.LastUpdTs = DateTime.Now;
					mcsInventoryBatchDto.LstUpdUserId = sessionContext.UserId;
					mcsInventoryBatchDto.WorkStationId = sessionContext.WorkstationId;
					this._McsInventoryDao.updateStatusOfMcsInventoryBatch(mcsInventoryBatchDto);


					Applogger.fatal("Exception in RefundTransServiceImpl.insertMcsInventoryDtoForBatch():" + e.Message, e);

					mcsInventoryDto.BatchResponse.Info.AppendLine(

						  StringUtil.center(mcsInventoryDto.StatusEffDt.Date.ToShortDateString(), 16) +
						  StringUtil.center(mcsInventoryDto.ProdType, 10) +
						  StringUtil.center(mcsInventoryDto.ProdCntlNbr, 16) +
						  StringUtil.center(mcsInventoryDto.LastUpdUserid, 20) +
						  StringUtil.center(DateTime.Now.ToString(), 35) +
						  StringUtil.center("Inserted Failed", 25)
					 );

					startInd++;
					mcsInventoryDto.BatchResponse.Info.AppendLine("");
					// Tells the report reader that the whole range was undone, not just the
					// failing row.
					mcsInventoryDto.BatchResponse.Info.AppendLine("Error Message :Inventory already inserted, all inserted invntories are removed.");


				}
				finally
				{
				}
				// True only when the loop and Complete finished without an exception.
				if (batchStatus)
				{
					McsInventoryBatchDto mcsInventoryBatchDto = new McsInventoryBatchDto();
					mcsInventoryBatchDto.UID = uidNo;
					mcsInventoryBatchDto.Status = InventoryBatchStatus.SUCCESS;
					mcsInventoryBatchDto.LastUpdTs = DateTime.Now;
					mcsInventoryBatchDto.LstUpdUserId = sessionContext.UserId;
					mcsInventoryBatchDto.WorkStationId = sessionContext.WorkstationId;
					this._McsInventoryDao.updateStatusOfMcsInventoryBatch(mcsInventoryBatchDto);

				}
				// Records the counts on the response. When the inner catch handled a failure,
				// succRecords holds the inserts completed before it.
				mcsInventoryDto.BatchResponse.SuccessRecords = succRecords;
				mcsInventoryDto.BatchResponse.TotalRecords = TotalRecords;
				batchlogger.CommonProcess(mcsInventoryDto.BatchResponse.toString());
				batchlogger.CommonProcess("End - insertMcsInventoryDto.insert().");
			}
			catch (Exception e)
			{
				// Catches failures outside the inner try, such as the report header, the SUCCESS
				// or FAILURE status update, or batch logging. It marks the response unsuccessful,
				// records the exception on it and rethrows a wrapped exception.
				mcsInventoryDto.BatchResponse.SuccessFlag = false;
				// Exceptioninsertion for Batchlogging
				batchlogger.CommonProcess("Exception in executeRefundBatchProcess()");
				batchlogger.CommonProcess("Exception Message:" + e.Message);
				batchlogger.CommonProcess("Exception StackTrace:" + e.StackTrace);

				mcsInventoryDto.BatchResponse.Info.Append("Exception while EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcess()" + e.Message);
				mcsInventoryDto.BatchResponse.InsertException(e);

				Applogger.fatal("Exception in insertMcsInventoryDto.insertMcsInventoryDtoForBatch():" + (e == null ? null : e.ToString()));
				AppError error = new AppError(e.Message);
				appErrors.addAppError(error);
				throw new Exception("Exception in insertMcsInventoryDto.insert():" + e.Message, e);
			}
			finally
			{
				// Runs on both success and failure. The failure figure is Total minus Success; for
				// example, 5 total and 3 successful logs 2.
				batchlogger.CommonProcess("Total number of records :" + mcsInventoryDto.BatchResponse.TotalRecords.ToString());
				batchlogger.CommonProcess("Successful Records :" + mcsInventoryDto.BatchResponse.SuccessRecords.ToString());
				batchlogger.CommonProcess("Failure Record :" + (mcsInventoryDto.BatchResponse.TotalRecords - mcsInventoryDto.BatchResponse.SuccessRecords));

				mcsInventoryDto.BatchResponse.Info.AppendLine(StringUtil.leftPad("--", 122, "-"));
				Applogger.debug("Exiting insertMcsInventoryDto.insertMcsInventoryDtoForBatch()");

			}
		}

		/// <summary>
		///  insertMcsInventoryDto
		/// </summary>
		/// <param name="mcsInventoryDto"></param>
		/// <param name="startInd"></param>
		/// <param name="endInd"></param>
		/// <param name="prefix"></param>
		/// <param name="suffix"></param>
		/// <param name="lenth"></param>
		public void insertMcsInventoryDto(
			 McsInventoryDto mcsInventoryDto,
			int startInd,
			int endInd,
			 string prefix,
			 string suffix,
			 string lenth
			)
		{
			// Does not loop itself: the whole range, prefix, suffix and length go to the DAO in
			// one call, with its own batch log named InventoryBatch.
			Applogger.debug("Entering insertMcsInventoryDto.insert()");


			AppErrors appErrors = new AppErrors();

			mcsInventoryDto.BatchResponse = new BatchResponse();

			BatchLogger batchlogger = new BatchLogger("InventoryBatch");

			try
			{
				batchlogger.CommonProcess("Start - insertMcsInventoryDto.insert().");

				// The start passes as startInd - 1, so a caller's 100 reaches the DAO as 99, while
				// endInd passes unchanged.
				_McsInventoryDao.insertMcsInventory(mcsInventoryDto, startInd - 1, endInd, prefix, suffix, lenth);
			}
			catch (Exception e)
			{
				// SuccessFlag is set only on failure; the success path leaves the new
				// BatchResponse untouched.
				mcsInventoryDto.BatchResponse.SuccessFlag = false;

				batchlogger.CommonProcess("Exception in executeRefundBatchProcess()");
				batchlogger.CommonProcess("Exception Message:" + e.Message);
				batchlogger.CommonProcess("Exception StackTrace:" + e.StackTrace);

				mcsInventoryDto.BatchResponse.Info.Append("Exception while EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcess()" + e.Message);

				Applogger.fatal("Exception in insertMcsInventoryDto.insert():" + (e == null ? null : e.ToString()));
				AppError error = new AppError(e.Message);
				appErrors.addAppError(error);

				throw new Exception("Exception in insertMcsInventoryDto.insert():" + e.Message, e);

			}
			finally
			{
			}

			Applogger.debug("Exiting insertMcsInventoryDto.insert()");


		}

		public void updateMcsInventoryDto(McsInventoryDto mcsInventoryDto)
		{
			Applogger.debug("Entering McsInventoryServiceImpl.updateMcsInventoryDto()");

			try
			{

				_McsInventoryDao.updateMcsInventoryDto(mcsInventoryDto);


			}
			catch (Exception e)
			{
				Applogger.fatal(
					 "Exception in McsInventoryServiceImpl.updateMcsInventoryDto():" + (e == null ? null : e.ToString()));
				throw new Exception("Exception in McsInventoryServiceImpl.updateMcsInventoryDto():" + e.Message, e);
			}

			Applogger.debug("Exiting McsInventoryServiceImpl.updateMcsInventoryDto()");

		}

		/// <summary>
		/// Forwards all sixteen arguments unchanged and in the same order to the DAO's bulk update.
		/// Range and status rules belong to the DAO.
		/// </summary>
		public void updateBulkMcsInventoryDto(
		   string prod_type,
			int prod_exp_ccyy,
			string prefix,
			string suffix,
			int start,
			int end,
			string ProdStatusInd,
			string UserIdInv,
			string PlateIssueLocInd,
			DateTime ProdIssueDt,
			DateTime StatusEffDt,
			DateTime LastUpdTs,
			string LastUpdUserid,
			string workstationId,
			string appType,
			int groupId)
		{
			Applogger.debug("Entering McsInventoryServiceImpl.updateBulkMcsInventoryDto()");

			try
			{

				_McsInventoryDao.updateBulkMcsInventoryDto(
					  prod_type,
					  prod_exp_ccyy,
					  prefix,
					  suffix,
					  start,
					  end,
					  ProdStatusInd,
					  UserIdInv,
					  PlateIssueLocInd,
					  ProdIssueDt,
					  StatusEffDt,
					  LastUpdTs,
					  LastUpdUserid,
					  workstationId,
					  appType,
					  groupId);


			}
			catch (Exception e)
			{
				Applogger.fatal("Exception in McsInventoryServiceImpl.updateBulkMcsInventoryDto():" + (e == null ? null : e.ToString()));
				throw new Exception("Exception in McsInventoryServiceImpl.updateBulkMcsInventoryDto():" + e.Message, e);
			}

			Applogger.debug("Exiting McsInventoryServiceImpl.updateBulkMcsInventoryDto()");


		}

		public void deleteMcsInventoryDto(string prodCntlNbr, string prodType)
		{
		}

		/// <summary>
		/// Creates the batch tracking row whose UID the batch insert later updates with SUCCESS or
		/// FAILURE.
		/// </summary>
		public void insertMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto)
		{
			Applogger.debug("Entering McsInventoryServiceImpl.insertMcsInventoryBatch()");

			try
			{

				_McsInventoryDao.insertMcsInventoryBatch(mcsInventoryBatchDto);


			}
			catch (Exception e)
			{
				Applogger.fatal(
					 "Exception in McsInventoryServiceImpl.insertMcsInventoryBatch():" + (e == null ? null : e.ToString()));
				throw new Exception("Exception in McsInventoryServiceImpl.insertMcsInventoryBatch():" + e.Message, e);
			}

			Applogger.debug("Exiting McsInventoryServiceImpl.insertMcsInventoryBatch()");


		}

		public void updateStatusOfMcsInventoryBatch(McsInventoryBatchDto mcsInventoryBatchDto)
		{
			Applogger.debug("Entering McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch()");

			try
			{

				_McsInventoryDao.updateStatusOfMcsInventoryBatch(mcsInventoryBatchDto);


			}
			catch (Exception e)
			{
				Applogger.fatal(
					 "Exception in McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch():" + (e == null ? null : e.ToString()));
				throw new Exception("Exception in McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch():" + e.Message, e);
			}

			Applogger.debug("Exiting McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch()");


		}

		/// <summary>
		/// Builds a status DTO from the UID, the status string, the current time and the session
		/// user. Unlike the status rows built in insertMcsInventoryDtoForBatch, WorkStationId is
		/// not set here.
		/// </summary>
		public void updateStatusMcsInventoryBatch(int uidNO, string status, SessionContext sessionContext)
		{
			Applogger.debug("entering McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch()");
			try
			{
				McsInventoryBatchDto mcsInventoryBatchDto = new McsInventoryBatchDto();
				mcsInventoryBatchDto.UID = uidNO;
				mcsInventoryBatchDto.Status = status;
				mcsInventoryBatchDto.LastUpdTs = DateTime.Now;
				mcsInventoryBatchDto.LstUpdUserId = sessionContext.UserId;

				// Goes through the public wrapper, so a failure is wrapped twice and the message
				// carries both prefixes.
				updateStatusOfMcsInventoryBatch(mcsInventoryBatchDto);

			}
			catch (Exception e)
			{
				Applogger.fatal("exiting McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch() - Exception @ " +
					 (e == null ? null : e.ToString()), e);
				throw new Exception(
					 "Exception in  McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch() " + e.Message, e);
			}

			Applogger.debug("Ending in McsInventoryServiceImpl.updateStatusOfMcsInventoryBatch()");
		}
	}
}
