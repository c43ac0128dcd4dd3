#region Application Include
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
#endregion

namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for ActivityLogDao.
	/// </summary>
	public interface ActivityLogDao
	{
		/// <summary>
		/// This method adds records to the database based on the mode if log or summary.
		/// </summary>
		/// <param name="logMode">Log/summary mode.</param>
		/// <param name="activityLogDto">ActivityLogDto having the details.</param>
		void addActivityToLog(char logMode, ActivityLogDto activityLogDto);

		/// <summary>
		/// This method returns array of ActivityLogDto depending on arguments.
		/// </summary>
		/// <param name="fromDt">date from.</param>
		/// <param name="toDt">date to.</param>
		/// <returns></returns>
		ActivityLogDto[] getTotNoOfActivities(DateTime fromDt, DateTime toDt);

		/// <summary> 
		/// This method gets the details of activites by the user.
		/// </summary>
		/// <param name="userId"></param>
		/// <param name="fromDt"></param>
		/// <param name="toDt"></param>
		/// <returns>Array of ActivityLogDto having the details.</returns>
		ActivityLogDto[] getDetailsOfUser(string userId,DateTime fromDt, DateTime toDt);

		
		/// <summary>
		/// This method is used to get the Payment Cancel details of a user
		/// </summary>
		/// <param name="userId">User id.</param>
		/// <param name="fromDt">date from.</param>
		/// <param name="toDt">date to.</param>
		/// <returns>Array of ActivityLogDto having the details.</returns>
		ActivityLogDto[] getPaymentCancelDetails(string userId,DateTime fromDt,DateTime toDt);


		/// <summary>
		/// Same as getPaymentCancelDetails, but not limited to a single user.
		/// </summary>
		ActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDt,DateTime toDt);

		/// <summary>
		/// This method is used to get the summary of the activites of the user for the given period of time.
		/// </summary>
		/// <param name="userId">User Id.</param>
		/// <param name="fromDt">If the date given is null then sysdate.</param>
		/// <param name="toDt">If the date given is null then sysdate.</param>
		/// <returns>Array of ActivityLogDto having the response of the query</returns>
		ActivityLogDto[] getSummActivitiesForUser(string userId,DateTime fromDt, DateTime toDt, string officeId, string appType);

		/// <summary>
		/// This method gives the summary activities for internal or external users.
		/// </summary>
		/// <param name="fromDt">Start Date.</param>
		/// <param name="toDt">End Date.</param>
		/// <param name="locId">Location Id.</param>
		/// <param name="appType">Application Type.</param>
		/// <param name="flag">Flag.</param>
		/// <returns>ActivityLogDto[] having the response of the query.</returns>
		ActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDt,DateTime toDt,string locId,string appType,string flag);

		/// <summary>
		/// This method gets the activities for given account no. in the given time frame.
		/// </summary>
		/// <param name="accountNo">account no.</param>
		/// <param name="fromDate">start time.</param>
		/// <param name="toDate">Stop time.</param>
		/// <returns></returns>
		ActivityLogDto[] getDetailsAccountWise(int accountNo,DateTime fromDate,DateTime toDate);
		/// <summary>
		/// This method returns the DataSet based on the Start Index and Page Size to the front end to display those only
		/// </summary>
		/// <param name="userId">User Id</param>
		/// <param name="fromDt">If the date given is null then sysdate.</param>
		/// <param name="toDt">If the date given is null then sysdate.</param>
		/// <param name="appType">Application Type</param>
		/// <param name="locId">Location Id</param>
		/// <param name="currentindex">Start Index of the Gridview</param>
		/// <param name="sortExpression">Sort Expression</param>
		/// <param name="SortDirection">Sort Direction i.e Ascending or Descending</param>
		/// <param name="totalCount">Total No of Records in the Table</param>
		/// <returns>DataSet containing the Records satisfying the condition</returns>
		System.Data.DataSet getSummaryDetailsForPaging(string userId,DateTime fromDt, DateTime toDt, string appType, string locId,int currentindex,string sortExpression,SortDirection SortDirection,ref int totalCount);

		
		/// <summary>
		/// This method returns the DataSet based on the Start Index and Page Size to the front end to display those only
		/// </summary>
		/// <param name="accountNo">account No.</param>
		/// <param name="fromDate">start time.</param>
		/// <param name="toDate">Stop time.</param>
		/// <param name="locId">Location Id</param>
		/// <param name="appType">Application Type</param>
		/// <returns>DataSet containing the Records satisfying the condition</returns>
		System.Data.DataSet getAccountDetailsForPaging(int accountNo,DateTime fromDate,DateTime toDate,string locId, string appType);

		/// <summary>
		/// This method retrievs the data based upon the passed arguments
		/// </summary>
		/// <param name="userId">user id for whom the query to be run</param>
		/// <param name="fromDate">start date</param>
		/// <param name="toDate">end date</param>
		/// <param name="activityCodes">string array containing all the activity codes in the given range for which the query has to be run</param>
		/// <returns>ActivityLogDto[] containing the records satisfying the conditions</returns>
		ActivityLogDto[] getDetailsAdminOverride(string userId,DateTime fromDate,DateTime toDate,string[] activityCodes);
	
		/// <summary>
		/// This method gets the dataset which is run in background for the grid of Admin Override Summary Report
		/// </summary>
		/// <param name="userId">user id</param>
		/// <param name="fromDt">start date</param>
		/// <param name="toDt">end date</param>
		/// <param name="activityCodes">all the activity codes in the given range</param>
		/// <param name="locId">location id</param>
		/// <param name="appType">application type</param>
		/// <returns>data set satisfying the conditions</returns>
		System.Data.DataSet getSummaryAdminOverrideDetails(string userId,DateTime fromDt,DateTime toDt,string[] activityCodes,string locId,string appType);
		/// <summary>
		/// Payment cancellation amounts for one user, narrowed by application type, location and
		/// the given activity codes.
		/// </summary>
		ActivityLogDto[] getPaymentCancelAmtDetails(string userId,DateTime fromDate,DateTime toDate,string appType,string locId,string[] activityCodes);
		/// <summary>
		/// Returns a DataSet rather than DTOs.
		/// </summary>
		System.Data.DataSet getPaymentCancelAmtDetailsCC(string userId,DateTime fromDate,DateTime toDate);
		/// <summary>
		/// Paged user list for a grid. totalCount is passed by ref to return the full match count
		/// alongside the current page.
		/// </summary>
		System.Data.DataSet getUserIdForGrid ( DateTime fromDt, DateTime toDt, string appType, string locationId,int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount );

		/// <summary>
		/// This method is used to get the activity codes for CView Module
		/// </summary>
		/// <param name="fromDate">From Date</param>
		/// <param name="toDate">To Date</param>
		/// <param name="cviewActCodes">CView activity codes</param>
		/// <returns>List</returns>
		System.Collections.Generic.List<ActivityLogDto> getCancellationActForCview(DateTime fromDate,DateTime toDate,string[] cviewActCodes);

		/// <summary>
		/// Supplies a new unique id for a user activity row.
		/// </summary>
		long getUserActivityUid();

		/// <summary>
		/// Activity counts within the date range.
		/// </summary>
		System.Collections.Generic.List<ActivityLogDto> getActivityCountForCVISN(DateTime fromDate, DateTime toDate);

		/// <summary>
		/// Audit activity filtered by application, account, auditor and supervisor within the date
		/// range.
		/// </summary>
		System.Data.DataSet getActivityforAuditTracking(DateTime fromDate, DateTime toDate, int applicationNbr, int accountNbr, string auditorId, string supervisorId);
	}
}
