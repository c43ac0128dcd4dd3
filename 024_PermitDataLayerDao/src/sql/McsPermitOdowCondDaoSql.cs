/*
 * Reads and writes rows of the coo.MCS_PERMIT_ODOW_COND table through parameterized SQL held in
 * static strings, one statement per operation. Each data method opens its own connection, builds a
 * command, binds named parameters from its arguments or a DTO, executes it and closes the command,
 * any reader and the connection in a finally block, so no connection or transaction spans two
 * calls. Rows are identified by eight key values (account, condition id and version, PERMIT_CCYY,
 * PERMIT_CD, SEQ_NBR, SUP_NBR, PERMIT_MM), and several queries add MAX subqueries over COND_UID or
 * COND_VERSION. Results become DTOs or Vo objects through two private mappers that read columns by
 * name.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

using GenUtil;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
	/// <summary>
	/// The class keeps no instance state: the SQL text and the logger are static, so one instance
	/// can serve concurrent callers as long as the inherited connection helpers allow it.
	/// </summary>
	public class McsPermitOdowCondDaoSql : BasicDaoSql, McsPermitOdowCondDao
	{
		/// <summary>
		/// Shared by all instances; methods log entry and exit at debug level and log failures at
		/// fatal level before rethrowing.
		/// </summary>
		private static AppLogger logger = new AppLogger(typeof(McsPermitOdowCondDaoSql));

		/// <summary>
		/// Lists 22 columns, and each placeholder has the same name as its column. COND_UID and
		/// ROW_SEQ_NBR are bound from the caller's DTO like every other column and are not
		/// generated by this statement. The column order here must match
		/// SQL_INSERT_MCS_PERMIT_ODOW_COND_List and the tuple that insertMcsPermitOdowCondDtoList
		/// builds.
		/// </summary>
		private static string SQL_INSERT_MCS_PERMIT_ODOW_COND =
			@"Insert into coo.MCS_PERMIT_ODOW_COND
            (ACCOUNT_NBR,
             CATEGORY,
             COND_ID,
             COND_VERSION,
             EN_TEXT,
             ESCORT_TYPE,
             FR_TEXT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PERMIT_CCYY,
             PERMIT_CD,
             SEQ_NBR,
             SUP_NBR,COND_APPLY_F,COND_UID,WEIGHT_TYPE, PERMIT_MM, NOTES, PRISM_COND_ID, CND_CATEGORY, ROW_SEQ_NBR )
            values
            (@ACCOUNT_NBR,
             @CATEGORY,
             @COND_ID,
             @COND_VERSION,
             @EN_TEXT,
             @ESCORT_TYPE,
             @FR_TEXT,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PERMIT_CCYY,
             @PERMIT_CD,
             @SEQ_NBR,
             @SUP_NBR,@COND_APPLY_F,@COND_UID,@WEIGHT_TYPE, @PERMIT_MM, @NOTES, @PRISM_COND_ID, @CND_CATEGORY, @ROW_SEQ_NBR)";

		/// <summary>
		/// Matches all eight key values, then keeps only rows whose COND_UID equals the largest
		/// COND_UID among rows that share those eight values. When nothing matches, the subquery
		/// yields NULL, the equality is never true and the result is empty. Example: key rows with
		/// COND_UID 3 and 8 leave only the row with 8.
		/// </summary>
		private static string SQL_GET_MCS_PERMIT_ODOW_COND =
			@"Select * from coo.MCS_PERMIT_ODOW_COND
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and PERMIT_MM = @PERMIT_MM
              and SUP_NBR = @SUP_NBR AND COND_UID= (SELECT MAX(COND_UID) AS COND_UID FROM coo.MCS_PERMIT_ODOW_COND
                where ACCOUNT_NBR = @ACCOUNT_NBR
                    and COND_ID = @COND_ID
                    and COND_VERSION = @COND_VERSION
                    and PERMIT_CCYY = @PERMIT_CCYY
                    and PERMIT_CD = @PERMIT_CD
                    and SEQ_NBR = @SEQ_NBR
                    and SUP_NBR = @SUP_NBR
                    and PERMIT_MM= @PERMIT_MM)";

		/// <summary>
		/// Sets eleven columns. The key columns and COND_UID, CND_CATEGORY and ROW_SEQ_NBR are not
		/// among them, so those keep their stored values. The WHERE uses the eight key values
		/// without COND_UID, so every row sharing them is changed, whatever its COND_UID.
		/// </summary>
		private static string SQL_UPDATE_MCS_PERMIT_ODOW_COND =
			@"Update coo.MCS_PERMIT_ODOW_COND
            set CATEGORY = @CATEGORY,
                EN_TEXT = @EN_TEXT,
                ESCORT_TYPE = @ESCORT_TYPE,
                FR_TEXT = @FR_TEXT,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                COND_APPLY_F = @COND_APPLY_F,
                WEIGHT_TYPE = @WEIGHT_TYPE,
                NOTES = @NOTES,
                PRISM_COND_ID = @PRISM_COND_ID
                

            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and PERMIT_MM = @PERMIT_MM";

		/// <summary>
		/// Removes every row that shares the eight key values. Because COND_UID is not filtered,
		/// all COND_UID variants of that condition go at once.
		/// </summary>
		private static string SQL_DELETE_MCS_PERMIT_ODOW_COND =
			@"Delete from coo.MCS_PERMIT_ODOW_COND
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and PERMIT_MM= @PERMIT_MM";

		/// <summary>
		/// Same column list as the single insert, ending at "values " so that
		/// insertMcsPermitOdowCondDtoList can append one parenthesized tuple per DTO.
		/// </summary>
		private static string SQL_INSERT_MCS_PERMIT_ODOW_COND_List =
			@"Insert into coo.MCS_PERMIT_ODOW_COND
            (ACCOUNT_NBR,
             CATEGORY,
             COND_ID,
             COND_VERSION,
             EN_TEXT,
             ESCORT_TYPE,
             FR_TEXT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PERMIT_CCYY,
             PERMIT_CD,
             SEQ_NBR,
             SUP_NBR,COND_APPLY_F,COND_UID,WEIGHT_TYPE, PERMIT_MM, NOTES, PRISM_COND_ID, CND_CATEGORY, ROW_SEQ_NBR)
            values ";

		/// <summary>
		/// Same filter as SQL_GET_MCS_PERMIT_ODOW_COND but without the MAX(COND_UID) restriction,
		/// so every COND_UID variant of the key comes back.
		/// </summary>
		private static string SQL_GET_MCS_PERMIT_ODOW_COND_BY_COND_ID =
			@"Select * from coo.MCS_PERMIT_ODOW_COND
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and COND_ID = @COND_ID
              and COND_VERSION = @COND_VERSION
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and PERMIT_MM = @PERMIT_MM
              and SUP_NBR = @SUP_NBR";

		/// <summary>
		/// No COND_ID filter and a strict less-than on SUP_NBR: passing SUP_NBR 3 returns the
		/// conditions stored under supplements 0, 1 and 2 for that permit, ordered by ROW_SEQ_NBR
		/// across all of them.
		/// </summary>
		private static string SQL_GET_MCS_PERMIT_ODOW_COND_ALL_SUP =
			@"Select * from coo.MCS_PERMIT_ODOW_COND
            where ACCOUNT_NBR = @ACCOUNT_NBR              
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and PERMIT_MM = @PERMIT_MM
              and SUP_NBR < @SUP_NBR ORDER BY ROW_SEQ_NBR";

		/// <summary>
		/// The RIGHT JOIN keeps every matching row of C even when no link definition (B) or base
		/// condition (A) joins to it. A and B only supply fallback text. B is restricted to the
		/// given PERMIT_CD and PERMIT_SEQ_NBR. Each CASE returns A's text only when C's value is
		/// exactly the empty string. A NULL in C stays NULL, and an empty C value with no joined A
		/// row becomes NULL. The two correlated subqueries keep, per COND_ID, the highest
		/// COND_VERSION and, within it, the highest COND_UID.
		/// </summary>
		private static string SQL_GET_MCS_PERMIT_ODOW_COND_MAX =
			@"SELECT C.ACCOUNT_NBR,
       C.PERMIT_MM,
       C.PERMIT_CD,
       C.PERMIT_CCYY,
       C.SEQ_NBR,
       C.SUP_NBR,
       C.COND_ID,
       C.COND_VERSION,
       CASE C.EN_TEXT
         WHEN '' THEN A.EN_TEXT
         ELSE C.EN_TEXT
       END AS EN_TEXT,
       CASE C.FR_TEXT
         WHEN '' THEN A.FR_TEXT
         ELSE C.FR_TEXT
       END AS FR_TEXT,
       C.CATEGORY,
       C.ESCORT_TYPE,
       C.COND_APPLY_F,
       C.LAST_UPD_TS,
       C.LAST_UPD_USERID,
       C.OFFICE_ID,
       C.COND_UID,
       C.WEIGHT_TYPE,
       CASE C.NOTES
         WHEN '' THEN A.NOTES
         ELSE C.NOTES
       END AS NOTES,
       C.PRISM_COND_ID, C.CND_CATEGORY, C.ROW_SEQ_NBR
FROM   coo.MCS_PERMIT_CONDITIONS A
       INNER JOIN coo.MCS_PERMIT_COND_LNK_DEF B
               ON A.COND_ID = B.COND_ID
                  AND A.COND_VERSION = B.COND_VERSION
                  AND B.PERMIT_CD = @PERMIT_CD
                  AND B.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR
       RIGHT JOIN coo.MCS_PERMIT_ODOW_COND C
               ON B.COND_ID = C.COND_ID
                  AND B.COND_VERSION = C.COND_VERSION
WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
       AND C.PERMIT_CCYY = @PERMIT_CCYY
       AND C.PERMIT_CD = @PERMIT_CD
       AND C.SEQ_NBR = @SEQ_NBR
       AND C.SUP_NBR = @SUP_NBR
       AND C.PERMIT_MM = @PERMIT_MM
       AND C.COND_VERSION = (SELECT Max(COND_VERSION)
                             FROM   coo.MCS_PERMIT_ODOW_COND
                             WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                    AND PERMIT_CCYY = @PERMIT_CCYY
                                    AND PERMIT_CD = @PERMIT_CD
                                    AND SEQ_NBR = @SEQ_NBR
                                    AND SUP_NBR = @SUP_NBR
                                    AND PERMIT_MM = @PERMIT_MM
                                    AND C.COND_ID = COND_ID)
       AND C.COND_UID = (SELECT Max(COND_UID)
                         FROM   coo.MCS_PERMIT_ODOW_COND
                         WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                AND PERMIT_CCYY = @PERMIT_CCYY
                                AND PERMIT_CD = @PERMIT_CD
                                AND SEQ_NBR = @SEQ_NBR
                                AND SUP_NBR = @SUP_NBR
                                AND PERMIT_MM = @PERMIT_MM
                                AND COND_ID = C.COND_ID
                                AND COND_VERSION = C.COND_VERSION)
ORDER  BY C.ROW_SEQ_NBR ";

		/// <summary>
		/// An aggregate without GROUP BY always returns exactly one row, and COND_UID in that row
		/// is NULL when no row matches the eight key values. getMaxCondUid relies on this.
		/// </summary>
		private static string SQL_GET_MAX_COND_UID =
			@"Select MAX(COND_UID) AS COND_UID FROM coo.MCS_PERMIT_ODOW_COND
            where ACCOUNT_NBR = @ACCOUNT_NBR                            
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
              and COND_ID=@COND_ID and COND_VERSION=@COND_VERSION and PERMIT_MM = @PERMIT_MM";

		/// <summary>
		/// Filters on COND_ID alone, so the maximum spans every account and permit that uses the
		/// condition, not just one permit.
		/// </summary>
		private static string SQL_MAX_COND_VERSION = @"SELECT MAX([COND_VERSION]) as COND_VERSION
                                                        FROM coo.[MCS_PERMIT_ODOW_COND]
                                                       WHERE COND_ID=@COND_ID";


		/// <summary>
		/// Binds all 22 columns from the DTO and runs a single-row insert. EN_TEXT, FR_TEXT and
		/// NOTES go through PopulateDBParameterNoCase, and all other values go through
		/// PopulateDBParameter.
		/// </summary>
		public void insertMcsPermitOdowCondDto(McsPermitOdowCondDto mcsPermitOdowCondDto)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()");

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_INSERT_MCS_PERMIT_ODOW_COND);

				// The array size must equal the number of PopulateDBParameter calls that follow. A
				// smaller size throws IndexOutOfRangeException during binding, and a larger one
				// adds slots that were never populated.
				DbParameter[] objParams = CreateDBParameter(dbCmd, 22);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", mcsPermitOdowCondDto.AccountNbr);
				PopulateDBParameter(objParams[i++], "CATEGORY", mcsPermitOdowCondDto.Category);
				PopulateDBParameter(objParams[i++], "COND_ID", mcsPermitOdowCondDto.CondId);
				PopulateDBParameter(objParams[i++], "COND_VERSION", mcsPermitOdowCondDto.CondVersion);
				PopulateDBParameterNoCase(objParams[i++], "EN_TEXT", mcsPermitOdowCondDto.EnText);
				PopulateDBParameter(objParams[i++], "ESCORT_TYPE", mcsPermitOdowCondDto.EscortType);
				PopulateDBParameterNoCase(objParams[i++], "FR_TEXT", mcsPermitOdowCondDto.FrText);
				PopulateDBParameter(objParams[i++], "LAST_UPD_TS", mcsPermitOdowCondDto.LastUpdTs);
				PopulateDBParameter(objParams[i++], "LAST_UPD_USERID", mcsPermitOdowCondDto.LastUpdUserid);
				PopulateDBParameter(objParams[i++], "OFFICE_ID", mcsPermitOdowCondDto.OfficeId);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", mcsPermitOdowCondDto.PermitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", mcsPermitOdowCondDto.PermitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", mcsPermitOdowCondDto.SeqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", mcsPermitOdowCondDto.SupNbr);
				PopulateDBParameter(objParams[i++], "COND_APPLY_F", mcsPermitOdowCondDto.CondApplyF);
				PopulateDBParameter(objParams[i++], "COND_UID", mcsPermitOdowCondDto.CondUid);
				PopulateDBParameter(objParams[i++], "WEIGHT_TYPE", mcsPermitOdowCondDto.WeightType);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", mcsPermitOdowCondDto.PermitMm);
				PopulateDBParameterNoCase(objParams[i++], "NOTES", mcsPermitOdowCondDto.Notes);
				PopulateDBParameter(objParams[i++], "PRISM_COND_ID", mcsPermitOdowCondDto.PrismCondId);
				PopulateDBParameter(objParams[i++], "CND_CATEGORY", mcsPermitOdowCondDto.CondCategory);
				PopulateDBParameter(objParams[i++], "ROW_SEQ_NBR", mcsPermitOdowCondDto.RowSeqNbr);

				// Parameters are attached only after all are populated, so a failure while binding
				// leaves the command without parameters and nothing executes.
				dbCmd.Parameters.AddRange(objParams);

				dbCmd.ExecuteNonQuery();

			}
			catch (DbException e)
			{
				// Only DbException is caught here. The DTO's contents are logged through
				// StringUtil.InvokeMethods, and the error is rethrown as a plain Exception whose
				// inner exception keeps the original. Exceptions of other types propagate without
				// this log line.
				logger.fatal("Exception in McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()-Data[" +
					StringUtil.InvokeMethods(mcsPermitOdowCondDto) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto():" + e.Message, e);
			}
			finally
			{
				// Runs on success and failure alike. The null checks cover a failure inside
				// getDatabaseConnection or CreateDBCommand, when one or both variables were never
				// assigned.
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()");
		}

		/// <summary>
		/// Writes the whole list in one INSERT ... VALUES (...), (...) statement, so all rows are
		/// sent in a single round trip and succeed or fail together as one statement. The list must
		/// hold at least one DTO, because the VALUES tuples come only from the list.
		/// </summary>
		public void insertMcsPermitOdowCondDtoList(List<McsPermitOdowCondDto> mcsPermitOdowCondDtoList)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()");

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			try
			{
				dbConn = getDatabaseConnection();

				// Placeholder names get a 1-based suffix per DTO. With two DTOs the text appended
				// is "(@ACCOUNT_NBR_1, ..., @ROW_SEQ_NBR_1), (@ACCOUNT_NBR_2, ...,
				// @ROW_SEQ_NBR_2)".
				StringBuilder sqlInsert = new StringBuilder();
				for (int j = 0; j < mcsPermitOdowCondDtoList.Count; j++)
				{
					// The 22 placeholders appear in the same order as the column list in
					// SQL_INSERT_MCS_PERMIT_ODOW_COND_List. Reordering one without the other would
					// put values into the wrong columns.
					sqlInsert.Append("(@ACCOUNT_NBR").Append("_").Append(j + 1).Append(",\r\n                              @CATEGORY").Append("_").Append(j + 1).Append(",\r\n                              @COND_ID").Append("_").Append(j + 1).Append(",\r\n                              @COND_VERSION").Append("_").Append(j + 1).Append(",\r\n                              @EN_TEXT").Append("_").Append(j + 1).Append(",\r\n                              @ESCORT_TYPE").Append("_").Append(j + 1).Append(",\r\n                              @FR_TEXT").Append("_").Append(j + 1).Append(",\r\n                              @LAST_UPD_TS").Append("_").Append(j + 1).Append(",\r\n                              @LAST_UPD_USERID").Append("_").Append(j + 1).Append(",\r\n                              @OFFICE_ID").Append("_").Append(j + 1).Append(",\r\n                              @PERMIT_CCYY").Append("_").Append(j + 1).Append(",\r\n                              @PERMIT_CD").Append("_").Append(j + 1).Append(",\r\n                              @SEQ_NBR").Append("_").Append(j + 1).Append(",\r\n                              @SUP_NBR").Append("_").Append(j + 1).Append(",\r\n                              @COND_APPLY_F").Append("_").Append(j + 1).Append(",\r\n                              @COND_UID").Append("_").Append(j + 1).Append(",\r\n                              @WEIGHT_TYPE").Append("_").Append(j + 1).Append(",\r\n                              @PERMIT_MM").Append("_").Append(j + 1).Append(",\r\n                              @NOTES").Append("_").Append(j + 1).Append(",\r\n                              @PRISM_COND_ID").Append("_").Append(j + 1).Append(",\r\n                              @CND_CATEGORY").Append("_").Append(j + 1).Append(",\r\n                              @ROW_SEQ_NBR").Append("_").Append(j + 1).Append(")");
					// A separator goes between tuples and never after the last one. For a list of
					// three, commas follow tuples 1 and 2 only.
					if (j + 1 < mcsPermitOdowCondDtoList.Count)
					{
						sqlInsert.Append(", ");
					}
				}

				dbCmd = CreateDBCommand(dbConn, SQL_INSERT_MCS_PERMIT_ODOW_COND_List + sqlInsert.ToString());

				// Sized at 22 slots per DTO, for example 66 for three DTOs. The index i is not
				// reset inside the loop, so DTO j fills slots 22*j through 22*j+21.
				DbParameter[] objParams = CreateDBParameter(dbCmd, 22 * mcsPermitOdowCondDtoList.Count);
				int i = 0;
				for (int j = 0; j < mcsPermitOdowCondDtoList.Count; j++)
				{
					// Each name is built as column name, underscore and j + 1, exactly as in the
					// text loop above, so every placeholder such as @COND_ID_2 finds its
					// parameter.
					PopulateDBParameter(objParams[i++], "ACCOUNT_NBR" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].AccountNbr);
					PopulateDBParameter(objParams[i++], "CATEGORY" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].Category);
					PopulateDBParameter(objParams[i++], "COND_ID" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].CondId);
					PopulateDBParameter(objParams[i++], "COND_VERSION" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].CondVersion);
					PopulateDBParameterNoCase(objParams[i++], "EN_TEXT" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].EnText);
					PopulateDBParameter(objParams[i++], "ESCORT_TYPE" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].EscortType);
					PopulateDBParameterNoCase(objParams[i++], "FR_TEXT" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].FrText);
					PopulateDBParameter(objParams[i++], "LAST_UPD_TS" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].LastUpdTs);
					PopulateDBParameter(objParams[i++], "LAST_UPD_USERID" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].LastUpdUserid);
					PopulateDBParameter(objParams[i++], "OFFICE_ID" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].OfficeId);
					PopulateDBParameter(objParams[i++], "PERMIT_CCYY" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].PermitCcyy);
					PopulateDBParameter(objParams[i++], "PERMIT_CD" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].PermitCd);
					PopulateDBParameter(objParams[i++], "SEQ_NBR" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].SeqNbr);
					PopulateDBParameter(objParams[i++], "SUP_NBR" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].SupNbr);
					PopulateDBParameter(objParams[i++], "COND_APPLY_F" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].CondApplyF);
					PopulateDBParameter(objParams[i++], "COND_UID" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].CondUid);
					PopulateDBParameter(objParams[i++], "WEIGHT_TYPE" + "_" +
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].WeightType);
					PopulateDBParameter(objParams[i++], "PERMIT_MM" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].PermitMm);
					PopulateDBParameterNoCase(objParams[i++], "NOTES" + "_" + 
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].Notes);
					PopulateDBParameter(objParams[i++], "PRISM_COND_ID" + "_" +
						(j + 1).ToString(),
						mcsPermitOdowCondDtoList[j].PrismCondId);
					PopulateDBParameter(objParams[i++], "CND_CATEGORY" + "_" +
						(j + 1).ToString(),
						mcsPermitOdowCondDtoList[j].CondCategory);
					PopulateDBParameter(objParams[i++], "ROW_SEQ_NBR" + "_" +
						(j + 1).ToString(), 
						mcsPermitOdowCondDtoList[j].RowSeqNbr);
				}
				// All 22 * Count parameters are added together just before the single
				// ExecuteNonQuery call.
				dbCmd.Parameters.AddRange(objParams);

				dbCmd.ExecuteNonQuery();

			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()-Data[" +
					StringUtil.InvokeMethods(SQL_INSERT_MCS_PERMIT_ODOW_COND_List) + "]:" + e.Message);
				// Wraps the DbException in a plain Exception that keeps it as the inner exception,
				// matching the single-row insert.
				throw new Exception("Exception in McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.insertMcsPermitOdowCondDto()");
		}

		/// <summary>
		/// Returns null when no row matches. Otherwise it maps only the first row read, which the
		/// MAX(COND_UID) subquery in SQL_GET_MCS_PERMIT_ODOW_COND has already narrowed to the
		/// newest COND_UID.
		/// </summary>
		public McsPermitOdowCondDto getMcsPermitOdowCondDto(int accountNbr, int condId, int condVersion, Int16 permitCcyy, string permitCd, int seqNbr, Int16 supNbr, Int16 permitMm)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto()");
			// The argument map serves only the fatal log message through
			// StringUtil.GiveStringOfParas. It plays no part in the query.
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("condId", condId);
			dataMap.Add("condVersion", condVersion);
			dataMap.Add("permitCcyy", permitCcyy);
			dataMap.Add("permitCd", permitCd);
			dataMap.Add("seqNbr", seqNbr);
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("permitMm", permitMm);

			McsPermitOdowCondDto mcsPermitOdowCondDto = null;

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			DbDataReader dr = null;

			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_ODOW_COND);

				DbParameter[] objParams = CreateDBParameter(dbCmd, 8);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(objParams[i++], "COND_ID", condId);
				PopulateDBParameter(objParams[i++], "COND_VERSION", condVersion);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", permitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", permitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", seqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", supNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", permitMm);

				dbCmd.Parameters.AddRange(objParams);

				dr = dbCmd.ExecuteReader();
				// Calling Read once moves to the first row. rsToDto needs the reader positioned on
				// a row, so it is called only when Read returns true.
				if (dr.Read())
				{
					mcsPermitOdowCondDto = rsToDto(dr);
				} 
			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto()-Data[" +
					StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto():" + e.Message, e);
			}
			finally
			{
				// The command is disposed, then the reader closed, then the connection closed.
				// Each step is guarded, because a failure can leave any of them unassigned.
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dr != null)
				{
					dr.Close();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto()");
			return mcsPermitOdowCondDto;
		}

		/// <summary>
		/// The list is created before the query runs, so a key with no rows yields an empty list
		/// rather than null. On a database error the method throws instead of returning.
		/// </summary>
		public List<McsPermitOdowCondDto> getMcsPermitOdowCondDtos(int accountNbr, int condId, int condVersion, Int16 permitCcyy, string permitCd, int seqNbr, Int16 supNbr, Int16 permitMm)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtos()");
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("condId", condId);
			dataMap.Add("condVersion", condVersion);
			dataMap.Add("permitCcyy", permitCcyy);
			dataMap.Add("permitCd", permitCd);
			dataMap.Add("seqNbr", seqNbr);
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("permitMm", permitMm);

			List<McsPermitOdowCondDto> mcsPermitOdowCondDtos = new List<McsPermitOdowCondDto>();

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			DbDataReader dr = null;

			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_ODOW_COND_BY_COND_ID);

				DbParameter[] objParams = CreateDBParameter(dbCmd, 8);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(objParams[i++], "COND_ID", condId);
				PopulateDBParameter(objParams[i++], "COND_VERSION", condVersion);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", permitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", permitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", seqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", supNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", permitMm);

				dbCmd.Parameters.AddRange(objParams);

				dr = dbCmd.ExecuteReader();
				while (dr.Read())
				{
					// Each row becomes a new DTO, and the list keeps the order in which the reader
					// returns rows, since this statement has no ORDER BY.
					mcsPermitOdowCondDtos.Add(rsToDto(dr));
				}

			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtos()-Data[" +
					StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtos():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dr != null)
				{
					dr.Close();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtos()");
			return mcsPermitOdowCondDtos;
		}

		/// <summary>
		/// Collects the conditions of earlier supplements of the permit, those with SUP_NBR below
		/// the one given, mapped to Vo objects in ROW_SEQ_NBR order. It returns an empty list when
		/// supNbr is 0 or no earlier supplement has rows.
		/// </summary>
		public List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtoVosForAllSup(int accountNbr, Int16 permitCcyy, string permitCd, int seqNbr, Int16 permitMm, Int16 supNbr)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtoVosForAllSup()");
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("permitCcyy", permitCcyy);
			dataMap.Add("permitCd", permitCd);
			dataMap.Add("seqNbr", seqNbr);
			dataMap.Add("permitMm", permitMm);
			dataMap.Add("supNbr", supNbr);

			List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			DbDataReader dr = null;

			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_ODOW_COND_ALL_SUP);

				// Six parameters, matching the six distinct placeholders in
				// SQL_GET_MCS_PERMIT_ODOW_COND_ALL_SUP. COND_ID and COND_VERSION are not bound,
				// because that query does not use them.
				DbParameter[] objParams = CreateDBParameter(dbCmd, 6);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", permitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", permitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", seqNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", permitMm);
				PopulateDBParameter(objParams[i++], "SUP_NBR", supNbr);

				dbCmd.Parameters.AddRange(objParams);

				dr = dbCmd.ExecuteReader();
				while (dr.Read())
				{
					mcsPermitOdowCondDtoVos.Add(rsToDtoVo(dr));
				}
			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtoVosForAllSup()-Data[" +
					StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtoVosForAllSup():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dr != null)
				{
					dr.Close();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.getMcsPermitOdowCondDtoVosForAllSup()");
			return mcsPermitOdowCondDtoVos;
		}

		/// <summary>
		/// Returns one Vo per condition of the given supplement, at its highest COND_VERSION and
		/// highest COND_UID, in ROW_SEQ_NBR order. Empty text is filled from the base condition.
		/// Example: COND_ID 10 stored at version 1, and at version 2 with COND_UID 5 and 7, yields
		/// only the version 2, COND_UID 7 row.
		/// </summary>
		public List<McsPermitOdowCondDtoVo> getMcsPermitOdowCondDtos(int accountNbr, Int16 permitCcyy, string permitCd, int seqNbr, Int16 supNbr, Int16 permitMm, int permitSeqNbr)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto()");
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("permitCcyy", permitCcyy);
			dataMap.Add("permitCd", permitCd);
			dataMap.Add("seqNbr", seqNbr);			
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("permitMm", permitMm);
			dataMap.Add("permitSeqNbr", permitSeqNbr);

			List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			DbDataReader dr = null;

			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_ODOW_COND_MAX);

				// Seven parameters. PERMIT_SEQ_NBR is used only in the join to the link
				// definitions, and the other six are reused by both correlated subqueries.
				DbParameter[] objParams = CreateDBParameter(dbCmd, 7);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", permitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", permitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", seqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", supNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", permitMm);
				PopulateDBParameter(objParams[i++], "PERMIT_SEQ_NBR", permitSeqNbr);

				dbCmd.Parameters.AddRange(objParams);

				dr = dbCmd.ExecuteReader();
				while (dr.Read())
				{
					// rsToDtoVo can read this result because the SELECT aliases the computed
					// EN_TEXT, FR_TEXT and NOTES back to their column names.
					mcsPermitOdowCondDtoVos.Add(rsToDtoVo(dr));
				}

			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto()-Data[" +
					StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dr != null)
				{
					dr.Close();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.getMcsPermitOdowCondDto()");
			return mcsPermitOdowCondDtoVos;
		}

		/// <summary>
		/// Changes the stored row or rows that share the DTO's eight key values. The DTO's key
		/// properties choose which rows change and are not written.
		/// </summary>
		public void updateMcsPermitOdowCondDto(McsPermitOdowCondDto mcsPermitOdowCondDto)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.updateMcsPermitOdowCondDto()");

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_UPDATE_MCS_PERMIT_ODOW_COND);

				// Twenty-one values are bound. The statement itself refers to the eleven set
				// columns and the eight key columns, so COND_UID and CND_CATEGORY are bound here
				// but are not written.
				DbParameter[] objParams = CreateDBParameter(dbCmd, 21);
				int i = 0;
				PopulateDBParameter(objParams[i++], "CATEGORY", mcsPermitOdowCondDto.Category);
				PopulateDBParameterNoCase(objParams[i++], "EN_TEXT", mcsPermitOdowCondDto.EnText);
				PopulateDBParameter(objParams[i++], "ESCORT_TYPE", mcsPermitOdowCondDto.EscortType);
				PopulateDBParameterNoCase(objParams[i++], "FR_TEXT", mcsPermitOdowCondDto.FrText);
				PopulateDBParameter(objParams[i++], "LAST_UPD_TS", mcsPermitOdowCondDto.LastUpdTs);
				PopulateDBParameter(objParams[i++], "LAST_UPD_USERID", mcsPermitOdowCondDto.LastUpdUserid);
				PopulateDBParameter(objParams[i++], "OFFICE_ID", mcsPermitOdowCondDto.OfficeId);
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", mcsPermitOdowCondDto.AccountNbr);
				PopulateDBParameter(objParams[i++], "COND_ID", mcsPermitOdowCondDto.CondId);
				PopulateDBParameter(objParams[i++], "COND_VERSION", mcsPermitOdowCondDto.CondVersion);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", mcsPermitOdowCondDto.PermitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", mcsPermitOdowCondDto.PermitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", mcsPermitOdowCondDto.SeqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", mcsPermitOdowCondDto.SupNbr);
				PopulateDBParameter(objParams[i++], "COND_APPLY_F", mcsPermitOdowCondDto.CondApplyF);
				PopulateDBParameter(objParams[i++], "COND_UID", mcsPermitOdowCondDto.CondUid);
				PopulateDBParameter(objParams[i++], "WEIGHT_TYPE", mcsPermitOdowCondDto.WeightType);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", mcsPermitOdowCondDto.PermitMm);
				// As in the insert paths, NOTES goes through the NoCase variant so free text keeps
				// its case.
				PopulateDBParameterNoCase(objParams[i++], "NOTES", mcsPermitOdowCondDto.Notes);
				PopulateDBParameter(objParams[i++], "PRISM_COND_ID", mcsPermitOdowCondDto.PrismCondId);
				PopulateDBParameter(objParams[i++], "CND_CATEGORY", mcsPermitOdowCondDto.CondCategory);

				dbCmd.Parameters.AddRange(objParams);

				// ExecuteNonQuery's affected-row count is discarded, so an update that matches no
				// row returns normally without any signal.
				dbCmd.ExecuteNonQuery();

			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.updateMcsPermitOdowCondDto()-Data[" +
					StringUtil.InvokeMethods(mcsPermitOdowCondDto) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.updateMcsPermitOdowCondDto():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.updateMcsPermitOdowCondDto()");
		}

		/// <summary>
		/// Deletes every row sharing the eight key values, including all COND_UID variants, and
		/// returns normally when nothing matches.
		/// </summary>
		public void deleteMcsPermitOdowCondDto(int accountNbr, int condId, int condVersion, Int16 permitCcyy, string permitCd, int seqNbr, Int16 supNbr, Int16 permitMm)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.deleteMcsPermitOdowCondDto()");
			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("condId", condId);
			dataMap.Add("condVersion", condVersion);
			dataMap.Add("permitCcyy", permitCcyy);
			dataMap.Add("permitCd", permitCd);
			dataMap.Add("seqNbr", seqNbr);
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("permitMm", permitMm);

			DbConnection dbConn = null;
			DbCommand dbCmd = null;

			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_DELETE_MCS_PERMIT_ODOW_COND);

				DbParameter[] objParams = CreateDBParameter(dbCmd, 8);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(objParams[i++], "COND_ID", condId);
				PopulateDBParameter(objParams[i++], "COND_VERSION", condVersion);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", permitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", permitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", seqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", supNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", permitMm);

				dbCmd.Parameters.AddRange(objParams);

				dbCmd.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.deleteMcsPermitOdowCondDto()-Data[" +
					StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.deleteMcsPermitOdowCondDto():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.deleteMcsPermitOdowCondDto()");
		}

		/// <summary>
		/// Returns the largest COND_UID stored for the eight key values, or 0 when no row matches.
		/// Example: stored COND_UID values 2 and 5 give 5, and a key with no rows gives 0.
		/// </summary>
		public int getMaxCondUid(int accountNbr, int condId, int condVersion, Int16 permitCcyy, string permitCd, int seqNbr, Int16 supNbr, Int16 permitMm)
		{
			logger.debug("Entering McsPermitOdowCondDaoSql.getMaxCondUid()");

			Dictionary<string, object> dataMap = new Dictionary<string, object>();
			dataMap.Add("accountNbr", accountNbr);
			dataMap.Add("condId", condId);
			dataMap.Add("condVersion", condVersion);
			dataMap.Add("permitCcyy", permitCcyy);
			dataMap.Add("permitCd", permitCd);
			dataMap.Add("seqNbr", seqNbr);
			dataMap.Add("supNbr", supNbr);
			dataMap.Add("permitMm", permitMm);

			int condUid = 0;

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			DbDataReader dr = null;

			try
			{

				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_GET_MAX_COND_UID);

				DbParameter[] objParams = CreateDBParameter(dbCmd, 8);
				int i = 0;
				PopulateDBParameter(objParams[i++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(objParams[i++], "COND_ID", condId);
				PopulateDBParameter(objParams[i++], "COND_VERSION", condVersion);
				PopulateDBParameter(objParams[i++], "PERMIT_CCYY", permitCcyy);
				PopulateDBParameter(objParams[i++], "PERMIT_CD", permitCd);
				PopulateDBParameter(objParams[i++], "SEQ_NBR", seqNbr);
				PopulateDBParameter(objParams[i++], "SUP_NBR", supNbr);
				PopulateDBParameter(objParams[i++], "PERMIT_MM", permitMm);

				dbCmd.Parameters.AddRange(objParams);

				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					// MAX over zero matching rows still produces one row, with COND_UID NULL,
					// which is mapped to 0 here instead of being passed to Convert.ToInt32.
					if (dr["COND_UID"] == DBNull.Value)
					{
						condUid = 0;
					}
					else
					{
						condUid = Convert.ToInt32(dr["COND_UID"]);
					}
				}

			}
			catch (DbException e)
			{
				logger.fatal("Exception in McsPermitOdowCondDaoSql.getMaxCondUid()-Data[" +
					StringUtil.GiveStringOfParas(dataMap) + "]:" + e.Message);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.getMaxCondUid():" + e.Message, e);
			}
			finally
			{
				if (dbCmd != null)
				{
					dbCmd.Dispose();
				}
				if (dr != null)
				{
					dr.Close();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.getMaxCondUid()");
			return condUid; 
		}

		/// <summary>
		/// Returns the highest COND_VERSION recorded for the condition in any permit row. The value
		/// comes from getIntValue, and the initial 0 stays only if Read returns false.
		/// </summary>
		public int getMaxVersion(int conditionid)
		{
			logger.debug("Entering McsPermitConditionsDaoSql.getMaxVersion()");

			DbConnection dbConn = null;
			DbCommand dbCmd = null;
			DbDataReader dr = null;

			int version = 0;
			try
			{
				dbConn = getDatabaseConnection();
				dbCmd = CreateDBCommand(dbConn, SQL_MAX_COND_VERSION);

				// One parameter for the single placeholder in SQL_MAX_COND_VERSION.
				DbParameter[] objParams = CreateDBParameter(dbCmd, 1);
				int i = 0;
				PopulateDBParameter(objParams[i++], "COND_ID", conditionid);
				dbCmd.Parameters.AddRange(objParams);

				dr = dbCmd.ExecuteReader();
				if (dr.Read())
				{
					version = getIntValue(dr, "COND_VERSION");
				}
			}
			catch (Exception e)
			{
				// This catch takes any exception type, not only DbException, logs the whole
				// exception object and rethrows it wrapped with the original as the inner
				// exception.
				logger.fatal("Exception in McsPermitOdowCondDaoSql.getMaxVersion():" + e);
				throw new Exception("Exception in McsPermitOdowCondDaoSql.getMaxVersion():"
					+ e.Message, e);
			}
			finally
			{
				// The reader is closed first, then the command is cancelled and the connection is
				// closed, each behind a null check for the case where an earlier step threw.
				if (dr != null)
				{
					dr.Close();
				}
				if (dbCmd != null)
				{
					dbCmd.Cancel();
				}
				if (dbConn != null)
				{
					dbConn.Close();
				}
			}
			logger.debug("Exiting McsPermitOdowCondDaoSql.getMaxVersion()");
			return version;
		}


		/// <summary>
		/// Builds a DTO from the reader's current row by column name. It returns null only when the
		/// reader itself is null. Every column read here must exist in the result, which holds for
		/// the SELECT * queries used with it.
		/// </summary>
		private McsPermitOdowCondDto rsToDto(DbDataReader dr)
		{
			McsPermitOdowCondDto mcsPermitOdowCondDto = null;

			if (dr != null)
			{
				mcsPermitOdowCondDto = new McsPermitOdowCondDto();

				mcsPermitOdowCondDto.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
				mcsPermitOdowCondDto.Category = getStringValue(dr, "CATEGORY");
				mcsPermitOdowCondDto.CondId = getIntValue(dr, "COND_ID");
				mcsPermitOdowCondDto.CondVersion = getIntValue(dr, "COND_VERSION");
				mcsPermitOdowCondDto.EnText = getStringValue(dr, "EN_TEXT");
				mcsPermitOdowCondDto.EscortType = getStringValue(dr, "ESCORT_TYPE");
				mcsPermitOdowCondDto.FrText = getStringValue(dr, "FR_TEXT");
				// LAST_UPD_TS is the only date-time column, and it goes through getDateTimeValue.
				mcsPermitOdowCondDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mcsPermitOdowCondDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				mcsPermitOdowCondDto.OfficeId = getStringValue(dr, "OFFICE_ID");
				// PERMIT_CCYY, SUP_NBR and PERMIT_MM are read as shorts to match the Int16
				// arguments that the query methods take for the same columns.
				mcsPermitOdowCondDto.PermitCcyy = getShortValue(dr, "PERMIT_CCYY");
				mcsPermitOdowCondDto.PermitCd = getStringValue(dr, "PERMIT_CD");
				mcsPermitOdowCondDto.SeqNbr = getIntValue(dr, "SEQ_NBR");
				mcsPermitOdowCondDto.SupNbr = getShortValue(dr, "SUP_NBR");
				mcsPermitOdowCondDto.CondApplyF = getStringValue(dr, "COND_APPLY_F");
				mcsPermitOdowCondDto.CondUid = getIntValue(dr, "COND_UID");
				mcsPermitOdowCondDto.WeightType = getStringValue(dr, "WEIGHT_TYPE");
				mcsPermitOdowCondDto.PermitMm = getShortValue(dr, "PERMIT_MM");
				mcsPermitOdowCondDto.Notes = getStringValue(dr, "NOTES");
				mcsPermitOdowCondDto.PrismCondId = getStringValue(dr, "PRISM_COND_ID");
				mcsPermitOdowCondDto.CondCategory = getStringValue(dr, "CND_CATEGORY");
				mcsPermitOdowCondDto.RowSeqNbr = getIntValue(dr, "ROW_SEQ_NBR");
			}
			return mcsPermitOdowCondDto;
		}

		/// <summary>
		/// Field-for-field the same mapping as rsToDto, but it fills a McsPermitOdowCondDtoVo. It
		/// serves both SQL_GET_MCS_PERMIT_ODOW_COND_ALL_SUP and SQL_GET_MCS_PERMIT_ODOW_COND_MAX,
		/// so any column added here must be selected by both queries.
		/// </summary>
		private McsPermitOdowCondDtoVo rsToDtoVo(DbDataReader dr)
		{
			McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo = null;

			if (dr != null)
			{
				mcsPermitOdowCondDtoVo = new McsPermitOdowCondDtoVo();

				mcsPermitOdowCondDtoVo.AccountNbr = getIntValue(dr, "ACCOUNT_NBR");
				mcsPermitOdowCondDtoVo.Category = getStringValue(dr, "CATEGORY");
				mcsPermitOdowCondDtoVo.CondId = getIntValue(dr, "COND_ID");
				mcsPermitOdowCondDtoVo.CondVersion = getIntValue(dr, "COND_VERSION");
				mcsPermitOdowCondDtoVo.EnText = getStringValue(dr, "EN_TEXT");
				mcsPermitOdowCondDtoVo.EscortType = getStringValue(dr, "ESCORT_TYPE");
				mcsPermitOdowCondDtoVo.FrText = getStringValue(dr, "FR_TEXT");
				mcsPermitOdowCondDtoVo.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
				mcsPermitOdowCondDtoVo.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
				mcsPermitOdowCondDtoVo.OfficeId = getStringValue(dr, "OFFICE_ID");
				mcsPermitOdowCondDtoVo.PermitCcyy = getShortValue(dr, "PERMIT_CCYY");
				mcsPermitOdowCondDtoVo.PermitCd = getStringValue(dr, "PERMIT_CD");
				mcsPermitOdowCondDtoVo.SeqNbr = getIntValue(dr, "SEQ_NBR");
				mcsPermitOdowCondDtoVo.SupNbr = getShortValue(dr, "SUP_NBR");
				mcsPermitOdowCondDtoVo.CondApplyF = getStringValue(dr, "COND_APPLY_F");
				mcsPermitOdowCondDtoVo.CondUid = getIntValue(dr, "COND_UID");
				mcsPermitOdowCondDtoVo.WeightType = getStringValue(dr, "WEIGHT_TYPE");
				mcsPermitOdowCondDtoVo.PermitMm = getShortValue(dr, "PERMIT_MM");
				mcsPermitOdowCondDtoVo.Notes = getStringValue(dr, "NOTES");
				mcsPermitOdowCondDtoVo.PrismCondId = getStringValue(dr, "PRISM_COND_ID");
				mcsPermitOdowCondDtoVo.CondCategory = getStringValue(dr, "CND_CATEGORY");
				mcsPermitOdowCondDtoVo.RowSeqNbr = getIntValue(dr, "ROW_SEQ_NBR");
			}
			return mcsPermitOdowCondDtoVo;
		}

		/// <summary>
		/// The constructor sets nothing, because all state the methods use is static or obtained
		/// per call.
		/// </summary>
		public McsPermitOdowCondDaoSql()
		{
		}
	}
}
