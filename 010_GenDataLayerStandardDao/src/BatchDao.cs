using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for BactchDao.
	/// </summary>
	public interface BatchDao
	{
		/// <summary>
		/// get the pending batch requests
		/// </summary>
		/// <returns>batch array object</returns>
		BatchDto[] getPendingBatchJob();

		/// <summary>
		/// Update the batch status
		/// </summary>
		/// <param name="batchDto"></param>
		/// <returns>integer response</returns>
		int updateBatchJobStatus(BatchDto batchDto);

		/// <summary>
		/// add a new batch job
		/// </summary>
		/// <param name="batchDto"></param>
		/// <returns>integer response</returns>
		int insertBatchJob(BatchDto batchDto);

		/// <summary>
		/// fetch batch record having the pass arguments
		/// </summary>
		/// <param name="accountNbr"></param>
		/// <param name="fl_nbr"></param>
		/// <param name="fl_exp_ccyy"></param>
		/// <param name="fl_exp_mm"></param>
		/// <param name="sup_nbr"></param>
		/// <returns></returns>
		BatchDto fetchBatchRecord(int accountNbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr);

		/// <summary>
		/// get max batch id
		/// </summary>
		/// <returns>integer response</returns>
		int getMaxBatchId();

		/// <summary>
		/// update batch county status
		/// </summary>
		/// <param name="batchDto"></param>
		/// <returns>integer response</returns>
		int updateBatchCountyStatus(BatchDto batchDto);

		/// <summary>
		/// get the batch county record for give county code
		/// </summary>
		/// <param name="inputPara"></param>
		/// <returns>batch dto object</returns>
		BatchDto fetchBatchCountyRecord(string inputPara);

		/// <summary>
		/// update the batch job status for the batch id as primary key
		/// </summary>
		/// <param name="batchDto"></param>
		/// <returns>integer response</returns>
		int updateBatchJobStatusByBatchId(BatchDto batchDto);

		/// <summary>
		/// this method is used to the list of batch records for interface
		/// </summary>
		/// <param name="Account_nbr"></param>
		/// <param name="FlNbr"></param>
		/// <param name="FlExpYear"></param>
		/// <param name="supNbr"></param>
		/// <param name="billingType"></param>
		/// <param name="supStatus"></param>
		/// <returns></returns>
		List<BatchDto> fetchBatchRecordsForInterface(int Account_nbr, short FlNbr, short FlExpYear, short supNbr, string billingType, string supStatus);

		/// <summary>
		/// this method is used to the get the list of batch for batch id
		/// </summary>
		/// <param name="batchIds"></param>
		/// <returns></returns>
		BatchDto[] fetchBatchRecordsByBatchIDs(List<int> batchIds);

		/// <summary>
		/// Deletes one batch row by its id.
		/// </summary>
		void DeleteBatchRecord(int batchID);

		/// <summary>
		/// Updates the batch row identified by its batch id.
		/// </summary>
		int updateBatchByBatchId(BatchDto batchDto);

		/// <summary>
		/// Returns the single batch row with this id.
		/// </summary>
		BatchDto fetchBatchRecordByBatchID(int BatchId);

		/// <summary>
		/// this method is used to the list of batch records for interface
		/// </summary>
		/// <param name="SortExpression"></param>
		/// <param name="Account_nbr"></param>
		/// <param name="FlNbr"></param>
		/// <param name="FlExpYear"></param>
		/// <param name="supNbr"></param>
		/// <param name="billingType"></param>
		/// <param name="supStatus"></param>
		/// <param name="pageNbr"></param>
		/// <param name="pageSize"></param>
		/// <param name="batchActionType"></param>
		/// <param name="totalNbr"></param>
		/// <returns></returns>
		List<BatchDto> fetchBatchRecordsForInterface(string SortExpression, SortDirection SortDirection, int Account_nbr, short FlNbr, short FlExpYear, short supNbr, string billingType, string supStatus, int pageNbr, int pageSize, string batchActionType, ref int totalNbr);

		/// <summary>
		/// this method is used to the count of batch records for interface
		/// </summary>
		/// <param name="Account_nbr"></param>
		/// <param name="FlNbr"></param>
		/// <param name="FlExpYear"></param>
		/// <param name="supNbr"></param>
		/// <param name="billingType"></param>
		/// <param name="supStatus"></param>
		/// <param name="batchActionType"></param>
		/// <returns></returns>
		int fetchBatchRecordsForInterfaceCount(int Account_nbr, short FlNbr, short FlExpYear, short supNbr, string billingType, string supStatus, string batchActionType);

		/// <summary>
		/// All batch rows for an account and fleet.
		/// </summary>
		List<BatchDto> fetchBatchRecordByCanFlNbr(int accountNbr, short flNbr);

		/// <summary>
		/// Updates batch rows matched by account and fleet.
		/// </summary>
		int updateBatchByCanFl(BatchDto batchDto);

		/// <summary>
		/// Same key as fetchBatchRecord, further narrowed by billing type.
		/// </summary>
		BatchDto fetchBatchRecords(int accountNbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr, string billingType);
	}
}
