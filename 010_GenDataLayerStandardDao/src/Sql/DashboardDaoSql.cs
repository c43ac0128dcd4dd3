/*
 * Reads dashboard widget data from SQL Server through an injected IDao, with query text held in
 * string fields that embed schema names when the object is built. The constructor must run first,
 * since every method uses the stored IDao and logger. Each method follows the same path: open a
 * connection, build a command from SQL text, bind named parameters, then map each reader row into
 * a WidgetsVO. The reader, command and connection are released in a finally block, and any failure
 * is logged and rethrown wrapped in a new Exception that keeps the original as its inner
 * exception.
 */
using GenDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace GenDataLayer.Standard.Dao.Sql
{
	public partial class DashboardDaoSql : BasicDao, DashboardDao
	{
		/// <summary>
		/// Joins each comment to its relation rows on COMMENT_NBR and keeps only rows matching all
		/// four parameters whose LOG_DEL flag is 'N'. COMMENT_TYPE comes from the relation table,
		/// so one comment can appear once for each matching relation row.
		/// </summary>
		private string Get_Comment_Details_For_CommentWidgets = $@"SELECT C.*,
                                                              P.COMMENT_TYPE
                                                       FROM   {SCHEMA_TRANS}.MCS_COMMENT C
                                                              INNER JOIN {SCHEMA_TRANS}.MCS_COMMENT_REL_COMMON P
                                                                      ON C.COMMENT_NBR = P.COMMENT_NBR
                                                       WHERE  
                                                              P.COMMENT_IDX =@COMMENT_IDX
                                                              AND P.APPLICATION_TYPE =@APPLICATION_TYPE
                                                              AND COMMENT_IDX_TYPE =@COMMENT_IDX_TYPE
                                                              AND COMMENT_TYPE =@COMMENT_TYPE
                                                              AND C.LOG_DEL = 'N'
                                                       ";
		/// <summary>
		/// Has no WHERE clause, so it returns every quarter row for every return year; callers get
		/// the whole table and must pick the quarter they need.
		/// </summary>
		private string GetQuatersCommandString = $@"SELECT LAST_UPD_TS,
                    LAST_UPD_USERID,     
                    QTRBEG_MM_DD,        
                    QTRDUE_MM_DD,        
                    QTREND_MM_DD,        
                    QTR_NBR,             
                    RETURN_YEAR          
                    FROM                 
                    {SCHEMA_CD}.CD_QTR";

		/// <summary>
		/// Returns only the latest amendment of one return. The subquery takes MAX(amendment_nbr)
		/// over rows with the same five keys, and the outer query keeps rows with that number. If
		/// nothing matches, MAX yields NULL, the comparison is never true, and the result is empty
		/// rather than an error.
		/// </summary>
		private string SEARCH_TAX_RETURN_CHECK = $@"SELECT amendment_nbr, 
                       audit_uid, 
                       can, 
                       client_refund_m, 
                       client_remitted_m, 
                       create_ts, 
                       create_userid, 
                       error_cd, 
                       estimated_f, 
                       filed_dt, 
                       financial_trans, 
                       fl_nbr, 
                       fuel_type, 
                       invoiced_dt, 
                       invoice_nbr, 
                       last_calc_dt, 
                       last_paid_dt, 
                       last_upd_ts, 
                       last_upd_userid, 
                       office_id, 
                       workstation_id, 
                       leeway_m, 
                       mcs_comment, 
                       mpg_factor, 
                       nbr_months_late, 
                       no_operation_f, 
                       ori_invoice_dt, 
                       ori_invoice_nbr, 
                       post_mark_dt, 
                       processed_dt, 
                       prv_nbr_months_late, 
                       prv_paid_m, 
                       prv_pen_intl_m, 
                       prv_remain_bal_m, 
                       prv_tax_bal, 
                       prv_total_due, 
                       remitted_dt, 
                       return_qtr, 
                       return_sign_f, 
                       return_status, 
                       return_type_ind, 
                       return_year, 
                       reverse_int_f, 
                       reverse_penalty_f, 
                       session_nbr, 
                       total_gallons, 
                       total_ifta_miles, 
                       total_miles, 
                       total_non_ifta_miles, 
                       transmit_return_f, 
                       total_non_ifta_gallons, 
                       can_ifta_license_f, 
                       cancellation_date, 
                       refund_f, 
                       miles_percentage, 
                       fuel_percentage, 
                       overrided_mpg, 
                       pay_option, 
                       elec_delivery_type, 
                       elec_delivery_detail, 
                       payment_dt 
                FROM   {IftaSCHEMA_TRANS}.mcs_if_tax_return 
                WHERE  can = @CAN 
                       AND fl_nbr = @FL_NBR 
                       AND return_year = @RETURN_YEAR 
                       AND return_qtr = @RETURN_QTR 
                       AND fuel_type = @FUEL_TYPE 
                       AND amendment_nbr = (SELECT Max(amendment_nbr) 
                                            FROM   {IftaSCHEMA_TRANS}.mcs_if_tax_return 
                                            WHERE  can = @CAN 
                                                   AND fl_nbr = @FL_NBR 
                                                   AND return_year = @RETURN_YEAR 
                                                   AND return_qtr = @RETURN_QTR 
                                                   AND fuel_type = @FUEL_TYPE) ";

		/// <summary>
		/// The first inner join matches the return to its FL row by CAN, FL_NBR and return year
		/// against FL_EXP_CCYY. The second inner join drops returns that have no matching invoice.
		/// The LEEWAY_M column in the result holds the invoice amount due, not the return's own
		/// leeway_m. The text has no WHERE clause.
		/// </summary>
		private string SELECT_TAX_RETURN_INQUIRY = $@"SELECT
INV.INVOICE_AMT_DUE_USD AS LEEWAY_M,
                               TR.AMENDMENT_NBR, 
                               TR.AUDIT_UID, 
                               TR.CAN, 
                               TR.CLIENT_REFUND_M, 
                               TR.CLIENT_REMITTED_M, 
                               TR.CREATE_TS, 
                               TR.CREATE_USERID, 
                               TR.ERROR_CD, 
                               TR.ESTIMATED_F, 
                               TR.FILED_DT, 
                               TR.FINANCIAL_TRANS, 
                               TR.FL_NBR, 
                               TR.FUEL_TYPE, 
                               TR.INVOICED_DT, 
                               TR.INVOICE_NBR, 
                               TR.LAST_CALC_DT, 
                               TR.LAST_PAID_DT, 
                               TR.LAST_UPD_TS, 
                               TR.LAST_UPD_USERID, 
                               TR.OFFICE_ID, 
                               TR.WORKSTATION_ID, 
                               TR.MCS_COMMENT, 
                               TR.MPG_FACTOR, 
                               TR.NBR_MONTHS_LATE, 
                               TR.NO_OPERATION_F, 
                               TR.ORI_INVOICE_DT, 
                               TR.ORI_INVOICE_NBR, 
                               TR.POST_MARK_DT, 
                               TR.PROCESSED_DT, 
                               TR.PRV_NBR_MONTHS_LATE, 
                               TR.PRV_PAID_M, 
                               TR.PRV_PEN_INTL_M, 
                               TR.PRV_REMAIN_BAL_M, 
                               TR.PRV_TAX_BAL, 
                               TR.PRV_TOTAL_DUE, 
                               TR.REMITTED_DT, 
                               TR.RETURN_QTR, 
                               TR.RETURN_STATUS, 
                               TR.RETURN_TYPE_IND, 
                               TR.RETURN_YEAR, 
                               TR.REVERSE_INT_F, 
                               TR.REVERSE_PENALTY_F, 
                               TR.SESSION_NBR, 
                               TR.TOTAL_GALLONS, 
                               TR.TOTAL_IFTA_MILES, 
                               TR.TOTAL_MILES, 
                               TR.TOTAL_NON_IFTA_MILES, 
                               TR.TRANSMIT_RETURN_F, 
                               TR.RETURN_SIGN_F, 
                               TR.TOTAL_NON_IFTA_GALLONS, 
                               TR.CAN_IFTA_LICENSE_F, 
                               TR.CANCELLATION_DATE, 
                               TR.REFUND_F, 
                               TR.MILES_PERCENTAGE, 
                               TR.FUEL_PERCENTAGE, 
                               TR.OVERRIDED_MPG, 
                               TR.PAY_OPTION, 
                               ELEC_DELIVERY_TYPE, 
                               ELEC_DELIVERY_DETAIL, 
                               TR.PAYMENT_DT , 
                               FL.FL_DBA_NAME, 
                               FL.REGISTRANT_NAME
                    FROM       {IftaSCHEMA_TRANS}.MCS_IF_TAX_RETURN TR
                    INNER JOIN {IftaSCHEMA_TRANS}.MCS_IF_FL FL
                    ON TR.CAN = FL.CAN
                    AND        TR.FL_NBR = FL.FL_NBR
                    AND TR.RETURN_YEAR = FL.FL_EXP_CCYY
                    inner join {SCHEMA_TRANS}.MCS_INVOICE INV on INV.INVOICE_NBR = TR.INVOICE_NBR";

		/// <summary>
		/// Stores the IDao that supplies connections, commands, parameter objects and the typed
		/// reader getters all methods use. It also marks the instance initialized.
		/// </summary>
		public DashboardDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(DashboardDaoSql));
			_isInitialized = true;
		}

		/// <summary>
		/// Reads inventory counts for one office over a date range, producing one WidgetsVO per
		/// result row, or an empty list when no row matches. Both dates drop their time part first,
		/// so the range is inclusive of whole days.
		/// </summary>
		public List<WidgetsVO> getDailyInvtByOfficeId(DateTime fromDate, DateTime toDate, String officeId)
		{
			logger.debug($"Entering of DashboardDaoSql.getDailyInvtByOfficeId() ");
			List<WidgetsVO> dashboardlist = new List<WidgetsVO>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, GET_INVT_BY_OFFICE);
				// The count of 4 must match the four Populate calls below; index walks the array
				// in step, so adding a parameter means raising this count too.
				IDbDataParameter[] parm = _daoImpl.CreateIDbDataParameter(cmd, 4);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parm[index++], "FROM_DATE", fromDate.Date);
				// Moves the end bound to midnight after toDate, giving an exclusive upper limit.
				// For example, toDate at any hour of day D becomes the start of day D+1, so rows
				// from all of day D are included.
				_daoImpl.PopulateIDbDataParameter(parm[index++], "TO_DATE", toDate.Date.AddDays(1));
				_daoImpl.PopulateIDbDataParameter(parm[index++], "OFFICE_ID", officeId);
				// The production year comes from the server's local clock at call time, not from
				// fromDate or toDate. A range from an earlier year still filters on the current
				// year.
				_daoImpl.PopulateIDbDataParameter(parm[index++], "PROD_YEAR", System.DateTime.Today.Year);
				_daoImpl.AddRange(cmd, parm);
				reader = cmd.ExecuteReader();

				WidgetsVO widget;
				while (reader.Read())
				{
					widget = new WidgetsVO();
					widget.IssuedPlateCount = _daoImpl.getIntValue(reader, "ISSUED_PLATE");
					widget.AvailablePlateCount = _daoImpl.getIntValue(reader, "AVAILABLE_PLATE");
					widget.InvtType = _daoImpl.getStringValue(reader, "INVENTORY_TYPE");
					widget.InvtType_F = _daoImpl.getStringValue(reader, "INVENTORY_TYPE_F");
					widget.InvtYear = _daoImpl.getShortValue(reader, "PROD_EXP_CCYY");
					widget.ProdType = _daoImpl.getStringValue(reader, "PROD_TYPE");
					widget.AppType = _daoImpl.getStringValue(reader, "APP_TYPE");
					dashboardlist.Add(widget);
				}

			}
			catch (Exception e)
			{
				// The wrapper exception's message appends the original message and keeps the
				// original as InnerException, so callers see both texts.
				logger.fatal("Exception while fetching DashboardDaoSql.getDailyInvtByOfficeId() from database.", e);
				throw new Exception("Exception while DashboardDaoSql.getDailyInvtByOfficeId() from database."
						+ e.Message, e);
			}
			finally
			{
				// Cleanup runs in this order: reader closed first, then the command disposed,
				// then the connection closed, each only if it was created before the failure.
				if (reader != null) reader.Close();
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug($"Existing of DashboardDaoSql.getDailyInvtByOfficeId() ");
			return dashboardlist;
		}

		/// <summary>
		/// Counts transactions per application for the logged-in user by joining one query per
		/// requested application type with UNION. A null or empty appType throws inside the try
		/// block, so the catch below rewraps it like a database error.
		/// </summary>
		public List<WidgetsVO> getTransactionPerfromPerUser(DateTime fromDate, DateTime toDate, List<String> appType, String officeId, String loggedinUserId)
		{
			logger.debug($"Entering of DashboardDaoSql.getTransactionPerfromPerUser() ");
			List<WidgetsVO> dashboardlist = new List<WidgetsVO>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader reader = null;
			try
			{
				// The query is assembled in the fixed order IRP, IFTA, FTAX. The blank check
				// before each append puts UNION only between pieces. For example, {"IFTA","FTAX"}
				// yields the IFTA text, then UNION, then the fuel tax text. UNION also discards
				// duplicate rows across pieces.
				string query = string.Empty;
				if (appType == null || appType.Count == 0)
				{
					throw new Exception("Exception from DashboardDaoSql.getTransactionPerfromPerUser(). appType is required.");
				}
				if (appType.Contains("IRP"))
				{
					if (StringUtil.isNotBlank(query))
					{
						query += "\n UNION \n";
					}
					// Chooses the CRS variant of the IRP query when the base jurisdiction is "ID",
					// compared case-insensitively; any other value uses the standard IRP text.
					query += StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? GET_IRP_TRANS_FOR_THE_WEEK_CRS : GET_IRP_TRANS_FOR_THE_WEEK;
				}
				if (appType.Contains("IFTA"))
				{
					if (StringUtil.isNotBlank(query))
					{
						query += "\n UNION \n";
					}
					query += GET_IFTA_TRANS_FOR_THE_WEEK;
				}
				// Both the application-present flag and an "FTAX" entry are required; either alone
				// adds nothing.
				if (Constants.IsFuelTaxAppPresent && appType.Contains("FTAX"))
				{
					if (StringUtil.isNotBlank(query))
					{
						query += "\n UNION \n";
					}
					query += GET_FUELTAX_TRANS_FOR_THE_WEEK;
				}
				if (Constants.IsPermitAppPresent && appType.Contains("O/O"))
				{
				}
				// When no piece was added, for example when appType holds only unrecognized
				// values, this returns the empty list before any connection opens. The finally
				// block still runs, and all three handles are null there.
				if (!StringUtil.isNotBlank(query))
				{
					return dashboardlist;
				}
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, query);
				// The same three named parameters are bound once for the whole combined text,
				// whichever pieces it contains.
				IDbDataParameter[] parm = _daoImpl.CreateIDbDataParameter(cmd, 3);
				int index = 0;
				_daoImpl.PopulateIDbDataParameter(parm[index++], "FROM_DATE", fromDate.Date);
				_daoImpl.PopulateIDbDataParameter(parm[index++], "TO_DATE", toDate.Date.AddDays(1));
				_daoImpl.PopulateIDbDataParameter(parm[index++], "LOGIN_USERID", loggedinUserId);
				_daoImpl.AddRange(cmd, parm);
				reader = cmd.ExecuteReader();

				WidgetsVO widget;
				while (reader.Read())
				{
					widget = new WidgetsVO();
					// Each row gives a transaction total and the application it belongs to, so the
					// list holds at most one entry per selected piece's output rows.
					widget.Count = _daoImpl.getIntValue(reader, "T_TRANS");					
					widget.AppType = _daoImpl.getStringValue(reader, "APP_TYPE");
					dashboardlist.Add(widget);
				}

			}
			catch (Exception e)
			{
				// Includes the rewrapped "appType is required" exception, so its message arrives
				// prefixed with this database error text.
				logger.fatal("Exception while fetching DashboardDaoSql.getTransactionPerfromPerUser() from database.", e);
				throw new Exception("Exception while DashboardDaoSql.getTransactionPerfromPerUser() from database."
						+ e.Message, e);
			}
			finally
			{
				// Release order matches the other method: reader, then command, then connection,
				// skipping any that were never created.
				if (reader != null) reader.Close();
				if (cmd != null) cmd.Dispose();
				if (conn != null) conn.Close();
			}
			logger.debug($"Existing of DashboardDaoSql.getTransactionPerfromPerUser() ");
			return dashboardlist;
		}
	}
}
