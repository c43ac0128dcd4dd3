/*
 * Stores and reads the original mileage rows of error corrections in the MCS_IR_COR_ORI_MLG table,
 * where each row is picked out by account, fleet, fleet expiry year and month, correction id and
 * jurisdiction. Every public database method follows the same path. It gets a connection from the
 * injected IDao, builds a command from one of the static SQL strings, creates and fills named
 * parameters, and executes. Then it closes the reader, command and connection in a finally block.
 * Rows read back become CorrectionMileageDto objects through rsToDto, while insert and update fill
 * their parameters from a DTO through setStatement. Failures are logged with the call's inputs and
 * rethrown wrapped, with the original as the inner exception.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// All SQL text lives in static strings built once from SCHEMA_TRANS and SCHEMA_CD, so every
    /// call of one method runs the same statement text. The update, single delete and single get
    /// statements match a row on six columns: ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID
    /// and JUR. The detail, end-of-day, bulk delete and transmittal statements drop JUR and so
    /// cover every jurisdiction of a correction.
    /// </summary>
    public class CorrectionOriginalMileageDaoSql : BasicDao, CorrectionOriginalMileageDao
    {

        #region SQl Querry Strings
        /// <summary>
        ///   SQL statement to insert a ORIGINAL MILEAGE row into the table 
        ///   MCS_IR_COR_ORI_MLG.
        ///   </summary>    
        private static string SQL_IN_ORI_MLG = "INSERT INTO " +
                SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n" +
                "                 (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY\r\n" +
                "                    , FL_EXP_MM, COR_UID,JUR, MLG, MLG_PERCENT , MLG_PLAN_F, MLG_EFF_CCYY, MLG_EFF_MM, SUP_NBR\r\n" +
                "                    , MLG_TYPE_IND,LAST_UPD_TS, LAST_UPD_USERID,OFFICE_ID,WORKSTATION_ID)\r\n" +
                "                     VALUES ( @ACCOUNT_NBR_IN, @FL_NBR_IN, @FL_EXP_CCYY_IN, @FL_EXP_MM_IN, @COR_UID_IN, @JUR_IN\r\n" +
                "                    , @MLG_IN, @MLG_PERCENT_IN, @MLG_PLAN_F_IN, @MLG_EFF_CCYY_IN, @MLG_EFF_MM_IN, @SUP_NBR_IN\r\n" +
                "                    , @MLG_TYPE_IND_IN, @LAST_UPD_TS_IN, @LAST_UPD_USERID_IN, @OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// String to Update a row in the table MCS_IR_COR_ORI_MLG.
        ///   </summary>    
        private static string SQL_UP_ORI_MLG = " UPDATE " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG SET \r\n" +
                    @"                     MLG = @MLG_IN,   
                     MLG_PERCENT = @MLG_PERCENT_IN,   
                     MLG_PLAN_F = @MLG_PLAN_F_IN,   
                     MLG_EFF_CCYY = @MLG_EFF_CCYY_IN,   
                     MLG_EFF_MM = @MLG_EFF_MM_IN,   
                     SUP_NBR = @SUP_NBR_IN,   
                     MLG_TYPE_IND = @MLG_TYPE_IND_IN,   
                     LAST_UPD_TS = @LAST_UPD_TS_IN,   
                     LAST_UPD_USERID = @LAST_UPD_USERID_IN   
                             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN   
                                 AND FL_NBR = @FL_NBR_IN   
                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN   
                                 AND FL_EXP_MM = @FL_EXP_MM_IN   
                                 AND COR_UID = @COR_UID_IN   
                                 And JUR = @JUR_IN ";


        /// <summary>
        /// SQL to delete MCS_IR_COR_ORI_MLG Table
        ///   </summary>    
        private static string SQL_DEL_ORI_MLG = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n" +
                    @"                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                     AND FL_EXP_MM = @FL_EXP_MM_IN 
                     AND COR_UID = @COR_UID_IN 
                     And JUR = @JUR_IN ";


        /// <summary>
        /// SQL to get a MCS_IR_COR_ORI_MLG Table
        ///   </summary>    
        private static string SQL_GET_ORI_MLG = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n" +
                    @"                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                     AND FL_EXP_MM = @FL_EXP_MM_IN 
                     AND COR_UID = @COR_UID_IN 
                     And JUR = @JUR_IN ";

        /// <summary>
        /// SQL to get entire row from  MCS_IR_COR_ORI_MLG
        ///   </summary>    
        private static string SQL_GET_ORI_MLG_DETAILS = " SELECT ORM.* FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG ORM,  " +
            SCHEMA_CD + ".CD_JUR C \r\n" +
            "        WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
            "        AND FL_NBR = @FL_NBR_IN \r\n" +
            "        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
            "        AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
            "        AND COR_UID = @COR_UID_IN\r\n" +
            "        AND ORM.JUR=C.JUR\r\n" +
            "        AND C.JUR_SRVC_TS = (SELECT MAX(JUR_SRVC_TS) FROM  " + SCHEMA_CD + ".CD_JUR WHERE JUR= C.JUR)\r\n" +
            "                     ";

        /// <summary>
        /// SQL to DEL entire row from  MCS_IR_COR_ORI_MLG
        ///   </summary>    
        private static string SQL_DEL_ORI_MLG_DETAILS = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n         AND FL_NBR = @FL_NBR_IN \r\n         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n         AND FL_EXP_MM = @FL_EXP_MM_IN \r\n         AND COR_UID = @COR_UID_IN ";
        /// <summary>
        /// SQL to get entire row from  MCS_IR_COR_ORI_MLG FOR EOD
        /// <pre>
        /// TABLE: MCS_IR_COR_ORI_MLG
        /// COLUMNS: ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,MLG,
        /// MLG_PERCENT,MLG_PLAN_F,MLG_EFF_CCYY,MLG_EFF_MM,SUP_NBR,MLG_TYPE_IND,
        /// LAST_UPD_TS,LAST_UPD_USERID
        /// </pre>
        /// </summary>       
        private static string SQL_GET_ORI_MLG_DETAILS_FOR_EOD = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n         AND FL_NBR = @FL_NBR_IN \r\n         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n         AND FL_EXP_MM = @FL_EXP_MM_IN \r\n         AND COR_UID = @COR_UID_IN \r\n         AND SUP_NBR = @SUP_NBR_IN ";


        /// <summary>
        /// SQL to get entire row from  MCS_IR_COR_ORI_MLG
        /// <pre>
        /// TABLE: MCS_IR_COR_ORI_MLG
        /// COLUMNS: ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,MLG,
        /// MLG_PERCENT,MLG_PLAN_F,MLG_EFF_CCYY,MLG_EFF_MM,SUP_NBR,MLG_TYPE_IND,
        /// LAST_UPD_TS,LAST_UPD_USERID
        /// </pre>
        /// </summary>       
        private static string SQL_GET_MILEAGE_FOR = " SELECT * \r\n             FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n" +
            "             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
            "                AND FL_NBR = @FL_NBR_IN \r\n" +
            "                AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
            "                AND FL_EXP_MM = @FL_EXP_MM_IN \r\n" +
            "                AND SUP_NBR <= @SUP_NBR_IN ";

        /// <summary>
        /// SQL to get all Jur details for Mileage
        /// From Table: MCS_IR_COR_ORI_MLG        
        /// </summary>
        private static string SQL_GET_ALL_JUR_MLG = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_MLG \r\n                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n                     AND FL_NBR = @FL_NBR_IN \r\n                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n                     AND FL_EXP_MM = @FL_EXP_MM_IN \r\n                     AND COR_UID = @COR_UID_IN";

        #endregion

        /// <summary>
        /// The IDao is injected and asked for a new connection on every call, so no connection is
        /// held by the object between calls.
        /// </summary>
        public CorrectionOriginalMileageDaoSql(IDao daoImpl)
        {
            // _daoImpl supplies connections, commands, parameters and typed column reads to every
            // method. If it were null, each method would fail at its first database call inside
            // its try block, and that failure would be logged and rethrown wrapped.
            _daoImpl = daoImpl;
            // The logger is tagged with this type, so the entry, exit and fatal lines of every
            // method below go to this class's log category.
            logger = new AppLogger(typeof(CorrectionOriginalMileageDaoSql));

            // These three fields are not declared in this class, so they come from BasicDao; the
            // flag is set last, after both collaborators exist.
            _isInitialized = true;
        }

        /// <summary>
        /// This method is used to insert the data into MCS_IR_COR_ORI_MLG table.
        /// </summary>
        public void insert(CorrectionMileageDto originalMileageDto)
        {
            logger.debug("Entering CorrectionOriginalMileageDaoSql.insert()");

            // Declared before the try so the finally block can release whatever was created before
            // a failure. rs is never assigned in a non-query method, so its close is skipped.
            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                // Each call opens its own connection and closes it in finally, so separate calls
                // to this class do not share a connection.
                cnn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_IN_ORI_MLG);
                // A null method name selects the only branch of setStatement, which binds all
                // seventeen insert values from the DTO.
                setStatement(null, stmt, originalMileageDto);
                // The affected-row count returned by ExecuteNonQuery is discarded, so the caller
                // learns only whether the insert threw.
                stmt.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                // The log line serializes the DTO through SerializationUtil.InvokeMethods so the
                // failing values can be seen. The thrown exception carries only e.Message in its
                // text and keeps the original as InnerException.
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(originalMileageDto) + "]" + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection. If one of these throws, the later steps are skipped, and that
                // exception leaves the finally block in place of any exception already on its way
                // out.
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }

            }
            // Reached only when the insert and the cleanup both succeed, so a missing exit line in
            // the log marks a failed call.
            logger.debug("Exiting CorrectionOriginalMileageDaoSql.insert()");
        }

        /// <summary>
        /// Binds the parameter set shared by insert and update. Only a null methodName does
        /// anything; any other value returns without adding parameters, which leaves the command
        /// unbound.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt,
            CorrectionMileageDto correctionMileageDto)
        {
            if (methodName == null)
            {

                // Seventeen parameter objects are created up front. This count must equal the
                // number of PopulateIDbDataParameter calls below. Fewer slots would throw an index
                // error, and more would attach parameters that were never filled.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(pStmt, 17);
                // count is post-incremented on each call, so the values land in slots 0 through 16
                // in the order written here.
                int count = 0;
                // Each name is the SQL placeholder without its @ sign. A misspelt name leaves its
                // placeholder unbound even though the slot count still adds up.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "ACCOUNT_NBR_IN", correctionMileageDto.getAccountNumber());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_NBR_IN", correctionMileageDto.getFleetNumber());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_EXP_CCYY_IN", correctionMileageDto.getFltExpYear());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "FL_EXP_MM_IN", correctionMileageDto.getFltExpMonth());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "COR_UID_IN", correctionMileageDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "JUR_IN", correctionMileageDto.getJur());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "MLG_IN", correctionMileageDto.getMileageNumber());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "MLG_PERCENT_IN", correctionMileageDto.getMileagePercentage());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "MLG_PLAN_F_IN", correctionMileageDto.getMileagePlan());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "MLG_EFF_CCYY_IN", correctionMileageDto.getMileageEffYear());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "MLG_EFF_MM_IN", correctionMileageDto.getMileageEffMonth());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "SUP_NBR_IN", correctionMileageDto.getSuppNumber());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "MLG_TYPE_IND_IN", correctionMileageDto.getMileageType());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_TS_IN", correctionMileageDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(paras[count++], "LAST_UPD_USERID_IN", correctionMileageDto.getLastUpdUserId());
                // OFFICE_ID and WORKSTATION_ID have no _IN suffix, unlike the other names, to
                // match the insert text. They are read from DTO properties rather than getter
                // methods.
                _daoImpl.PopulateIDbDataParameter(paras[count++], "OFFICE_ID", correctionMileageDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paras[count++], "WORKSTATION_ID", correctionMileageDto.WorkStationId);
                // The parameters are attached to the command only after all seventeen slots are
                // filled.
                _daoImpl.AddRange(pStmt, paras);
            }
        }

        /// <summary>
        /// This method is used to update data into MCS_IR_COR_ORI_MLG  Table
        /// </summary>
        public void update(CorrectionMileageDto originalMileageDto)
        {
            // Changes the mileage values of one existing row, identified by the six matching
            // columns taken from the same DTO.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.update()");

            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                // SQL_UP_ORI_MLG rewrites mileage, percent, plan flag, effective year and month,
                // supplement number, type and the last-update columns. OFFICE_ID and
                // WORKSTATION_ID are not in its SET list, so they keep their inserted values.
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_UP_ORI_MLG);
                // Reuses the insert binding, so the DTO must carry the identifying values of the
                // row to change, as well as the new values.
                setStatement(null, stmt, originalMileageDto);
                // When no row matches the six values, zero rows change and the method still
                // returns normally.
                stmt.ExecuteNonQuery();
            }
            catch (System.Exception e)
            {
                // Same logging as insert: the full DTO goes to the log, while only the message
                // goes into the rethrown exception's text.
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.update() - Data[" + SerializationUtil.InvokeMethods(originalMileageDto) + @"] " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.update() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionOriginalMileageDaoSql.update()");
        }

        /// <summary>
        /// This method is used to delete data into MCS_IR_COR_ORI_MLG Table
        /// </summary>
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy,
                    short fltExpMm, int corUid, string jur)
        {

            // Removes the row of one jurisdiction of one correction; deleteInitialValues is the
            // variant that removes every jurisdiction at once.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.delete()");
            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // mapParas only feeds the failure log through SerializationUtil.GiveStringOfParas and
            // plays no part in building the command.
            Dictionary<string, object> mapParas = new Dictionary<string, object>();
            mapParas.Add("accountNbr", accountNbr);
            mapParas.Add("fltNbr", fltNbr);
            mapParas.Add("fltExpCcYy", fltExpCcYy);
            mapParas.Add("fltExpMm", fltExpMm);
            mapParas.Add("corUid", corUid);
            mapParas.Add("jur", jur);
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_DEL_ORI_MLG);
                // Six slots for six placeholders, filled by fixed index. Adding a matching column
                // means growing this count and the indexes together.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(paras[5], "JUR_IN", jur);
                _daoImpl.AddRange(stmt, paras);
                // Zero matching rows is not treated as an error; the affected-row count is
                // discarded.
                stmt.ExecuteNonQuery();

            }
            catch (System.Exception e)
            {
                // The log shows the raw arguments under their parameter names, so a failing key
                // can be read straight from the log.
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.delete() -Data[" + SerializationUtil.GiveStringOfParas(mapParas) + "] Exception @ " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.delete() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionOriginalMileageDaoSql.delete()");

        }

        /// <summary>
        /// This method is used to get data from MCS_IR_COR_ORI_MLG Table
        /// </summary>
        public CorrectionMileageDto get(int accountNbr, short fltNbr, short fltExpCcYy,
           short fltExpMm, int corUid, string jur)
        {

            // Returns the one row that matches all six identifying values, or null when there is
            // none.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.get()");

            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Stays null unless a row is read, so callers must check for null before use.
            CorrectionMileageDto correctionMileageDto = null;
            Dictionary<string, object> mapParas = new Dictionary<string, object>();
            mapParas.Add("accountNbr", accountNbr);
            mapParas.Add("fltNbr", fltNbr);
            mapParas.Add("fltExpCcYy", fltExpCcYy);
            mapParas.Add("fltExpMm", fltExpMm);
            mapParas.Add("corUid", corUid);
            mapParas.Add("jur", jur);
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                // SQL_GET_ORI_MLG selects every column, so rsToDto can read any column it needs by
                // name.
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_GET_ORI_MLG);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(paras[5], "JUR_IN", jur);
                _daoImpl.AddRange(stmt, paras);
                rs = stmt.ExecuteReader();
                // Only the first row is read. If several rows share the six values, the rest are
                // ignored, and which one comes first is left to the database because no ORDER BY
                // is given.
                if (rs.Read())
                {
                    correctionMileageDto = rsToDto(rs);
                }
            }
            catch (System.Exception e)
            {
                // The reader is still open at this point if rsToDto failed mid-row; the finally
                // block below closes it before the wrapped exception reaches the caller.
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.get() -Data[" + SerializationUtil.GiveStringOfParas(mapParas) + "] Exception @ " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.get() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.get()");
            return correctionMileageDto;
        }

        /// <summary>
        /// This method is used to get mileage Details from MCS_IR_COR_ORI_MLG Table
        /// </summary>
        public CorrectionMileageDto[] getMileageDetails(int accountNbr, short fltNbr,
                       short fltExpCcYy, short fltExpMm, int corUid, string coutryCode)
        {

            // Lists every jurisdiction row of one correction whose jurisdiction has a code entry,
            // optionally limited to one country indicator.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.getMileageDetails()");

            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionMileageDto correctionMileageDto = null;
            // Rows are gathered in a list and turned into an array at the end, so an empty result
            // is an empty array, not null.
            List<CorrectionMileageDto> mileageDtos = new List<CorrectionMileageDto>();
            Dictionary<string, object> mapParas = new Dictionary<string, object>();
            mapParas.Add("accountNbr", accountNbr);
            mapParas.Add("fltNbr", fltNbr);
            mapParas.Add("fltExpCcYy", fltExpCcYy);
            mapParas.Add("fltExpMm", fltExpMm);
            mapParas.Add("corUid", corUid);
            mapParas.Add("coutryCode", coutryCode);
            try
            {
                string sql = "";
                // count is 1 when the country filter is added and 0 otherwise, and it sizes the
                // parameter array below. For example, a country code of "X" gives the joined query
                // plus the filter and six parameters, while null or blank gives the plain query
                // and five.
                int count = 0;
                if (StringUtil.isNotBlank(coutryCode))
                {
                    // SQL_GET_ORI_MLG_DETAILS joins CD_JUR on JUR and keeps only the CD_JUR row
                    // with the latest JUR_SRVC_TS for that jurisdiction, so the appended condition
                    // tests the current entry. Mileage rows whose JUR has no CD_JUR entry are left
                    // out. A row appears once for each CD_JUR entry that shares the latest
                    // timestamp.
                    sql = SQL_GET_ORI_MLG_DETAILS + " AND C.COUNTRY_CODE_IND= @COUNTRY_CODE_IND";
                    count++;
                }
                else
                {
                    sql = SQL_GET_ORI_MLG_DETAILS;
                }

                cnn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cnn, sql);
                // Five fixed slots plus the optional country slot. If the condition is ever
                // changed, this size and the fill below must change with it.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 5 + count);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paras[j++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[j++], "COR_UID_IN", corUid);
                // The blank test is repeated so the sixth slot is filled exactly when the SQL has
                // the @COUNTRY_CODE_IND placeholder. Both tests must stay in step, or a slot goes
                // unfilled or the placeholder goes unbound.
                if (StringUtil.isNotBlank(coutryCode))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[j++], "COUNTRY_CODE_IND", coutryCode);
                }
                _daoImpl.AddRange(stmt, paras);
                rs = stmt.ExecuteReader();
                // Every returned row becomes one DTO, in whatever order the database returns them,
                // since the query has no ORDER BY.
                while (rs.Read())
                {
                    correctionMileageDto = rsToDto(rs);
                    mileageDtos.Add(correctionMileageDto);
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.getMileageDetails() -Data[" + SerializationUtil.GiveStringOfParas(mapParas) + "] Exception @ " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.getMileageDetails() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.getMileageDetails()");
            return mileageDtos.ToArray();
        }

        /// <summary>
        /// This method is used to delete Intial Mileage values 
        /// </summary>
        public void deleteInitialValues(int accountNbr, short fltNbr,
                      short fltExpCcYy, short fltExpMm, int corUid)
        {

            // Removes all rows of one correction at once, for every jurisdiction, using the five
            // identifying values without JUR.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.deleteInitialValues()");
            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            Dictionary<string, object> mapParas = new Dictionary<string, object>();
            mapParas.Add("accountNbr", accountNbr);
            mapParas.Add("fltNbr", fltNbr);
            mapParas.Add("fltExpCcYy", fltExpCcYy);
            mapParas.Add("fltExpMm", fltExpMm);
            mapParas.Add("corUid", corUid);
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                // SQL_DEL_ORI_MLG_DETAILS has no JUR condition, so one statement clears every
                // jurisdiction of the correction. Zero matching rows is not an error.
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_DEL_ORI_MLG_DETAILS);
                // Five slots for the five placeholders; the JUR placeholder used by delete is
                // absent here, so no JUR parameter is bound.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, paras);
                stmt.ExecuteNonQuery();

            }
            catch (System.Exception e)
            {
                // The log lists the five identifying inputs, which is enough to find the
                // correction whose rows failed to delete.
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.deleteInitialValues() -Data[" + SerializationUtil.GiveStringOfParas(mapParas) + "] Exception @ " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.deleteInitialValues() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionOriginalMileageDaoSql.deleteInitialValues()");

        }

        /// <summary>
        /// This method is used to get all mileage data 
        /// based on account Nbr,fltNbr,fltExpCcYy,fltExpMm,corUid from database
        /// </summary>
        public CorrectionMileageDto[] getMileageDetailsForEod(int accountNbr,
                    short fltNbr, short fltExpCcYy, short fltExpMm,
                    int corUid, short suppNo)
        {
            // Lists the rows of one correction whose supplement number equals suppNo exactly,
            // across all jurisdictions.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.getMileageDetailsForEod()");

            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionMileageDto correctionMileageDto = null;
            List<CorrectionMileageDto> mileageDtos = new List<CorrectionMileageDto>();
            Dictionary<string, object> mapParas = new Dictionary<string, object>();
            mapParas.Add("accountNbr", accountNbr);
            mapParas.Add("fltNbr", fltNbr);
            mapParas.Add("fltExpCcYy", fltExpCcYy);
            mapParas.Add("fltExpMm", fltExpMm);
            mapParas.Add("corUid", corUid);
            mapParas.Add("suppNo", suppNo);


            try
            {

                cnn = _daoImpl.getDatabaseConnection();
                // SQL_GET_ORI_MLG_DETAILS_FOR_EOD adds SUP_NBR = @SUP_NBR_IN to the five
                // correction columns and has no jurisdiction join. Unlike getMileageDetails, it
                // therefore also returns rows whose JUR has no code entry.
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_GET_ORI_MLG_DETAILS_FOR_EOD);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[4], "COR_UID_IN", corUid);
                // suppNo is a short, matching the short read back from SUP_NBR by rsToDto.
                _daoImpl.PopulateIDbDataParameter(paras[5], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(stmt, paras);
                rs = stmt.ExecuteReader();
                // Each row becomes one DTO; with no matches an empty array is returned rather than
                // null.
                while (rs.Read())
                {
                    correctionMileageDto = rsToDto(rs);
                    mileageDtos.Add(correctionMileageDto);
                }
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.getMileageDetailsForEod() -Data[" + SerializationUtil.GiveStringOfParas(mapParas) + "] Exception @ " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.getMileageDetailsForEod() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionMileageDaoSql.getMileageDetailsForEod()");
            return mileageDtos.ToArray();
        }

        /// <summary>
        /// This method is used to get all mileage data up to the given supplement number
        /// </summary>
        public CorrectionMileageDto[] getMileageFor(int accountnumber, short fleetNumber, short fleetYear,
            short fleetMonth, short suppNbr)
        {
            // Gathers mileage rows of a fleet across every correction, up to and including a
            // supplement number.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.getMileageFor()");
            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<CorrectionMileageDto> listmileag = new List<CorrectionMileageDto>();
            // hashParam only feeds the failure log and is not used to build the command.
            Dictionary<string, object> hashParam = new Dictionary<string, object>();
            hashParam.Add("accountnumber", accountnumber);
            hashParam.Add("fleetNumber", fleetNumber);
            hashParam.Add("fleetYear", fleetYear);
            hashParam.Add("fleetMonth", fleetMonth);
            hashParam.Add("suppNbr", suppNbr);
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                // SQL_GET_MILEAGE_FOR has no COR_UID or JUR condition and compares SUP_NBR with
                // <=, so it spans every correction and jurisdiction of the fleet and expiry. For
                // example, suppNbr 3 returns rows with SUP_NBR 0, 1, 2 and 3 from any correction.
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_GET_MILEAGE_FOR);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountnumber);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fleetYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fleetMonth);
                _daoImpl.PopulateIDbDataParameter(paras[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.AddRange(stmt, paras);
                rs = stmt.ExecuteReader();
                // No ORDER BY is given, so the array order is whatever the database returns;
                // callers needing an order must sort the result themselves.
                while (rs.Read())
                {
                    CorrectionMileageDto mileageDto = null;
                    mileageDto = rsToDto(rs);
                    listmileag.Add(mileageDto);
                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.getMileageFor() -Data[" + SerializationUtil.GiveStringOfParas(hashParam) + "] Exception @ " + e);
                throw new System.Exception("Exception @" + @" CorrectionOriginalMileageDaoSql.getMileageFor() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) cnn.Close();
                }
                catch (System.Exception e)
                {
                    throw (e);
                }
            }
            logger.debug("Exiting CorrectionOriginalMileageDaoSql.getMileageFor()");
            return listmileag.ToArray();
        }

        /// <summary>
        /// This method is used to get rs into Dto
        /// </summary>
        public CorrectionMileageDto rsToDto(IDataReader rs)
        {

            // Copies the current row into a new DTO. The caller must already have advanced the
            // reader with Read(), as every caller in this class does before calling it.
            CorrectionMileageDto correctionMileageDto = new CorrectionMileageDto();


            // A null reader yields a DTO holding only default values, not null.
            if (rs != null)
            {
                int accountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                correctionMileageDto.setAccountNumber(accountNbr);
                short fltNbr = _daoImpl.getShortValue(rs, "FL_NBR");
                correctionMileageDto.setFleetNumber(fltNbr);
                short fltExpCcYy = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                correctionMileageDto.setFltExpYear(fltExpCcYy);
                short fltExpMm = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                correctionMileageDto.setFltExpMonth(fltExpMm);
                int corUid = _daoImpl.getIntValue(rs, "COR_UID");
                correctionMileageDto.setCorUid(corUid);
                string jur = _daoImpl.getStringValue(rs, "JUR");
                correctionMileageDto.setJur(jur);
                // MLG is read as a long and MLG_PERCENT as a decimal, while the effective year and
                // month are read as strings even though the fleet expiry fields are read as
                // shorts.
                long mileageNbr = _daoImpl.getLongValue(rs, "MLG");
                correctionMileageDto.setMileageNumber(mileageNbr);
                decimal mileagePercentage = _daoImpl.getDecimalValue(rs, "MLG_PERCENT");
                correctionMileageDto.setMileagePercentage(mileagePercentage);
                string mileagePlan = _daoImpl.getStringValue(rs, "MLG_PLAN_F");
                correctionMileageDto.setMileagePlan(mileagePlan);
                string mileageEffYear = _daoImpl.getStringValue(rs, "MLG_EFF_CCYY");
                correctionMileageDto.setMileageEffYear(mileageEffYear);
                string mileageEffMonth = _daoImpl.getStringValue(rs, "MLG_EFF_MM");
                correctionMileageDto.setMileageEffMonth(mileageEffMonth);
                short suppNumber = _daoImpl.getShortValue(rs, "SUP_NBR");
                correctionMileageDto.setSuppNumber(suppNumber);
                string mileageType = _daoImpl.getStringValue(rs, "MLG_TYPE_IND");
                correctionMileageDto.setMileageType(mileageType);
                // MileageTypeString is the first character of MLG_TYPE_IND; for a stored value of
                // "ABC" it is "A". If the column reads back as an empty string, Substring throws
                // and the calling read method fails and rethrows.
                string mileageShortForm = _daoImpl.getStringValue(rs, "MLG_TYPE_IND").Substring(0, 1).ToString();
                correctionMileageDto.MileageTypeString = mileageShortForm;
                // The timestamp is passed straight from the reader to the setter without a local
                // variable; it is the same LAST_UPD_TS value that insert and update bind.
                correctionMileageDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                correctionMileageDto.setLastUpdUserId(lastUpdUserId);
                // Only WORKSTATION_ID is read back of the two columns that insert adds beyond the
                // rest; OFFICE_ID stays at the DTO's default.
                correctionMileageDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            return correctionMileageDto;
        }

        /// <summary>
        /// This method is used to get Hashtable from rs 
        /// </summary>
        public Dictionary<string, CorrectionMileageDto> getCorrectionMileageDtosForTransmittal(int accountNbr, short fleetNbr,
                    short fleetExpCCYY, short fleetExpMn,
                    int corUID)
        {
            // Returns the correction's rows keyed by jurisdiction code, so a caller can look up
            // one jurisdiction's mileage directly.
            logger.debug("Entering CorrectionOriginalMileageDaoSql.getCorrectionMileageDtosForTransmittal()");
            IDbConnection cnn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            // Keyed by JUR, which SQL_GET_ALL_JUR_MLG leaves unfiltered, so the map holds one
            // entry per jurisdiction of the correction.
            Dictionary<string, CorrectionMileageDto> mapMileag = new Dictionary<string, CorrectionMileageDto>();
            Dictionary<string, object> mapParas = new Dictionary<string, object>();
            mapParas.Add("accountNbr", accountNbr);
            mapParas.Add("fltNbr", fleetNbr);
            mapParas.Add("fltExpCcYy", fleetExpCCYY);
            mapParas.Add("fltExpMm", fleetExpMn);
            mapParas.Add("corUid", corUID);
            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(cnn, SQL_GET_ALL_JUR_MLG);
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR_IN", fleetNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "FL_EXP_CCYY_IN", fleetExpCCYY);
                _daoImpl.PopulateIDbDataParameter(paras[3], "FL_EXP_MM_IN", fleetExpMn);
                _daoImpl.PopulateIDbDataParameter(paras[4], "COR_UID_IN", corUID);
                _daoImpl.AddRange(stmt, paras);
                rs = stmt.ExecuteReader();
                while (rs.Read())
                {
                    // JUR is read once for the key, and rsToDto reads it again for the DTO.
                    // Dictionary.Add throws on a repeated key, so two rows with the same JUR stop
                    // the read, and the error reaches the catch below.
                    mapMileag.Add(_daoImpl.getStringValue(rs, "JUR"), rsToDto(rs));
                }

            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in " + @" CorrectionOriginalMileageDaoSql.getCorrectionMileageDtosForTransmittal() -Data[" + SerializationUtil.GiveStringOfParas(mapParas) + "] Exception @ " + e);
                // Unlike the other methods, failures here are rethrown as DaoException rather than
                // System.Exception, so callers that catch by type must expect both kinds from this
                // class.
                throw new IRPDataLayer.Standard.Dao.DaoException("Exception @" + @" CorrectionOriginalMileageDaoSql.getCorrectionMileageDtosForTransmittal() @ " + e.Message, e);
            }
            finally
            {
                try
                {
                    if (rs != null) rs.Close();
                    if (stmt != null) stmt.Dispose();
                    if (cnn != null) { cnn.Close(); }
                }
                catch (System.Exception e)
                {
                    throw (e);
                }

            }
            logger.debug("Exiting CorrectionMileageDaoSql.getCorrectionMileageDtosForTransmittal()");
            // An empty dictionary, never null, is returned when the correction has no rows.
            return mapMileag;
        }


    }
}
