/*
 * Reads, inserts and deletes rows of the MCS_PERMIT_ODOW_SUP supplement table, and builds filtered
 * search result sets over it joined to client, permit, document and code tables. Each method that
 * touches the database opens its own connection through the inherited getDatabaseConnection, binds
 * values with CreateDBParameter and PopulateDBParameter, and closes the connection in a finally
 * block, so no connection or reader is shared between calls. Single-row reads pass the positioned
 * reader to rsToDto, which copies each column into a new ODSupplementDto. The two WIP searches
 * format a large joined SELECT, append one AND clause per filter that is set, bind a parameter for
 * each, and fill a DataSet. A failure is logged at fatal level and rethrown wrapped in a
 * DaoException.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using static GenUtil.Util.Constants;
using static GenUtil.Util.OO.ODOWSettings;

namespace PermitDataLayer.Dao.sql
{
	public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
	{

		/// <summary>
		/// One static logger shared by every instance; each database method writes a debug line on
		/// entry and exit and a fatal line when it fails.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(ODSupplementDaoSql));
		/// <summary>
		/// Matches one supplement on its full key: account, permit code, year, sequence, supplement
		/// number and month. The placeholders carry an _IN suffix, so the parameter names bound in
		/// getSupplement must keep it. The schema prefix from Util.App_oa() is read once, when this
		/// static field is initialised, and is baked into the string from then on.
		/// </summary>
		private static string SQL_GET_SUPPLEMENT_DTO = "SELECT * FROM " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP" +
		 " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN and PERMIT_CD = @PERMIT_CD_IN and PERMIT_CCYY=@PERMIT_CCYY_IN " +
		 " AND SEQ_NBR = @SEQ_NBR_IN  AND SUP_NBR = @SUP_NBR_IN and PERMIT_MM = @PERMIT_MM_IN";

		/// <summary>
		/// Matches on application number alone; getSupplement(int) maps only the first row this
		/// returns.
		/// </summary>
		private static string SQL_GET_SUPPLEMENT_DTO_BY_APPLNBR = "SELECT * FROM " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP WHERE APPLICATION_NBR=@APPLICATION_NBR";

		private static string SQL_GET_MAX_SUPPLEMENT_DTO = "SELECT * FROM " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP WHERE SUP_NBR IN (SELECT MAX(SUP_NBR) FROM " +
		Util.App_oa() + ".MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
		"  AND PERMIT_CD = @PERMIT_CD_IN AND PERMIT_CCYY = @PERMIT_CCYY_IN  AND SEQ_NBR = @SEQ_NBR_IN " +
		"  AND PERMIT_MM =@PERMIT_MM)";

		/// <summary>
		/// Deletes on the same six-part key as SQL_GET_SUPPLEMENT_DTO, but these placeholder names
		/// have no _IN suffix, matching the names bound in deleteSupplement.
		/// </summary>
		private static string SQL_DELETE_SUPPLEMENT = "DELETE FROM " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR AND PERMIT_CD = @PERMIT_CD AND SUP_NBR=@SUP_NBR AND PERMIT_MM=@PERMIT_MM";
		private static string SQL_INSERT_MCS_PERMIT_SUP = "INSERT INTO " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, SEQ_NBR, SUP_NBR, PERMIT_MM, SUP_TYPE_IND, SUP_STAT_IND, STATUS_EFF_DT, SUP_EFF_DT, FINANCIAL_TRANS, SESSION_NBR, BILL_DT, INVOICE_NBR, INVOICE_DT, ADMIN_FEE_AMT, WAIVER_F, PAYMENT_MODE, PAYMENT_DT, SHIPMENT_DT, DELIVERY_TYPE, LPD_INSURANCE_F, FINANCIAL_STATEMENT_F, TARIFF_F, MC_ID_REPORT_F, SAFETY_SELF_CERT_F,  LD_UID, ROUTE_UID, TRIP_PERMIT, PERMIT_COUNT, START_PERMIT_NBR, END_PERMIT_NBR, MCS_COMMENT, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID, QUEUE_ID, OFFICE_ID, DELIVERY_METHOD, COURIER_N, COURIER_ACCT_NBR, COURIER_PHONE, COURIER_PHONE_EXT, PICKUP_LOCATION, PERMIT_SEQ_NBR, APPLICATION_NBR, INDVIDUAL_FEE, PERMIT_NBR, GENSVC_PERMIT_NAME, FLEET_PERMIT_F,  TOW_TRUCK_CERTIFICATE_PATH, AUTH_MVNT_E, AUTH_MVNT_F, HOLD_START_DATE, HOLD_END_DATE, DELIVERY_TYPE_VALUE,SRVC_PROVIDER_CAN , NO_OF_LOADS,FARM_PLATE_NBR,PRV_NBR_PUR_PERMIT,NO_ACTIVE_PERMITS_PRV_YEAR) " +
			   " VALUES (@ACCOUNT_NBR, @PERMIT_CD, @PERMIT_CCYY, @SEQ_NBR, @SUP_NBR, @PERMIT_MM, @SUP_TYPE_IND, @SUP_STAT_IND, @STATUS_EFF_DT, @SUP_EFF_DT, @FINANCIAL_TRANS, @SESSION_NBR, @BILL_DT, @INVOICE_NBR, @INVOICE_DT, @ADMIN_FEE_AMT, @WAIVER_F, @PAYMENT_MODE, @PAYMENT_DT, @SHIPMENT_DT, @DELIVERY_TYPE, @LPD_INSURANCE_F, @FINANCIAL_STATEMENT_F, @TARIFF_F, @MC_ID_REPORT_F, @SAFETY_SELF_CERT_F, @LD_UID, @ROUTE_UID, @TRIP_PERMIT, @PERMIT_COUNT, @START_PERMIT_NBR, @END_PERMIT_NBR, @MCS_COMMENT, @CREATE_TS, @CREATE_USERID, @LAST_UPD_TS, @LAST_UPD_USERID, @QUEUE_ID, @OFFICE_ID, @DELIVERY_METHOD, @COURIER_N, @COURIER_ACCT_NBR, @COURIER_PHONE, @COURIER_PHONE_EXT, @PICKUP_LOCATION, @PERMIT_SEQ_NBR, @APPLICATION_NBR, @INDVIDUAL_FEE, @PERMIT_NBR, @GENSVC_PERMIT_NAME, @FLEET_PERMIT_F, @TOW_TRUCK_CERTIFICATE_PATH, @AUTH_MVNT_E, @AUTH_MVNT_F, @HOLD_START_DATE, @HOLD_END_DATE, @DELIVERY_TYPE_VALUE,@SRVC_PROVIDER_CAN, @NO_OF_LOADS, @FARM_PLATE_NBR,@PRV_NBR_PUR_PERMIT, @NO_ACTIVE_PERMITS_PRV_YEAR)";

		/// <summary>
		/// PERMIT_NBR is derived by the CASE. When PERMIT_COUNT is 1 or null, START_PERMIT_NBR is
		/// used if the count is 1 and it is set; otherwise the number comes from MCS_PERMIT. Any
		/// other count yields START-END, for example 3 permits from A10 to A12 gives "A10-A12".
		/// Null INVOICE_NBR and UNIT_NBR become -1. B is the account's highest BUS_UID client row,
		/// and it joins only while a linked document has DOC_STAT_IND O or N. APS is the newest
		/// status-history row. {0} sits right after the PT join condition. The query ends in a
		/// WHERE clause, so callers can append AND filters.
		/// </summary>
		private static readonly string SQL_SEARCH_SUP_FOR_WIP = @"SELECT DISTINCT OFFRL.TABLE_E AS SUP_TYPE_IND,  S.ACCOUNT_NBR, S.SUP_NBR, S.ADMIN_FEE_AMT, S.PERMIT_COUNT,  " +
								   "(CASE WHEN (S.PERMIT_COUNT = 1) OR (S.PERMIT_COUNT IS NULL) THEN " +
									   "(CASE WHEN (S.PERMIT_COUNT = 1 AND S.START_PERMIT_NBR IS NOT NULL) THEN " +
									   " S.START_PERMIT_NBR " +
									   "ELSE PERMIT.PERMIT_NBR END ) ELSE CONCAT(S.START_PERMIT_NBR, '-', S.END_PERMIT_NBR) " +
									   "END) AS PERMIT_NBR, " +
								   "S.PERMIT_CD, " +
								   "S.PERMIT_CCYY, COALESCE(PERMIT.PERMIT_NAME, MPT.PERMIT_NAME) AS PERMIT_NAME, BM.MONTH_NAME_E AS PERMIT_EXPIRY, " +
								   "S.SEQ_NBR, COALESCE(S.INVOICE_NBR, -1) AS INVOICE_NBR, DFS.PMT_TSTAT_DESC_E AS SUP_STAT_IND, S.FINANCIAL_TRANS, S.PERMIT_MM,  " +
								   "S.SUP_EFF_DT, B.FIRST_SALUTATION_CODE, B.CONTACT_FIRST_NAME, B.CONTACT_MIDDLE_NAME, " +
								   "B.CONTACT_LAST_NAME, B.CONTACT_TITLE_NAME, B.SECOND_SALUTATION_CODE, B.SECOND_CONTACT_FIRST_NAME, B.SECOND_CONTACT_MIDDLE_NAME, B.SECOND_CONTACT_LAST_NAME, B.SECOND_CONTACT_TITLE_NAME,  B.BUS_NAME,  COALESCE(MV.UNIT_NBR, -1) AS UNIT_NBR, COALESCE(MV.PLATE_NBR, MV.SERIAL_NBR) AS PLATE_NBR, " +
								   "CO.COUNTRY_NAME, CO.COUNTRY_NAME_F, " +
								   "FJ.JURIS_CD, FJ.JURIS_CD AS MC_JURIS_CD , " +
								   "PT.SERVICE_TYPE_CODE, " +
								   "B.ADDRESS_1, B.ADDRESS_2, B.ADDRESS_3, B.ADDRESS_4, B.CITY_MUN_NAME_E, B.CITY_MUN_NAME_F, B.ZIP_POSTAL_CODE, " +
								   "B.PROV_STATE_TERR_CODE as PROV_STATE_TERR_CD ," +
								   "COALESCE(PERMIT.NOT_REQD_TO_DISP, MPT.NOT_REQD_TO_DISP) AS NOT_REQD_TO_DISP_F,  " +
								   "APS.APP_STATUS AS APP_STAT_IND, " +
								   "CODEMT.COTS_CODE_TABLE_UID, B.POSTAL_IND, " +
								   "S.APPLICATION_NBR,API.AN_POWER_IND, S.MC_ID_REPORT_F, S.TOW_TRUCK_CERTIFICATE_PATH, S.GENSVC_PERMIT_NAME, S.SRVC_PROVIDER_CAN, B.COUN_UID, " +
								   "S.HOLD_START_DATE, S.HOLD_END_DATE, S.FARM_PLATE_NBR, S.PRV_NBR_PUR_PERMIT, S.NO_ACTIVE_PERMITS_PRV_YEAR FROM " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP S " +
								   "LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_AN_POWER_INFO API ON API.APPLICATION_NBR = S.APPLICATION_NBR " +
								   "LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_APP_STAT_HIST APS ON S.APPLICATION_NBR=APS.APPLICATION_NBR AND APS.APP_HIST_UID = (SELECT MAX(APPSTHIST.APP_HIST_UID) FROM " + Util.App_oa() + ".MCS_PERMIT_APP_STAT_HIST APPSTHIST WHERE APPSTHIST.APPLICATION_NBR = S.APPLICATION_NBR) AND S.APPLICATION_NBR > 0   " +
								   "LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_BUS_CLIENT B ON B.BUS_UID = (SELECT MAX(BUS_UID) FROM " + Util.App_oa() + ".MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = S.ACCOUNT_NBR) AND B.ACCOUNT_NBR = S.ACCOUNT_NBR  " +
								   "AND EXISTS (SELECT 1 FROM " + Util.App_oa() + ".MCS_DOCUMENT_REL_CPARS DC, " + Util.App_oa() + ".MCS_DOCUMENT D WHERE DC.ACCOUNT_NBR = S.ACCOUNT_NBR " +
								   "AND DC.PERMIT_CD = S.PERMIT_CD AND DC.SEQ_NBR= S.SEQ_NBR AND DC.SUP_NBR = S.SUP_NBR AND DC.PERMIT_CCYY = S.PERMIT_CCYY AND DC.PERMIT_MM = S.PERMIT_MM " +
								   "AND D.DOC_NBR = DC.DOC_NBR AND D.DOC_STAT_IND IN ('O','N')) " +
								   "INNER JOIN " + Util.App_oa() + ".MCS_PERMIT_TYPE PT ON PT.PERMIT_CD=S.PERMIT_CD {0} " + Util.Jur_db_link() + " "+
								    "LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT PERMIT  ON PERMIT.ACCOUNT_NBR = S.ACCOUNT_NBR AND PERMIT.PERMIT_CD = S.PERMIT_CD  AND PERMIT.PERMIT_CCYY = S.PERMIT_CCYY AND PERMIT.SEQ_NBR = S.SEQ_NBR AND PERMIT.SUP_NBR = S.SUP_NBR AND PERMIT.PERMIT_MM =S.PERMIT_MM " +
                                    "LEFT JOIN " + Util.App_oa() + ".PROV_PERMIT_TYPE MPT ON S.PERMIT_CD = MPT.PERMIT_CD AND  MPT.FROM_DT <= S.SUP_EFF_DT  AND MPT.TO_DT >= S.SUP_EFF_DT "+
								    "INNER JOIN " + Util.App_oa() + ".MCS_PERMIT_JURIS FJ ON FJ.JURIS_CD = PT.BASE_JURIS_CD " +
								   "INNER JOIN " + Util.App_oa() + ".COO_TABLE_COD_XREF OTRL on  OTRL.COTS_TABLE_E = 'PMTTRNS' and cast((S.SUP_TYPE_IND) as char) = OTRL.COTS_CODE_VALUE "+
                                   "LEFT JOIN " + Util.App_oa() + ".COUNTRIES CO ON CO.COUN_UID = B.COUN_UID " +
                                   "LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_VEH MV ON MV.VEH_UID = PERMIT.VEH_UID "+
								   "LEFT JOIN " + Util.App_oa() + ".COO_TABLE_COD_XREF OFFRL on  OFFRL.COTS_TABLE_E = 'PMTTRNS' and cast(OFFRL.COTS_CODE_VALUE as char) = S.SUP_TYPE_IND " +
								   "LEFT JOIN "+ Util.App_oa() + ".COO_TABLE_COD_XREF DFS on  DFS.COTS_CODE_VALUE = S.SUP_STAT_IND and DFS.COTS_TABLE_E = Case This_jur_db_link_in " +
								   "WHEN 'ODOW' THEN 'SUPSTAT' WHEN 'PROV' THEN 'PMTSTAT' END LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_BILLING_MONTH BM ON BM.BILLING_MONTH_NBR = S.PERMIT_MM " +
								   "LEFT JOIN " + Util.App_oa() + ".COO_COTS_CODE_TABLE CODEMT ON CODEMT.COTS_TABLE_E = 'SALU1' AND CODEMT.COTS_CODE_VALUE = B.FIRST_SALUTATION_CODE " +
								   "WHERE S.SUP_STAT_IND IN ('P','C')  AND S.PERMIT_MM != 0 ";
		/// <summary>
		/// Same select list as SQL_SEARCH_SUP_FOR_WIP, but OTRL joins ODOW_SUPL_TRNS_TYP and DFS
		/// always uses the SUPSTAT table. The WHERE clause also limits base jurisdictions through
		/// VW_COO_ALL_ACRESS, and it has two placeholders: {0} for FJ.JURIS_CD and {1} for
		/// PT.SERVICE_TYPE_CODE. getSupDsForWIPForWebProcess fills both with the same string.
		/// </summary>
		private static string SQL_SEARCH_SUP_FOR_WIP_FOR_WEB_PROCESS = @"SELECT DISTINCT OFFRL.TABLE_E AS SUP_TYPE_IND,  S.ACCOUNT_NBR, S.SUP_NBR, S.ADMIN_FEE_AMT, S.PERMIT_COUNT,  " +
						"(CASE WHEN (S.PERMIT_COUNT = 1) OR (S.PERMIT_COUNT IS NULL) THEN  " +
							"(CASE WHEN (S.PERMIT_COUNT = 1 AND S.START_PERMIT_NBR IS NOT NULL) THEN " +
							" S.START_PERMIT_NBR " +
						"ELSE PERMIT.PERMIT_NBR END ) ELSE CONCAT(S.START_PERMIT_NBR, '-', S.END_PERMIT_NBR) " +
						"END) AS PERMIT_NBR, " +
					"S.PERMIT_CD, " +
					"S.PERMIT_CCYY, COALESCE(PERMIT.PERMIT_NAME, MPT.PERMIT_NAME) AS PERMIT_NAME, BM.MONTH_NAME_E AS PERMIT_EXPIRY, " +
					"S.SEQ_NBR, COALESCE(S.INVOICE_NBR, -1) AS INVOICE_NBR, DFS.PMT_TSTAT_DESC_E AS SUP_STAT_IND, S.FINANCIAL_TRANS, S.PERMIT_MM,  " +
					"S.SUP_EFF_DT, B.FIRST_SALUTATION_CODE, B.CONTACT_FIRST_NAME, B.CONTACT_MIDDLE_NAME, " +
					"B.CONTACT_LAST_NAME, B.CONTACT_TITLE_NAME, B.SECOND_SALUTATION_CODE, B.SECOND_CONTACT_FIRST_NAME, B.SECOND_CONTACT_MIDDLE_NAME, B.SECOND_CONTACT_LAST_NAME, B.SECOND_CONTACT_TITLE_NAME,  B.BUS_NAME,  COALESCE(MV.UNIT_NBR, -1) AS UNIT_NBR, COALESCE(MV.PLATE_NBR, MV.SERIAL_NBR ) AS PLATE_NBR, " +
					"CO.COUNTRY_NAME, CO.COUNTRY_NAME_F, " +
					"FJ.JURIS_CD, FJ.JURIS_CD AS MC_JURIS_CD , " +
					"PT.SERVICE_TYPE_CODE, " +
					"B.ADDRESS_1, B.ADDRESS_2, B.ADDRESS_3, B.ADDRESS_4, B.CITY_MUN_NAME_E, B.CITY_MUN_NAME_F, B.ZIP_POSTAL_CODE, " +
					"B.PROV_STATE_TERR_CODE as PROV_STATE_TERR_CD ," +
					"COALESCE(PERMIT.NOT_REQD_TO_DISP, MPT.NOT_REQD_TO_DISP) AS NOT_REQD_TO_DISP_F,  " +
					"APS.APP_STATUS AS APP_STAT_IND, " +
					"CODEMT.COTS_CODE_TABLE_UID, B.POSTAL_IND, " +
					"S.APPLICATION_NBR,API.AN_POWER_IND, S.MC_ID_REPORT_F, S.TOW_TRUCK_CERTIFICATE_PATH, S.GENSVC_PERMIT_NAME, S.SRVC_PROVIDER_CAN, B.COUN_UID, " +
					"S.HOLD_START_DATE, S.HOLD_END_DATE, S.FARM_PLATE_NBR, S.PRV_NBR_PUR_PERMIT, S.NO_ACTIVE_PERMITS_PRV_YEAR FROM " + Util.App_oa() + ".MCS_PERMIT_ODOW_SUP S " + 
					"LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_AN_POWER_INFO API ON API.APPLICATION_NBR = S.APPLICATION_NBR " +
					"LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_APP_STAT_HIST APS ON S.APPLICATION_NBR=APS.APPLICATION_NBR AND APS.APP_HIST_UID = (SELECT MAX(APPSTHIST.APP_HIST_UID) FROM " + Util.App_oa() + ".MCS_PERMIT_APP_STAT_HIST APPSTHIST WHERE APPSTHIST.APPLICATION_NBR = S.APPLICATION_NBR) AND S.APPLICATION_NBR > 0   " +
					"LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_BUS_CLIENT B ON B.BUS_UID = (SELECT MAX(BUS_UID) FROM " + Util.App_oa() + ".MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = S.ACCOUNT_NBR) AND B.ACCOUNT_NBR = S.ACCOUNT_NBR  " +
					"AND EXISTS (SELECT 1 FROM " + Util.App_oa() + ".MCS_DOCUMENT_REL_CPARS DC, " + Util.App_oa() + ".MCS_DOCUMENT D WHERE DC.ACCOUNT_NBR = S.ACCOUNT_NBR " +
					"AND DC.PERMIT_CD = S.PERMIT_CD AND DC.SEQ_NBR= S.SEQ_NBR AND DC.SUP_NBR = S.SUP_NBR AND DC.PERMIT_CCYY = S.PERMIT_CCYY AND DC.PERMIT_MM = S.PERMIT_MM " +
					"AND D.DOC_NBR = DC.DOC_NBR AND D.DOC_STAT_IND IN ('O','N')) " +
					"INNER JOIN " + Util.App_oa() + ".MCS_PERMIT_TYPE PT ON PT.PERMIT_CD=S.PERMIT_CD " +
					"LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT PERMIT  ON PERMIT.ACCOUNT_NBR = S.ACCOUNT_NBR AND PERMIT.PERMIT_CD = S.PERMIT_CD  AND PERMIT.PERMIT_CCYY = S.PERMIT_CCYY AND PERMIT.SEQ_NBR = S.SEQ_NBR AND PERMIT.SUP_NBR = S.SUP_NBR AND PERMIT.PERMIT_MM =S.PERMIT_MM " +
					"LEFT JOIN " + Util.App_oa() + ".PROV_PERMIT_TYPE MPT ON S.PERMIT_CD = MPT.PERMIT_CD AND  MPT.FROM_DT <= S.SUP_EFF_DT  AND MPT.TO_DT >= S.SUP_EFF_DT " +
					"INNER JOIN " + Util.App_oa() + ".MCS_PERMIT_JURIS FJ ON FJ.JURIS_CD = PT.BASE_JURIS_CD " +
					"INNER JOIN ODOW_SUPL_TRNS_TYP OTRL ON S.SUP_TYPE_IND = OTRL.CODE_N " +
					"LEFT JOIN " + Util.App_oa() + ".COUNTRIES CO ON CO.COUN_UID = B.COUN_UID " +
					"LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_VEH MV ON MV.VEH_UID = PERMIT.VEH_UID " +
					"LEFT JOIN " + Util.App_oa() + ".COO_TABLE_COD_XREF OFFRL ON OFFRL.COTS_TABLE_E = 'PMTTRNS' AND CAST(OFFRL.COTS_CODE_VALUE AS CHAR) = S.SUP_TYPE_IND " +
			   "LEFT JOIN " + Util.App_oa() + ".COO_TABLE_COD_XREF DFS ON DFS.COTS_CODE_VALUE = S.SUP_STAT_IND AND DFS.COTS_TABLE_E = 'SUPSTAT' " +
			   "LEFT JOIN " + Util.App_oa() + ".MCS_PERMIT_BILLING_MONTH BM ON BM.BILLING_MONTH_NBR = S.PERMIT_MM " +
			   "LEFT JOIN " + Util.App_oa() + ".COO_COTS_CODE_TABLE CODEMT ON CODEMT.COTS_TABLE_E = 'SALU1' AND CODEMT.COTS_CODE_VALUE = B.FIRST_SALUTATION_CODE " +
			   "WHERE S.SUP_STAT_IND IN ('P','C')  AND S.PERMIT_MM != 0 AND PT.BASE_JURIS_CD IN (SELECT JURIS_CD FROM " + Util.App_oa() + ".VW_COO_ALL_ACRESS WHERE UPPER(USERNAME) = UPPER(:userId)) AND FJ.JURIS_CD IN({0}) AND PT.SERVICE_TYPE_CODE IN ({1}) ";

		/// <summary>
		/// Selects P or C supplements with the business name of the account's highest BUS_UID
		/// client row, limited to those with a linked document in status O or N. Unlike the static
		/// queries, its schema is written as coo rather than taken from Util.App_oa().
		/// </summary>
		private string GET_SUPPLEMENT_DTO = "SELECT S.*, BC.BUS_NAME FROM coo.MCS_PERMIT_ODOW_SUP S, coo.MCS_PERMIT_BUS_CLIENT BC  \r\n\t\t\t\t\t   WHERE S.SUP_STAT_IND IN ('P','C') AND\r\n\t\t\t\t\t\t\t BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT \r\n\t\t\t\t\t\t\t\t\t\t   WHERE ACCOUNT_NBR = S.ACCOUNT_NBR) \r\n\t\t\t\t\t\tAND BC.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n\t\t\t\t\t\tAND EXISTS (SELECT 1 FROM coo.MCS_DOCUMENT_REL_CPARS DC, coo.MCS_DOCUMENT D\r\n\t\t\t\t\t\tWHERE DC.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n\t\t\t\t\t\tAND DC.PERMIT_CD = S.PERMIT_CD\r\n\t\t\t\t\t\tAND DC.SEQ_NBR= S.SEQ_NBR\r\n\t\t\t\t\t\tAND DC.SUP_NBR = S.SUP_NBR\r\n\t\t\t\t\t\tAND DC.PERMIT_CCYY = S.PERMIT_CCYY\r\n\t\t\t\t\t\tAND DC.PERMIT_MM = S.PERMIT_MM \r\n\t\t\t\t\t\tAND D.DOC_NBR = DC.DOC_NBR\r\n\t\t\t\t\t\tAND D.DOC_STAT_IND IN ('O','N'))";

		public ODSupplementDaoSql()
			: base()
		{
		}


		/// <summary>
		/// gets account supplement
		/// </summary>
		/// <param name="accountNumber"></param>
		/// <param name="permitCd"></param>
		/// <param name="permitCcyy"></param>
		/// <param name="seqNbr"></param>
		/// <param name="supNbr"></param>
		/// <param name="permitMm"></param>
		/// <returns>ODSupplementDto</returns>
		public ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm)
		{
			logger.debug("Entering ODSupplementDaoSql.getSupplement()");
			// Each resource starts as null so the finally block can close only what was actually
			// created before a failure.
			DbConnection conn = null;
			DbDataReader dr = null;
			DbCommand dbCmd = null;
			// count must equal the six placeholders in SQL_GET_SUPPLEMENT_DTO; paraCount steps
			// through the array as each slot is filled.
			int count = 6, paraCount = 0;

			ODSupplementDto supplementDto = null;
			string SELECT = "";

			SELECT = SQL_GET_SUPPLEMENT_DTO.Trim();

			// The dictionary is used only to print the inputs in the fatal log line if the query
			// fails.
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("accountNumber", accountNumber);
			data.Add("permitCd", permitCd);
			data.Add("permitCcyy", permitCcyy);
			data.Add("seqNbr", seqNbr);
			data.Add("supNbr", supNbr);
			data.Add("permitMm", permitMm);

			try
			{
				conn = getDatabaseConnection();

				dbCmd = CreateDBCommand(conn, SELECT);

				DbParameter[] paramArray = CreateDBParameter(dbCmd, count);

				// The names carry the _IN suffix so they match the placeholders in
				// SQL_GET_SUPPLEMENT_DTO. The slots are filled in the same order as the WHERE
				// clause.
				PopulateDBParameter(paramArray[paraCount++], "ACCOUNT_NBR_IN", accountNumber);
				PopulateDBParameter(paramArray[paraCount++], "PERMIT_CD_IN", permitCd);
				PopulateDBParameter(paramArray[paraCount++], "PERMIT_CCYY_IN", permitCcyy);
				PopulateDBParameter(paramArray[paraCount++], "SEQ_NBR_IN", seqNbr);
				PopulateDBParameter(paramArray[paraCount++], "SUP_NBR_IN", supNbr);
				PopulateDBParameter(paramArray[paraCount++], "PERMIT_MM_IN", permitMm);

				dbCmd.Parameters.AddRange(paramArray);
				dr = dbCmd.ExecuteReader();
				// If several rows match, each one overwrites the previous result, so the last row
				// read is returned. With no match the method returns null.
				while (dr.Read())
				{
					supplementDto = rsToDto(dr);
				}
			}
			catch (Exception e)
			{
				// Logs the inputs and the exception, then wraps it in a DaoException so callers
				// see a single exception type for data errors.
				logger.fatal("Exception in  ODSupplementDaoSql.getSupplement()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				throw new DaoException("Exception in ODSupplementDaoSql.getSupplement()-" + e.Message, e);
			}
			finally
			{
				// The reader is closed before the connection it reads from.
				if (dr != null)
				{
					dr.Close();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting from ODSupplementDaoSql.getSupplement() ");
			return supplementDto;
		}

		/// <summary>
		/// gets account supplement
		/// </summary>
		/// <param name="applNbr"></param>
		/// <returns>ODSupplementDto</returns>
		public ODSupplementDto getSupplement(int applNbr)
		{
			logger.debug("Entering ODSupplementDaoSql.getSupplement()");
			DbConnection conn = null;
			DbDataReader dr = null;
			DbCommand dbCmd = null;
			// A single slot for the single @APPLICATION_NBR placeholder.
			int count = 1, paraCount = 0;

			ODSupplementDto supplementDto = null;
			string SELECT = "";

			SELECT = SQL_GET_SUPPLEMENT_DTO_BY_APPLNBR.Trim();

			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("applNbr", applNbr);

			try
			{
				conn = getDatabaseConnection();

				dbCmd = CreateDBCommand(conn, SELECT);

				DbParameter[] paramArray = CreateDBParameter(dbCmd, count);

				PopulateDBParameter(paramArray[paraCount++], "APPLICATION_NBR", applNbr);

				dbCmd.Parameters.AddRange(paramArray);
				dr = dbCmd.ExecuteReader();
				// if rather than while: only the first matching row is mapped. The result is null
				// when the application number has no supplement.
				if (dr.Read())
				{
					supplementDto = rsToDto(dr);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getSupplement()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				throw new DaoException("Exception in ODSupplementDaoSql.getSupplement()-" + e.Message, e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting from ODSupplementDaoSql.getSupplement() ");
			return supplementDto;
		}

		/// <param name="accountNumber"></param>
		/// <param name="permitCd"></param>
		/// <param name="permitCcyy"></param>
		/// <param name="seqNbr"></param>
		/// <param name="permitMm"></param>
		/// <returns>ODSupplementDto</returns>
		public ODSupplementDto getMaxSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short permitMm)
		{
			logger.debug("Entering ODSupplementDaoSql.getMaxSupplement()");
			DbConnection conn = null;
			DbDataReader dr = null;
			DbCommand dbCmd = null;

			ODSupplementDto supplementDto = null;
			string SELECT = "";

			SELECT = SQL_GET_MAX_SUPPLEMENT_DTO.Trim();

			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("accountNumber", accountNumber);
			data.Add("permitCd", permitCd);
			data.Add("permitCcyy", permitCcyy);
			data.Add("seqNbr", seqNbr);
			data.Add("permitMm", permitMm);

			try
			{
				conn = getDatabaseConnection();
				dbCmd = CreateDBCommand(conn, SELECT);
				// Five slots, one for each placeholder in SQL_GET_MAX_SUPPLEMENT_DTO. They are
				// filled by fixed index rather than by a running counter.
				DbParameter[] paramArray = CreateDBParameter(dbCmd, 5);
				PopulateDBParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNumber);
				// Each key part is bound only when it passes its check: a non-empty code, a
				// positive year or month, and a non-negative sequence. Otherwise its slot is left
				// as CreateDBParameter returned it.
				if (permitCd != "")
					PopulateDBParameter(paramArray[1], "PERMIT_CD_IN", permitCd);
				if (permitCcyy > 0)
					PopulateDBParameter(paramArray[2], "PERMIT_CCYY_IN", permitCcyy);
				if (seqNbr >= 0)
					PopulateDBParameter(paramArray[3], "SEQ_NBR_IN", seqNbr);
				if (permitMm > 0)
					PopulateDBParameter(paramArray[4], "PERMIT_MM", permitMm);
				dbCmd.Parameters.AddRange(paramArray);
				dr = dbCmd.ExecuteReader();
				// When several rows share the maximum SUP_NBR, the last row read is the one
				// returned; with none the result is null.
				while (dr.Read())
				{
					supplementDto = new ODSupplementDto();
					supplementDto = rsToDto(dr);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getMaxSupplement()-Data[" + StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
				throw new DaoException("Exception in ODSupplementDaoSql.getMaxSupplement()-" + e.Message, e);
			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("Exiting from ODSupplementDaoSql.getMaxSupplement() ");
			return supplementDto;
		}

		/// <summary>
		/// deletes supplements
		/// </summary>
		/// <param name="accountNumber"></param>
		/// <param name="permityear"></param>
		/// <param name="seqno"></param>
		/// <param name="permitcode"></param>
		/// <param name="suppNo"></param>
		/// <param name="permitMm"></param>
		public void deleteSupplement(int accountNumber, short permityear, int seqno, string permitcode, short suppNo, short permitMm)
		{
			logger.debug("Entering ODSupplementDaoSql.deleteSupplement()");
			DbConnection con = null;
			DbCommand ps = null;
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("accountNumber", accountNumber);
			data.Add("permitcode", permitcode);
			data.Add("permityear", permityear);
			data.Add("seqno", seqno);
			data.Add("suppNo", suppNo);
			data.Add("permitMm", permitMm);

			try
			{
				con = getDatabaseConnection();
				ps = CreateDBCommand(con, SQL_DELETE_SUPPLEMENT);
				// Six slots for the six placeholders of SQL_DELETE_SUPPLEMENT, filled by fixed
				// index.
				DbParameter[] paramArray = CreateDBParameter(ps, 6);
				PopulateDBParameter(paramArray[0], "ACCOUNT_NBR", accountNumber);
				PopulateDBParameter(paramArray[1], "PERMIT_CD", permitcode);
				PopulateDBParameter(paramArray[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(paramArray[3], "SEQ_NBR", seqno);
				PopulateDBParameter(paramArray[4], "SUP_NBR", suppNo);
				PopulateDBParameter(paramArray[5], "PERMIT_MM", permitMm);

				ps.Parameters.AddRange(paramArray);
				// The affected-row count is not checked, so deleting a key that has no row
				// completes without error.
				ps.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// Only e.Message goes to the log here; the full exception travels inside the
				// DaoException.
				logger.fatal("Exception occured in ODSupplementDaoSql.deleteSupplement()-Data[" + StringUtil.GiveStringOfParas(data) + "] :" + e.Message);
				throw new DaoException("Exception : ODSupplementDaoSql.deleteSupplement() : " + e.Message, e);
			}
			finally
			{
				// The command is disposed before the connection is closed.
				if (ps != null)
				{
					ps.Dispose();
				}
				if (con != null)
				{
					con.Close();
				}
			}
			logger.debug("Exiting ODSupplementDaoSql.deleteSupplement()");
		}

		/// <summary>
		/// returns payload DTO
		/// </summary>
		/// <param name="rs"></param>
		/// <returns>ODSupplementDto</returns>
		public ODSupplementDto rsToDto(DbDataReader rs)
		{
			ODSupplementDto supplementDto = null;
			// A null reader gives a null DTO. Otherwise the caller must already have called Read()
			// so that the reader sits on a row, because every value is read by column name from
			// that current row.
			if (rs != null)
			{
				supplementDto = new ODSupplementDto();

				// The key columns come first; with PERMIT_MM, read further down, they form the
				// same six-part key used by the select and delete statements.
				supplementDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
				supplementDto.setPermitCode(getStringValue(rs, "PERMIT_CD"));
				supplementDto.setPermitYear(getShortValue(rs, "PERMIT_CCYY"));
				supplementDto.setSupplimentSeqNbr(getIntValue(rs, "SEQ_NBR"));
				supplementDto.setSuppNbr(getShortValue(rs, "SUP_NBR"));
				supplementDto.setSuppTypeInd(getStringValue(rs, "SUP_TYPE_IND"));
				supplementDto.setSuppStateInd(getStringValue(rs, "SUP_STAT_IND"));
				supplementDto.setStatusEffDate(getDateTimeValue(rs, "STATUS_EFF_DT"));
				supplementDto.setSuppEffDate(getDateTimeValue(rs, "SUP_EFF_DT"));
				supplementDto.setFinancialTrans(getIntValue(rs, "FINANCIAL_TRANS"));
				supplementDto.setSessionNbr(getIntValue(rs, "SESSION_NBR"));
				supplementDto.setBillDate(getDateTimeValue(rs, "BILL_DT"));
				supplementDto.setInvoiceNbr(getIntValue(rs, "INVOICE_NBR"));
				supplementDto.setInvoiceD(getDateTimeValue(rs, "INVOICE_DT"));
				// ADMIN_FEE_AMT is read as double, while INDVIDUAL_FEE below is read as decimal.
				// Keep each reader type in step with the DTO member it feeds.
				supplementDto.setAdminFeeAmount(getDoubleValue(rs, "ADMIN_FEE_AMT"));
				supplementDto.setWaiverF(getStringValue(rs, "WAIVER_F"));
				supplementDto.setPaymentMode(getStringValue(rs, "PAYMENT_MODE"));
				supplementDto.setPaymentD(getDateTimeValue(rs, "PAYMENT_DT"));
				supplementDto.setShipmentD(getDateTimeValue(rs, "SHIPMENT_DT"));
				supplementDto.setDeliveryType(getStringValue(rs, "DELIVERY_TYPE"));
				supplementDto.setInsuranceF(getStringValue(rs, "LPD_INSURANCE_F"));
				supplementDto.setFinancialStatF(getStringValue(rs, "FINANCIAL_STATEMENT_F"));
				// From here on, some values are assigned through properties rather than setter
				// methods; both write into the same DTO.
				supplementDto.TariffF = getStringValue(rs, "TARIFF_F");
				supplementDto.setReportF(getStringValue(rs, "MC_ID_REPORT_F"));
				supplementDto.setSafetyCertF(getStringValue(rs, "SAFETY_SELF_CERT_F"));
				supplementDto.setLdUid(getIntValue(rs, "LD_UID"));
				supplementDto.setRouteUid(getIntValue(rs, "ROUTE_UID"));
				supplementDto.setTripPermit(getStringValue(rs, "TRIP_PERMIT"));
				supplementDto.setPermitCount(getIntValue(rs, "PERMIT_COUNT"));
				supplementDto.setStartPermitNbr(getStringValue(rs, "START_PERMIT_NBR"));
				supplementDto.setEndPermitNbr(getStringValue(rs, "END_PERMIT_NBR"));
				supplementDto.setMcsComment(getStringValue(rs, "MCS_COMMENT"));
				supplementDto.setCreateTS(getDateTimeValue(rs, "CREATE_TS"));
				supplementDto.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
				supplementDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
				supplementDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
				supplementDto.setQueueId(getIntValue(rs, "QUEUE_ID"));
				supplementDto.OfficeId = getStringValue(rs, "OFFICE_ID");
				supplementDto.DeliveryMethod = getStringValue(rs, "DELIVERY_METHOD");
				supplementDto.CourierN = getStringValue(rs, "COURIER_N");
				supplementDto.CourierAcctNbr = getStringValue(rs, "COURIER_ACCT_NBR");
				supplementDto.CourierPhone = getStringValue(rs, "COURIER_PHONE");
				supplementDto.CourierPhoneExt = getStringValue(rs, "COURIER_PHONE_EXT");
				supplementDto.PickupLocation = getStringValue(rs, "PICKUP_LOCATION");
				supplementDto.PermitDefSeqNbr = getIntValue(rs, "PERMIT_SEQ_NBR");
				supplementDto.ApplicationNbr = getIntValue(rs, "APPLICATION_NBR");
				// The column name is spelled INDVIDUAL_FEE in the table and in
				// SQL_INSERT_MCS_PERMIT_SUP, and it must stay spelled that way here.
				supplementDto.IndividualFee = getDecimalValue(rs, "INDVIDUAL_FEE");
				supplementDto.PermitNbr = getStringValue(rs, "PERMIT_NBR");
				supplementDto.GenSvcPermitName = getStringValue(rs, "GENSVC_PERMIT_NAME");
				supplementDto.FleetPermitF = getStringValue(rs, "FLEET_PERMIT_F");
				supplementDto.RefsAnPermitNbr = getStringValue(rs, "REFS_AN_PERMIT_NBR");
				supplementDto.TowTruckCertificatePath = getStringValue(rs, "TOW_TRUCK_CERTIFICATE_PATH");

				supplementDto.PermitMm = getShortValue(rs, "PERMIT_MM");
				supplementDto.AuthMvmtE = getStringValue(rs, "AUTH_MVNT_E");
				supplementDto.AuthMvmtF = getStringValue(rs, "AUTH_MVNT_F");
				supplementDto.HoldStartDate = getDateTimeValue(rs, "HOLD_START_DATE");
				supplementDto.HoldEndDate = getDateTimeValue(rs, "HOLD_END_DATE");
				supplementDto.DeliveryTypeValue = getStringValue(rs, "DELIVERY_TYPE_VALUE");
				supplementDto.SrvcProviderCan = getIntValue(rs, "SRVC_PROVIDER_CAN");
				supplementDto.NoOfLoads = getIntValue(rs, "NO_OF_LOADS");
				supplementDto.FarmPlateNbr = getStringValue(rs, "FARM_PLATE_NBR");
				// Both previous-year counts are read as short.
				supplementDto.PreviousNbrOfPermitPurchased = getShortValue(rs, "PRV_NBR_PUR_PERMIT");
				supplementDto.NoOfActivePermitsCreatedInPrevYear = getShortValue(rs, "NO_ACTIVE_PERMITS_PRV_YEAR");


			}
			return supplementDto;
		}

		/// <summary>
		/// returns PermitRangeVo
		/// </summary>
		/// <param name="rs"></param>
		/// <returns>PermitRangeVo</returns>
		public PermitRangeVo rsToVo(DbDataReader rs)
		{
			PermitRangeVo vo = null;
			// No statement in this class selects NBR_OF_IDENTICAL_PERMIT, so the reader passed in
			// must come from a query that returns APPLICATION_NBR, PERMIT_NBR and that column.
			if (rs != null)
			{
				vo = new PermitRangeVo();
				vo.setAppNbr(getIntValue(rs, "APPLICATION_NBR"));
				vo.setPermitNbr(getStringValue(rs, "PERMIT_NBR"));
				vo.setNoOfIdentical(getShortValue(rs, "NBR_OF_IDENTICAL_PERMIT"));
			}
			return vo;
		}

		/// <summary>
		/// inserts permit supplement 
		/// </summary>
		/// <param name="supplementDto"></param>
		public void insertPermitSup(ODSupplementDto supplementDto)
		{
			logger.debug("entering ODSupplementDaoSql.insertPermitSup()");
			DbConnection conn = null;
			DbCommand ps = null;

			try
			{
				conn = getDatabaseConnection();
				ps = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_SUP);
				// SQL_INSERT_MCS_PERMIT_SUP gets its parameters only through setStatement, so
				// every @name in that statement needs a value bound there from the DTO.
				setStatement(null, ps, supplementDto);
				ps.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// Instead of a key dictionary, the log line includes
				// StringUtil.InvokeMethods(supplementDto), so the failing DTO's values appear in
				// the message.
				logger.fatal("Excepton ODSupplementDaoSql.insertPermitSup()-Data[" + StringUtil.InvokeMethods(supplementDto) + "] Exception :"
			+ e.Message, e);
				throw new DaoException("Exception : ODSupplementDaoSql.insertPermitSup() : " + e.Message, e);
			}
			finally
			{
				if (ps != null)
				{
					ps.Cancel();
				}
				if (conn != null)
				{
					conn.Close();
				}
			}
			logger.debug("exiting ODSupplementDaoSql.insertPermitSup()");
		}

		/// <summary>
		/// returns supplement dataset
		/// </summary>
		/// <param name="accountno"></param>
		/// <param name="permityear"></param>
		/// <param name="permitNbr"></param>
		/// <param name="permitcode"></param>
		/// <param name="regName"></param>
		/// <param name="userId"></param>
		/// <param name="applNbr"></param>
		/// <param name="permitMm"></param>
		/// <param name="queueid"></param>
		/// <param name="isInternal"></param>
		/// <param name="srvcProviderCan"></param>
		/// <param name="CurrentIndex"></param>
		/// <param name="SortExpression"></param>
		/// <param name="totalCount"></param>
		/// <param name="permitCode"></param>
		/// <param name="count"></param>
		/// <param name="sortDirection"></param>
		/// <returns>DataSet</returns>
		public DataSet getSupDsForWIP(int accountno, short permityear, string permitNbr, string permitcode, string regName, string userId,
														 int applNbr, short permitMm, int queueid, bool isInternal, int srvcProviderCan,
														 int CurrentIndex, string SortExpression, ref int totalCount, string permitCode, int count,
														 SortDirection sortDirection)
		{
			logger.debug("Entering in ODSupplementDaoSql.getSupDsForWIP()");
			DataSet dataset = new DataSet();
			DbConnection dbConnection = null;
			DbCommand dbCommand = null;
			// A new SessionContext supplies the user's language preference, which decides between
			// the English and French columns below.
			SessionContext ctx = new SessionContext();
			// Any direction other than Ascending sorts descending.
			string sortOrder = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
			Dictionary<string, object> data = new Dictionary<string, object>();

			data.Add("accountno", accountno);
			data.Add("permitcode", permitcode);
			data.Add("permityear", permityear);
			data.Add("permitNumber", permitNbr);
			data.Add("regName", regName);
			data.Add("permitMm", permitMm);
			data.Add("srvcProviderCan", srvcProviderCan);

			try
			{
				// Get permit codes only for ODOW juris
				String jurisCodes = this.getPermitCodeListAsString(BaseJuris);
				// Chooses the English (_E) or French (_F) column text by the user's language
				// preference.
				string LanguageTableEStatement = ctx.UserLanguagePref.Equals(LanguagePreferences.ENGLISH) ? "PMTTRNS.TABLE_E AS SUP_TYPE_IND" : "PMTTRNS.TABLE_F AS SUP_TYPE_IND";
				string column = ctx.UserLanguagePref.Equals(LanguagePreferences.ENGLISH) ? "PT.PERMIT_NAME AS  PERMIT_NAME " : "PT.PERMIT_NAME_F AS  PERMIT_NAME ";
				string strSQL = string.Format(SQL_SEARCH_SUP_FOR_WIP, jurisCodes, LanguageTableEStatement, column);

				// Two passes must agree. The first pass appends one clause per active filter and
				// counts it. The second pass, further down, uses the identical conditions in the
				// identical order, so noPara ends equal to paraCount and every slot is filled.
				// Example: accountno 1234, permitcode "AB" and every other filter off gives two
				// clauses and two slots, ACCOUNT_NBR=1234 and PERMIT_CD="AB%".
				int paraCount = 0;
				if (accountno > 0)
				{
					strSQL += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR ";
					paraCount++;
				}
				if (permityear > 0)
				{
					strSQL += " AND S.PERMIT_CCYY = @PERMIT_CCYY ";
					paraCount++;
				}
				if (permitNbr != "")
				{
					strSQL += " AND S.PERMIT_NBR = @PERMIT_NBR ";
					paraCount++;
				}
				// The test is greater than -1, so application number 0 is still a real filter;
				// callers pass -1 to skip it.
				if (applNbr > -1)
				{
					strSQL += " AND S.APPLICATION_NBR = @APPLICATION_NBR ";
					paraCount++;
				}
				// Permit code is matched as a prefix: "AB" becomes "AB%" when the parameter is
				// bound below.
				if (StringUtil.isNotBlank(permitcode))
				{
					strSQL += " AND S.PERMIT_CD LIKE @PERMIT_CD ";
					paraCount++;
				}
				if (!StringUtil.isEmpty(userId))
				{
					strSQL += " AND S.CREATE_USERID = @CREATE_USERID ";
					paraCount++;
				}
				// The business name is matched anywhere in the name: "Smith" is bound as
				// "%Smith%".
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					strSQL += " AND B.BUS_NAME LIKE @BUS_NAME ";
					paraCount++;
				}
				if (permitMm > 0)
				{
					strSQL += " AND S.PERMIT_MM = @PERMIT_MM ";
					paraCount++;
				}
				if (queueid > 0)
				{
					strSQL += " AND S.QUEUE_ID = @QUEUE_ID ";
					paraCount++;
				}
				if (srvcProviderCan > 0)
				{
					strSQL += " AND S.SRVC_PROVIDER_CAN = @SRVC_PROVIDER_CAN ";
					paraCount++;
				}
				// Non-internal callers see only applications that have a row in
				// MCS_PERMIT_WEB_PROCESS. This filter adds no parameter, so it is not counted in
				// paraCount.
				if (!isInternal)
				{
					strSQL += " AND EXISTS (SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_WEB_PROCESS WHERE APPLICATION_NBR=S.APPLICATION_NBR)";
				}

				DbProviderFactory factory = DbProviderFactories.GetFactory(getProviderName());
				DbDataAdapter adapter = factory.CreateDataAdapter();

				dbConnection = getDatabaseConnection();
				dbCommand = dbConnection.CreateCommand();

				DbParameter[] paramArray = CreateDBParameter(dbCommand, paraCount);
				int noPara = 0;
				// The conditions and order here must mirror the clause-building block above, or a
				// value will land in the wrong slot or a slot will stay empty.
				if (accountno > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "ACCOUNT_NBR", accountno);
				}
				if (permityear > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_CCYY", permityear);
				}
				if (permitNbr != "")
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_NBR", permitNbr);
				}
				if (applNbr > -1)
				{
					PopulateDBParameter(paramArray[noPara++], "APPLICATION_NBR", applNbr);
				}
				if (StringUtil.isNotBlank(permitcode))
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_CD", permitcode + "%");
				}
				if (!StringUtil.isEmpty(userId))
				{
					PopulateDBParameter(paramArray[noPara++], "CREATE_USERID", userId);
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					PopulateDBParameter(paramArray[noPara++], "BUS_NAME", "%" + regName + "%");
				}
				if (permitMm > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_MM", permitMm);
				}
				if (queueid > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "QUEUE_ID", queueid);
				}
				if (srvcProviderCan > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "SRVC_PROVIDER_CAN", srvcProviderCan);
				}

				// Falls back to sorting by ACCOUNT_NBR when no sort column is given.
				if (SortExpression == "")
				{
					SortExpression = "ACCOUNT_NBR";
				}

				// Page indexes below 1 are raised to 1, the first page.
				if (CurrentIndex <= 0)
				{
					CurrentIndex = 1;
				}
				var localAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter(); ;
				dbCommand.CommandText = strSQL;
				String sql = dbCommand.CommandText;

				// totalCount is passed by ref, and it is recounted only when the caller passes
				// zero or less. A caller paging through results can pass back the earlier total to
				// skip the count query.
				if (totalCount <= 0)
					totalCount = givePagedCount(dbConnection, paramArray, sql);

				// The page is built by givePaged from the same connection, parameters and filtered
				// SQL, with the page index and sort applied. The parameters go to the helpers
				// rather than onto dbCommand.
				localAdapter.SelectCommand = givePaged(dbConnection, paramArray, sql, CurrentIndex, SortExpression, sortOrder);

				localAdapter.Fill(dataset);
				logger.debug("Ending in ODSupplementDaoSql.getSupDsForWIP()");
				return dataset;
			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODSupplementDaoSql.getSupDsForWIP() -Data[" + StringUtil.GiveStringOfParas(data) + "] Exception : " + e);
				throw new DaoException("SQLException : ODSupplementDaoSql.getSupDsForWIP() : " + e.Message, e);
			}
			finally
			{
				// Closes the connection only if it was opened and is not already closed, so a
				// failure before connecting does not throw here.
				if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
				{
					dbConnection.Close();
				}
			}
		}

		/// <summary>
		/// returns supplement dataset for wip
		/// </summary>
		/// <param name="accountno"></param>
		/// <param name="permityear"></param>
		/// <param name="permitNbr"></param>
		/// <param name="permitcode"></param>
		/// <param name="regName"></param>
		/// <param name="userId"></param>
		/// <param name="applNbr"></param>
		/// <param name="permitMm"></param>
		/// <returns>DataSet</returns>
		public DataSet getSupDsForWIPForWebProcess(int accountno, short permityear, string permitNbr, string permitcode, string regName, string userId,
														 int applNbr, short permitMm)
		{
			logger.debug("Entering in ODSupplementDaoSql.getSupDsForWIPForWebProcess()");
			DataSet dataset = new DataSet();
			DbConnection dbConnection = null;
			DbCommand dbCommand = null;

			Dictionary<string, object> data = new Dictionary<string, object>();

			data.Add("accountno", accountno);
			data.Add("permitcode", permitcode);
			data.Add("permityear", permityear);
			data.Add("permitNumber", permitNbr);
			data.Add("regName", regName);
			data.Add("permitMm", permitMm);
			try
			{
				// Get permit codes only for ODOW juris
				String jurisCodes = this.getPermitCodeListAsString(BaseJuris);
				// The same jurisdiction string fills both {0}, the FJ.JURIS_CD list, and {1}, the
				// PT.SERVICE_TYPE_CODE list.
				String strSQL = string.Format(SQL_SEARCH_SUP_FOR_WIP_FOR_WEB_PROCESS, jurisCodes, jurisCodes);
				// The same two-pass pattern as getSupDsForWIP, without the queue, service-provider
				// and internal-user filters. It also has no paging or sorting.
				int paraCount = 0;
				if (accountno > 0)
				{
					strSQL += " AND S.ACCOUNT_NBR = @ACCOUNT_NBR ";
					paraCount++;
				}
				if (permityear > 0)
				{
					strSQL += " AND S.PERMIT_CCYY = @PERMIT_CCYY ";
					paraCount++;
				}
				if (permitNbr != "")
				{
					strSQL += " AND S.PERMIT_NBR = @PERMIT_NBR ";
					paraCount++;
				}
				if (applNbr > -1)
				{
					strSQL += " AND S.APPLICATION_NBR = @APPLICATION_NBR ";
					paraCount++;
				}
				if (StringUtil.isNotBlank(permitcode))
				{
					strSQL += " AND S.PERMIT_CD LIKE @PERMIT_CD ";
					paraCount++;
				}
				if (!StringUtil.isEmpty(userId))
				{
					strSQL += " AND S.CREATE_USERID = @CREATE_USERID ";
					paraCount++;
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					strSQL += " AND B.BUS_NAME LIKE @BUS_NAME ";
					paraCount++;
				}
				if (permitMm > 0)
				{
					strSQL += " AND S.PERMIT_MM = @PERMIT_MM ";
					paraCount++;
				}

				dbConnection = getDatabaseConnection();
				dbCommand = dbConnection.CreateCommand();

				DbParameter[] paramArray = CreateDBParameter(dbCommand, paraCount);
				int noPara = 0;
				if (accountno > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "ACCOUNT_NBR", accountno);
				}
				if (permityear > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_CCYY", permityear);
				}
				if (permitNbr != "")
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_NBR", permitNbr);
				}
				if (applNbr > -1)
				{
					PopulateDBParameter(paramArray[noPara++], "APPLICATION_NBR", applNbr);
				}
				if (StringUtil.isNotBlank(permitcode))
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_CD", permitcode + "%");
				}
				if (!StringUtil.isEmpty(userId))
				{
					PopulateDBParameter(paramArray[noPara++], "CREATE_USERID", userId);
				}
				if (!StringUtil.isBlank(regName) && regName != null)
				{
					// Unlike getSupDsForWIP, the business name is matched as a prefix only:
					// "Smith" is bound as "Smith%".
					PopulateDBParameter(paramArray[noPara++], "BUS_NAME", regName + "%");
				}
				if (permitMm > 0)
				{
					PopulateDBParameter(paramArray[noPara++], "PERMIT_MM", permitMm);
				}

				dbCommand.CommandText = strSQL;
				dbCommand.CommandType = CommandType.Text;
				DbProviderFactory factory = DbProviderFactories.GetFactory(getProviderName());
				DbDataAdapter adapter = factory.CreateDataAdapter();
				// The parameters are attached directly to the command, and the adapter fills the
				// whole result set in one call.
				dbCommand.Parameters.AddRange(paramArray);
				adapter.SelectCommand = dbCommand;
				adapter.Fill(dataset);

				logger.debug("Ending in ODSupplementDaoSql.getSupDsForWIPForWebProcess()");
				return dataset;
			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODSupplementDaoSql.getSupDsForWIPForWebProcess() -Data[" + StringUtil.GiveStringOfParas(data) + "] Exception : " + e);
				throw new DaoException("SQLException : ODSupplementDaoSql.getSupDsForWIPForWebProcess() : " + e.Message, e);
			}
			finally
			{
				// Closes the connection only if it was opened and is still open.
				if ((dbConnection != null) && (dbConnection.State != ConnectionState.Closed))
				{
					dbConnection.Close();
				}
			}
		}
	}
}
