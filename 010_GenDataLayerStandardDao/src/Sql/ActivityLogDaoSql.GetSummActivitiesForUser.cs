/*
 * Builds a one-row activity summary for a user over a date range, optionally narrowed to one
 * office. A grouped query first yields the user's total activity count, and then
 * countForExtIntUser is called again and again with a list of activity names, a code passed as its
 * fourth argument (the caller's appType or a fixed code from the same I/H/F/T/C set, or "O" for
 * permits), and an intUser flag. Each call fills one count on a single ActivityLogDto, which is
 * returned as a one-element array. Every failure is logged with the inputs and rethrown wrapped in
 * a plain Exception, and the connection is closed in all cases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System.Linq;

namespace GenDataLayer.Standard.Dao.Sql
{
	public partial class ActivityLogDaoSql : BasicDao , ActivityLogDao
	{
		/// <summary>
		/// Returns an array of Summary of Activities for user
		/// </summary>
		/// <param name="userId">userId/accountId</param>
		/// <param name="fromDate">From date</param>
		/// <param name="toDate">To date</param>
		/// <param name="officeId">office Id</param>
		/// <param name="appType">App Type (I/H/F/T/C)</param>
		/// <returns>Array of ActivityLogDto</returns>
		public ActivityLogDto[] getSummActivitiesForUser(string userId, DateTime fromDate, DateTime toDate, string officeId, string appType)
		{
			logger.debug("entering ActivityLogDaoSql.getSummActivitiesForUser()");
			// On any normal return this list holds exactly one DTO, because every failure path
			// throws instead of returning.
			List<ActivityLogDto> list=new List<ActivityLogDto>();
			// One DTO collects every count below; each of its count fields is set by exactly one
			// step of this method.
			ActivityLogDto activityLogDto = new ActivityLogDto();

			// Declared outside the try so the finally block can still close the connection when an
			// exception is thrown partway through.
			IDbConnection connection=null;
			IDbCommand statement = null;
			IDataReader reader=null;

			// Used only to render the caller's inputs into the fatal log messages in the catch
			// blocks.
			Dictionary<string, object> objectDictionary = new Dictionary<string, object>();
			objectDictionary.Add("userId", userId);
			objectDictionary.Add("fromDate", fromDate);
			objectDictionary.Add("toDate", toDate);
			objectDictionary.Add("officeId", officeId);
			objectDictionary.Add("appType", appType);
			try
			{
				IDbDataParameter[] dataParameters = null;
				string[] activityNames = null;
				// A running flag: it stays false until the vehicle counts set it to true, and
				// later steps must reset it explicitly or they inherit the last value.
				bool intUser = false;
				connection=_daoImpl.getDatabaseConnection();

				string strQuery = string.Empty;
				// The base query must accept a trailing AND condition, because the office filter
				// is appended to it directly.
				strQuery = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;

				// Filter only for a real office: null, blank or "ALL" in any case (for example
				// "all") adds no filter, while a value such as "12" appends the OFFICE_ID
				// condition.
				if (StringUtil.isNotBlank(officeId))
				{
					if (!StringUtil.equalsIgnoreCase(officeId , "ALL"))
					{
						strQuery += " AND OFFICE_ID=@OFFICE_ID";
					}
				}

				// GROUP BY is appended after the optional filter because SQL needs every WHERE
				// condition to come before grouping.
				strQuery += " GROUP BY USER_ID";

				statement=_daoImpl.CreateIDbCommand(connection, strQuery);
				// Binds the query parameters from the inputs; dataParameters is still null at this
				// point.
				setStatementForDailyReport(statement, dataParameters, userId, fromDate, toDate, officeId);

				reader=statement.ExecuteReader();
				// Only the first grouped row is read; if no row matches, TotalActivities keeps its
				// default value, so adding to it leaves that value plus the first row's
				// TOTACTIVITIES.
				if(reader.Read())
				{
					activityLogDto.TotalActivities += _daoImpl.getIntValue(reader, "TOTACTIVITIES");
				}
				// The reader is closed before the counting calls below run.
				reader.Close();

				// Reused for every fixed code below; it only matters in calls that pass it instead
				// of appType.
				string jurisdiction = string.Empty;

				///Accounts
				activityNames = new string[] {"NEW ACCOUNT","NEW ACCOUNT", "NEW INTRASTATE ACCOUNT", "NEW ACCOUNT","NEW ACCOUNT","UPDATE ACCOUNT"};
				// Accounts are counted under the caller's own appType, with intUser still false.
				activityLogDto.TotalAccounts=countForExtIntUser(fromDate, toDate, officeId, appType, activityNames, 
					userId, intUser);

				///Customers
				activityNames = new string[] {"NEW CLIENT","UPDATE CLIENT","NEW CLIENT","UPDATE CLIENT"};
				activityLogDto.TotalClients=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				///Fleets
				activityNames = new string[] {"NEW FLEET","SUP_RWC","UPDATE FLEET","NEW FLEET"};
				jurisdiction = "I";
				// Fleets are counted twice with the same names, once under "I" and once under "C",
				// into separate fields.
				activityLogDto.TotalFleets=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames,	userId, intUser);

				activityNames = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
				jurisdiction = "C";
				activityLogDto.TotalCMVFleets = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					activityNames, userId, intUser);

				//Supplements
				activityNames = new string[] {"SUP_FTP","SUP_FTP_U","SUP_FTP_D","SUP_CVT","SUP_CVT_U","SUP_CVT_D","SUP_CFT","SUP_CFT_U","SUP_CFT_D","SUP_SFT","SUP_SFT_U","SUP_SFT_D","SUP_SVT","SUP_SVT_U","SUP_SVT_D","SUP_WIP","SUP_WIP_U","SUP_WIP_D","SUP_UWT","SUP_UWT_U","SUP_UWT_D","SUP_WTP","SUP_WTP_U","SUP_WTP_D","SUP_TTP","SUP_TTP_U","SUP_TTP_D","SUP_DLT","SUP_DLT_U","SUP_DLT_D","SUP_W30","SUP_W30_U","SUP_W30_D","SUP_OTA","SUP_OTA_U","SUP_OTA_D","SUP_HSP","SUP_HSP_U","SUP_HSP_D","SUP_HAP","SUP_HAP_U","SUP_HAP_D","SUP_HAP_RWC", "SUP_HAP_BRWC", "SUP_HMP","SUP_HMP_U","SUP_HMP_D","SUP_HMP_RWC","SUP_HMP_BRWC"};
				jurisdiction = "H";
				// Supplements under code "H" use their own long list of SUP_ names, each with its
				// _U and _D variants.
				activityLogDto.TotalEntPmtSupplements=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames,userId, intUser);

                activityNames = new string[] {"NEW FLEET","SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST", "SUP_EOU", "SUP_AVE", "SUP_DEV", "SUP_AJU", "SUP_VCV", "SUP_XFF", "SUP_CMB", "SUP_CVF", "SUP_CVN","SUP_CFF", "SUP_CFN","SUP_CWT", "NEW ACCOUNT","ADD DECALS", "FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION","AUDIT","ADD VEHICLE","REPLACE VEHICLE FROM","REPLACE VEHICLE TO","REPLACE VEHICLE","CHANGE CARRIER TYPE","CHANGE OPERATING AS","CHANGE FLEET","CHANGE TAXPAYER PROFILE","COMBINED VEHICLE","CONVERTED SUPPLEMENT","AMEND VEHICLE WITH FEE","AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE","DELETE VEHICLE","DUPLICATE LICENSE","ERROR CORRECTION DO","ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT","RENEWAL", "STRAIGHT RENEWAL","REPLACE VALIDATION STICKER","REPLACE PLATE","REPRINT TAX RETURN","RENEWAL","BUSINESS NAME CHANGE","SECOND HALF PAYMENT","VIN CORRECTION FROM","VIN CORRECTION TO","VIN CORRECTION","VEHICLE REINSTATEMENT","FLEET TO FLEET TRANSFER"};
				jurisdiction = "I";
				// The same activity list is counted under "I" here and under "C" below, giving
				// separate IRP and CMV supplement totals.
				activityLogDto.TotalIrpSupplements=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames,userId, intUser);

                activityNames = new string[] {"NEW FLEET","SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST", "SUP_EOU", "SUP_AVE", "SUP_DEV", "SUP_AJU", "SUP_VCV", "SUP_XFF", "SUP_CMB", "SUP_CVF", "SUP_CVN","SUP_CFF", "SUP_CFN","SUP_CWT", "NEW ACCOUNT","ADD DECALS", "FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION","AUDIT","ADD VEHICLE","REPLACE VEHICLE FROM","REPLACE VEHICLE TO","REPLACE VEHICLE","CHANGE CARRIER TYPE","CHANGE OPERATING AS","CHANGE FLEET","CHANGE TAXPAYER PROFILE","COMBINED VEHICLE","CONVERTED SUPPLEMENT","AMEND VEHICLE WITH FEE","AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE","DELETE VEHICLE","DUPLICATE LICENSE","ERROR CORRECTION DO","ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT","RENEWAL", "STRAIGHT RENEWAL","REPLACE VALIDATION STICKER","REPLACE PLATE","REPRINT TAX RETURN","RENEWAL","BUSINESS NAME CHANGE","SECOND HALF PAYMENT","VIN CORRECTION FROM","VIN CORRECTION TO","VIN CORRECTION","VEHICLE REINSTATEMENT","FLEET TO FLEET TRANSFER"};
				jurisdiction = "C";
				activityLogDto.TotalCMVSupplements = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					activityNames, userId, intUser);

				activityNames = new string[] {"RENEW LICENSE","ADDITIONAL DECALS","CHANGE NAME","DUPLICATE  LICENSE","REINSTATEMENT"};
				// Passes appType, not jurisdiction, so the "C" left in jurisdiction from the step
				// above has no effect here.
				activityLogDto.TotalIftaSupplements=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				jurisdiction = "F";
				activityNames = new string[] {"AMENDMENT RETURN","AUDIT RETURN","AUDIT PAYMENT","CORRECTION RETURN","ORIGINAL RETURN"};
				// Tax returns use one set of five names, counted under "F" here and under "T"
				// below.
				activityLogDto.TotalTaxReturns = countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				jurisdiction = "T";
				activityNames = new string[] {"AMENDMENT RETURN","AUDIT RETURN","AUDIT PAYMENT","CORRECTION RETURN","ORIGINAL RETURN"};
				activityLogDto.TotaFtaxlTaxReturns = countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				activityNames = new string[] {"SIGN ON"};
				// Sign-ons are counted under the caller's appType.
				activityLogDto.TotSignOns=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				activityNames = new string[] {"INVOICE"};
				jurisdiction = "I";
				// INVOICE is counted five times, under "I", "H", "C", "F" and "T", each into its
				// own field.
				activityLogDto.TotIrpInvoices=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				activityNames = new string[] {"INVOICE"};
				jurisdiction = "H";
				activityLogDto.TotalEntPmtInvoices=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				activityNames = new string[] { "INVOICE" };
				jurisdiction = "C";
				activityLogDto.TotalCMVInvoices = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					activityNames, userId, intUser);

				activityNames = new string[] {"INVOICE"};
				jurisdiction = "F";
				activityLogDto.TotIftaInvoices=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				jurisdiction = "T";
				activityNames = new string[] {"INVOICE"};
				activityLogDto.TotFtaxInvoices=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				///Permit related
				string permitAppType = "O";
				// Permit vehicles use the fixed code "O" rather than the caller's appType.
				activityNames = new string[] {"ADD VEHICLE","UPDATE VEHICLE"};
				activityLogDto.TotalPermitVehicles=countForExtIntUser(fromDate, toDate, officeId, permitAppType, 
					activityNames, userId, intUser);

				activityNames = new string[] {"NEW PERMIT"};
				// Unlike permit vehicles, permits are counted under the caller's appType.
				activityLogDto.TotalPermits = countForExtIntUser(fromDate, toDate, officeId, appType,
					activityNames, userId, intUser);

				activityNames = new string[] { "SRV" };
				// SRV vehicle counts are the first calls made with intUser set to true, once under
				// "I" and once under "C".
				intUser = true;
				jurisdiction = "I";
				activityLogDto.TotalVehicles = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					activityNames, userId, intUser);

				activityNames = new string[] { "SRV" };
				intUser = true;
				jurisdiction = "C";
				activityLogDto.TotalCMVVehicles = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					activityNames, userId, intUser);

				// This reset is required: without it the payment count would run with the true
				// value left over from the vehicle counts.
				intUser = false;
				activityNames = new string[] {"PAYMENT"};
				activityLogDto.TotPayments=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				// Only payment cancellations and the vehicle counts run with intUser true; the
				// next step sets it back to false.
				intUser = true;
				activityNames = new string[] {"CANCEL PAYMENT"};
				activityLogDto.TotPaymentsCancel = countForExtIntUser(fromDate, toDate, officeId, appType,
					activityNames, userId, intUser);

				activityNames = new string[] { "IRP-POST PAYMENT" };
				intUser = false;
				jurisdiction = "I";
				// Post payments for "I", "C" and "H" pass a fixed code, while the IFTA, permits
				// and FTAX post payments below pass the caller's appType.
				activityLogDto.TotPostPaymnets=countForExtIntUser(fromDate, toDate, officeId, jurisdiction, 
					activityNames, userId, intUser);

				activityNames = new string[] { "IRP-POST PAYMENT" };
				intUser = false;
				jurisdiction = "C";
				activityLogDto.TotalCMVPostPaymnets = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					  activityNames, userId, intUser);

				activityNames = new string[] { "PMT-POST PAYMENT" };
				intUser = false;
				jurisdiction = "H";
				activityLogDto.TotalEntPmtPostPaymnets = countForExtIntUser(fromDate, toDate, officeId, jurisdiction,
					 activityNames, userId, intUser);

				activityNames = new string[] {"IFTA-POST PAYMENT"};
				intUser = false;
				activityLogDto.TotIftaPostPaymnets=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				activityNames = new string[] {"PERMITS-POST PAYMENT"};
				intUser = false;
				activityLogDto.TotPermitsPostPaymnets=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				activityNames = new string[] {"FTAX-POST PAYMENT"};
				intUser = false;
				activityLogDto.TotFtaxPostPaymnets=countForExtIntUser(fromDate, toDate, officeId, appType, 
					activityNames, userId, intUser);

				intUser = false;
				activityNames = new string[] {"ADD LOCATION"};
				// The last count runs under the caller's appType with intUser false; the DTO is
				// then tagged with the requested userId and added to the list.
				activityLogDto.TotalFtaxLicenses = countForExtIntUser(fromDate, toDate, officeId, appType,
					activityNames, userId, intUser);

				activityLogDto.UserId = userId;
				list.Add(activityLogDto);
			}
			catch (DbException e)
			{
				// Logs the serialized inputs and the database message, then rethrows as a plain
				// Exception that keeps the original as its inner exception.
				logger.fatal("Exception in ActivityLogDaoSql.getSummActivitiesForUser() -Data["+SerializationUtil.GiveStringOfParas(objectDictionary)+"] Exception @ "+e.Message,e);
				throw new Exception("Exception @ ActivityLogDaoSql.getSummActivitiesForUser() @ "+e.Message,e);
			}
			catch (Exception e)
			{
				// Any other failure is logged and wrapped in exactly the same way, so callers see
				// one exception type in every case.
				logger.fatal("Exception in ActivityLogDaoSql.getSummActivitiesForUser() -Data["+SerializationUtil.GiveStringOfParas(objectDictionary)+"] Exception @ "+e.Message,e);
				throw new Exception("Exception @ ActivityLogDaoSql.getSummActivitiesForUser() @ "+e.Message,e);
			}
			finally
			{
				// Runs on success and on failure; the null check covers a failure inside
				// getDatabaseConnection, before any connection was assigned.
				if(connection!=null) connection.Close();
			}
			logger.debug("exiting ActivityLogDaoSql.getSummActivitiesForUser()");
			// Returns the single summary DTO as a one-element array.
			return(list.ToArray());
		}
	}
}
