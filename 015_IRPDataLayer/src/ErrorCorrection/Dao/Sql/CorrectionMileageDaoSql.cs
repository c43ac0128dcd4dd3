/*
 * Reads and writes rows of the correction mileage table MCS_IR_COR_MLG. There are inserts and
 * updates from a CorrectionMileageDto, deletes by full key or by COR_UID alone, a single-row
 * lookup, a jurisdiction-filtered list and a supplement-bounded search. Every public data method
 * follows the same pattern: it gets a fresh connection from the injected IDao, builds a command
 * from one of the static SQL strings, fills named parameters through the IDao helpers, executes,
 * and closes the reader, command and connection in a finally block. The read methods send each row
 * through rsToDto, which maps columns to the DTO by name. On failure each method logs its inputs
 * at fatal level and rethrows a plain Exception that wraps the original as InnerException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Summary description for CorrectionMileageDaoSql.
    /// </summary>
    public class CorrectionMileageDaoSql : BasicDao, CorrectionMileageDao
    {
        //SQL's 
        private static string SQL_IN_COR_MLG =
            @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_MLG
                                      (
                                        ACCOUNT_NBR,
                                        FL_NBR,
                                        FL_EXP_CCYY,
                                        FL_EXP_MM,
                                        COR_UID,
                                        JUR,
                                        MLG,
                                        MLG_PERCENT,
                                        MLG_PLAN_F,
                                        MLG_EFF_CCYY,
                                        MLG_EFF_MM,
                                        SUP_NBR,
                                        MLG_TYPE_IND,
                                        LAST_UPD_TS,
                                        LAST_UPD_USERID,
                                        OFFICE_ID,
                                        WORKSTATION_ID
                                      )
                                      VALUES
                                      (
                                        @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@COR_UID_IN,
				@JUR_IN,
				@MLG_IN,
				@MLG_PERCENT_IN,
				@MLG_PLAN_F_IN,
				@MLG_EFF_CCYY_IN,
				@MLG_EFF_MM_IN,
				@SUP_NBR_IN,
				@MLG_TYPE_IND_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@OFFICE_ID,
				@WORKSTATION_ID
                                      )";

        /// <summary>
        /// Update SQL for a single mileage record. It overwrites the mileage, percentage, plan
        /// flag, effective year and month, supplement, type, audit and office/workstation columns
        /// of the rows matched by the six-column key (account, fleet, fleet expiry year, fleet
        /// expiry month, COR_UID, jurisdiction). The key columns are never changed here, so moving
        /// a record to another jurisdiction takes a delete followed by an insert.
        /// </summary>
        private static string SQL_UP_COR_MLG =
            @" UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_MLG SET 
                     MLG = @MLG_IN, 
                     MLG_PERCENT = @MLG_PERCENT_IN, 
                     MLG_PLAN_F = @MLG_PLAN_F_IN, 
                     MLG_EFF_CCYY = @MLG_EFF_CCYY_IN, 
                     MLG_EFF_MM = @MLG_EFF_MM_IN, 
                     SUP_NBR = @SUP_NBR_IN, 
                     MLG_TYPE_IND = @MLG_TYPE_IND_IN, 
                     LAST_UPD_TS = @LAST_UPD_TS_IN, 
                     LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                     OFFICE_ID = @OFFICE_ID ,WORKSTATION_ID= @WORKSTATION_ID
                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                 AND FL_NBR = @FL_NBR_IN 
                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                 AND FL_EXP_MM = @FL_EXP_MM_IN 
                                 AND COR_UID = @COR_UID_IN 
                                 And JUR = @JUR_IN ";

        /// <summary>
        /// Deletes by the same six-column key used by SQL_UP_COR_MLG and SQL_GET_COR_MLG, so a
        /// record found by get can be removed with the same arguments.
        /// </summary>
        private static string SQL_DEL_COR_MLG =
            @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_MLG 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                     AND FL_EXP_MM = @FL_EXP_MM_IN 
                     AND COR_UID = @COR_UID_IN 
                     And JUR = @JUR_IN ";

        /// <summary>
        /// Deletes every mileage row carrying the given COR_UID, whatever its account, fleet or
        /// jurisdiction. deleteInitialValues uses it to clear a correction's mileage in one
        /// statement.
        /// </summary>
        private static string SQL_DEL_COR_MLG_DETAILS =
            @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_MLG WHERE COR_UID = @COR_UID_IN";


        /// <summary>
        /// Selects by the six-column key. get reads only the first row this returns.
        /// </summary>
        private static string SQL_GET_COR_MLG =
            @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_MLG 
                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                         AND FL_NBR = @FL_NBR_IN 
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                         AND FL_EXP_MM = @FL_EXP_MM_IN 
                         AND COR_UID = @COR_UID_IN 
                         And JUR = @JUR_IN ";

        /// <summary>
        /// Keeps only mileage rows whose jurisdiction is flagged IRP_JUR_F = 'Y' in CD_JUR. The
        /// correlated subquery restricts CD_JUR to each jurisdiction's row with the latest
        /// JUR_SRVC_TS, so several historical CD_JUR rows for one jurisdiction do not multiply the
        /// mileage row. The string has no ORDER BY so that getMileageDetails can append an optional
        /// country filter and its own ordering.
        /// </summary>
        private static string SQL_GET_MLG_DETAILS =
            @" SELECT a.* FROM " + SCHEMA_TRANS + @".MCS_IR_COR_MLG a ," + SCHEMA_CD + @".CD_JUR b 
             WHERE a.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND a.FL_NBR = @FL_NBR_IN 
             AND a.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             AND a.FL_EXP_MM = @FL_EXP_MM_IN 
             AND COR_UID = @COR_UID_IN 
             AND b.IRP_JUR_F ='Y' 
             AND a.JUR = b.JUR 
             AND b.JUR_SRVC_TS = ( SELECT MAX(JUR_SRVC_TS) 
                                     FROM  " + SCHEMA_CD + @".CD_JUR 
                                     WHERE JUR = b.JUR) 
             ";

        private static string SQL_FETCH_MILEAGE_DTO =
            @" SELECT * 
             FROM " + SCHEMA_TRANS + @".MCS_IR_COR_MLG 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                 AND FL_EXP_MM = @FL_EXP_MM_IN 
                 AND SUP_NBR <= @SUP_NBR_IN
                 AND COR_UID = @COR_UID_IN 
             ORDER BY JUR ASC";


        /// <summary>
        /// Every connection, command, parameter and column read goes through daoImpl, so the
        /// database provider is decided by the IDao passed in. The constructor must run before any
        /// method is used, since each one dereferences _daoImpl and logger.
        /// </summary>
        public CorrectionMileageDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionMileageDaoSql));
            // Marks the DAO as ready once its IDao and logger are assigned.
            _isInitialized = true;
        }

        /// <summary>
        /// It inserts a new record into the MILEAGE table. 
        /// </summary>
        /// <param name="correctionMileageDto"></param>
        public void insert(CorrectionMileageDto correctionMileageDto)
        {
            logger.debug("Entering CorrectionMileageDaoSql.insert()");
            // The three handles start as null so the finally block can tell which ones were
            // actually created before a failure.
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_MLG);
                // Seventeen slots, one for each placeholder in SQL_IN_COR_MLG. A column added to
                // the SQL needs this count raised as well, otherwise the extra parameters[i++]
                // throws IndexOutOfRangeException.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 17);

                // i walks the parameter array in the same order as the column list of the insert
                // statement.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", correctionMileageDto.getAccountNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", correctionMileageDto.getFleetNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", correctionMileageDto.getFltExpYear());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", correctionMileageDto.getFltExpMonth());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COR_UID_IN", correctionMileageDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR_IN", correctionMileageDto.getJur());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_IN", correctionMileageDto.getMileageNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_PERCENT_IN", correctionMileageDto.getMileagePercentage());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_PLAN_F_IN", correctionMileageDto.getMileagePlan());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_EFF_CCYY_IN", correctionMileageDto.getMileageEffYear());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_EFF_MM_IN", correctionMileageDto.getMileageEffMonth());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", correctionMileageDto.getSuppNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_TYPE_IND_IN", correctionMileageDto.getMileageType());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS_IN", correctionMileageDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID_IN", correctionMileageDto.getLastUpdUserId());
                // OFFICE_ID and WORKSTATION_ID placeholders have no _IN suffix in the SQL, so
                // these names must stay exactly as written to bind.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", correctionMileageDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", correctionMileageDto.WorkStationId);

                _daoImpl.AddRange(cmd, parameters);
                // The affected row count is not examined; any database error surfaces as an
                // exception into the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the log through SerializationUtil.InvokeMethods
                // so the failing values can be seen. The rethrow keeps the original exception as
                // InnerException while callers receive the general Exception type.
                logger.fatal("Exception in  CorrectionMileageDaoSql.insert()-Data[" + SerializationUtil.InvokeMethods(correctionMileageDto) + "]"+e.Message);
                throw new Exception("Exception @ CorrectionMileageDaoSql.insert()@" + e.Message, e);
            }
            finally
            {
                // Cleanup closes the reader, then the command, then the connection. rs is never
                // assigned in insert and stays null. Errors raised while closing are swallowed so
                // they cannot replace the exception already propagating from the catch.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                }
            }
            // Reached only on success, because the catch block always rethrows.
            logger.debug("Exiting CorrectionMileageDaoSql.insert()");
        }
        /// <summary>
        /// It updates the MILEAGE table for the updated record.
        /// </summary>
        /// <param name="correctionMileageDto"></param>
        public void update(CorrectionMileageDto correctionMileageDto)
        {
            logger.debug("Entering CorrectionMileageDaoSql.update()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                // update uses the same connection, command and cleanup lifecycle as insert but
                // runs SQL_UP_COR_MLG.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UP_COR_MLG);
                // Seventeen slots: eleven SET values plus six WHERE key values.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 17);

                // The array order differs from the placeholder order in SQL_UP_COR_MLG, with
                // OFFICE_ID and WORKSTATION_ID added last although they sit before the WHERE
                // clause. Binding therefore depends on each name matching its placeholder exactly.
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_IN", correctionMileageDto.getMileageNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_PERCENT_IN", correctionMileageDto.getMileagePercentage());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_PLAN_F_IN", correctionMileageDto.getMileagePlan());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_EFF_CCYY_IN", correctionMileageDto.getMileageEffYear());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_EFF_MM_IN", correctionMileageDto.getMileageEffMonth());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR_IN", correctionMileageDto.getSuppNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MLG_TYPE_IND_IN", correctionMileageDto.getMileageType());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS_IN", correctionMileageDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID_IN", correctionMileageDto.getLastUpdUserId());
                // These six key values select the row and are never written, so changing them on
                // the DTO makes the update target a different row rather than rename this one.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR_IN", correctionMileageDto.getAccountNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR_IN", correctionMileageDto.getFleetNumber());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY_IN", correctionMileageDto.getFltExpYear());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM_IN", correctionMileageDto.getFltExpMonth());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "COR_UID_IN", correctionMileageDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "JUR_IN", correctionMileageDto.getJur());
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"OFFICE_ID",correctionMileageDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++],"WORKSTATION_ID",correctionMileageDto.WorkStationId);

                _daoImpl.AddRange(cmd, parameters);
                // When no row matches the key, zero rows are updated and no error is raised,
                // because the count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO is serialized into the fatal log before the wrapped exception is
                // rethrown.
                logger.fatal("Exception in  CorrectionMileageDaoSql.update()-Data[" +SerializationUtil.InvokeMethods(correctionMileageDto)+ "]"+e.Message);
                throw new Exception("Exception @ CorrectionMileageDaoSql.update() @ " + e.Message, e);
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
                catch (Exception)
                {
                }
            }
            // Reached only when the update statement completed without throwing.
            logger.debug("Exiting CorrectionMileageDaoSql.update()");

        }
        /// <summary>
        /// It deletes the selected record from the MILEAGE table.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        /// <param name="jur"></param>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string jur)
        {
            logger.debug("Entering CorrectionMileageDaoSql.delete()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // The dictionary is used only to format the arguments into the fatal log message if
            // the delete fails. Its keys are the method's parameter names.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("accountNbr", accountNbr);
        dictionary.Add("fltNbr", fltNbr);
        dictionary.Add("fltExpCcYy", fltExpCcYy);
        dictionary.Add("fltExpMm", fltExpMm);
        dictionary.Add("corUid", corUid);
        dictionary.Add("jur", jur);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_MLG);
                // Six slots at fixed indexes 0 to 5, one per key column in the WHERE clause of
                // SQL_DEL_COR_MLG.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "JUR_IN", jur);
                _daoImpl.AddRange(cmd, parameters);
                // Deleting a key that does not exist affects zero rows and is not treated as an
                // error.
                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // Logs the six key arguments rather than a DTO, since delete receives no DTO.
                logger.fatal("Exception in  CorrectionMileageDaoSql.delete()-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]"+ e.Message );
                throw new Exception("Exception :CorrectionMileageDaoSql.delete()@" + e.Message, e);
            }
            finally
            {
                try
                {
                    // rs is never assigned in delete, so only the command and the connection are
                    // actually closed here.
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.delete()");
        }
        /// <summary>
        /// It deletes the All records for a CorUid from the MILEAGE table.
        /// </summary>
        /// <param name="corUid"></param>
        public void deleteInitialValues(int corUid)
        {
            logger.debug("Entering CorrectionMileageDaoSql.deleteInitialValues()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
        // The dictionary holds only corUid, the single value worth logging if the bulk delete
        // fails.
        dictionary.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_MLG_DETAILS);
                // A single slot is enough because SQL_DEL_COR_MLG_DETAILS filters on COR_UID
                // alone.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, parameters);
                // Removes all mileage rows for the correction in one statement. A corUid with no
                // rows is not an error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The failure is logged with corUid and rethrown wrapped, so a failed bulk delete
                // never passes silently.
                logger.fatal("Exception in  CorrectionMileageDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]" + e.Message );
                throw new Exception("Exception @ CorrectionMileageDaoSql.deleteInitialValues()@" + e.Message, e);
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
                catch (Exception)
                {
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.deleteInitialValues()");
        }
        /// <summary>
        /// It selects a particular record from MILEAGE.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        /// <param name="jur"></param>
        /// <returns></returns>
        public CorrectionMileageDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string jur)
        {
            logger.debug("Entering CorrectionMileageDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // retVal stays null when no row matches, so get returns null rather than throwing and
            // callers must check for it.
            CorrectionMileageDto retVal = null;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("accountNbr", accountNbr);
        dictionary.Add("fltNbr", fltNbr);
        dictionary.Add("fltExpCcYy", fltExpCcYy);
        dictionary.Add("fltExpMm", fltExpMm);
        dictionary.Add("corUid", corUid);
        dictionary.Add("jur", jur);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_MLG);
                // Six parameters matching the six key placeholders of SQL_GET_COR_MLG.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "JUR_IN", jur);
                _daoImpl.AddRange(cmd, parameters);
                // The reader stays open until the finally block, and rsToDto reads from its
                // current row.
                rs = cmd.ExecuteReader();
                // Only the first matching row is mapped. Any further rows with the same key are
                // ignored.
                if (rs.Read())
                {
                    retVal = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // The failure is logged with the six key arguments before rethrowing.
                logger.fatal("Exception in  CorrectionMileageDaoSql.get()-Data[" + SerializationUtil.GiveStringOfParas(dictionary)+ "]"+ e.Message);
                throw new Exception("Exception @ CorrectionMileageDaoSql.get()@" + e.Message, e);
            }
            finally
            {
                try
                {
                    // The reader must be closed before the command and connection that produced
                    // it.
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.get()");
            // Returns null when the key did not match any row.
            return retVal;
        }
        /// <summary>
        /// It selects the records from the MILEAGE table.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpCcYy"></param>
        /// <param name="fltExpMm"></param>
        /// <param name="corUid"></param>
        /// <param name="countryCode"></param>
        /// <returns>return an array of CorrectionMileageDto class object.</returns>
        public CorrectionMileageDto[] getMileageDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string countryCode)
        {
            logger.debug("Entering CorrectionMileageDaoSql.getMileageDetails()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // retVal is reused for each row. The list below is what gets returned.
            CorrectionMileageDto retVal = null;
            List<CorrectionMileageDto> CorrectionMileageDtoList = new List<CorrectionMileageDto>();
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
        dictionary.Add("accountNbr", accountNbr);
        dictionary.Add("fltNbr", fltNbr);
        dictionary.Add("fltExpCcYy", fltExpCcYy);
        dictionary.Add("fltExpMm", fltExpMm);
        dictionary.Add("corUid", corUid);
        dictionary.Add("countryCode", countryCode);
            try
            {
                // i counts the optional country parameter. Blank countryCode gives 5 + 0 = 5
                // parameters and ordering by jurisdiction only. Otherwise it gives 5 + 1 = 6
                // parameters, an extra filter on b.COUNTRY_CODE_IND, and ordering by country code
                // descending, then jurisdiction.
                String sqlStr = "";
                int i = 0;
                if (StringUtil.isNotBlank(countryCode))
                {
                    // Appended after the open-ended WHERE clause of SQL_GET_MLG_DETAILS. The
                    // country filter must come before ORDER BY for the statement to parse.
                    sqlStr = SQL_GET_MLG_DETAILS + " AND b.COUNTRY_CODE_IND= @COUNTRY_CODE_IND Order by b.COUNTRY_CODE_IND desc, a.JUR asc";
                    i++;
                }
                else
                {
                    sqlStr = SQL_GET_MLG_DETAILS + " Order by  a.JUR asc";
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, sqlStr);
                // The array length must equal the number of parameters populated below. That is
                // why the same isNotBlank test controls both the size and the sixth assignment.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 5 + i);
                // _ndx is a separate counter from i, because i has already been used to size the
                // array.
                int _ndx = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[_ndx++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[_ndx++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[_ndx++], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[_ndx++], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[_ndx++], "COR_UID_IN", corUid);
                // Repeats the test from above, so @COUNTRY_CODE_IND gets a value exactly when it
                // appears in sqlStr.
                if (StringUtil.isNotBlank(countryCode))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[_ndx++], "COUNTRY_CODE_IND", countryCode);
                }
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                // Each joined row is mapped by rsToDto. When nothing matches, the list stays empty
                // and an empty array is returned, not null.
                while (rs.Read())
                {
                    retVal = rsToDto(rs);
                    CorrectionMileageDtoList.Add(retVal);
                }
            }
            catch (Exception e)
            {
                // The logged data includes countryCode, which decided the shape of the SQL.
                logger.fatal("Exception in  CorrectionMileageDaoSql.getMileageDetails()-Data[" + SerializationUtil.GiveStringOfParas(dictionary) + "]"+ e.Message);
                throw new Exception("Exception @ CorrectionMileageDaoSql.getMileageDetails()@" + e.Message, e);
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
                catch (Exception)
                {
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.getMileageDetails()");
            // The array keeps the order produced by the ORDER BY clause chosen above.
            return CorrectionMileageDtoList.ToArray();
        }

        /// <summary>
        /// This method searches the Mileage of a given Correction details
        /// </summary>
        /// <param name="carrierAcNbr">accountNbr</param>
        /// <param name="fleetNbr"> fleetNbr</param>
        /// <param name="fleetCcYy"> fleetCcYy</param>
        /// <param name="fleetMm">fleetMm </param>
        /// <param name="supNo">supNo</param>
        /// <param name="corUid">corUid</param>
        /// <returns></returns>
        public CorrectionMileageDto[] searchMileage(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm, short supNo, int corUid)
        {

            logger.debug("entering CorrectionMileageDaoSql.searchMileage()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // The list starts empty, so a search with no matches returns an empty array.
            List<CorrectionMileageDto> correctionMileageDtoList = new List<CorrectionMileageDto>();
            // The dictionary holds the inputs only for the fatal log message if the query fails.
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary.Add("carrierAcNbr", carrierAcNbr);
            dictionary.Add("fleetNbr", fleetNbr);
            dictionary.Add("fleetCcYy", fleetCcYy);
            dictionary.Add("fleetMm", fleetMm);
            dictionary.Add("supNo", supNo);
            dictionary.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MILEAGE_DTO);
                // Six parameters: the four fleet key values, the supplement upper bound and
                // COR_UID.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", carrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetCcYy);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetMm);
                // supNo is an upper bound, not an exact match, so earlier supplements' rows are
                // included as well.
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(parameters[5], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, parameters);
                rs = cmd.ExecuteReader();
                // Rows arrive already sorted by JUR from SQL_FETCH_MILEAGE_DTO, and each one is
                // mapped through rsToDto.
                while (rs.Read())
                {
                    CorrectionMileageDto correctionMileageDto = new CorrectionMileageDto();
                    correctionMileageDto = rsToDto(rs);
                    correctionMileageDtoList.Add(correctionMileageDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionMileageDaoSql.searchMileage()-Data[" + SerializationUtil.GiveStringOfParas(dictionary)+ "]"+ e.Message);
                // The rethrow carries the original exception as InnerException.
                throw new Exception("SQLException @ CorrectionMileageDaoSql.searchMileage()@" + e.Message, e);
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
                catch (Exception)
                {
                }
            }
            // The array keeps the jurisdiction order produced by the query.
            return correctionMileageDtoList.ToArray();
        }

        /// <summary>
        /// It creates a Dto object for a particular IDataReader object provided.
        /// </summary>
        /// <param name="rs"></param>
        /// <returns>It returns a CorrectionMileageDto object.</returns>
        public CorrectionMileageDto rsToDto(IDataReader rs)
        {
            // Returns null only when rs is null. Otherwise it maps the reader's current row, so
            // the caller must already have called Read.
            CorrectionMileageDto retVal = null;
            if (rs != null)
            {
                retVal = new CorrectionMileageDto();
                // Columns are read by name, so the mapping works with both SELECT * and SELECT a.*
                // whatever the column order. Every column mapped here must exist in the result
                // set.
                int intTmp = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                retVal.setAccountNumber(intTmp);
                short shortTmp = _daoImpl.getShortValue(rs, "FL_NBR");
                retVal.setFleetNumber(shortTmp);
                shortTmp = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                retVal.setFltExpYear(shortTmp);
                shortTmp = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                retVal.setFltExpMonth(shortTmp);
                intTmp = _daoImpl.getIntValue(rs, "COR_UID");
                retVal.setCorUid(intTmp);
                String stringTmp = _daoImpl.getStringValue(rs, "JUR");
                retVal.setJur(stringTmp);
                // MLG is read as a 64-bit value.
                Int64 Tmp = _daoImpl.getLongValue(rs, "MLG");
                retVal.setMileageNumber(Tmp);
                // MLG_PERCENT is read as decimal, which keeps fractional percentages exact.
                Decimal decTmp = _daoImpl.getDecimalValue(rs, "MLG_PERCENT");
                retVal.setMileagePercentage(decTmp);
                stringTmp = _daoImpl.getStringValue(rs, "MLG_PLAN_F");
                retVal.setMileagePlan(stringTmp);
                // Within100Per is set only when MLG_PLAN_F is Y or N, ignoring case, and keeps the
                // stored casing. For example "n" gives Within100Per = "n", while any other value
                // leaves the DTO's default in place.
                if (StringUtil.equalsIgnoreCaseOr(stringTmp, new string[] { "Y", "N" }))
                {
                    retVal.Within100Per = stringTmp;
                }

                // The effective year and month are read as strings.
                string year = _daoImpl.getStringValue(rs, "MLG_EFF_CCYY");
                retVal.setMileageEffYear(year);
                string month = _daoImpl.getStringValue(rs, "MLG_EFF_MM");
                retVal.setMileageEffMonth(month);
                shortTmp = _daoImpl.getShortValue(rs, "SUP_NBR");
                retVal.setSuppNumber(shortTmp);
                stringTmp = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
                retVal.setMileageType(stringTmp);
                // MileageTypeString keeps only the first character of MLG_TYPE_IND; for example
                // "AB" gives "A". An empty value makes Substring(0, 1) throw
                // ArgumentOutOfRangeException, which reaches the calling method's catch and is
                // logged and rethrown.
                String mileageTypeString = _daoImpl.getStringValue(rs, "MLG_TYPE_IND").Substring(0, 1).ToString();
                retVal.MileageTypeString = mileageTypeString;
                // The audit timestamp is read through getDateTimeValue from the IDao.
                retVal.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                stringTmp = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                retVal.setLastUpdUserId(stringTmp);
                // OFFICE_ID and WORKSTATION_ID are assigned through properties rather than setter
                // methods, matching how insert and update read them from the DTO.
                stringTmp = _daoImpl.getStringValue(rs, "OFFICE_ID");
                retVal.OfficeId = stringTmp;
                retVal.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            return retVal;
        }

    }

}
