/*
 * Reads and writes rows of the MCS_IR_COR_ORI_WGT table in the SCHEMA_TRANS schema:
 * per-jurisdiction weight records with new and old values in pounds and kilograms, keyed by
 * account, fleet, expiry year and month, weight group, supplement number and a correction id. Each
 * working public method follows one pattern: get a connection from the injected IDao, build a
 * command from one of the static SQL strings, create and fill named parameters through the IDao,
 * execute, then close reader, command and connection in a finally block. Read methods pass each
 * reader row through rsToDto to build a CorrectionWeightDto. Calls share only the IDao and logger
 * set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Errorcorrection;
using System.Linq;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Implements CorrectionOriginalWeightDao against SQL text. Every database step goes through
    /// _daoImpl rather than calling ADO.NET providers directly.
    /// </summary>
    public class CorrectionOriginalWeightDaoSql : BasicDao, CorrectionOriginalWeightDao
    {
        /// <summary>
        /// Inserts one weight row with 16 columns. The WGT_IN and OLD_WGT_IN placeholders fill
        /// WGT_LBS and OLD_WGT_LBS. The workstation placeholder has no _IN suffix, and setStatement
        /// binds it under that same name. Any column added here needs a matching placeholder and a
        /// matching parameter in setStatement.
        /// </summary>
        private static string SQL_IN_COR_ORI_WGT = " INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT(ACCOUNT_NBR, FL_NBR, 
             WGT_GROUP_NBR, COR_UID,FL_EXP_CCYY, FL_EXP_MM, JUR, WGT_LBS, OLD_WGT_LBS, 
             SUP_NBR, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID, WGT_KGS, OLD_WGT_KGS,WORKSTATION_ID)  
             VALUES( @ACCOUNT_NBR_IN, @FL_NBR_IN, @WGT_GROUP_NBR_IN, @COR_UID_IN, @FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN, @JUR_IN, @WGT_IN, @OLD_WGT_IN, @SUP_NBR_IN,
				@LAST_UPD_TS_IN, @LAST_UPD_USERID_IN, @OFFICE_ID_IN, @WGT_KGS_IN, @OLD_WGT_KGS_IN, @WORKSTATION_ID)";

        /// <summary>
        /// Removes every row for one correction id within one account, fleet and expiry year and
        /// month. No weight group, jurisdiction or supplement narrows it, so all of them go at
        /// once.
        /// </summary>
        private static string SQL_DEL_COR_ORI_WGT_DETAILS = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT 
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
         AND FL_NBR = @FL_NBR_IN  
         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
         AND FL_EXP_MM = @FL_EXP_MM_IN  
         AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Filters on the correction id alone, so it removes that correction's rows across every
        /// account, fleet and period.
        /// </summary>
        private static string SQL_DEL_EOU_COR_ORI_WGT_DETAILS = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT 
                 WHERE COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Uses the same five-column key as SQL_DEL_COR_ORI_WGT_DETAILS, so it returns exactly the
        /// rows that delete would remove.
        /// </summary>
        private static string SQL_GET_COR_ORI_WGT_DETAILS = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT 
                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                             AND FL_NBR = @FL_NBR_IN  
                             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                             AND FL_EXP_MM = @FL_EXP_MM_IN  
                             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Picks the weight row that applies to a given supplement. Rows in the requested year
        /// match only if their SUP_NBR equals the highest supplement in that year not above the
        /// given one. All rows from earlier years also match. Sorting by year and supplement
        /// descending puts the best match first. Example: with supplement 3 and year Y rows at
        /// supplements 1, 2 and 5, the subquery yields 2, so the first row is year Y supplement 2.
        /// If year Y has only supplement 5, MAX is null and the IN matches nothing. The first row
        /// is then the highest supplement of the latest earlier year. The subquery compares
        /// UPPER(jur) with the value as passed, while the outer filter compares jur directly.
        /// </summary>
        private static string SQL_FETCH_SINGLE_WGT = @"select * from " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT 
     where account_nbr = @Account_nbr_IN  
     and fl_nbr = @Fl_nbr_IN  
     and jur  = @Jur_IN  
     AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
     AND ((FL_EXP_CCYY = @FL_EXP_CCYY_IN AND SUP_NBR  IN (SELECT MAX(SUP_NBR)  
                  FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT 
                  where account_nbr = @Account_nbr2_IN  
                  and fl_nbr = @Fl_nbr2_IN  
                  And UPPER(jur)  = @Jur2_IN  
                  AND WGT_GROUP_NBR = @WGT_GROUP_NBR2_IN  
                  AND FL_EXP_CCYY = @FL_EXP_CCYY2_IN  
                  AND SUP_NBR <= @SUP_NBR2_IN)  
                  OR (FL_EXP_CCYY < @FL_EXP_CCYY3_IN)  
          ))  
     ORDER BY FL_EXP_CCYY DESC, SUP_NBR DESC ";

        /// <summary>
        /// Returns rows of one weight group that come after a given supplement. The comparison is
        /// strict, so the supplement passed in is itself excluded. No ORDER BY is given, so row
        /// order is whatever the database returns.
        /// </summary>
        private static string SQL_FETCH_WEIGHT_DETAILS_FOR_WTGROUPNO = @" SELECT *  FROM " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_WGT 
         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
         AND FL_NBR = @FL_NBR_IN  
         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
         AND FL_EXP_MM = @FL_EXP_MM_IN  
         AND SUP_NBR > @SUP_NBR_IN  
         AND WGT_GROUP_NBR = @WGT_GROUP_NBR_IN  
         AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Stores the IDao that every method uses to open connections, create commands and
        /// parameters, and read columns. It also sets up the logger and marks the instance
        /// initialized.
        /// </summary>
        public CorrectionOriginalWeightDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionOriginalWeightDaoSql));
            _isInitialized = true;
        }
        public void insert(CorrectionWeightDto weightDto)
        {
            logger.debug("Entering CorrectionOriginalWeightDaoSql.insert()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_ORI_WGT);
                // Passing null as the method name selects the only branch setStatement has, which
                // binds all 16 insert parameters.
                setStatement(null, stmt, weightDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // On failure the log records every value of the DTO through
                // SerializationUtil.InvokeMethods. The rethrown exception keeps the original as
                // its inner exception.
                logger.fatal("Exception in  CorrectionOriginalWeightDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(weightDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionOriginalWeightDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup sits in its own try. If closing or disposing throws, that exception
                // leaves the finally block and replaces any exception already propagating from the
                // try.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            logger.debug("Exiting CorrectionOriginalWeightDaoSql.insert()");
        }
        /// <summary>
        /// Only a null methodName does anything. Any other value returns without adding parameters,
        /// and the insert would then run with no values bound.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt, CorrectionWeightDto correctionWeightDto)
        {
            if (methodName == null)
            {
                // The count of 16 must equal the number of Populate calls below, because i walks
                // the array one slot per call. Adding a field means raising this number. Each name
                // must match a placeholder in SQL_IN_COR_ORI_WGT; the order here differs from the
                // column order in that statement.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(pStmt, 16);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR_IN", correctionWeightDto.getAccountNbr());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR_IN", correctionWeightDto.getFltNbr());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "WGT_GROUP_NBR_IN", correctionWeightDto.getWgtGroupNbr());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "COR_UID_IN", correctionWeightDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY_IN", correctionWeightDto.getFltExpCcYy());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_MM_IN", correctionWeightDto.getFltExpMm());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "WGT_IN", correctionWeightDto.getWgtQ());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "OLD_WGT_IN", correctionWeightDto.getOldWgtQ());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR_IN", correctionWeightDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "JUR_IN", correctionWeightDto.getJuris());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "LAST_UPD_TS_IN", correctionWeightDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "LAST_UPD_USERID_IN", correctionWeightDto.getLastUpdUserId());
                // OfficeId, WgtKgs, OldWgtKgs and WorkStationId are read as properties, while the
                // other values come from getter methods on the DTO.
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "OFFICE_ID_IN", correctionWeightDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "WGT_KGS_IN", correctionWeightDto.WgtKgs);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "OLD_WGT_KGS_IN", correctionWeightDto.OldWgtKgs);
               _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "WORKSTATION_ID", correctionWeightDto.WorkStationId);
                // Parameters are attached only after all slots are filled, so the command is
                // complete before ExecuteNonQuery runs in insert.
                _daoImpl.AddRange(pStmt, parameterArray);
            }
        }
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionOriginalWeightDaoSql.deleteInitialValues()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<String, Object> dataDict = new Dictionary<String, Object>();
            dataDict.Add("accountNbr", accountNbr);
            dataDict.Add("fltNbr", fltNbr);
            dataDict.Add("fltExpCcYy", fltExpCcYy);
            dataDict.Add("fltExpMm", fltExpMm);
            dataDict.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_ORI_WGT_DETAILS);
                // Five slots, one for each placeholder in SQL_DEL_COR_ORI_WGT_DETAILS, filled by
                // fixed index below.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(stmt, 5);

                _daoImpl.PopulateIDbDataParameter(parameterArray[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameterArray[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameterArray[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt,parameterArray);


                // The affected row count is not checked, so deleting zero rows completes without
                // error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightDaoSql.deleteInitialValues() ");
                // The original exception is kept as the inner exception, and its message is added
                // to the new one.
                throw new Exception("Exception in  CorrectionOriginalWeightDaoSql.deleteInitialValues() " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleFeeDaoDb2sp.deleteInitialValues()");
        }
        public void deleteInitialValuesEOU(int corUid)
        {
            logger.debug("Entering CorrectionOriginalWeightDaoSql.deleteInitialValuesEOU()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<String, Object> dataDict = new Dictionary<String, Object>();
            // The dictionary exists only so the failure log can show which correction id was being
            // deleted.
            dataDict.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_EOU_COR_ORI_WGT_DETAILS);
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(stmt, 1);

                _daoImpl.PopulateIDbDataParameter(parameterArray[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, parameterArray);
                // Deletes every row for the correction id. A correction with no rows completes
                // silently because the count is ignored.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // GiveStringOfParas turns the collected parameter dictionary into text for the log
                // entry.
                logger.fatal("Exception in  CorrectionOriginalWeightDaoSql.deleteInitialValuesEOU()-Data["
                    + SerializationUtil.GiveStringOfParas(dataDict) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalWeightDaoSql.deleteInitialValuesEOU() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalWeightDaoSql.deleteInitialValuesEOU()");
        }
        public CorrectionWeightDto[] getWeightDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {
            logger.debug("Entering CorrectionOriginalWeightDaoSql.getWeightDetails()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionWeightDto correctionWeightDto = null;
            List<CorrectionWeightDto> correctionWeightDtolist = new List<CorrectionWeightDto>();
            Dictionary<String, Object> dataDict = new Dictionary<String, Object>();
            dataDict.Add("accountNbr", accountNbr);
            dataDict.Add("fltNbr", fltNbr);
            dataDict.Add("fltExpCcYy", fltExpCcYy);
            dataDict.Add("fltExpMm", fltExpMm);
            dataDict.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_ORI_WGT_DETAILS);
                // Five slots that match the five placeholders of SQL_GET_COR_ORI_WGT_DETAILS.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(stmt, 5);

                _daoImpl.PopulateIDbDataParameter(parameterArray[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameterArray[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameterArray[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, parameterArray);

                rs = stmt.ExecuteReader();
                // Every row returned is mapped and kept, so the result holds all weight groups and
                // jurisdictions of the correction. With no matching rows the method returns an
                // empty array, never null.
                while (rs.Read())
                {
                    correctionWeightDto = rsToDto(rs);
                    correctionWeightDtolist.Add(correctionWeightDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionOriginalWeightDaoSql.getWeightDetails() ");
                // This exception carries only the original message text and does not pass the
                // original exception along as its inner exception.
                throw new Exception("Exception in  CorrectionOriginalWeightDaoSql.getWeightDetails() :" + e.Message);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalWeightDaoSql.getWeightDetails()");
            // The list is copied into an array after the reader and connection have been closed in
            // the finally block.
            return correctionWeightDtolist.ToArray();
        }
        /// <summary>
        /// Copies the current row of an already positioned reader into a new DTO. The caller must
        /// have called Read and got true, and is responsible for closing the reader.
        /// </summary>
        public CorrectionWeightDto rsToDto(IDataReader rs)
        {
            CorrectionWeightDto correctionWeightDto = new CorrectionWeightDto();

            // A null reader yields a DTO with nothing set, so this method returns a new object in
            // both branches.
            if (rs != null)
            {
                Int32 accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                correctionWeightDto.setAccountNbr(accountNbr);

                short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                correctionWeightDto.setFltNbr(fltNbr);

                // The group number is read as a short and widened to Int32 for the DTO. The column
                // must therefore hold values within the short range.
                Int32 wgtGroupNbr = _daoImpl.getShortValue(rs, "WGT_GROUP_NBR");
                correctionWeightDto.setWgtGroupNbr(wgtGroupNbr);

                short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                correctionWeightDto.setFltExpCcYy(fltExpCcYy);

                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                correctionWeightDto.setFltExpMm(fltExpMm);

                String jur = _daoImpl.getStringValue(rs, "JUR");
                correctionWeightDto.setJuris(jur);

                short suppNbr = _daoImpl.getShortValue(rs, "SUP_NBR");
                correctionWeightDto.setSupNbr(suppNbr);

                // WGT_LBS and OLD_WGT_LBS fill WgtQ and OldWgtQ, the pound values that insert
                // writes back through WGT_IN and OLD_WGT_IN.
                Int32 wgtQ = _daoImpl.getIntValue(rs, "WGT_LBS");
                correctionWeightDto.setWgtQ(wgtQ);

                Int32 oldWgtQ = _daoImpl.getIntValue(rs, "OLD_WGT_LBS");
                correctionWeightDto.setOldWgtQ(oldWgtQ);

                correctionWeightDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                correctionWeightDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                correctionWeightDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // OFFICE_ID, WGT_KGS and OLD_WGT_KGS are not copied here. DTOs built by this
                // method leave those properties as the DTO itself sets them.
                correctionWeightDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            }
            return correctionWeightDto;
        }
        /// <summary>
        /// Returns the single weight row that applies to the given account, fleet, jurisdiction,
        /// weight group, year and supplement, or null when none matches. flExpMm and corUid appear
        /// only in the failure log data, because the query does not filter on them.
        /// </summary>
        public  CorrectionWeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, String juris, short flExpCcYy, short flExpMm, short supNbr, int corUid)
        {
            logger.debug("entering CorrectionOriginalWeightDaoSql.fetchWeightGroupSelection()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionWeightDto correctionWeightDto = null;
            Dictionary<String, Object> dataDict = new Dictionary<String, Object>();
            dataDict.Add("carrierAcNbr", carrierAcNbr);
            dataDict.Add("fleetNbr", fleetNbr);
            dataDict.Add("weightGroupNbr", weightGroupNbr);
            dataDict.Add("juris", juris);
            dataDict.Add("flExpCcYy", flExpCcYy);
            dataDict.Add("flExpMm", flExpMm);
            dataDict.Add("supNbr", supNbr);
            dataDict.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection(); 
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_SINGLE_WGT);
                // Each value used in the query needs its own parameter name, so the method passes
                // the same values several times under different names. Account, fleet,
                // jurisdiction and group are each bound twice. The year is bound three times, and
                // the supplement once for the subquery.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(stmt, 12);
                _daoImpl.PopulateIDbDataParameter(parameterArray[0], "account_nbr_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[1], "fl_nbr_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[2], "jur_IN", juris);
                _daoImpl.PopulateIDbDataParameter(parameterArray[3], "WGT_GROUP_NBR_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[4], "FL_EXP_CCYY_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameterArray[5], "account_nbr2_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[6], "fl_nbr2_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[7], "jur2_IN", juris);
                _daoImpl.PopulateIDbDataParameter(parameterArray[8], "WGT_GROUP_NBR2_IN", weightGroupNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[9], "FL_EXP_CCYY2_IN", flExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameterArray[10], "SUP_NBR2_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[11], "FL_EXP_CCYY3_IN", flExpCcYy);
                _daoImpl.AddRange(stmt,parameterArray);
              
                rs = stmt.ExecuteReader();
                // Only the first row is read. The query's descending sort by year and supplement
                // makes that row the chosen match, and the remaining rows are discarded when the
                // reader closes.
                if (rs.Read())
                {
                    correctionWeightDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // The log includes every argument, including the two that the query does not use.
                logger.fatal("exiting CorrectionOriginalWeightDaoSql.fetchWeightGroupSelection() -Data[" + SerializationUtil.GiveStringOfParas(dataDict) + "] Exception @ " + e);
                throw new Exception("Exception in CorrectionOriginalWeightDaoSql.fetchWeightGroupSelection() @" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CorrectionOriginalWeightDaoSql.fetchWeightGroupSelection()");
            // Null here means no row for the requested year at or below the supplement, and no row
            // from any earlier year.
            return correctionWeightDto;
        }
        /// <summary>
        /// Returns the rows of one weight group that follow a given supplement within the same
        /// account, fleet, expiry year and month and correction id.
        /// </summary>
        public  CorrectionWeightDto[] fetchSubsequentWeightDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short oldSuppNo, int weightGroupNo, int corUid)
        {
            logger.debug("Entering CorrectionOriginalWeightDaoSql.fetchSubsequentWeightDetails()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<CorrectionWeightDto> weightDtoList = new List<CorrectionWeightDto>();
            Dictionary<String, Object> dataDict = new Dictionary<String, Object>();
            dataDict.Add("accountNo", accountNo);
            dataDict.Add("fleetNo", fleetNo);
            dataDict.Add("fleetExpYear", fleetExpYear);
            dataDict.Add("fltExpMm", fltExpMm);
            dataDict.Add("oldSuppNo", oldSuppNo);
            dataDict.Add("weightGroupNo", weightGroupNo);
            dataDict.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_WEIGHT_DETAILS_FOR_WTGROUPNO);
                // Seven slots, one per placeholder in SQL_FETCH_WEIGHT_DETAILS_FOR_WTGROUPNO.
                // oldSuppNo is the lower bound of the strict supplement comparison.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(stmt, 7);
                _daoImpl.PopulateIDbDataParameter(parameterArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameterArray[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameterArray[4], "SUP_NBR_IN", oldSuppNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[5], "WGT_GROUP_NBR_IN", weightGroupNo);
                _daoImpl.PopulateIDbDataParameter(parameterArray[6], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt,parameterArray);

                rs = stmt.ExecuteReader();
                // Every returned row is mapped. An empty result gives an empty array rather than
                // null.
                while (rs.Read())
                {
                    CorrectionWeightDto weightDto = rsToDto(rs);
                    if (weightDto == null)
                        continue;
                    weightDtoList.Add(weightDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in CorrectionOriginalWeightDaoSql.fetchSubsequentWeightDetails()-Data["
                    + SerializationUtil.GiveStringOfParas(dataDict) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionOriginalWeightDaoSql.fetchSubsequentWeightDetails()@" + e.Message, e);
            }
            finally
            {
                // Here the connection is closed before the command is disposed, the reverse of the
                // order used by the other methods.
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting CorrectionOriginalWeightDaoSql.fetchSubsequentWeightDetails()");
            // The array holds rows in reader order, which the query does not sort.
            return weightDtoList.ToArray();
        }
        public void update(CorrectionWeightDto correctionWeighttDto)
        {
        }
        public void delete(int accountNbr, short fltNbr, int wgtGroupNo, String juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
        {
        }
        public CorrectionWeightDto get(int accountNbr, short fltNbr, int wgtGroupNo, String juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid)
        {
            return null;
        }
    }
}
