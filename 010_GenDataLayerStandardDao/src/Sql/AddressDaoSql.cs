/*
 * Reads, inserts and deletes rows of the MCS_FL_ADDR address table and turns result rows into
 * AddressDto objects. Each data method follows the same path: it gets a connection and a command
 * from _daoImpl, binds named parameters, executes the SQL text held in one of the fields, and maps
 * the rows either through rsToDto or through inline DBNull checks. It then closes the reader,
 * disposes the command and closes the connection in finally. The SQL fields are built by
 * concatenating the inherited schema names, and many queries pick a single current row by
 * comparing a column with MAX(ADDR_SRVC_TS), MAX(UID1) or MAX(FL_EXP_CCYY) in a subquery. Every
 * catch logs the failure and rethrows it wrapped in Exception or DaoException, keeping the
 * original as the inner exception. The batch lookups reuse one command and one set of parameter
 * objects across a loop of account numbers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.DataLayer;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao.Sql
{
	/// <summary>
	/// Address data access through SQL text commands. It takes _daoImpl, logger, _isInitialized,
	/// SCHEMA_TRANS and IftaSCHEMA_TRANS from BasicDao, since none of them is declared in this
	/// class, and it implements AddressDao. The instance holds no per-call state, so methods can be
	/// called in any order; each one opens and closes its own connection.
	/// </summary>
	public class AddressDaoSql : BasicDao, AddressDao
	{
        string GetMAndPAddressCan = "SELECT fl.CAN,\r\n" +
"                     fl.fl_nbr,\r\n" +
"                     ad.FL_EXP_MM,\r\n" +
"                     fl.FL_EXP_CCYY,\r\n" +
"                     fl.FL_DBA_NAME,\r\n" +
"                     fl.REGISTRANT_NAME,\r\n" +
"                     fl.FL_PHONE_EXT,\r\n" +
"                     fl.FL_PHONE,\r\n" +
"                     ad.CNTY,\r\n" +
"                     ad.CNTY_CD,\r\n" +
"                     ad.ADDR_LINE1,\r\n" +
"                     ad.ADDR_LINE2,\r\n" +
"                     ad.CITY,\r\n" +
"                     ad.JUR,\r\n" +
"                     ad.ZIP,\r\n" +
"                     ad.ADDR_TYPE_IND\r\n" +
"              FROM   " + IftaSCHEMA_TRANS + " .MCS_IF_FL fl\r\n" +
"                     INNER JOIN " + SCHEMA_TRANS + ".MCS_FL_ADDR ad\r\n" +
"                             ON fl.CAN = ad.CAN\r\n" +
"                                AND fl.FL_EXP_CCYY = ad.FL_EXP_CCYY\r\n" +
"              WHERE  ( MONTH(fl.FL_EFF_DT) >= @StartMonth )\r\n" +
"                     AND ( MONTH(fl.FL_EFF_DT) <= @EndMonth )\r\n" +
"                     AND ( ad.ADDR_SRVC_TS = (SELECT Max(ADDR_SRVC_TS)\r\n" +
"                                              FROM   " + SCHEMA_TRANS + ".MCS_FL_ADDR\r\n" +
"                                              WHERE  ( CAN = ad.CAN )\r\n" +
"                                                     AND ( APP_TYPE_IND = ad.APP_TYPE_IND )\r\n" +
"                                                     AND ( FL_EXP_CCYY = ad.FL_EXP_CCYY\r\n" +
"                                                           AND ( ADDR_TYPE_IND = ad.ADDR_TYPE_IND ) )) )\r\n" +
"                     AND ( fl.FL_EXP_CCYY = @Year )\r\n" +
"                     AND ( fl.CAN = @CAN )\r\n" +
"                     AND ( ad.APP_TYPE_IND = 'F' ) \r\n              ";
		#region Static Variables
		private static string SQL_INSERT_ADDRESS = "INSERT INTO "+SCHEMA_TRANS+".MCS_FL_ADDR\r\n" +
"                                                                 (CAN,\r\n" +
"                                                                  APP_TYPE_IND,\r\n" +
"                                                                  ADDR_TYPE_IND,\r\n" +
"                                                                  UID1,\r\n" +
"                                                                  ADDR_SRVC_TS,\r\n" +
"                                                                  FL_EXP_CCYY,\r\n" +
"                                                                  FL_EXP_MM,\r\n" +
"                                                                  FL_NBR,\r\n" +
"                                                                  ADDR_LINE1,\r\n" +
"                                                                  ADDR_LINE2,\r\n" +
"                                                                  CITY,\r\n" +
"                                                                 CITY_CD,\r\n" +
"                                                                  JUR,\r\n" +
"                                                                  ZIP,\r\n" +
"                                                                  ZIP_DPBC,\r\n" +
"                                                                  CNTY,\r\n" +
"                                                                  CNTY_CD,\r\n" +
"                                                                  COUNTRY,\r\n" +
"                                                                  VALID_ADDRESS_IND,\r\n" +
"                                                                  LAST_UPD_TS,\r\n" +
"                                                                  LAST_UPD_USERID,\r\n" +
"                                                                  OFFICE_ID,WORKSTATION_ID,DELIVER_IND,ATTENTION)\r\n" +
"                                                     VALUES     ( @CAN,\r\n" +
"\t\t\t\t@APP_TYPE_IND,\r\n" +
"\t\t\t\t@ADDR_TYPE_IND,\r\n" +
"\t\t\t\t@UID1,\r\n" +
"\t\t\t\t@ADDR_SRVC_TS,\r\n" +
"\t\t\t\t@FL_EXP_CCYY,\r\n" +
"\t\t\t\t@FL_EXP_MM,\r\n" +
"\t\t\t\t@FL_NBR,\r\n" +
"\t\t\t\t@ADDR_LINE1,\r\n" +
"\t\t\t\t@ADDR_LINE2,\r\n" +
"\t\t\t\t@CITY,\r\n" +
"\t\t\t\t@CITY_CD,\r\n" +
"\t\t\t\t@JUR,\r\n" +
"\t\t\t\t@ZIP,\r\n" +
"\t\t\t\t@ZIP_DPBC,\r\n" +
"\t\t\t\t@CNTY,\r\n" +
"\t\t\t\t@CNTY_CD,\r\n" +
"\t\t\t\t@COUNTRY,\r\n" +
"\t\t\t\t@VALID_ADDRESS_IND,\r\n" +
"\t\t\t\t@LAST_UPD_TS,\r\n" +
"\t\t\t\t@LAST_UPD_USERID,\r\n" +
"\t\t\t\t@OFFICE_ID, @WORKSTATION_ID,@DELIVER_IND,@ATTENTION) \r\n" +
"                                                     ";

		/// <summary>
		/// Template for string.Format, where getAddress fills {0} with either nothing or an extra
		/// FL_EXP_CCYY condition. Any literal brace later added to this text must be doubled, or
		/// Format throws FormatException. The UID1 subquery keeps only the highest UID1 per
		/// expiration year, and rows marked 'D' are removed after that pick. A year whose highest
		/// UID1 row is marked 'D' therefore gives no row rather than an older one. The remaining
		/// rows are sorted by LAST_UPD_TS, newest first.
		/// </summary>
		private static string SQL_GET_ADDRESS =
"SELECT *\r\n" +
"                                                  FROM   " + SCHEMA_TRANS + ".MCS_FL_ADDR A\r\n" +
"                                                  WHERE  A.CAN = @CAN\r\n" +
"                                                         AND A.APP_TYPE_IND = @APP_TYPE_IND_IN\r\n" +
"                                                         AND A.ADDR_TYPE_IND = @ADDR_TYPE_IND_IN\r\n" +
"                                                         AND A.FL_NBR = @FL_NBR_IN\r\n" +
"                                                         {0}\r\n" +
"                                                         AND A.UID1 = (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR\r\n" +
"                                                                     WHERE CAN=A.CAN\r\n" +
"                                                                     AND APP_TYPE_IND = A.APP_TYPE_IND\r\n" +
"                                                                    AND ADDR_TYPE_IND = A.ADDR_TYPE_IND\r\n" +
"                                                                    AND FL_NBR = A.FL_NBR\r\n" +
"                                                                    AND FL_EXP_CCYY = A.FL_EXP_CCYY)\r\n" +
"                                                        AND A.VALID_ADDRESS_IND!='D' ORDER  BY LAST_UPD_TS DESC \r\n" +
"                                                   ";

		/// <summary>
		/// Finds the rows for one account, app type, address type, fleet and expiration year whose
		/// ADDR_SRVC_TS is at or before the given moment, newest first. getHistAddress reads only
		/// the first of them, which is the address in force at that moment.
		/// </summary>
		private static string SQL_GET_ADDRESS_HIST =
@"SELECT *
              FROM   "+ SCHEMA_TRANS + @".MCS_FL_ADDR
              WHERE  CAN = @ACCOUNT_NBR_IN
                     AND APP_TYPE_IND = @APP_TYPE_IND_IN
                     AND ADDR_TYPE_IND = @ADDR_TYPE_IND_IN
                     AND FL_NBR = @FL_NBR_IN
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                     AND ADDR_SRVC_TS <= @ADDR_SRVC_TS_IN
              ORDER  BY ADDR_SRVC_TS DESC 
              ";

		/// <summary>
		/// Despite its name, this query selects the row by UID1 together with account, fleet, year,
		/// app type and address type. No timestamp is compared.
		/// </summary>
		private static string SQL_GET_ADDRESS_HIST_BY_TIMESTAMP =
			"select * from "+SCHEMA_TRANS+".MCS_FL_ADDR where CAN= @ACCOUNT_NBR_IN\r\n" +
"                and FL_NBR= @FL_NBR_IN\r\n" +
"                and FL_EXP_CCYY= @FL_EXP_CCYY_IN\r\n" +
"                and APP_TYPE_IND= @APP_TYPE_IND_IN\r\n" +
"                and ADDR_TYPE_IND= @ADDR_TYPE_IND_IN\r\n" +
"                and UID1= @UID1";

		/// <summary>
		/// ADDR_TYPE_IND is matched with LIKE, so the caller passes a prefix with '%' appended.
		/// FL_EXP_CCYY uses &lt;= while FL_EXP_MM must match exactly, so rows from earlier years
		/// that have the same month also qualify. The newest ADDR_SRVC_TS comes first.
		/// </summary>
		private static string SQL_GET_ADDRESS_DETAIL = @"SELECT *
            FROM                                              "+ SCHEMA_TRANS + @".MCS_FL_ADDR                        WHERE CAN = @CAN_IN AND ADDR_TYPE_IND LIKE @ADDR_TYPE_IND_IN  AND APP_TYPE_IND= @APP_TYPE_IND_IN AND FL_NBR= @FL_NBR_IN AND FL_EXP_CCYY<= @FL_EXP_CCYY_IN  AND FL_EXP_MM = @FL_EXP_MM  ORDER BY ADDR_SRVC_TS DESC ";
		
		// To delete Client/Fleet address records
		private static string SQL_DELETE_ADDRESS = "Delete "+SCHEMA_TRANS+".MCS_FL_ADDR where CAN= @ACCOUNT_NBR_IN\r\n" +
"                and FL_NBR= @FL_NBR_IN\r\n" +
"                and FL_EXP_CCYY= @FL_EXP_CCYY_IN\r\n" +
"                and APP_TYPE_IND= @APP_TYPE_IND_IN\r\n" +
"                and ADDR_TYPE_IND= @ADDR_TYPE_IND_IN\r\n" +
"                and UID1 = @UID1_IN";

        /// <summary>
        /// Has no FL_EXP_CCYY condition, so it removes rows of the given address type at that exact
        /// ADDR_SRVC_TS in every expiration year of the fleet.
        /// </summary>
        private static string SQL_DELETE_FLEET_ADDRESS = @" DELETE 
               FROM "+SCHEMA_TRANS+@".MCS_FL_ADDR 
               WHERE CAN= @ACCOUNT_NBR_IN 
                  AND FL_NBR= @FL_NBR_IN 
                  AND APP_TYPE_IND = @APP_TYPE_IND_IN 
                  AND ADDR_TYPE_IND= @ADDR_TYPE_IND_IN 
                  AND ADDR_SRVC_TS= @ADDR_SRVC_TS_IN";

		/// <summary>
		/// Each execution takes one value from the SEQ_MCS_FL_ADDR__UID1 sequence and advances it,
		/// whether or not an insert follows.
		/// </summary>
		private static string GET_ADDRESS_UID1_SEQUENCE = "SELECT NEXT VALUE FOR "+SCHEMA_TRANS+".SEQ_MCS_FL_ADDR__UID1 AS seq";

		private static string SQL_GET_ADDRESSES_BY_TIME_STAMP = " SELECT TOP 1\r\n" +
"                ADDR_LINE1,\r\n" +
"                ADDR_LINE2,\r\n" +
"                ADDR_SRVC_TS,\r\n" +
"                ADDR_TYPE_IND,\r\n" +
"                APP_TYPE_IND,\r\n" +
"                CAN,\r\n" +
"                CITY,\r\n" +
"                CITY_CD,\r\n" +
"                CNTY,\r\n" +
"                CNTY_CD,\r\n" +
"                COUNTRY,\r\n" +
"                FL_EXP_CCYY,\r\n" +
"                FL_EXP_MM,\r\n" +
"                FL_NBR,\r\n" +
"                JUR,\r\n" +
"                LAST_UPD_TS,\r\n" +
"                LAST_UPD_USERID,\r\n" +
"                UID1,\r\n" +
"                VALID_ADDRESS_IND,\r\n" +
"                ZIP,\r\n" +
"                ZIP_DPBC\r\n" +
" FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR \r\n" +
"             WHERE CAN = @ACCOUNT_NBR \r\n" +
"             AND ADDR_TYPE_IND = @ADDR_TYPE_IND AND APP_TYPE_IND = @APP_TYPE_IND \r\n" +
"             AND FL_NBR = @FL_NBR \r\n" +
"             AND ADDR_SRVC_TS <= @ADDR_SRVC_TS \r\n" +
"             ORDER BY ADDR_SRVC_TS DESC ";
		
		/// <summary>
		/// Removes every address type and every UID1 for one account, fleet, expiration year and
		/// app type in a single statement.
		/// </summary>
		private string DELETE_FLEET_ADDRESS_RECORDS = "" +
                " DELETE FROM " + SCHEMA_TRANS + ".MCS_FL_ADDR \r\n" +
                 " WHERE CAN = @CAN_IN AND\r\n" +
                 "       FL_NBR = @FL_NBR_IN AND\r\n" +
                 "       FL_EXP_CCYY = @FL_EXP_CCYY_IN AND\r\n" +
                 "       APP_TYPE_IND = @APP_TYPE_IND_IN";

        /// <summary>
        /// Both LAST_UPD_TS and the parameter are converted to CHAR(10) with style 101, which is
        /// month/day/year text with no time part. Any row updated on the same calendar day
        /// therefore matches, whatever the time of day in either value. The query has no account
        /// filter, so it scans every account.
        /// </summary>
        private string SQL_GET_ADDRESSES_FOR_CARRIER_STATUS_REPORTING = "" +
                    "SELECT A.CAN,                               \r\n" +
                    "           A.ADDR_LINE1,                                \r\n" +
                    "           A.ADDR_LINE2,                                \r\n" +
                    "           A.ADDR_SRVC_TS,                              \r\n" +
                    "           A.ADDR_TYPE_IND,                             \r\n" +
                    "           A.APP_TYPE_IND,                              \r\n" +
                    "           A.CITY,                                      \r\n" +
                    "           A.CITY_CD,                                   \r\n" +
                    "           A.CNTY,                                      \r\n" +
                    "           A.CNTY_CD,                                   \r\n" +
                    "           A.COUNTRY,                                   \r\n" +
                    "           A.FL_EXP_CCYY,                               \r\n" +
                    "           A.FL_EXP_MM,                                 \r\n" +
                    "           A.FL_NBR,                                    \r\n" +
                    "           A.JUR,                                       \r\n" +
                    "           A.LAST_UPD_TS,                               \r\n" +
                    "           A.LAST_UPD_USERID,                           \r\n" +
                    "           A.ZIP                                        \r\n" +
                    "    FROM                                                \r\n" +
                    "      "+SCHEMA_TRANS+".MCS_FL_ADDR A                      \r\n" +
                    "     WHERE CONVERT(CHAR(10),A.LAST_UPD_TS,101) = CONVERT(CHAR(10), @LAST_UPD_TS, 101) ";

		private string SQL_GET_ADDRESSES_FOR_CARRIER_STATUS_REPORTING_BY_CANs = "" +
                    "SELECT CAN,                               \r\n" +
                    "           ADDR_LINE1,                                \r\n" +
                    "           ADDR_LINE2,                                \r\n" +
                    "           ADDR_SRVC_TS,                              \r\n" +
                    "           ADDR_TYPE_IND,                             \r\n" +
                    "           APP_TYPE_IND,                              \r\n" +
                    "           CITY,                                      \r\n" +
                    "           CITY_CD,                                   \r\n" +
                    "           CNTY,                                      \r\n" +
                    "           CNTY_CD,                                   \r\n" +
                    "           COUNTRY,                                   \r\n" +
                    "           FL_EXP_CCYY,                               \r\n" +
                    "           FL_EXP_MM,                                 \r\n" +
                    "           FL_NBR,                                    \r\n" +
                    "           JUR,                                       \r\n" +
                    "           LAST_UPD_TS,                               \r\n" +
                    "           LAST_UPD_USERID,                           \r\n" +
                    "           ZIP                                        \r\n" +
                    "    FROM                                              \r\n" +
                    "    "+SCHEMA_TRANS+".MCS_FL_ADDR                        \r\n" +
                    "     WHERE CAN = @ACCOUNT_NBR \r\n" +
                    "    AND APP_TYPE_IND = @APP_TYPE_IND \r\n" +
                    "    AND ADDR_TYPE_IND = @ADDR_TYPE_IND \r\n" +
                    "    AND FL_NBR = @FL_NBR AND \r\n" +
                    "    ADDR_SRVC_TS = (SELECT MAX(ADDR_SRVC_TS) \r\n" +
                    "    FROM "+SCHEMA_TRANS+".MCS_FL_ADDR WHERE CAN = @ACCOUNT_NBR \r\n" +
                    "    AND APP_TYPE_IND = @APP_TYPE_IND \r\n" +
                    "    AND ADDR_TYPE_IND = @ADDR_TYPE_IND AND FL_NBR = @FL_NBR) ";

		/// <summary>
		/// Returns every address row of one account, across all types, fleets and years, with the
		/// oldest LAST_UPD_TS first.
		/// </summary>
		private string SQL_GET_ADDRESS_FOR_LABLE = "SELECT CAN,                               \r\n" +
                    "           ADDR_LINE1,                                \r\n" +
                    "           ADDR_LINE2,                                \r\n" +
                    "           ADDR_SRVC_TS,                              \r\n" +
                    "           ADDR_TYPE_IND,                             \r\n" +
                    "           APP_TYPE_IND,                              \r\n" +
                    "           CITY,                                      \r\n" +
                    "           CITY_CD,                                   \r\n" +
                    "           CNTY,                                      \r\n" +
                    "           CNTY_CD,                                   \r\n" +
                    "           COUNTRY,                                   \r\n" +
                    "           FL_EXP_CCYY,                               \r\n" +
                    "           FL_EXP_MM,                                 \r\n" +
                    "           FL_NBR,                                    \r\n" +
                    "           JUR,                                       \r\n" +
                    "           LAST_UPD_TS,                               \r\n" +
                    "           LAST_UPD_USERID,                           \r\n" +
                    "           ZIP                                        \r\n" +
                    "    FROM                                              \r\n" +
                    "    "+SCHEMA_TRANS+".MCS_FL_ADDR                        \r\n" +
                    "    WHERE CAN=@ACCOUNT_NBR ORDER BY LAST_UPD_TS ";

		private string SQL_GET_FLEET_ADDRESSES_FOR_LABEL_PRINTING = "" +
                    "SELECT CAN,                               \r\n" +
                    "           ADDR_LINE1,                                \r\n" +
                    "           ADDR_LINE2,                                \r\n" +
                    "           ADDR_SRVC_TS,                              \r\n" +
                    "           ADDR_TYPE_IND,                             \r\n" +
                    "           APP_TYPE_IND,                              \r\n" +
                    "           CITY,                                      \r\n" +
                    "           CITY_CD,                                   \r\n" +
                    "           CNTY,                                      \r\n" +
                    "           CNTY_CD,                                   \r\n" +
                    "           COUNTRY,                                   \r\n" +
                    "           FL_EXP_CCYY,                               \r\n" +
                    "           FL_EXP_MM,                                 \r\n" +
                    "           FL_NBR,                                    \r\n" +
                    "           JUR,                                       \r\n" +
                    "           LAST_UPD_TS,                               \r\n" +
                    "           LAST_UPD_USERID,                           \r\n" +
                    "           ZIP                                        \r\n" +
                    "    FROM  "+SCHEMA_TRANS+".MCS_FL_ADDR                        \r\n" +
                    "     WHERE CAN = @ACCOUNT_NBR  \r\n" +
                    "    AND APP_TYPE_IND=@APP_TYPE_IND \r\n" +
                    "    AND ADDR_TYPE_IND=@ADDR_TYPE_IND AND FL_NBR=@FL_NBR\r\n" +
                    "    ADDR_SRVC_TS = (SELECT MAX(ADDR_SRVC_TS) \r\n" +
                    "    FROM "+SCHEMA_TRANS+".MCS_FL_ADDR WHERE CAN = @CAN \r\n" +
                    "    AND APP_TYPE_IND=@APP_TYPE_IND_F \r\n" +
                    "    AND ADDR_TYPE_IND=@ADDR_TYPE_IND_IN AND FL_NBR= @FL_NBR) ";

		/// <summary>
		/// TOP (1) over the 'M' and 'P' rows of one account, app type and fleet. The newest
		/// FL_EXP_CCYY decides first, then ADDR_TYPE_IND ascending ('M' before 'P' under an
		/// alphabetical collation), then ADDR_SRVC_TS ascending. Within the chosen year and type,
		/// the earliest service timestamp is therefore returned.
		/// </summary>
		private string MOrPAddress = " SELECT TOP (1) CAN, APP_TYPE_IND, ADDR_TYPE_IND, ADDR_SRVC_TS, FL_EXP_CCYY, FL_EXP_MM, ADDR_LINE1, ADDR_LINE2, CITY_CD,\r\n" +
"                     CITY, JUR, ZIP, FL_NBR, CNTY_CD, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID, CNTY  FROM  "+SCHEMA_TRANS+".MCS_FL_ADDR \r\n" +
"                     WHERE  (CAN =@CAN_NO)AND ADDR_TYPE_IND  IN ('M','P')AND APP_TYPE_IND = @APP_TYPE_IND AND FL_NBR = @FL_NBR ORDER BY FL_EXP_CCYY DESC, ADDR_TYPE_IND, ADDR_SRVC_TS ";
		
		private string get_paddress = " SELECT  CAN, APP_TYPE_IND, ADDR_TYPE_IND, ADDR_SRVC_TS, FL_EXP_CCYY, FL_EXP_MM, ADDR_LINE1, ADDR_LINE2, CITY_CD, CITY, JUR,\r\n " +
"                 ZIP, FL_NBR, CNTY_CD, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID, CNTY  FROM "+SCHEMA_TRANS+".MCS_FL_ADDR AS mc WHERE(ADDR_TYPE_IND ='p') AND APP_TYPE_IND='F'AND (FL_EXP_CCYY = @year) AND (ADDR_SRVC_TS =(SELECT MAX(ADDR_SRVC_TS) AS Expr1 \r\n" +
"                 FROM  "+SCHEMA_TRANS+".MCS_FL_ADDR WHERE (CAN = mc.CAN) AND (APP_TYPE_IND = mc.APP_TYPE_IND) AND (FL_EXP_CCYY = mc.FL_EXP_CCYY) AND (ADDR_TYPE_IND = mc.ADDR_TYPE_IND)))";

		/// <summary>
		/// Uses the same join, month window and newest-ADDR_SRVC_TS rule as GetMAndPAddressCan, but
		/// across every account and only for 'P' or 'M' addresses. The OR is wrapped in its own
		/// parentheses, so it stays inside the AND chain instead of widening the whole WHERE
		/// clause.
		/// </summary>
		private string GetMAndPAddress = "SELECT  fl.CAN,fl.fl_nbr,ad.FL_EXP_MM,fl.FL_EXP_CCYY,fl.FL_DBA_NAME, fl.REGISTRANT_NAME,fl.FL_PHONE_EXT,fl.FL_PHONE, ad.CNTY, ad.CNTY_CD, \r\n" +
"            ad.ADDR_LINE1, ad.ADDR_LINE2, ad.CITY, ad.JUR, ad.ZIP, ad.ADDR_TYPE_IND  FROM "+IftaSCHEMA_TRANS+" .MCS_IF_FL fl INNER JOIN "+SCHEMA_TRANS+".MCS_FL_ADDR ad ON fl.CAN = ad.CAN AND fl.FL_EXP_CCYY = ad.FL_EXP_CCYY \r\n" +
"             WHERE (MONTH(fl.FL_EFF_DT) >= @StartMonth) AND (MONTH(fl.FL_EFF_DT) <=@EndMonth) and (ad.ADDR_SRVC_TS = (SELECT     MAX(ADDR_SRVC_TS) FROM "+SCHEMA_TRANS+".MCS_FL_ADDR \r\n" +
"            WHERE (CAN = ad.CAN) AND (APP_TYPE_IND = ad.APP_TYPE_IND) AND (FL_EXP_CCYY = ad.FL_EXP_CCYY AND (ADDR_TYPE_IND = ad.ADDR_TYPE_IND) ))) AND\r\n" +
"            (fl.FL_EXP_CCYY = @year) AND (ad.APP_TYPE_IND = 'F') AND (ad.ADDR_TYPE_IND='P' or ad.ADDR_TYPE_IND = 'M') ";

		/// <summary>
		/// Returns the newest 'P' row of app type 'F' for one account. The MAX subquery spans every
		/// fleet and expiration year of that account, so only rows that share that single newest
		/// timestamp come back.
		/// </summary>
		private string GetPAddress = "SELECT CAN,                               \r\n" +
                    "           ADDR_LINE1,                                \r\n" +
                    "           ADDR_LINE2,                                \r\n" +
                    "           ADDR_SRVC_TS,                              \r\n" +
                    "           ADDR_TYPE_IND,                             \r\n" +
                    "           APP_TYPE_IND,                              \r\n" +
                    "           CITY,                                      \r\n" +
                    "           CITY_CD,                                   \r\n" +
                    "           CNTY,                                      \r\n" +
                    "           CNTY_CD,                                   \r\n" +
                    "           COUNTRY,                                   \r\n" +
                    "           FL_EXP_CCYY,                               \r\n" +
                    "           FL_EXP_MM,                                 \r\n" +
                    "           FL_NBR,                                    \r\n" +
                    "           JUR,                                       \r\n" +
                    "           LAST_UPD_TS,                               \r\n" +
                    "           LAST_UPD_USERID,                           \r\n" +
                    "           ZIP                                        \r\n" +
                    "    FROM                                              \r\n" +
                    "    "+SCHEMA_TRANS+".MCS_FL_ADDR                        \r\n" +
                    "    WHERE CAN = @CAN_NO AND APP_TYPE_IND='F'  \r\n" +
                    "    AND ADDR_TYPE_IND='P'                             \r\n" +
                    "    AND (ADDR_SRVC_TS =(SELECT MAX(ADDR_SRVC_TS)      \r\n" +
                    "    FROM "+SCHEMA_TRANS+".MCS_FL_ADDR WHERE CAN = @CAN_NO      \r\n" +
                    "    AND APP_TYPE_IND = 'F' AND ADDR_TYPE_IND = 'P'))";

		/// <summary>
		/// Works like SQL_GET_ADDRESS_DETAIL but compares FL_EXP_CCYY exactly and has no month
		/// test. ADDR_TYPE_IND is again a LIKE pattern, and the newest ADDR_SRVC_TS comes first.
		/// </summary>
		private static string SQL_GET_ADDRESS_IRP =
				"SELECT *                                 \r\n" +
				"                    FROM                                              \r\n" +
				"                    "+SCHEMA_TRANS+".MCS_FL_ADDR                        \r\n" +
				"                     WHERE CAN = @CAN AND ADDR_TYPE_IND      \r\n" +
				"                    LIKE @ADDR_TYPE AND APP_TYPE_IND=@APP_TYPE        \r\n" +
				"                    AND FL_NBR = @FL_NBR                              \r\n" +
				"                    AND FL_EXP_CCYY = @FL_EXP_CCYY ORDER BY ADDR_SRVC_TS DESC ";

		/// <summary>
		/// Although it has an IN list, only 'P' rows qualify. Because the filter fixes both
		/// FL_EXP_CCYY and ADDR_TYPE_IND, only the descending ADDR_SRVC_TS sort matters, and TOP
		/// (1) returns the newest service row for that year.
		/// </summary>
		private string MOrPAddressForIRP = " SELECT TOP (1) CAN, APP_TYPE_IND, ADDR_TYPE_IND, ADDR_SRVC_TS, FL_EXP_CCYY, FL_EXP_MM, ADDR_LINE1, ADDR_LINE2, CITY_CD,\r\n" +
"                     CITY, JUR, ZIP, FL_NBR, CNTY_CD, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID, CNTY  FROM  "+SCHEMA_TRANS+".MCS_FL_ADDR \r\n" +
"                     WHERE  CAN =@CAN_NO AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_NBR= @FL_NBR AND ADDR_TYPE_IND  IN ('P')AND APP_TYPE_IND = @APP_TYPE_IND ORDER BY FL_EXP_CCYY DESC, ADDR_TYPE_IND, ADDR_SRVC_TS DESC ";

		private string CURRENT_ADD_DETAIL = " SELECT TOP(1) FL.CAN, FL.APP_TYPE_IND, FL.ADDR_TYPE_IND, FL.ADDR_SRVC_TS, FL.FL_EXP_CCYY, FL.FL_EXP_MM, FL.ADDR_LINE1, FL.ADDR_LINE2,\r\n" +
"                       FL.CITY_CD, FL.CITY, FL.JUR, FL.ZIP, FL.FL_NBR, FL.CNTY_CD, FL.COUNTRY, FL.LAST_UPD_TS, FL.LAST_UPD_USERID, FL.CNTY FROM "+SCHEMA_TRANS+".MCS_FL_ADDR AS FL \r\n" +
"                       WHERE  (FL.CAN = @CAN_NO) AND FL.ADDR_TYPE_IND  IN ('M','P') AND FL.FL_NBR = @FL_NBR AND FL.APP_TYPE_IND = @APP_TYPE_IND AND \r\n" +
"                       FL.FL_EXP_CCYY = (SELECT MAX(FLA.FL_EXP_CCYY) FROM "+SCHEMA_TRANS+".MCS_FL_ADDR AS FLA WHERE FLA.CAN = @CAN_NO AND FLA.FL_NBR = "+
"FL.FL_NBR AND FLA.APP_TYPE_IND = FL.APP_TYPE_IND) AND \r\n" +
"                       FL.ADDR_SRVC_TS = (SELECT MAX(MSC.ADDR_SRVC_TS) FROM "+SCHEMA_TRANS+".MCS_FL_ADDR AS MSC WHERE MSC.CAN = @CAN_NO AND MSC.ADDR_TYPE_IND ="+
" FL.ADDR_TYPE_IND AND MSC.FL_NBR = FL.FL_NBR AND MSC.APP_TYPE_IND = FL.APP_TYPE_IND AND MSC.FL_EXP_CCYY = FL.FL_EXP_CCYY) ";

		/// <summary>
		/// Deletes by an exact ADDR_SRVC_TS instead of by UID1, for a single expiration year. A
		/// DateTime that differs from the stored value in any part, including fractions of a
		/// second, matches nothing.
		/// </summary>
		private static string SQL_DELETE_ADDRESS1 = @"DELETE
  FROM "+SCHEMA_TRANS+@".MCS_FL_ADDR
  WHERE CAN                  =@ACCOUNT_NBR_IN
  AND FL_NBR                 =@FL_NBR_IN
  AND FL_EXP_CCYY            =@FL_EXP_CCYY_IN
  AND APP_TYPE_IND           =@APP_TYPE_IND_IN
  AND ADDR_TYPE_IND          =@ADDR_TYPE_IND_IN
  AND ADDR_SRVC_TS           =@ADDR_SRVC_TS_IN";
		#endregion

		/// <summary>
		/// Keeps the helper that supplies connections, commands, parameters and typed column reads
		/// to every method. It also creates the logger for this type and sets the inherited
		/// _isInitialized flag.
		/// </summary>
		public AddressDaoSql(Utility.Standard.Interface.IDao daoImpl)
		{
			this._daoImpl = daoImpl;
			logger = new AppLogger(typeof(AddressDaoSql));
			this._isInitialized=true;
		}
		/// <summary>
		/// Writes one row built from addressDto, binding every column by name. UID1 and
		/// ADDR_SRVC_TS are taken from the DTO exactly as given; getNewAddressUid1 is the method
		/// here that draws a fresh UID1 from the sequence. Nothing is returned, and the affected
		/// row count is not checked.
		/// </summary>
		public void insertAddress(AddressDto addressDto)
		{
			logger.debug("Entering in AddressDaoSql.insertAddress()");
			IDbConnection conn =null;
			IDbCommand cmd =null;
			try
			{
				String SQL = SQL_INSERT_ADDRESS;
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL);
				// Creates exactly 25 parameter slots, and arrCnt advances once per bind below.
				// Adding a bind without raising this count indexes past the end of the array,
				// which throws IndexOutOfRangeException inside the try and is wrapped like any
				// other failure.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 25);
				// The account number is copied out first; it is the only value bound from a local
				// variable rather than read straight from the DTO.
				int _accountNbr=addressDto.AccountNbr;
				int arrCnt = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "CAN", _accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "APP_TYPE_IND", addressDto.AppInd);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ADDR_TYPE_IND", addressDto.TypeInd);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "UID1", addressDto.Uid1);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ADDR_SRVC_TS", addressDto.ServiceTs);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "FL_EXP_CCYY", addressDto.FltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "FL_EXP_MM", addressDto.FltExpMonth);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "FL_NBR", addressDto.FltNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ADDR_LINE1", addressDto.Line1);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ADDR_LINE2", addressDto.Line2);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "CITY", addressDto.CityDesc);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "CITY_CD", addressDto.CityCd);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "JUR", addressDto.JUR);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ZIP", addressDto.ZIP);
				// ZIP_DPBC is always stored as 0; the DTO is not consulted for it.
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ZIP_DPBC", 0);
				// When StringUtil.isNotBlank rejects the county description, an empty string is
				// stored instead of the DTO value. The county code on the next line follows the
				// same rule.
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "CNTY", StringUtil.isNotBlank(addressDto.CountyDesc)?addressDto.CountyDesc:string.Empty);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "CNTY_CD", StringUtil.isNotBlank(addressDto.CountyCode)?addressDto.CountyCode:string.Empty);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "COUNTRY", addressDto.Country);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "VALID_ADDRESS_IND", addressDto.ValidAddressInd);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "LAST_UPD_TS", addressDto.LastUpdTs);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "LAST_UPD_USERID", addressDto.LastUpdUserId);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "OFFICE_ID", addressDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "WORKSTATION_ID", addressDto.WorkStationId);
				// DELIVER_IND receives the DTO's IsNonDeliverableAddr, and rsToDto reads the
				// column back into the same property, so both directions use the same column.
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "DELIVER_IND", addressDto.IsNonDeliverableAddr);
                _daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ATTENTION", addressDto.AttnTo);
				// The filled array is attached to the command only after all 25 values are set,
				// just before execution.
				_daoImpl.AddRange(cmd, parameters);
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				// The log receives the whole exception text. The new exception carries only the
				// message and keeps the original as its inner exception, so callers can still
				// reach the provider error.
				logger.fatal("Exception in AddressDaoSql.insertAddress() - Exception : " + ex);
				throw new Exception("Exception @ AddressDaoSql.insertAddress() : " + ex.Message, ex);
			}
			finally
			{
				// The command is disposed before the connection is closed. Each null check covers
				// a failure that happened before that object existed, for example
				// getDatabaseConnection throwing.
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
		}
		/// <summary>
		/// Returns the first row of SQL_GET_ADDRESS for the account, address type, app type and
		/// fleet, or null when nothing matches. A fltExpYear of zero or below drops the year
		/// condition. Rows from every expiration year then compete, and the most recently updated
		/// one is returned.
		/// </summary>
		public AddressDto getAddress(int accountNbr, String addrType, String appTypeInd, short flNbr, short fltExpYear)
		{
			logger.debug("Entering in AddressDaoSql.getAddress()");
			AddressDto retDto = null;
			IDbConnection conn =null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{
				String SQL = SQL_GET_ADDRESS;
				String SQL_FLT_SERVICE_DATE = "";
				// With fltExpYear 0 the placeholder {0} becomes an empty string. With any positive
				// year it becomes the FL_EXP_CCYY equality condition.
				if (fltExpYear > 0)
				{
					SQL_FLT_SERVICE_DATE = "AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN";
				}
				SQL = string.Format(SQL,SQL_FLT_SERVICE_DATE);
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL);
				// The parameter count must agree with the text chosen above: 4 without the year
				// and 5 with it. The same fltExpYear > 0 test is repeated here and at the bind
				// below so that text, count and binds stay in step.
				int cnt = 4;
				int i = 0;
				if (fltExpYear > 0)
				{
					cnt = cnt + 1;
				}
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, cnt);
				// Binding is by name, so the array order here need not follow the order of the
				// placeholders in the text.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "CAN", accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", flNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "APP_TYPE_IND_IN", appTypeInd);
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "ADDR_TYPE_IND_IN", addrType);
				if (fltExpYear > 0)
				{
					_daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", fltExpYear);
				}
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				// Only the first row is read. The ORDER BY in the SQL makes it the row with the
				// latest LAST_UPD_TS among the highest-UID1 rows that are not marked 'D'.
				if (rs.Read())
				{
					retDto = new AddressDto();
					retDto = rsToDto(rs);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql.getAddress() - Exception @ " + ex);
				throw new Exception("Exception @ AddressDaoSql.getAddress() @ " + ex.Message, ex);
			}
			finally
			{
				// The reader is closed first, then the command is disposed and the connection
				// closed. This reverse order of creation is used by every read method here unless
				// noted.
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Ending of AddressDaoSql.getAddress()");
			return retDto;
		}

		/// <summary>
		/// Copies the row the reader currently points at into a new AddressDto through _daoImpl's
		/// typed getters. The reader must already have been moved onto a row by rs.Read(). App
		/// type, address type, both lines, city code and name, county code, jurisdiction and ZIP
		/// are trimmed, and null becomes an empty string. Country, county description, update user,
		/// valid-address indicator, office, workstation, delivery indicator and attention are
		/// stored exactly as the getter returns them.
		/// </summary>
		private AddressDto rsToDto(IDataReader rs)
		{
			AddressDto retDto = new AddressDto();
			retDto.AccountNbr = _daoImpl.getIntValue(rs, "CAN");
			string appInd = _daoImpl.getStringValue(rs, "APP_TYPE_IND");
			// The trim removes the padding that fixed-width character columns may carry, so
			// callers can compare values such as 'M' or 'F' directly.
			retDto.AppInd = appInd == null ? "" : appInd.Trim();
			retDto.Uid1 = _daoImpl.getIntValue(rs, "UID1");
			String addrTypeInd = _daoImpl.getStringValue(rs, "ADDR_TYPE_IND");
			retDto.TypeInd = addrTypeInd == null ? "" : addrTypeInd.Trim();
			// Timestamps and the short fleet number, month and year come through the helper's own
			// conversions with no extra handling here.
			retDto.ServiceTs = _daoImpl.getDateTimeValue(rs, "ADDR_SRVC_TS");
			retDto.FltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
			retDto.FltExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
			retDto.FltExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
			String line1 = _daoImpl.getStringValue(rs, "ADDR_LINE1");
			retDto.Line1 = line1 == null ? "" : line1.Trim();
			String line2 = _daoImpl.getStringValue(rs, "ADDR_LINE2");
			retDto.Line2 = line2 == null ? "" : line2.Trim();
			string cityCd = _daoImpl.getStringValue(rs, "CITY_CD");
			retDto.CityCd = cityCd == null ? "" : cityCd.Trim();
			string cityDesc = _daoImpl.getStringValue(rs, "CITY");
			retDto.CityDesc = cityDesc == null ? "" : cityDesc.Trim();
			string cntyCd = _daoImpl.getStringValue(rs, "CNTY_CD");
			retDto.CountyCode = cntyCd == null ? "" : cntyCd.Trim();
			string jur = _daoImpl.getStringValue(rs, "JUR");
			retDto.JUR = jur == null ? "" : jur.Trim();
			string zip = _daoImpl.getStringValue(rs, "ZIP");
			retDto.ZIP = zip == null ? "" : zip.Trim();
			retDto.Country= _daoImpl.getStringValue(rs, "COUNTRY");
			retDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
			retDto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
			retDto.CountyDesc = _daoImpl.getStringValue(rs, "CNTY");
			retDto.ValidAddressInd = _daoImpl.getStringValue(rs, "VALID_ADDRESS_IND");
			retDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
			retDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
			retDto.IsNonDeliverableAddr = _daoImpl.getStringValue(rs, "DELIVER_IND");
			retDto.AttnTo = _daoImpl.getStringValue(rs, "ATTENTION");

			return retDto;
		}

		/// <summary>
		/// Returns the address that was in force at accountSrTs for the given account, fleet,
		/// expiration year, app type and address type, or null when no row has a service timestamp
		/// at or before it. accountNbr arrives as text and goes through Convert.ToInt32. A null
		/// string becomes 0, and non-numeric text throws FormatException, which the catch wraps.
		/// </summary>
		public AddressDto getHistAddress(String accountNbr, String appType, String addrType, DateTime accountSrTs, int fleetNo, short fltExpYear)
		{
			logger.debug("Entering in AddressDaoSql.getHistAddress()");
			AddressDto retDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{

				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESS_HIST);
				int _accountNbr = Convert.ToInt32(accountNbr);
				// Six slots, one per placeholder of SQL_GET_ADDRESS_HIST. The names tie each value
				// to its placeholder.
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", _accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "APP_TYPE_IND_IN", appType);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_TYPE_IND_IN", addrType);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "ADDR_SRVC_TS_IN", accountSrTs);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				// The descending ADDR_SRVC_TS order makes the first row the latest one not after
				// accountSrTs; all other rows are ignored.
				if (rs.Read())
				{
					retDto = rsToDto(rs);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql.getHistAddress() - Exception @ " + ex);
				throw new Exception("Exception @ AddressDaoSql.getHistAddress() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Ending of AddressDaoSql.getHistAddress()");
			return retDto;
		}
		/// <summary>
		/// Looks up one row by uid, which is compared with UID1, within the account, fleet, year,
		/// app type and address type. It returns null when no such row exists. accountNbr is
		/// converted with Convert.ToInt32 in the same way as in getHistAddress.
		/// </summary>
		public AddressDto getHistAddressByTimestamp(String accountNbr, String appType, String addrType, int uid, int fleetNo, short fltExpYear)
		{
			logger.debug("Entering in AddressDaoSql.getHistAddressByTimestamp()");
			AddressDto retDto = null;
			IDbConnection conn =null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{

				String SQL = SQL_GET_ADDRESS_HIST_BY_TIMESTAMP;
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL);
				int _accountNbr = Convert.ToInt32(accountNbr);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", _accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "APP_TYPE_IND_IN", appType);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_TYPE_IND_IN", addrType);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "UID1", uid);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					retDto = rsToDto(rs);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql.getHistAddressByTimestamp() - Exception @ " + ex);
				throw new Exception("Exception @ AddressDaoSql.getHistAddressByTimestamp() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Ending of AddressDaoSql.getHistAddressByTimestamp()");
			return retDto;
		}
		/// <summary>
		/// Returns the newest-serviced row for the account, app type and fleet whose address type
		/// starts with addrType, whose expiration month equals flExpMM and whose year is flExpYr or
		/// earlier. It returns null when no row matches.
		/// </summary>
		public AddressDto getAddressDetail(int accountNbr, short flNbr, short flExpYr, short flExpMM, String addrType, String appTypeInd)
		{
			logger.debug("Entering in AddressDaoSql.getAddressDetail()");
			AddressDto retDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESS_DETAIL);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
				_daoImpl.PopulateIDbDataParameter(parameters[0], "CAN_IN", accountNbr);
				// The prefix becomes a LIKE pattern: 'M' gives 'M%', and a null addrType gives
				// '%', which matches every address type.
				_daoImpl.PopulateIDbDataParameter(parameters[1], "ADDR_TYPE_IND_IN", addrType+"%");
				_daoImpl.PopulateIDbDataParameter(parameters[2], "APP_TYPE_IND_IN", appTypeInd);
				_daoImpl.PopulateIDbDataParameter(parameters[3], "FL_NBR_IN", flNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[4], "FL_EXP_CCYY_IN", flExpYr);
				_daoImpl.PopulateIDbDataParameter(parameters[5], "FL_EXP_MM", flExpMM);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();

				// Only the first row is mapped; the descending ADDR_SRVC_TS order makes it the
				// latest service entry, which can come from an earlier year than flExpYr.
				if (rs.Read())
				{
                    retDto = new AddressDto();
                    retDto = rsToDto(rs);
				}

			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql.getAddressDetail() - Exception @ " + ex);
				throw new Exception("Exception @ AddressDaoSql.getAddressDetail() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Ending of AddressDaoSql.getAddressDetail()");
			return retDto;
		}
		/// <summary>
		/// Deletes the row with the given UID1 for the account, fleet, expiration year, app type
		/// and address type. It returns nothing and does not report whether any row was removed.
		/// The overload with a DateTime fourth argument deletes by service timestamp instead; C#
		/// chooses between them by that argument's type.
		/// </summary>
		public void deleteAddress(int accountNbr, String appType, String addrType, int uid, int fleetNo, short fltExpYear)
		{
			logger.debug("Entering in AddressDaoSql.deleteAddress()");
			IDbConnection conn = null;
			IDbCommand cmd =  null;
			IDataReader rs =  null;
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_ADDRESS);
				int _accountNbr = Convert.ToInt32(accountNbr);
				IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
				int arrCnt = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ACCOUNT_NBR_IN", _accountNbr);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "FL_NBR_IN", fleetNo);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "FL_EXP_CCYY_IN", fltExpYear);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "APP_TYPE_IND_IN", appType);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "ADDR_TYPE_IND_IN", addrType);
				_daoImpl.PopulateIDbDataParameter(parameters[arrCnt++], "UID1_IN", uid);
				_daoImpl.AddRange(cmd, parameters);
				// ExecuteNonQuery's row count is discarded, so deleting a row that does not exist
				// completes without error.
				cmd.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql.deleteAddress() - Exception @ " + ex);
				throw new Exception("Exception @ deleteAddress.getHistAddress() @ " + ex.Message, ex);
			}
			finally
			{
				if (rs != null)
					rs.Close();
				if (cmd != null)
					cmd.Dispose();
				if (conn != null)
					conn.Close();
			}
			logger.debug("Ending of AddressDaoSql.deleteAddress()");
		}

		/// <summary>
		/// Returns, for one account and report year, the newest address of each type for app type
		/// 'F', joined with the account's fleet row and limited to fleets whose effective month
		/// falls inside the quarter window. The quarters are first turned into a month range. Rows
		/// are then mapped by hand from column names, with -1 for null numbers and an empty string
		/// for null text, instead of through rsToDto. An empty array comes back when nothing
		/// matches.
		/// </summary>
		public AddressDto[] GetMAndPAddressFOrGallonssameReportCan(int can, int reportYear, int begQuarter, int endQuarter)
		{
			logger.debug("Entering in  AddressDaoSql.GetMAndPAddressFOrGallonssameReportCan() ");
			List<AddressDto> addressDtos = new List<AddressDto>();
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
			int startMonth=0;
			int endMonth =0;
			 // Quarters 1, 2 and 3 start at months 1, 4 and 7. Any other value, such as 4, 0 or 5,
			 // starts at month 10.
			 if (begQuarter == 1)
			 {
				 startMonth = 1;
			 }
			 else if (begQuarter == 2)
			 {
				 startMonth = 4;
			 }
			 else if (begQuarter == 3)
			 {
				 startMonth = 7;
			 }
			 else
			 {
				 startMonth = 10;
			 }
			 // Quarters 1, 2 and 3 end at months 3, 6 and 9, and any other value ends at month 12.
			 // For example, begQuarter 2 with endQuarter 3 selects effective months 4 to 9.
			 // begQuarter 4 with endQuarter 1 gives 10 to 3, a range no month can satisfy, so the
			 // result is empty.
			 if (endQuarter == 1)
			 {
				 endMonth= 3;
			 }
			 else if (endQuarter == 2)
			 {
				 endMonth = 6;
			 }

			 else if (endQuarter == 3)
				{
					endMonth = 9;
				}
				else
				{
					endMonth = 12;
			}
			 
			try
			{
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, GetMAndPAddressCan);
				// Four slots, each created from the command itself rather than through
				// CreateIDbDataParameter, one per placeholder of GetMAndPAddressCan.
				IDbDataParameter[] parameters = new IDbDataParameter[4];

				parameters[0] = cmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(parameters[0], "StartMonth", startMonth);
				parameters[1] = cmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(parameters[1], "EndMonth", endMonth);
				parameters[2] = cmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(parameters[2], "year", reportYear);
				 parameters[3] = cmd.CreateParameter();
				_daoImpl.PopulateIDbDataParameter(parameters[3], "CAN", can);
				_daoImpl.AddRange(cmd, parameters);
				rs = cmd.ExecuteReader();
				// Every qualifying row is collected, not only the first, because the account can
				// have one newest row per address type.
				while (rs.Read())
				{
                    AddressDto addressDto = new AddressDto();
                    // Each numeric column falls back to -1 when it is DBNull. FL_NBR, FL_EXP_MM
                    // and FL_EXP_CCYY then pass through Convert.ToInt16, which throws
                    // OverflowException for values outside the short range, and that exception
                    // ends the whole call.
                    addressDto.AccountNbr = rs["CAN"] == DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]);
                    addressDto.FltNbr = Convert.ToInt16(rs["FL_NBR"] == DBNull.Value ? -1 : rs["FL_NBR"]);
                    addressDto.FltExpMonth = Convert.ToInt16(rs["FL_EXP_MM"] == DBNull.Value ? -1 : rs["FL_EXP_MM"]);
                    addressDto.FltExpYear = Convert.ToInt16(rs["FL_EXP_CCYY"] == DBNull.Value ? -1 : rs["FL_EXP_CCYY"]);
                    addressDto.AppInd = rs["FL_DBA_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["FL_DBA_NAME"]);
                    addressDto.TypeInd = rs["ADDR_TYPE_IND"] == DBNull.Value ? "" : Convert.ToString(rs["ADDR_TYPE_IND"]);
                    addressDto.Line1 = rs["ADDR_LINE1"] == DBNull.Value ? "" : Convert.ToString(rs["ADDR_LINE1"]);
                    addressDto.Line2 = rs["ADDR_LINE2"] == DBNull.Value ? "" : Convert.ToString(rs["ADDR_LINE2"]);
                    addressDto.CityCd = rs["REGISTRANT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["REGISTRANT_NAME"]);
                    addressDto.CityDesc = rs["CITY"] == DBNull.Value ? "" : Convert.ToString(rs["CITY"]);
                    addressDto.CountyCode = rs["CNTY_CD"] == DBNull.Value ? "" : Convert.ToString(rs["CNTY_CD"]);
                    addressDto.CountyDesc = rs["CNTY"] == DBNull.Value ? "" : Convert.ToString(rs["CNTY"]);
                    addressDto.JUR = rs["JUR"] == DBNull.Value ? "" : Convert.ToString(rs["JUR"]);
                    addressDto.ZIP = rs["ZIP"] == DBNull.Value ? "" : Convert.ToString(rs["ZIP"]);
                    addressDto.Country = rs["FL_PHONE"] == DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE"]);
                    addressDto.CountyDesc = rs["FL_PHONE_EXT"] == DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE_EXT"]);
                    addressDtos.Add(addressDto);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql()GetMAndPAddressFOrGallonssameReportCan from database." + ex.Message, ex);
				throw new Exception("Exception in AddressDaoSql()GetMAndPAddressFOrGallonssameReportCan from database." + ex.Message, ex);
			}
			finally
			{
				// Cleanup runs inside its own try. An exception thrown from this finally replaces
				// any exception already propagating from the catch above, so only the cleanup
				// failure reaches the caller.
				try
				{
					if (cmd != null)
						cmd.Dispose();
					if (conn != null)
						 conn.Close();
				 if (rs != null)
					rs.Close();
				}
				catch (Exception ex1)
				{
					logger.fatal("Error while fetching AddressDaoSql()GetMAndPAddressFOrGallonssameReportCan from database." + ex1.Message, ex1);
					throw new Exception("Error while fetching AddressDaoSql().GetMAndPAddressFOrGallonssameReportCan from database." + ex1.Message, ex1);
				}
			}
			logger.debug("Ending AddressDaoSql().GetMAndPAddressFOrGallonssameReportCan ");
			// Returns a new array copied from the list; an empty list gives an empty array, never
			// null.
			return addressDtos.ToArray();
		}

        /// <summary>
        /// Deletes the rows of one account, fleet, app type and address type whose ADDR_SRVC_TS
        /// equals serviceTs exactly, in every expiration year.
        /// </summary>
        public void deleteFleetAddress(int accountNbr, short fleetNo, String appType, String addType, DateTime serviceTs)
        {
            logger.debug("Entering AddressDaoSql.deleteFleetAddress()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_FLEET_ADDRESS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "APP_TYPE_IND_IN", appType);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "ADDR_TYPE_IND_IN", addType);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_SRVC_TS_IN", serviceTs);
                _daoImpl.AddRange(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql.deleteFleetAddress() - Exception @ " + e);
                throw new Exception("Exception @ AddressDaoSql.deleteFleetAddress() @ " + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql.deleteFleetAddress() - Exception @ " + ex);
                throw new Exception("Exception @ AddressDaoSql.deleteFleetAddress() @ " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting AddressDaoSql.deleteFleetAddress()");
        }

		/// <summary>
		/// Draws the next UID1 from the sequence and returns it, or 0 if the reader yields no row.
		/// Each call advances the sequence, so calling it and then not inserting leaves a gap in
		/// the numbers.
		/// </summary>
		public int getNewAddressUid1()
		{
			logger.debug("Entering in  AddressDaoSql.getNewAddressUid1()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int nextVal = 0;
			try
			{
				// A separate connection is opened just for the sequence read, so the value does
				// not depend on any transaction the insert might later use.
				conn = _daoImpl.getDatabaseConnection();
				cmd = _daoImpl.CreateIDbCommand(conn, GET_ADDRESS_UID1_SEQUENCE);
				rs = cmd.ExecuteReader();
				if (rs.Read())
				{
					nextVal = Convert.ToInt32(rs["SEQ"]);
				}
			}
			catch (Exception ex)
			{
				logger.fatal("Exception in AddressDaoSql.getNewAddressUid1()@" + ex.Message, ex);
				throw new Exception("Exception in AddressDaoSql.getNewAddressUid1()@" + ex.Message, ex);
			}
			finally
			{
			 if (rs != null)
				rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
			logger.debug("Ending AddressDaoSql.getNewAddressUid1()");
			return nextVal;
		}

        /// <summary>
        /// Removes every address row of one account, fleet, expiration year and app type, whatever
        /// its address type or UID1. Here flExpCcyy is an int, while the other delete methods take
        /// the year as a short.
        /// </summary>
        public void deleteFleetAddressRecords(int can, short fleetNo, int flExpCcyy, string appType)
        {
            logger.debug("Entering in AddressDaoSql.deleteFleetAddressRecords()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, DELETE_FLEET_ADDRESS_RECORDS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN_IN", can);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "APP_TYPE_IND_IN", appType);
                _daoImpl.AddRange(cmd, parameters);
                // The number of deleted rows is not checked; zero matching rows is not an error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql.deleteFleetAddressRecords() - Exception @ " + e);
                throw new Exception("Exception @ AddressDaoSql.deleteFleetAddressRecords() @ " + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql.deleteFleetAddressRecords() - Exception @ " + ex);
                throw new Exception("Exception @ AddressDaoSql.deleteFleetAddressRecords() @ " + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of AddressDaoSql.deleteFleetAddressRecords()");
             

        }

        /// <summary>
        /// Returns every address row, across all accounts, last updated on the same calendar day as
        /// lastUpdTS, each mapped by rsToDto. Returns an empty array when there are none.
        /// </summary>
        public AddressDto[] getFleetAddressForCarrierStatusReporting(DateTime lastUpdTS)
        {
            logger.debug("Entering  in AddressDaoSql.getFleetAddressForCarrierStatusReporting()");
            AddressDto addressDto = null;
            List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESSES_FOR_CARRIER_STATUS_REPORTING);

                // A single parameter is added directly to cmd.Parameters rather than through
                // AddRange.
                IDbDataParameter parameter = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "LAST_UPD_TS", lastUpdTS);
                cmd.Parameters.Add(parameter);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    addressDto = rsToDto(rs);
                    retList.Add(addressDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetAddressForCarrierStatusReporting() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getFleetAddressForCarrierStatusReporting() from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetAddressForCarrierStatusReporting() from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getFleetAddressForCarrierStatusReporting() from database." + ex.Message, ex);
            }
            finally
            {
                // Only a DbException raised during cleanup is caught and wrapped here; any other
                // cleanup exception propagates as it is.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getFleetAddressForCarrierStatusReporting() from database." + e1.Message, e1);
                    throw new Exception("Exception in AddressDaoSql().getFleetAddressForCarrierStatusReporting() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getFleetAddressForCarrierStatusReporting() ");
            return retList.ToArray();
        }

        /// <summary>
        /// For each id in clientIds, runs SQL_GET_ADDRESSES_FOR_CARRIER_STATUS_REPORTING_BY_CANs
        /// twice on one command and connection, first for address type 'P' and then for 'M'. Each
        /// run adds at most one DTO. The result therefore holds zero, one or two entries per id,
        /// with 'P' before 'M', in clientIds order. An empty array gives an empty result; a null
        /// array makes foreach throw NullReferenceException, which the catch wraps.
        /// </summary>
        public AddressDto[] getFleetAddresses(int[] clientIds, String appType, int flNbr)
        {
            logger.debug("Entering in AddressDaoSql().getFleetAddresses()");
            AddressDto addressDto = null;
            List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESSES_FOR_CARRIER_STATUS_REPORTING_BY_CANs);
                // The parameter objects are created once and refilled on every pass, with each
                // named value overwritten before each execution.
                IDbDataParameter[] parameters = new IDbDataParameter[6];
                for (int i = 0; i < parameters.Length; i++ )
                {
                    parameters[i] = cmd.CreateParameter();
                }
                foreach (int clientId in clientIds)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", appType);
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "ADDR_TYPE_IND", "P");
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "CAN", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_TYPE_IND_IN", "P");
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "FL_NBR", flNbr);
                    _daoImpl.AddRange(cmd, parameters);

                    // Each pass executes on the same open connection, so the previous reader has
                    // to be closed before this call.
                    rs = cmd.ExecuteReader();

                    // Only the first row is taken, even when several rows share the newest service
                    // timestamp.
                    if (rs.Read())
                    {
                        addressDto = rsToDto(rs);
                        retList.Add(addressDto);
                    }
                    // Closing here frees the connection for the 'M' query that follows on the same
                    // command.
                    if (rs!=null)
                        rs.Close();
                    // Clearing empties the command's collection, so the following AddRange can
                    // attach the same parameter objects again without duplicating them.
                    cmd.Parameters.Clear();

                    _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", appType);
                    // Same binds as the 'P' pass except the address type. The first 'M' row found
                    // is appended after any 'P' row for this id.
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "ADDR_TYPE_IND", "M");
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "CAN", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_TYPE_IND_IN", "M");
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "FL_NBR", flNbr);
                    _daoImpl.AddRange(cmd, parameters);

                    rs = cmd.ExecuteReader();

                    if (rs.Read())
                    {
                        addressDto = rsToDto(rs);
                        retList.Add(addressDto);
                    }
                    if (rs != null)
                        rs.Close();
                    cmd.Parameters.Clear();
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetAddresses() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getFleetAddresses() from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetAddresses() from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getFleetAddresses() from database." + ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getFleetAddresses() from database." + e1.Message, e1);
                    throw new Exception("Exception in fetching AddressDaoSql().getFleetAddresses() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getFleetAddresses()");
            return retList.ToArray();
        }

        /// <summary>
        /// Returns every address row of one account, oldest LAST_UPD_TS first, each mapped by
        /// rsToDto. Unlike most methods here, it wraps failures in DaoException.
        /// </summary>
        public AddressDto[] getAddressForLable(int can)
        {
            logger.debug("Entering in AddressDaoSql().getAddressForLable()");
            AddressDto addressDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<AddressDto> retList = new List<AddressDto>();

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESS_FOR_LABLE);
                IDbDataParameter parameter = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameter, "ACCOUNT_NBR", can);
                cmd.Parameters.Add(parameter);
                rs = cmd.ExecuteReader();
                // All rows are kept, so the array can mix address types, fleets and expiration
                // years.
                while (rs.Read())
                {
                    addressDto = new AddressDto();
                    addressDto = rsToDto(rs);
                    retList.Add(addressDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql.getAddressForLable()" + e.Message, e);
                throw new DaoException("DbException : AddressDaoSql.getAddressForLable() : " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in AddressDaoSql.getAddressForLable()" + e.Message, e);
                throw new DaoException("Exception : AddressDaoSql.getAddressForLable() : " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql.getAddressForLable()" + e1.Message, e1);
                    throw new DaoException("Exception in AddressDaoSql.getAddressForLable() : " + e1.Message, e1);
                }
            }

            logger.debug("Exiting from AddressDaoSql().getAddressForLable()");
            return retList.ToArray();
        }

        /// <summary>
        /// Builds at most one address per id: the newest 'M' row of app type 'F' for the fleet, or
        /// the newest 'P' row when no 'M' row exists. Ids with neither are skipped, so the result
        /// can be shorter than clientIDs; it keeps their order. A null clientIDs makes foreach
        /// throw NullReferenceException, which the catch wraps.
        /// </summary>
        public AddressDto[] getAddressDtosForLabels(int[] clientIDs, int fleetNo)
        {
            logger.debug("Entering in AddressDaoSql.getAddressDtosForLabels()");
            AddressDto addressDto = null;
            List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESSES_FOR_CARRIER_STATUS_REPORTING_BY_CANs);
                // Four slots match the four names the SQL text uses and are refilled for each id.
                IDbDataParameter[] parameters = new IDbDataParameter[4];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                foreach (int clientId in clientIDs)
                {
                    // Closes a reader left open by the previous id. After an 'M' hit or a 'P'
                    // lookup, the loop body does not close the reader itself.
                    if (rs != null && !rs.IsClosed)
                    {
                        rs.Close();
                    }
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", "F");
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "ADDR_TYPE_IND", "M");
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_NBR", fleetNo);
                    _daoImpl.AddRange(cmd, parameters);

                    rs = cmd.ExecuteReader();
                    // The command has already run, so emptying the collection now prepares it for
                    // the next AddRange while this reader is still being read.
                    cmd.Parameters.Clear();
                    if (rs.Read())
                    {
                        addressDto = rsToDto(rs);
                        retList.Add(addressDto);
                    }
                    else
                    {
                        // The 'M' reader must be closed before the 'P' query runs on the same
                        // connection.
                        if (rs != null && !rs.IsClosed)
                            rs.Close();
                        _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", clientId);
                        _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", "F");
                        _daoImpl.PopulateIDbDataParameter(parameters[2], "ADDR_TYPE_IND", "P");
                        _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_NBR", fleetNo);
                        // The 'P' fallback reuses the same parameter objects. Only ADDR_TYPE_IND
                        // changes; the other three are rebound with the same values.
                        _daoImpl.AddRange(cmd, parameters);

                        rs = cmd.ExecuteReader();
                        cmd.Parameters.Clear();
                        if (rs.Read())
                        {
                            addressDto = rsToDto(rs);
                            retList.Add(addressDto);
                        }
                    }
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getAddressDtosForLabels() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getAddressDtosForLabels() from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getAddressDtosForLabels() from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getAddressDtosForLabels() from database." + ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                    {
                        rs.Close();
                    }
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getAddressDtosForLabels() from database." + e1.Message, e1);
                    throw new Exception("Exception in AddressDaoSql().getAddressDtosForLabels() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending  AddressDaoSql().getAddressDtosForLabels()");
            return retList.ToArray();
        }

        /// <summary>
        /// Runs MOrPAddress once per id, with the same app type and fleet for all ids, and adds the
        /// single row TOP (1) yields. Ids without any 'M' or 'P' row add nothing, so the result can
        /// be shorter than clientIds.
        /// </summary>
        public AddressDto[] getFleetMOrPAddress(int[] clientIds, String appType, int flNbr)
        {
            logger.debug("Entering in AddressDaoSql().getFleetMOrPAddress() ");
            AddressDto addressDto = null;
            List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, MOrPAddress);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                foreach (int clientId in clientIds)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN_NO", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", appType);
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_NBR", flNbr);
                    // The three named values are attached for this id only; the Clear after the
                    // read detaches them again for the next pass.
                    _daoImpl.AddRange(cmd, parameters);

                    rs = cmd.ExecuteReader();

                    if (rs.Read())
                    {
                        addressDto = rsToDto(rs);
                        retList.Add(addressDto);
                    }
                    if (rs != null)
                        rs.Close();
                    cmd.Parameters.Clear();
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetMOrPAddress() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getFleetMOrPAddress()from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetMOrPAddress() from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getFleetMOrPAddress()from database." + ex.Message, ex);
            }
            finally
            {
                    try
                    {
                        if (rs != null)
                            rs.Close();
                        if (cmd != null)
                            cmd.Dispose();
                        if (conn != null)
                            conn.Close();
                    }
                    catch (DbException e1)
                    {
                        logger.fatal("Exception in AddressDaoSql().getFleetMOrPAddress() from database." + e1.Message, e1);
                        throw new Exception("Exception in AddressDaoSql().getFleetMOrPAddress() from database." + e1.Message, e1);
                    }
                }
            logger.debug("Ending in AddressDaoSql().getFleetMOrPAddress()");
            return retList.ToArray();
        }

        public AddressDto getFleetAddressByTimeStamp(int can, String addrType, String appTypeInd, int flNbr, DateTime lastUpdTs)
        {
            logger.debug("Entering in  AddressDaoSql().getFleetAddressByTimeStamp()");
            AddressDto retDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESSES_BY_TIME_STAMP);
                // Five slots, each created from the command, one for each placeholder of
                // SQL_GET_ADDRESSES_BY_TIME_STAMP.
                IDbDataParameter[] parameters = new IDbDataParameter[5];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", can);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "ADDR_TYPE_IND", addrType);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "APP_TYPE_IND", appTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_SRVC_TS", lastUpdTs);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    retDto = rsToDto(rs);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetAddressByTimeStamp() from database."+ e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getFleetAddressByTimeStamp() from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetAddressByTimeStamp() from database."+ ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getFleetAddressByTimeStamp() from database."+ ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getFleetAddressByTimeStamp() from database." + e1.Message, e1);
                    throw new Exception("Exception in AddressDaoSql().getFleetAddressByTimeStamp() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getFleetAddressByTimeStamp()");
            return retDto;
        }

        /// <summary>
        /// Returns the newest 'p' address per account for reportingYear, optionally narrowed to one
        /// county. county must not be null, because Equals is called on it; a null raises
        /// NullReferenceException, which the catch wraps.
        /// </summary>
        public AddressDto[] getFleetPAddress(short reportingYear, string county)
        {
            logger.debug("Entering in AddressDaoSql.getFleetPAddress()");
           AddressDto addressDto = null;
           List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The command starts with empty text, and the text is set once the county choice
                // is known. CommandType.Text is set explicitly.
                cmd = _daoImpl.CreateIDbCommand(conn, "");
                cmd.CommandType = CommandType.Text;
                // String.Equals here is exact and case-sensitive, so "all" or " ALL" is treated as
                // a county name and filters on it.
                if (county.Equals("ALL"))
                {
                    cmd.CommandText = get_paddress;
                }
                else
                {
                    // The appended condition lands after the subquery's closing parenthesis and
                    // combines with AND. For example, county "X" runs get_paddress plus " AND
                    // CNTY=@CNTY" with @CNTY bound to "X".
                    cmd.CommandText = get_paddress + " AND CNTY=@CNTY";
                    IDbDataParameter countyParameter = cmd.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(countyParameter, "CNTY", county);
                    cmd.Parameters.Add(countyParameter);
                }
                 // The year parameter is added in both branches, after the optional county
                 // parameter. Binding is by name, so the order in which they are added does not
                 // matter.
                 IDbDataParameter parameter = cmd.CreateParameter();
                 _daoImpl.PopulateIDbDataParameter(parameter, "year", reportingYear);
                 cmd.Parameters.Add(parameter);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    addressDto = rsToDto(rs);
                    retList.Add(addressDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetPAddress() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getFleetPAddress() from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetPAddress() from database."+ ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getFleetPAddress() from database."+ ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getFleetPAddress() from database." + e1.Message, e1);
                    throw new Exception("Exception in AddressDaoSql().getFleetPAddress() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getFleetPAddress()");
            return retList.ToArray();
        }

        /// <summary>
        /// Account-wide form of GetMAndPAddressFOrGallonssameReportCan. It uses the same
        /// quarter-to-month rules and the same hand mapping, but has no CAN filter and keeps only
        /// 'P' and 'M' address types. The array can therefore hold rows for many accounts, up to
        /// one newest row per type for each account, fleet year and app type.
        /// </summary>
        public AddressDto[] GetMAndPAddressFOrGallonssameReport(int reportYear, int begQuarter, int endQuarter)
        {
            logger.debug("Entering in  AddressDaoSql.GetMAndPAddressFOrGallonssameReport() ");
            List<AddressDto> addressDtos = new List<AddressDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int startMonth=0;
            int endMonth =0;
            // begQuarter 1, 2 and 3 map to months 1, 4 and 7, and anything else maps to 10.
            // endQuarter 1, 2 and 3 map to 3, 6 and 9, and anything else maps to 12. For example,
            // quarters 1 to 4 give months 1 to 12, the whole year, and quarters 3 to 3 give months
            // 7 to 9.
            if (begQuarter == 1)
            {
                startMonth = 1;
            }
            else if (begQuarter == 2)
            {
                startMonth = 4;
            }
            else if (begQuarter == 3)
            {
                startMonth = 7;
            }
            else
            {
                startMonth = 10;
            }
            if (endQuarter == 1)
            {
                endMonth= 3;
            }
            else if (endQuarter == 2)
            {
                endMonth = 6;
            }

            else if (endQuarter == 3)
            {
                endMonth = 9;
            }
            else
            {
                endMonth = 12;
            }

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GetMAndPAddress);
                // Three slots, one per placeholder of GetMAndPAddress, since this query has no
                // account condition.
                IDbDataParameter[] parameters = new IDbDataParameter[3];

                parameters[0] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[0], "StartMonth", startMonth);
                parameters[1] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[1], "EndMonth", endMonth);
                parameters[2] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(parameters[2], "year", reportYear);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    AddressDto addressDto = new AddressDto();
                    // The same null rules as in the single-account form: -1 for a missing number,
                    // converted to short where the DTO field is short, and an empty string for
                    // missing text.
                    addressDto.AccountNbr = rs["CAN"] == DBNull.Value ? -1 : Convert.ToInt32(rs["CAN"]);
                    addressDto.FltNbr = Convert.ToInt16(rs["FL_NBR"] == DBNull.Value ? -1 : rs["FL_NBR"]);
                    addressDto.FltExpMonth = Convert.ToInt16(rs["FL_EXP_MM"] == DBNull.Value ? -1 : rs["FL_EXP_MM"]);
                    addressDto.FltExpYear = Convert.ToInt16(rs["FL_EXP_CCYY"] == DBNull.Value ? -1 : rs["FL_EXP_CCYY"]);
                    addressDto.AppInd = rs["FL_DBA_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["FL_DBA_NAME"]);
                    addressDto.TypeInd = rs["ADDR_TYPE_IND"] == DBNull.Value ? "" : Convert.ToString(rs["ADDR_TYPE_IND"]);
                    addressDto.Line1 = rs["ADDR_LINE1"] == DBNull.Value ? "" : Convert.ToString(rs["ADDR_LINE1"]);
                    addressDto.Line2 = rs["ADDR_LINE2"] == DBNull.Value ? "" : Convert.ToString(rs["ADDR_LINE2"]);
                    addressDto.CityCd = rs["REGISTRANT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["REGISTRANT_NAME"]);
                    addressDto.CityDesc = rs["CITY"] == DBNull.Value ? "" : Convert.ToString(rs["CITY"]);
                    addressDto.CountyCode = rs["CNTY_CD"] == DBNull.Value ? "" : Convert.ToString(rs["CNTY_CD"]);
                    addressDto.CountyDesc = rs["CNTY"] == DBNull.Value ? "" : Convert.ToString(rs["CNTY"]);
                    addressDto.JUR = rs["JUR"] == DBNull.Value ? "" : Convert.ToString(rs["JUR"]);
                    addressDto.ZIP = rs["ZIP"] == DBNull.Value ? "" : Convert.ToString(rs["ZIP"]);
                    addressDto.Country = rs["FL_PHONE"] == DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE"]);
                    addressDto.CountyDesc = rs["FL_PHONE_EXT"] == DBNull.Value ? "" : Convert.ToString(rs["FL_PHONE_EXT"]);
                    addressDtos.Add(addressDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql()GetMAndPAddressFOrGallonssameReport from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql()GetMAndPAddressFOrGallonssameReport from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql()GetMAndPAddressFOrGallonssameReport from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql()GetMAndPAddressFOrGallonssameReport from database." + ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (cmd != null)
                        cmd.Dispose();
                    if (rs != null)
                        rs.Close();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Error while fetching AddressDaoSql()GetMAndPAddressFOrGallonssameReport from database." + e1.Message, e1);
                    throw new Exception("Error while fetching AddressDaoSql().GetMAndPAddressFOrGallonssameReport from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending AddressDaoSql().GetMAndPAddressFOrGallonssameReport ");
            return addressDtos.ToArray();
        }

        /// <summary>
        /// For each id, runs GetPAddress with only the account number bound, since app type 'F' and
        /// type 'P' are literals in the SQL text. It adds the first row found; ids without one add
        /// nothing.
        /// </summary>
        public AddressDto[] getPAddress(int[] clientIds)
        {
            logger.debug("Entering in AddressDaoSql().getPAddress() ");
            AddressDto addressDto = null;
            List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GetPAddress);
                // One parameter object is reused for all ids. The Clear after each read lets
                // AddRange attach it again for the next id.
                IDbDataParameter[] parameters = new IDbDataParameter[1];
                    parameters[0] = cmd.CreateParameter();       
                foreach (int clientId in clientIds)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[0],"CAN_NO", clientId);
                    _daoImpl.AddRange(cmd, parameters);
                    rs = cmd.ExecuteReader();
                    
                    if (rs.Read())
                    {
                        addressDto = rsToDto(rs);
                        retList.Add(addressDto);
                    }
                    if (rs != null)
                        rs.Close();
                    cmd.Parameters.Clear();
                }
            }
            catch (DbException e)
            {
                logger.fatal("Error while fetching AddressDaoSql().getPAddress() from database."+e.Message, e);
                throw new Exception("Error while fetching AddressDaoSql().getPAddress() from database."+e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Error while fetching AddressDaoSql().getPAddress() from database."+ex.Message, ex);
                throw new Exception("Error while fetching AddressDaoSql().getPAddress()from database."+ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Error while fetching AddressDaoSql().getPAddress() from database."+e1.Message, e1);
                    throw new Exception("Error while fetching AddressDaoSql().getPAddress() from database."+e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getPAddress()");
            return retList.ToArray();
        }

        /// <summary>
        /// Overload used when flNbr and fltExpYear are passed as int rather than short. It runs
        /// SQL_GET_ADDRESS_IRP, which always filters on the exact expiration year and treats
        /// addrType as a prefix, and returns the newest-serviced row or null. Failures are wrapped
        /// in DaoException.
        /// </summary>
        public AddressDto getAddress(int accountNbr, String addrType, String appTypeInd, int flNbr, int fltExpYear)
        {
            logger.debug("Entering in AddressDaoSql : getAddress()");
            AddressDto retDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADDRESS_IRP);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN", accountNbr);
                // addrType 'P' becomes the pattern 'P%'. A null addrType becomes '%', so every
                // address type of that year can match and the newest service row of any type wins.
                _daoImpl.PopulateIDbDataParameter(parameters[1], "ADDR_TYPE", addrType+"%");
                _daoImpl.PopulateIDbDataParameter(parameters[2], "APP_TYPE", appTypeInd);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
              if (rs.Read())
              {
                        retDto = rsToDto(rs);
              }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql : getAddress() - Exception : " + e.Message, e);
                throw new DaoException("DbException in AddressDaoSql : getAddress() - Exception : " + e.Message, e);
            }
                catch (Exception ex)
            {
                 logger.fatal("Exception in AddressDaoSql : getAddress() - Exception : " + ex.Message, ex);
                 throw new DaoException("Exception in AddressDaoSql : getAddress() - Exception : " + ex.Message, ex);
            } 
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting from AddressDaoSql : getAddress()");
            return retDto;
        }

        /// <summary>
        /// clientIds holds one account number. Returns the newest 'P' row for that account,
        /// expiration year, fleet and app type, or null when there is none.
        /// </summary>
        public AddressDto getFleetMOrPAddressorIRP(int clientIds, int flExpCCYY, int flNbr,String appType)
        {
            logger.debug("Entering in AddressDaoSql().getFleetMOrPAddressorIRP() ");
            AddressDto retDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, MOrPAddressForIRP);
                // Four slots for @CAN_NO, @APP_TYPE_IND, @FL_EXP_CCYY and @FL_NBR. Their position
                // in the array does not matter because binding is by name.
                IDbDataParameter[] parameters = new IDbDataParameter[4];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }

                    _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN_NO", clientIds);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND", appType);
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", flExpCCYY);
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_NBR", flNbr);
                    _daoImpl.AddRange(cmd, parameters);

                    rs = cmd.ExecuteReader();

                    if (rs.Read())
                    {
                        retDto = rsToDto(rs);
                    }
                    // The reader is closed here and closed again in finally; closing an already
                    // closed reader does not throw.
                    if (rs != null)
                        rs.Close();
                    cmd.Parameters.Clear();
                
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetMOrPAddressorIRP() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getFleetMOrPAddressorIRP()from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getFleetMOrPAddressorIRP() from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getFleetMOrPAddressorIRP()from database." + ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getFleetMOrPAddressorIRP() from database." + e1.Message, e1);
                    throw new Exception("Exception in AddressDaoSql().getFleetMOrPAddressorIRP() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getFleetMOrPAddressorIRP()");
            return retDto;
        }

        /// <summary>
        /// Runs CURRENT_ADD_DETAIL once per id. For that fleet and app type, the query looks only
        /// at 'M' and 'P' rows of the latest expiration year, keeps the newest-serviced row of each
        /// type, and returns one of them. At most one DTO is added per id, and ids without such
        /// rows are skipped.
        /// </summary>
        public AddressDto[] getCurrentAddressDetail(int[] clientIds, String appType, int flNbr)
        {
            logger.debug("Entering in AddressDaoSql().getCurrentAddressDetail() ");
            AddressDto addressDto = null;
            List<AddressDto> retList = new List<AddressDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, CURRENT_ADD_DETAIL);
                IDbDataParameter[] parameters = new IDbDataParameter[3];
                for (int i = 0; i < parameters.Length; i++)
                {
                    parameters[i] = cmd.CreateParameter();
                }
                foreach (int clientId in clientIds)
                {
                    // The single @CAN_NO value serves all three places in the text: the outer
                    // filter and both subqueries.
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "CAN_NO", clientId);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", flNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "APP_TYPE_IND", appType);
                    _daoImpl.AddRange(cmd, parameters);

                    rs = cmd.ExecuteReader();

                    if (rs.Read())
                    {
                        addressDto = rsToDto(rs);
                        retList.Add(addressDto);
                    }
                    if (rs != null)
                        rs.Close();
                    cmd.Parameters.Clear();
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in AddressDaoSql().getCurrentAddressDetail() from database." + e.Message, e);
                throw new Exception("DbException in AddressDaoSql().getCurrentAddressDetail()from database." + e.Message, e);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql().getCurrentAddressDetail() from database." + ex.Message, ex);
                throw new Exception("Exception in AddressDaoSql().getCurrentAddressDetail()from database." + ex.Message, ex);
            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (DbException e1)
                {
                    logger.fatal("Exception in AddressDaoSql().getCurrentAddressDetail() from database." + e1.Message, e1);
                    throw new Exception("Exception in AddressDaoSql().getCurrentAddressDetail() from database." + e1.Message, e1);
                }
            }
            logger.debug("Ending in AddressDaoSql().getCurrentAddressDetail()");
            return retList.ToArray();
        }
        
        /// <summary>
        /// Matches UID1 within account, app type and address type only, with no fleet or expiration
        /// year condition. If several rows match, the caller reads whichever the server returns
        /// first.
        /// </summary>
        private static string SQL_GET_ADDRESS_HIST_BY_UID =
@"select * from "+SCHEMA_TRANS+@".MCS_FL_ADDR where CAN=@ACCOUNT_NBR_IN
                and APP_TYPE_IND=@APP_TYPE_IND_IN
                and ADDR_TYPE_IND=@ADDR_TYPE_IND_IN
                and  UID1 = @UID1";

		/// <summary>
		/// Returns the row with the given UID1 for the account, app type and address type, or null
		/// when there is none. accountNbr goes through Convert.ToInt32: a null string gives 0, and
		/// non-numeric text throws FormatException, which the catch wraps.
		/// </summary>
		public AddressDto getHistAddressByUID(String accountNbr, String appType, String addrType, int UID1)
		{
			logger.debug("Entering in AddressDaoSql.getHistAddressByUID()");
			AddressDto retDto = null;
			IDbConnection conn = null;
			IDbCommand cmd = null;
			IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                string SQL = SQL_GET_ADDRESS_HIST_BY_UID;
                cmd = _daoImpl.CreateIDbCommand(conn, SQL);
                int _accountNbr = Convert.ToInt32(accountNbr);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", _accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "APP_TYPE_IND_IN", appType);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "ADDR_TYPE_IND_IN", addrType);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "UID1", UID1);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    retDto = rsToDto(rs);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in AddressDaoSql.getHistAddressByUID() - Exception @ " + ex);
                throw new Exception("Exception @ AddressDaoSql.getHistAddressByUID() @ " + ex.Message, ex);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending of AddressDaoSql.getHistAddressByUID()");
            return retDto;
        }
        
        /// <summary>
        /// Deletes the rows matching account, fleet, expiration year, app type, address type and an
        /// exact ADDR_SRVC_TS. Unlike deleteFleetAddress, it is limited to one expiration year.
        /// </summary>
        public void deleteAddress(int accountNbr, String appType, String addrType, DateTime addrSrvcTs, int fleetNo, short fltExpYear)
		{
			logger.debug("Entering in AddressDaoSql.deleteAddress()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_ADDRESS1);
                int _accountNbr = Convert.ToInt32(accountNbr);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", _accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "APP_TYPE_IND_IN", appType);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "ADDR_TYPE_IND_IN", addrType);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "ADDR_SRVC_TS_IN", addrSrvcTs);
                _daoImpl.AddRange(cmd, parameters);
                // The affected row count is discarded, so a timestamp that matches nothing
                // completes without error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {logger.fatal ("Exception in AddressDaoSql.deleteAddress() - Exception : " + e);
				throw new Exception ("DbException : deleteAddress.getHistAddress() : " + e.Message, e);
            }
            catch(Exception ex)
            {
                logger.debug("exiting AddressDaoSql.deleteAddress()"+ex.Message);
                throw new Exception("Exception : AddressDaoSql.deleteAddress() : "+ex.Message, ex);
            }
            finally
			 {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Cancel();
                if (conn != null)
                    conn.Close();
              }
			
			logger.debug("Ending of AddressDaoSql.deleteAddress()");
            
        }
    }
}
