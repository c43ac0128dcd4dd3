/*
 * Reads and writes the vehicle rows of over-dimension permits kept in MCS_PERMIT_ODOW_VEH, and
 * pages through vehicle lists joined from three related permit tables. Each public method opens
 * its own connection with getDatabaseConnection, builds a command from one of the static SQL
 * strings, binds named parameters, runs it and closes everything in a finally block. Any failure
 * is logged at fatal level and rethrown as a DaoException, so callers see one exception type.
 * Single-table reads turn each row into a DTO through rsToDto. The inquiry tree uses two methods
 * as a pair: one returns a numbered page as a DataSet, the other counts the rows the same filter
 * matches.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    
    /// <summary>
    /// Implements ODPermitVehDao on top of the BasicDaoSql helpers (CreateDBCommand,
    /// CreateDBParameter, PopulateDBParameter and the get*Value readers), holding no per-instance
    /// state.
    /// </summary>
    public class ODPermitVehDaoSql : BasicDaoSql, ODPermitVehDao
    {
        /// <summary>
        /// Static, so one logger serves every instance; each method writes debug lines on entry and
        /// exit and a fatal line with its inputs on failure.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODSupplementDaoSql));

        /// <summary>
        /// Inserts one vehicle row with all 13 columns; the parameter names equal the column names,
        /// and setStatement binds exactly these 13.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_ODOW_VEH = "INSERT INTO coo.MCS_PERMIT_ODOW_VEH\r\n" +
       "           ([ACCOUNT_NBR],[PERMIT_CD],[PERMIT_CCYY],[SEQ_NBR],[AMENDMENT_NBR],[UNIT_NBR],[VEH_ID],[VEH_UID]\r\n" +
       "           ,[VEH_STATUS_IND],[VEH_STATUS_EFF_DT],[VEH_COMMENT],[LAST_UPD_TS],[LAST_UPD_USERID])\r\n" +
       "     VALUES\r\n" +
       "           (@ACCOUNT_NBR,@PERMIT_CD,@PERMIT_CCYY,@SEQ_NBR,@AMENDMENT_NBR,@UNIT_NBR,@VEH_ID,@VEH_UID\r\n" +
       "           ,@VEH_STATUS_IND,@VEH_STATUS_EFF_DT,@VEH_COMMENT,@LAST_UPD_TS,@LAST_UPD_USERID)";

        /// <summary>
        /// The SET list repeats the seven key columns, but the WHERE matches them against the same
        /// parameters, so they keep their values and only UNIT_NBR, the status columns, the comment
        /// and the audit columns really change. UNIT_NBR is not part of the WHERE, so an update can
        /// move a vehicle row to another unit. Each named parameter appears twice in the text but
        /// is bound once.
        /// </summary>
        private static string SQL_UPDATE_PER_VEH = " UPDATE coo.MCS_PERMIT_ODOW_VEH " +
 " SET " + 
 " ACCOUNT_NBR = @ACCOUNT_NBR," +
 " PERMIT_CD = @PERMIT_CD," +
 " PERMIT_CCYY = @PERMIT_CCYY," +
 " SEQ_NBR = @SEQ_NBR," +
 " AMENDMENT_NBR = @AMENDMENT_NBR," +
 " UNIT_NBR = @UNIT_NBR," +
 " VEH_ID = @VEH_ID," +
 " VEH_UID = @VEH_UID," +
 " VEH_STATUS_IND = @VEH_STATUS_IND," +
 " VEH_STATUS_EFF_DT = @VEH_STATUS_EFF_DT," +
 " VEH_COMMENT = @VEH_COMMENT," +
 " LAST_UPD_TS = @LAST_UPD_TS," +
 " LAST_UPD_USERID = @LAST_UPD_USERID" +
 " WHERE" +
 " ACCOUNT_NBR = @ACCOUNT_NBR " +
 " AND PERMIT_CD = @PERMIT_CD " +
 " AND PERMIT_CCYY = @PERMIT_CCYY " +
 " AND SEQ_NBR = @SEQ_NBR " +
 " AND AMENDMENT_NBR = @AMENDMENT_NBR " +
 " AND VEH_ID = @VEH_ID " +
 " AND VEH_UID = @VEH_UID ";

        /// <summary>
        /// Returns every vehicle row of one amendment, whatever its unit.
        /// </summary>
        private static string GET_PERMIT_VEH_DETAIL = "SELECT * FROM MCS_PERMIT_ODOW_VEH WHERE ACCOUNT_NBR=@ACCOUNT_NBR\r\n" +
           "            AND PERMIT_CD=@PERMIT_CD AND PERMIT_CCYY=@PERMIT_CCYY AND SEQ_NBR=@SEQ_NBR AND AMENDMENT_NBR=@AMENDMENT_NBR";

        /// <summary>
        /// The correlated subquery finds the highest AMENDMENT_NBR for the same account, permit
        /// code, year and sequence. Example: if amendments 0, 1 and 2 exist, only the vehicle rows
        /// of amendment 2 come back; if the permit has no vehicle rows, nothing does.
        /// </summary>
        private static string GET_PERMIT_VEH_DETAIL_RENEWAL = "SELECT * FROM MCS_PERMIT_ODOW_VEH VEH WHERE VEH.ACCOUNT_NBR=@ACCOUNT_NBR\r\n" +
          "            AND VEH.PERMIT_CD=@PERMIT_CD AND VEH.PERMIT_CCYY=@PERMIT_CCYY AND VEH.SEQ_NBR=@SEQ_NBR \r\n" +
          "            AND VEH.AMENDMENT_NBR=(SELECT MAX(V.AMENDMENT_NBR) FROM MCS_PERMIT_ODOW_VEH V \r\n" +
          "                               WHERE V.ACCOUNT_NBR=VEH.ACCOUNT_NBR AND V.PERMIT_CD=VEH.PERMIT_CD \r\n" +
          "                               AND V.PERMIT_CCYY = VEH.PERMIT_CCYY AND V.SEQ_NBR = VEH.SEQ_NBR)";

        /// <summary>
        /// Matches on the same seven columns as the update's WHERE clause; getsingleRecord reads
        /// only the first row this returns.
        /// </summary>
        private static string SQL_FETCH_SINGLE_RECORD = " SELECT * FROM coo.MCS_PERMIT_ODOW_VEH " +
 " WHERE" +
 " ACCOUNT_NBR = @ACCOUNT_NBR " +
 " AND PERMIT_CD = @PERMIT_CD " +
 " AND PERMIT_CCYY = @PERMIT_CCYY " +
 " AND SEQ_NBR = @SEQ_NBR " +
 " AND AMENDMENT_NBR = @AMENDMENT_NBR " +
 " AND VEH_ID = @VEH_ID " +
 " AND VEH_UID = @VEH_UID ";

        /// <summary>
        /// Removes the vehicle rows of one unit inside one amendment.
        /// </summary>
        private static string SQL_DELETE_ODOW_VEH = " DELETE  FROM coo.MCS_PERMIT_ODOW_VEH " +
" WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
" AND PERMIT_CD = @PERMIT_CD " +
" AND PERMIT_CCYY = @PERMIT_CCYY " +
" AND SEQ_NBR = @SEQ_NBR " +
" AND AMENDMENT_NBR = @AMENDMENT_NBR " +
" AND UNIT_NBR = @UNIT_NBR";

        /// <summary>
        /// Removes the vehicle rows of a whole amendment, for every unit.
        /// </summary>
        private static string SQL_DELETE_ODOW_VEH1 = " DELETE  FROM coo.MCS_PERMIT_ODOW_VEH " +
" WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
" AND PERMIT_CD = @PERMIT_CD " +
" AND PERMIT_CCYY = @PERMIT_CCYY " +
" AND SEQ_NBR = @SEQ_NBR " +
" AND AMENDMENT_NBR = @AMENDMENT_NBR ";

        private static string SQL_FETCH_PERMIT_VEHICLE_TREE1 = " WITH tempdata AS (SELECT ROW_NUMBER() OVER(ORDER BY A.VIN_ID) row," +
"B.ACCOUNT_NBR,B.PERMIT_CD,B.PERMIT_CCYY,B.SEQ_NBR ,A.VIN_ID,B.AMENDMENT_NBR," +
"B.UNIT_NBR,C.PERMIT_NBR " +
"FROM " +
"coo.MCS_PERMIT_VEH A," +
".MCS_PERMIT_ODOW_VEH B," +
".MCS_PERMIT_ODOW C," +
".MCS_PERMIT_ODOW_SUP D " +
" WHERE " +
"A.VEH_ID = B.VEH_ID AND A.UID=B.VEH_UID AND B.ACCOUNT_NBR = C.ACCOUNT_NBR AND  B.PERMIT_CD = C.PERMIT_CD AND B.PERMIT_CCYY = C.PERMIT_CCYY " +
"AND B.SEQ_NBR = C.SEQ_NBR AND  B.ACCOUNT_NBR = D.ACCOUNT_NBR AND  B.PERMIT_CD = D.PERMIT_CD AND B.PERMIT_CCYY = D.PERMIT_CCYY AND B.SEQ_NBR = D.SEQ_NBR " +
"AND  B.AMENDMENT_NBR = D.SUP_NBR And  A.POWER_UNIT_F = 'P'  AND B.ACCOUNT_NBR = @ACCOUNT_NBR )";

        /// <summary>
        /// Counts the rows that TREE1 would number, using the same WHERE text; with no CTE around
        /// it, a year filter can simply be appended at the end.
        /// </summary>
        private static string SQL_FETCH_PERMIT_VEHICLE_TREE2 = " SELECT COUNT(*) TOTALRECORDS FROM " +
"coo.MCS_PERMIT_VEH A," +
".MCS_PERMIT_ODOW_VEH B," +
".MCS_PERMIT_ODOW C," +
".MCS_PERMIT_ODOW_SUP D " +
" WHERE " +
"A.VEH_ID = B.VEH_ID AND A.UID=B.VEH_UID AND B.ACCOUNT_NBR = C.ACCOUNT_NBR AND  B.PERMIT_CD = C.PERMIT_CD AND B.PERMIT_CCYY = C.PERMIT_CCYY " +
"AND B.SEQ_NBR = C.SEQ_NBR AND  B.ACCOUNT_NBR = D.ACCOUNT_NBR AND  B.PERMIT_CD = D.PERMIT_CD AND B.PERMIT_CCYY = D.PERMIT_CCYY AND B.SEQ_NBR = D.SEQ_NBR " +
"AND  B.AMENDMENT_NBR = D.SUP_NBR And  A.POWER_UNIT_F = 'P'  AND B.ACCOUNT_NBR = @ACCOUNT_NBR ";

        private static string SQL_FETCH_PERMIT_VEHICLE_TREE4 = " WITH tempdata AS (SELECT ROW_NUMBER() OVER(ORDER BY A.VIN_ID) row," +
"B.ACCOUNT_NBR,B.PERMIT_CD,B.PERMIT_CCYY,B.SEQ_NBR ,A.VIN_ID,B.AMENDMENT_NBR," +
"B.UNIT_NBR,C.PERMIT_NBR " +
"FROM " +
"coo.MCS_PERMIT_VEH A," +
".MCS_PERMIT_ODOW_VEH B," +
".MCS_PERMIT_ODOW C," +
".MCS_PERMIT_ODOW_SUP D " +
" WHERE " +
"A.VEH_ID = B.VEH_ID AND A.UID=B.VEH_UID AND B.ACCOUNT_NBR = C.ACCOUNT_NBR AND  B.PERMIT_CD = C.PERMIT_CD AND B.PERMIT_CCYY = C.PERMIT_CCYY " +
"AND B.SEQ_NBR = C.SEQ_NBR AND  B.ACCOUNT_NBR = D.ACCOUNT_NBR AND  B.PERMIT_CD = D.PERMIT_CD AND B.PERMIT_CCYY = D.PERMIT_CCYY AND B.SEQ_NBR = D.SEQ_NBR " +
"AND  B.AMENDMENT_NBR = D.SUP_NBR And  (B.Unit_NBR = 'PU1' or B.Unit_NBR = 'TRP')  AND B.ACCOUNT_NBR = @ACCOUNT_NBR )";

        /// <summary>
        /// Counts the rows that TREE4 would number, with the same WHERE text apart from spacing.
        /// </summary>
        private static string SQL_FETCH_PERMIT_VEHICLE_TREE5 = " SELECT COUNT(*) TOTALRECORDS FROM " +
"coo.MCS_PERMIT_VEH A," +
".MCS_PERMIT_ODOW_VEH B," +
".MCS_PERMIT_ODOW C," +
".MCS_PERMIT_ODOW_SUP D " +
" WHERE " +
"A.VEH_ID = B.VEH_ID AND A.UID=B.VEH_UID AND B.ACCOUNT_NBR = C.ACCOUNT_NBR AND  B.PERMIT_CD = C.PERMIT_CD AND B.PERMIT_CCYY = C.PERMIT_CCYY " +
"AND B.SEQ_NBR = C.SEQ_NBR AND  B.ACCOUNT_NBR = D.ACCOUNT_NBR AND  B.PERMIT_CD = D.PERMIT_CD AND B.PERMIT_CCYY = D.PERMIT_CCYY AND B.SEQ_NBR = D.SEQ_NBR " +
"AND  B.AMENDMENT_NBR = D.SUP_NBR And (B.Unit_NBR = 'PU1' or B.Unit_NBR = 'TRP') AND B.ACCOUNT_NBR = @ACCOUNT_NBR ";

        /// <summary>
        /// Appended to TREE1 or TREE4, it selects one page of tempdata; the leading space keeps it
        /// apart from the CTE's closing bracket. The start index is rounded down to a page boundary
        /// by integer division: STARTINDEX 45 with COUNT 20 gives 45/20 = 2, so rows 41 to 60;
        /// STARTINDEX 0 gives rows 1 to 20. A COUNT of 0 makes the division fail, and that surfaces
        /// as a DaoException.
        /// </summary>
        private static string SQL_FETCH_PERMIT_VEHICLE_TREE3 = " select * from tempdata where row between " +
                                            "((@STARTINDEX /@COUNT)*@COUNT + 1) and ((@STARTINDEX/@COUNT)*@COUNT + @COUNT)";

        /// <summary>
        /// Needs no setup; every method gets its own connection when it is called.
        /// </summary>
        public ODPermitVehDaoSql()
        {
           
        }

        /**
 * This method is used to insert Over-Dim Permit Vehicle record. All the validations
 * must be done at the service layer before calling it.
 * @param permitVehDto The ODPermitVehDto object must be populated before sending to the dao class
 */
        public void insertPermitVeh(ODPermitVehDto permitVehDto)
        {
            logger.debug("Entering in ODPermitVehDaoDb2sp.insertPermitVeh()");
            DbConnection con = null;
            DbCommand insertStmt = null;

            try
            {
                // A fresh connection for each call; the finally block closes it whether the insert
                // succeeds or fails.
                con = getDatabaseConnection();
                insertStmt = CreateDBCommand(con, SQL_INSERT_MCS_PERMIT_ODOW_VEH);
                // The null method name is what makes setStatement bind the 13 parameters; any
                // other value leaves the command with no parameters.
                setStatement(null, insertStmt, permitVehDto);
                // The affected-row count is not checked, so the only failure signal is an
                // exception from the database.
                insertStmt.ExecuteNonQuery();

            }
            catch (Exception exp)
            {
                // The log line dumps the DTO's values through StringUtil.InvokeMethods before the
                // error is wrapped, so the failing row can be rebuilt from the log.
                logger.fatal("Exception ODPermitVehDaoDb2sp.insertPermitVeh()" + "-Data[" + StringUtil.InvokeMethods(permitVehDto) + "] Exception :" + exp.Message, exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.insertPermitVeh() : " + exp.Message, exp);

            }
            finally
            {
                // Runs on both paths: the command is cancelled and the connection closed, so
                // nothing stays open after an exception.
                if (insertStmt != null)
                {
                    insertStmt.Cancel();
                }
                if (con != null)
                    con.Close();
            }
            // Reached only on success; on failure the exception leaves the method before this
            // line.
            logger.debug("Exiting of ODPermitVehDaoDb2sp.insertPermitVeh()");

        }

        /**
     * This method is used to Update the permit vehicle record.
     * @param oDPermitVehDto record populated with necessary data for updation 
     * @return int always 0
     */
        public int UpdatePermitVehicle(ODPermitVehDto oDPermitVehDto)
        {
            logger.debug("entering ODPermitVehDaoDb2sp.UpdatePermitVehicle()");
            DbConnection con = null;
            DbCommand updateStmt = null;
            try
            {
                con = getDatabaseConnection();
                updateStmt = CreateDBCommand(con, SQL_UPDATE_PER_VEH);
                // Thirteen slots, one per distinct parameter name in SQL_UPDATE_PER_VEH. They are
                // filled in alphabetical order rather than SQL order; the names, not the
                // positions, tie each value to its placeholder.
                DbParameter[] updateparams = CreateDBParameter(updateStmt, 13);
                int i = 0;
                PopulateDBParameter(updateparams[i++], "ACCOUNT_NBR", oDPermitVehDto.getAccountNbr());
                PopulateDBParameter(updateparams[i++], "AMENDMENT_NBR", oDPermitVehDto.getAmendNbr());
                PopulateDBParameter(updateparams[i++], "LAST_UPD_TS", oDPermitVehDto.getLastUpdTs());
                // Bound with plain PopulateDBParameter, whereas the insert path binds this value
                // through PopulateDBParameterToUpper.
                PopulateDBParameter(updateparams[i++], "LAST_UPD_USERID", oDPermitVehDto.getLastUpdUserId());
                PopulateDBParameter(updateparams[i++], "PERMIT_CCYY", oDPermitVehDto.getPermitCCYY());
                PopulateDBParameter(updateparams[i++], "PERMIT_CD", oDPermitVehDto.getPermitCD());
                PopulateDBParameter(updateparams[i++], "SEQ_NBR", oDPermitVehDto.getSeqNbr());
                PopulateDBParameter(updateparams[i++], "UNIT_NBR", oDPermitVehDto.getUnitNbr());
                PopulateDBParameter(updateparams[i++], "VEH_COMMENT", oDPermitVehDto.getVehComment());
                PopulateDBParameter(updateparams[i++], "VEH_ID", oDPermitVehDto.getVehID());
                PopulateDBParameter(updateparams[i++], "VEH_STATUS_EFF_DT", oDPermitVehDto.getVehStatusEffDt());
                PopulateDBParameter(updateparams[i++], "VEH_STATUS_IND", oDPermitVehDto.getVehStatusInd());
                PopulateDBParameter(updateparams[i++], "VEH_UID", oDPermitVehDto.getVehUID());


                updateStmt.Parameters.AddRange(updateparams);
                // The affected-row count is ignored, so an update that matches no row finishes
                // silently.
                updateStmt.ExecuteNonQuery();


            }
            catch (Exception exp)
            {
                logger.fatal("Exception ODPermitVehDaoDb2sp.UpdatePermitVehicle()" + "-Data[" + StringUtil.InvokeMethods(oDPermitVehDto) + "] Exception :" + exp.Message, exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.UpdatePermitVehicle() : " + exp.Message, exp);

            }
            finally
            {
                if (updateStmt != null)
                    updateStmt.Cancel();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting of ODPermitVehDaoDb2sp.UpdatePermitVehicle()");
            // The result is 0 in every case that does not throw, whatever number of rows changed.
            return 0;
        }

        /// <summary>
        /// Binds the 13 insert parameters in the same order as the INSERT column list, but only
        /// when methodName is null. For any other name it still creates the 13 parameter objects
        /// but adds none to the command. Apart from that, only the user id is treated differently:
        /// it goes through PopulateDBParameterToUpper, while the other twelve values use
        /// PopulateDBParameter.
        /// </summary>
        public void setStatement(string methodName, DbCommand cStmt, ODPermitVehDto permitVehDto)
        {
            DbParameter[] dbParameter = CreateDBParameter(cStmt, 13);
            if (methodName == null)
            {
                PopulateDBParameter(dbParameter[0], "ACCOUNT_NBR", permitVehDto.getAccountNbr());
                PopulateDBParameter(dbParameter[1], "PERMIT_CD", permitVehDto.getPermitCD());
                PopulateDBParameter(dbParameter[2], "PERMIT_CCYY", permitVehDto.getPermitCCYY());
                PopulateDBParameter(dbParameter[3], "SEQ_NBR", permitVehDto.getSeqNbr());
                PopulateDBParameter(dbParameter[4], "AMENDMENT_NBR", permitVehDto.getAmendNbr());
                PopulateDBParameter(dbParameter[5], "UNIT_NBR", permitVehDto.getUnitNbr());
                PopulateDBParameter(dbParameter[6], "VEH_ID", permitVehDto.getVehID());
                PopulateDBParameter(dbParameter[7], "VEH_UID", permitVehDto.getVehUID());
                PopulateDBParameter(dbParameter[8], "VEH_STATUS_IND", permitVehDto.getVehStatusInd());
                PopulateDBParameter(dbParameter[9], "VEH_STATUS_EFF_DT", permitVehDto.getVehStatusEffDt());
                PopulateDBParameter(dbParameter[10], "VEH_COMMENT", permitVehDto.getVehComment());
                PopulateDBParameter(dbParameter[11], "LAST_UPD_TS", permitVehDto.getLastUpdTs());
                PopulateDBParameterToUpper(dbParameter[12], "LAST_UPD_USERID", permitVehDto.getLastUpdUserId());
                // Adding the whole array in one step attaches all 13 values before the caller runs
                // the command.
                cStmt.Parameters.AddRange(dbParameter);
            }

        }

        /// This method is used to get Permit Vehicle details
        public ODPermitVehDto[] getPermitVehDto(int accountNbr, string permitCD, 
                                Int16 permitCCYY, int seqNbr, Int16 supNbr)
        {
            logger.debug("Entering ODPermitVehDaoDb2sp.getPermitVehDto()");
            List<ODPermitVehDto> listODPermitVehDto = new List<ODPermitVehDto>();
            DbConnection con = null;
            DbCommand selectStmt = null;
            DbDataReader selectRs = null;
            // Filled only so the fatal log line can show the inputs; it plays no part in the
            // query.
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("accountno", accountNbr);
            paraVal.Add("permitCd", permitCD);
            paraVal.Add("permitCCYY", permitCCYY);
            paraVal.Add("seqNbr", seqNbr);
            paraVal.Add("SupNbr", supNbr);
            try
            {
                con = getDatabaseConnection();
                selectStmt = CreateDBCommand(con, GET_PERMIT_VEH_DETAIL);
                DbParameter[] paramArr = CreateDBParameter(selectStmt, 5);
                PopulateDBParameter(paramArr[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(paramArr[1], "PERMIT_CD", permitCD);
                PopulateDBParameter(paramArr[2], "PERMIT_CCYY", permitCCYY);
                PopulateDBParameter(paramArr[3], "SEQ_NBR", seqNbr);
                // The supplement number is bound to AMENDMENT_NBR, so supplement and amendment
                // numbers are the same key here.
                PopulateDBParameter(paramArr[4], "AMENDMENT_NBR", supNbr);
                selectStmt.Parameters.AddRange(paramArr);
                selectRs = selectStmt.ExecuteReader();
                // Each row is mapped through rsToDto, so the list keeps the order the database
                // returns.
                while (selectRs.Read())
                {
                    listODPermitVehDto.Add(rsToDto(selectRs));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in ODPermitVehDaoDb2sp.getPermitVehDto()" + "-Data[" +
                    StringUtil.GiveStringOfParas(paraVal) + "]: " + exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.getPermitVehDto() : " + exp.Message, exp);
            }
            finally
            {
                // The reader is closed first, then the command is disposed and the connection
                // closed, and each step is skipped if it was never created.
                if (selectRs != null)
                    selectRs.Close();
                if (selectStmt != null)
                    selectStmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting ODPermitVehDaoDb2sp.getPermitVehDto()");
            // No matching rows give an empty array, never null.
            return listODPermitVehDto.ToArray();

        }

        /// This method is used to get Permit Vehicle details of the latest amendment
        public ODPermitVehDto[] getPermitVehDtoForRenewal(int accountNbr, string permitCD,
                                Int16 permitCCYY, int seqNbr)
        {
            logger.debug("Entering ODPermitVehDaoDb2sp.getPermitVehDtoForRenewal()");
            List<ODPermitVehDto> listODPermitVehDto = new List<ODPermitVehDto>();
            DbConnection con = null;
            DbCommand selectStmt = null;
            DbDataReader selectRs = null;
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("accountno", accountNbr);
            paraVal.Add("permitCd", permitCD);
            paraVal.Add("permitCCYY", permitCCYY);
            paraVal.Add("seqNbr", seqNbr);
            try
            {
                con = getDatabaseConnection();
                // No amendment number is passed, because the query picks the latest one itself.
                selectStmt = CreateDBCommand(con, GET_PERMIT_VEH_DETAIL_RENEWAL);
                // Four slots, since AMENDMENT_NBR comes from the subquery and not from a
                // parameter.
                DbParameter[] paramArr = CreateDBParameter(selectStmt, 4);
                PopulateDBParameter(paramArr[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(paramArr[1], "PERMIT_CD", permitCD);
                PopulateDBParameter(paramArr[2], "PERMIT_CCYY", permitCCYY);
                PopulateDBParameter(paramArr[3], "SEQ_NBR", seqNbr);
                selectStmt.Parameters.AddRange(paramArr);
                selectRs = selectStmt.ExecuteReader();
                // Every returned row belongs to the same latest amendment, so the array describes
                // one amendment's vehicles.
                while (selectRs.Read())
                {
                    listODPermitVehDto.Add(rsToDto(selectRs));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in ODPermitVehDaoDb2sp.getPermitVehDtoForRenewal()" + "-Data[" +
                    StringUtil.GiveStringOfParas(paraVal) + "]: " + exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.getPermitVehDtoForRenewal() : " + exp.Message, exp);
            }
            finally
            {
                if (selectRs != null)
                    selectRs.Close();
                if (selectStmt != null)
                    selectStmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting ODPermitVehDaoDb2sp.getPermitVehDtoForRenewal()");
            // An empty array means the permit has no vehicle rows at all.
            return listODPermitVehDto.ToArray();

        }

        /**
         * This method is used to delete the vehicle record(s) of one unit.
         * @param accountno 
         * @param permitcode
         * @param permityear
         * @param seqno 
         * @param suppno 
         * @param unitno 
         */
        public void deleteOdowVehicle(int accountno, string permitcode, Int16 permityear, int seqno, Int16 suppno, string unitno) {
            logger.debug("Entering ODPermitVehDaoDb2sp.deleteOdowVehicle()");
            DbConnection con = null;
            DbCommand deleteStmt = null;
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("accountno", accountno);
            paraVal.Add("permitcode", permitcode);
            paraVal.Add("permityear", permityear);
            paraVal.Add("seqno", seqno);
            paraVal.Add("suppno", suppno);
            paraVal.Add("unitno", unitno);
			try
	    	{
                con = getDatabaseConnection();
                // Uses the unit-level delete, so vehicle rows of other units in the same amendment
                // stay.
                deleteStmt = CreateDBCommand(con, SQL_DELETE_ODOW_VEH);
                DbParameter[] paramArr = CreateDBParameter(deleteStmt, 6);
                PopulateDBParameter(paramArr[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(paramArr[1], "PERMIT_CD", permitcode);
                PopulateDBParameter(paramArr[2], "PERMIT_CCYY", permityear);
                PopulateDBParameter(paramArr[3], "SEQ_NBR", seqno);
                PopulateDBParameter(paramArr[4], "AMENDMENT_NBR", suppno);
                PopulateDBParameter(paramArr[5], "UNIT_NBR", unitno);
                deleteStmt.Parameters.AddRange(paramArr);
                // Deleting nothing is not an error; the row count is not checked.
                deleteStmt.ExecuteNonQuery();
            }
            catch (Exception exp) {
                // Unlike the insert and update paths, only the exception message is logged, not
                // the exception object.
                logger.fatal("Exception occured in ODPermitVehDaoDb2sp.deleteOdowVehicle()" + "-Data[" + StringUtil.GiveStringOfParas(paraVal) + "] :" + exp.Message);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.deleteOdowVehicle() : " + exp.Message, exp);
            } finally {
                if (deleteStmt != null)
                    deleteStmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting ODPermitVehDaoDb2sp.deleteOdowVehicle()");
        }

        /**
       * This method is used to delete all vehicle record(s) of an amendment.
       * @param accountno 
       * @param permitcode
       * @param permityear
       * @param seqno 
       * @param suppno 
       */
        public void deleteOdowVehicle(int accountno, string permitcode, Int16 permityear, int seqno, Int16 suppno)
        {
            logger.debug("Entering ODPermitVehDaoDb2sp.deleteOdowVehicle()");
            DbConnection con = null;
            DbCommand deleteStmt = null;
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("accountno", accountno);
            paraVal.Add("permitcode", permitcode);
            paraVal.Add("permityear", permityear);
            paraVal.Add("seqno", seqno);
            paraVal.Add("suppno", suppno);
            
            try
            {
                con = getDatabaseConnection();
                // Uses the amendment-level delete, which removes the vehicle rows of every unit of
                // that amendment.
                deleteStmt = CreateDBCommand(con, SQL_DELETE_ODOW_VEH1);
                DbParameter[] paramArr = CreateDBParameter(deleteStmt, 5);
                PopulateDBParameter(paramArr[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(paramArr[1], "PERMIT_CD", permitcode);
                PopulateDBParameter(paramArr[2], "PERMIT_CCYY", permityear);
                PopulateDBParameter(paramArr[3], "SEQ_NBR", seqno);
                PopulateDBParameter(paramArr[4], "AMENDMENT_NBR", suppno);
                
                deleteStmt.Parameters.AddRange(paramArr);
                // An amendment with no vehicle rows gives no error.
                deleteStmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured in ODPermitVehDaoDb2sp.deleteOdowVehicle()" + "-Data[" + StringUtil.GiveStringOfParas(paraVal) + "] :" + exp.Message);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.deleteOdowVehicle() : " + exp.Message, exp);
            }
            finally
            {
                if (deleteStmt != null)
                    deleteStmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting ODPermitVehDaoDb2sp.deleteOdowVehicle()");
        }

        ///<summary>
        /// This method is used to get ODOW Vehicle details for the given account
        /// </summary>
        ///<param name="accountno">The Account Number.</param>
        ///<param name="permitcode">The Permit Code.</param>
        ///<param name="permityear">The Permit Year.</param>
        ///<param name="seqno">Permit Sequence Number.</param>
        ///<param name="suppno">Supplement Number.</param>
        ///<param name="vehId">VehicleID.</param>
        ///<param name="vehUId">Unique VehicleId.</param>
        public ODPermitVehDto getsingleRecord(int accountno, string permitcode, Int16 permityear, int seqno, Int16 suppno, int vehId, int vehUId) {
            logger.debug("Entering ODPermitVehDaoDb2sp.getsingleRecord()");
            DbConnection con = null;
            DbCommand selectStmt = null;
            DbDataReader selectRs = null;
            ODPermitVehDto  odPermitVehDto = null;
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("accountno", accountno);
            paraVal.Add("permitcode", permitcode);
            paraVal.Add("permityear", permityear);
            paraVal.Add("seqno", seqno);
            paraVal.Add("suppno", suppno);
            paraVal.Add("vehId", vehId);
            paraVal.Add("vehUId", vehUId);
			try
	    	{
                con = getDatabaseConnection();
                // Filters on all seven key columns, the same set that the update matches on.
                selectStmt = CreateDBCommand(con, SQL_FETCH_SINGLE_RECORD);
                DbParameter[] parameters = CreateDBParameter(selectStmt, 7);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(parameters[1], "PERMIT_CD", permitcode);
                PopulateDBParameter(parameters[2], "PERMIT_CCYY", permityear);
                PopulateDBParameter(parameters[3], "SEQ_NBR", seqno);
                PopulateDBParameter(parameters[4], "AMENDMENT_NBR", suppno);
                PopulateDBParameter(parameters[5], "VEH_ID", vehId);
                PopulateDBParameter(parameters[6], "VEH_UID", vehUId);
                selectStmt.Parameters.AddRange(parameters);
                selectRs = selectStmt.ExecuteReader();
                // Only the first row is read; if there is none, the method returns null rather
                // than an empty DTO.
                if (selectRs.Read()) {
                    odPermitVehDto = new ODPermitVehDto();
                    odPermitVehDto = rsToDto(selectRs);
                }
            } catch (Exception exp) {
                logger.fatal("Exception occured in ODPermitVehDaoDb2sp.getsingleRecord()" + "-Data[" + StringUtil.GiveStringOfParas(paraVal) + "]: " + exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.getsingleRecord() : " + exp.Message, exp);
            }  finally  {
                if (selectRs != null)
                    selectRs.Close();
                if (selectStmt != null)
                     selectStmt.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("exiting ODPermitVehDaoDb2sp.getsingleRecord()");
            // Null means no row matched the seven key values.
            return odPermitVehDto;
        }

        /**
 * This method is used to fetch the vehicle record(s) for the given account.
 * @param startIndex start record no
 * @return DataSet containing the page of vehicle records.
 * Note: Fetch begins at the page of the start record number, and returns count records.
 */
        public DataSet fetchPermitVehicleForInquiryTree(int acctNbr, Int16 permityear, int startIndex, string fromPrg, int count)
        {
            logger.debug("entering ODPermitVehDaoDb2sp.fetchPermitVehicleForInquiryTree()");
            DbConnection con = null;
            DbCommand selectStmt = null;
            DbParameter[] parameters = null;
            DataSet ds = new DataSet();
            string strSql = "";
            int paramcount = 1;
            int i = 0;
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("acctNbr", acctNbr);
            paraVal.Add("permityear", permityear);
            try
            {
                // The adapter comes from the provider factory named by getProviderName, so it
                // works with the same provider as the connection.
                DbDataAdapter adap = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                con = getDatabaseConnection();
                // "VehicleInquiry" selects the power-unit-flag variant; the string must match
                // exactly, case included.
                if (fromPrg == "VehicleInquiry")
                {
                    strSql = "";
                    strSql = SQL_FETCH_PERMIT_VEHICLE_TREE1 + SQL_FETCH_PERMIT_VEHICLE_TREE3;
                }
                else if (fromPrg != "VehicleInquiry")
                {
                    strSql = "";
                    strSql = SQL_FETCH_PERMIT_VEHICLE_TREE4 + SQL_FETCH_PERMIT_VEHICLE_TREE3;
                }

                // The year filter is placed inside tempdata, so rows are numbered within the
                // chosen year only. A permityear of 0 means no year filter.
                if (permityear != 0)
                {
                    // The condition uses alias B inside the CTE, the same as the count query.
                    strSql = strSql.Replace("@ACCOUNT_NBR )", "@ACCOUNT_NBR AND B.PERMIT_CCYY = @PERMIT_CCYY )");
                    // Counts the extra PERMIT_CCYY placeholder added by the Replace above.
                    paramcount++;
                }

                selectStmt = CreateDBCommand(con, strSql);
                // Example: with year 0 there are 3 slots (ACCOUNT_NBR, STARTINDEX, COUNT); with a
                // year there are 4. The index i fills them in order, so the array is always full.
                parameters = CreateDBParameter(selectStmt, paramcount + 2);//2 MORE FOR START INDEX AND COUNT PARAMS
                // ACCOUNT_NBR is bound in every case, since both CTE variants filter on the
                // account.
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", acctNbr);

                if (permityear != 0)
                {
                    PopulateDBParameter(parameters[i++], "PERMIT_CCYY", permityear);
                }
                
                // These two feed the page filter in TREE3, which needs both to be set.
                PopulateDBParameter(parameters[i++], "STARTINDEX", startIndex);
                PopulateDBParameter(parameters[i++], "COUNT", count);
                selectStmt.Parameters.AddRange(parameters);
                adap.SelectCommand = selectStmt;
                // Fill runs the query and adds the page as a table in the DataSet; an empty page
                // gives a table with no rows.
                adap.Fill(ds);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in ODPermitVehDaoDb2sp.fetchPermitVehicleForInquiryTree() -Data[" +
                    StringUtil.GiveStringOfParas(paraVal).ToString() +
                    "] Exception : " + exp.Message, exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.fetchPermitVehicleForInquiryTree() : " + exp.Message, exp);
            }
            finally
            {
                // The exit line is written in the finally block, so it appears even when the fetch
                // fails.
                logger.debug("exiting ODPermitVehDaoDb2sp.fetchPermitVehicleForInquiryTree()");
                if (selectStmt != null)
                    selectStmt.Cancel();
                if (con != null)
                    con.Close();
            }
            // Only the rows of the requested page come back; the total is left to
            // fetchPermitVehicleCountForInquiryTree.
            return ds;
        }

        /**
        * This method is used to count the vehicle record(s) for the given account.
        * @return int total number of records.
        */
        public int fetchPermitVehicleCountForInquiryTree(int acctNbr, Int16 permityear, string fromPrg)
        {
            logger.debug("entering ODPermitVehDaoDb2sp.fetchPermitVehicleCountForInquiryTree()");
            DbConnection con = null;
            DbCommand selectStmt = null;
            DbDataReader selectRs = null;
            DbParameter[] parameters = null;
            string strSql = "";
            int paramcount = 1;
            int i = 0, totalRecords = 0;
            Dictionary<string, Object> paraVal = new Dictionary<string, Object>();
            paraVal.Add("acctNbr", acctNbr);
            paraVal.Add("permityear", permityear);
            try
            {
                con = getDatabaseConnection();
                // Must get the same fromPrg as the page fetch so that the count and the pages use
                // the same filter.
                if (fromPrg == "VehicleInquiry")
                {
                    strSql = "";
                    strSql = SQL_FETCH_PERMIT_VEHICLE_TREE2;
                }
                else if (fromPrg != "VehicleInquiry")
                {
                    strSql = "";
                    strSql = SQL_FETCH_PERMIT_VEHICLE_TREE5;
                }
                if (permityear != 0)
                {
                    // Appended at the end because the count query has no CTE; this is the same
                    // condition the page fetch puts inside tempdata, so the total matches the
                    // numbered rows.
                    strSql += " AND B.PERMIT_CCYY = @PERMIT_CCYY ";
                    paramcount++;
                }
                selectStmt = CreateDBCommand(con, strSql);
                // One slot for the account, plus one more when a year is given.
                parameters = CreateDBParameter(selectStmt, paramcount);
                PopulateDBParameter(parameters[i++], "ACCOUNT_NBR", acctNbr);
                if (permityear != 0)
                {
                    PopulateDBParameter(parameters[i++], "PERMIT_CCYY", permityear);
                }
                
                selectStmt.Parameters.AddRange(parameters);
                selectRs = selectStmt.ExecuteReader();
                // COUNT(*) returns a single row; totalRecords stays 0 only if no row is read at
                // all.
                if (selectRs.Read())
                {
                    // Read by column alias, so the TOTALRECORDS name in both count strings must
                    // stay as it is.
                    totalRecords = Convert.ToInt32(selectRs["TOTALRECORDS"]);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in ODPermitVehDaoDb2sp.fetchPermitVehicleCountForInquiryTree() -Data[" +
                    StringUtil.GiveStringOfParas(paraVal).ToString() +
                    "] Exception : " + exp.Message, exp);
                throw new DaoException("Exception : ODPermitVehDaoDb2sp.fetchPermitVehicleCountForInquiryTree() : " +
                    exp.Message, exp);
            }
            finally
            {
                logger.debug("exiting ODPermitVehDaoDb2sp.fetchPermitVehicleCountForInquiryTree()");
                if (selectRs != null)
                    selectRs.Close();
                if (selectStmt != null)
                    selectStmt.Cancel();
                if (con != null)
                    con.Close();
            }
            // Callers can divide this total by the page size to know how many pages
            // fetchPermitVehicleForInquiryTree can return.
            return totalRecords;
        }

        /// <summary>
        /// Maps the current reader row to a DTO by column name, so the column order of SELECT *
        /// does not matter, but all 13 columns must be present. It is used by getPermitVehDto,
        /// getPermitVehDtoForRenewal and getsingleRecord, whose queries select every column of
        /// MCS_PERMIT_ODOW_VEH; the tree queries do not use it.
        /// </summary>
        private ODPermitVehDto rsToDto(DbDataReader rs)
        {
            ODPermitVehDto odPermitVehDto = new ODPermitVehDto();
            odPermitVehDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
            odPermitVehDto.setPermitCD(getStringValue(rs, "PERMIT_CD"));
            // The year and amendment number are cast to Int16 to match the DTO setters.
            odPermitVehDto.setPermitCCYY((Int16)getShortValue(rs, "PERMIT_CCYY"));
            odPermitVehDto.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
            odPermitVehDto.setAmendNbr((Int16)getShortValue(rs, "AMENDMENT_NBR"));
            odPermitVehDto.setUnitNbr(getStringValue(rs, "UNIT_NBR"));
            odPermitVehDto.setVehID(getIntValue(rs, "VEH_ID"));
            odPermitVehDto.setVehUID(getIntValue(rs, "VEH_UID"));
            odPermitVehDto.setVehStatusInd(getStringValue(rs, "VEH_STATUS_IND"));
            odPermitVehDto.setVehStatusEffDt(getDateTimeValue(rs, "VEH_STATUS_EFF_DT"));
            odPermitVehDto.setVehComment(getStringValue(rs, "VEH_COMMENT"));
            odPermitVehDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
            odPermitVehDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
            return odPermitVehDto;
        }
    }
}
