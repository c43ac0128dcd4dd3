/*
 * Stores and retrieves rows of the MCS_IR_COR_ORI_VEH_SUP_FEE table in the transaction schema,
 * mapping each row to and from a CorrectionVehicleSuppFeeDto. Every public method follows the same
 * path: get a connection from the injected IDao, build a command from one of the static SQL
 * strings, create a fixed-size parameter array, fill it in placeholder order, attach it, execute,
 * then dispose the command and close the connection in a finally block. A row is identified by
 * eight key columns (account, fee type, correction uid, fleet expiry year and month, fleet number,
 * supplement number and vehicle id), and the single-row get, update and delete all filter on those
 * eight. Only DbException is caught, logged with the input data and rethrown wrapped in a
 * DaoException; any other exception leaves the method unwrapped.
 */
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Data access class for original vehicle supplement fee rows kept under a correction. The
    /// fields it assigns in its constructor and the SCHEMA_TRANS prefix used in its SQL are not
    /// declared here, so they come from BasicDao, the only base class.
    /// </summary>
    public class CorrectionOriginalVehicleSuppFeeDaoSql : BasicDao, CorrectionOriginalVehicleSuppFeeDao
    {
        /// <summary>
        /// The IDao passed in does all provider-specific work (connections, commands, parameters
        /// and typed column reads), so this class holds no connection of its own and opens a fresh
        /// one on every call.
        /// </summary>
        public CorrectionOriginalVehicleSuppFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionOriginalVehicleSuppFeeDaoSql));
            // Marks the DAO as ready only after the IDao and logger are in place, since every
            // method uses both.
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row built from all fifteen DTO properties. A null DTO fails with a
        /// NullReferenceException on the first parameter line, which is not a DbException and so is
        /// neither logged here nor wrapped.
        /// </summary>
        public void insertCorrectionVehicleSuppFeeDto(CorrectionVehicleSuppFeeDto CorrectionVehicleSuppFeeDto)
        {
            logger.debug("Entering CorrectionOriginalVehicleSuppFeeDaoSql.insertCorrectionVehicleSuppFeeDto()"); IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                // The command text is the static insert string, whose placeholders are listed in
                // the same order as the parameters filled below.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_COR_ORI_VEH_SUP_FEE);

                // The array size must equal the number of PopulateIDbDataParameter calls that
                // follow; adding a column to the insert means raising this count, or the extra
                // index runs past the end of the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 15);

                // parameterIndex advances by one on every call, so each line takes the next slot;
                // reordering the lines changes which slot a column lands in, but not the name it
                // is given.
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", CorrectionVehicleSuppFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ADM_FEE_M", CorrectionVehicleSuppFeeDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ADM_FEE_TYPE", CorrectionVehicleSuppFeeDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COR_UID", CorrectionVehicleSuppFeeDto.CorUid);
                // The DTO property FltExpCcyy feeds the FL_EXP_CCYY column, and OriFeesM below
                // feeds ORI_FEE_M; the DTO and column names differ slightly, so map by this list
                // rather than by name.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", CorrectionVehicleSuppFeeDto.FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM", CorrectionVehicleSuppFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", CorrectionVehicleSuppFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", CorrectionVehicleSuppFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", CorrectionVehicleSuppFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", CorrectionVehicleSuppFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ORI_FEE_M", CorrectionVehicleSuppFeeDto.OriFeesM);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", CorrectionVehicleSuppFeeDto.SuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", CorrectionVehicleSuppFeeDto.VehicleId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WAIVE_F", CorrectionVehicleSuppFeeDto.WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", CorrectionVehicleSuppFeeDto.WorkStationId);
 
                // Parameters are only attached once all are filled, so a failure while populating
                // leaves the command without any.
                _daoImpl.AddRange(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // The whole DTO is rendered into the log line through SerializationUtil so the
                // failing values can be seen next to the database message.
                logger.fatal("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.insertCorrectionVehicleSuppFeeDto()-Data[" + 
                    SerializationUtil.InvokeMethods(CorrectionVehicleSuppFeeDto) + "]:" + ex.Message);
                // Callers only see DaoException from database faults; the original DbException is
                // kept as the inner exception.
                throw new DaoException("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.insertCorrectionVehicleSuppFeeDto():" + ex.Message, ex);
            }
            finally
            {
                // The finally block runs on success and on failure; each object is checked for
                // null because the connection or command may not have been created before an
                // exception.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleSuppFeeDaoSql.insertCorrectionVehicleSuppFeeDto()");
        }

        /// <summary>
        /// Looks up one row by its eight key values and returns it as a DTO, or null when no row
        /// matches. Only the first row read is mapped, so if the key matched several rows the rest
        /// would be ignored.
        /// </summary>
        public CorrectionVehicleSuppFeeDto getCorrectionVehicleSuppFeeDto(int accountNbr, string admFeeType, int corUid, short FltExpCcyy,
                                                                          short FltExpMm, short FltNbr, short SuppNbr, int VehicleId)
        {
            logger.debug("Entering CorrectionOriginalVehicleSuppFeeDaoSql.getCorrectionVehicleSuppFeeDto()");

            // The key values are collected before the try block only so that a failure can log
            // them; the dictionary is not used to build the query.
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);paras.Add("admFeeType", admFeeType);paras.Add("corUid", corUid);paras.Add("FltExpCcyy", FltExpCcyy);paras.Add("FltExpMm", FltExpMm);paras.Add("FltNbr", FltNbr);paras.Add("SuppNbr", SuppNbr);paras.Add("VehicleId", VehicleId);
            CorrectionVehicleSuppFeeDto dto = null;
            IDbConnection conn = null;  
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_COR_ORI_VEH_SUP_FEE);
 
                // Eight parameters, one per key column in the where clause, in the same order as
                // SQL_GET_MCS_IR_COR_ORI_VEH_SUP_FEE lists them.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM", FltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", FltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", SuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", VehicleId);

                _daoImpl.AddRange(cmd, parameters);

                // The query selects every column, and rsToDto reads the columns it needs by name
                // from this reader.
                dr = cmd.ExecuteReader();

                // Read returns false on an empty result, leaving dto null; that null is what the
                // caller receives for a missing row.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }

            }
            catch (DbException ex)
            {
                // Unlike the insert, only the key values are logged here, rendered from the paras
                // dictionary.
                logger.fatal("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.getCorrectionVehicleSuppFeeDto()-Data["
                    + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new DaoException("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.getCorrectionVehicleSuppFeeDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleSuppFeeDaoSql.getCorrectionVehicleSuppFeeDto()");
            // Returned after the finally block has closed the reader and connection, so the DTO
            // holds copies of the row values rather than a live reader.
            return dto;
        }

        /// <summary>
        /// Updates the fee, waiver, office, workstation and audit columns of the one row matched by
        /// the DTO's eight key properties. The key columns themselves are never changed, and an
        /// update that matches no row raises no error because the affected-row count from
        /// ExecuteNonQuery is discarded.
        /// </summary>
        public void updateCorrectionVehicleSuppFeeDto(CorrectionVehicleSuppFeeDto CorrectionVehicleSuppFeeDto)
        {
            logger.debug("Entering CorrectionOriginalVehicleSuppFeeDaoSql.updateCorrectionVehicleSuppFeeDto()"); IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_COR_ORI_VEH_SUP_FEE);

                // Fifteen parameters: seven for the set clause followed by eight for the where
                // clause, which is the order the placeholders appear in
                // SQL_UPDATE_MCS_IR_COR_ORI_VEH_SUP_FEE.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 15);

                int parameterIndex = 0;
                // The set columns come first here, unlike the insert which fills columns
                // alphabetically, to follow the placeholder order of the update statement.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ADM_FEE_M", CorrectionVehicleSuppFeeDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_TS", CorrectionVehicleSuppFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "LAST_UPD_USERID", CorrectionVehicleSuppFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "OFFICE_ID", CorrectionVehicleSuppFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ORI_FEE_M", CorrectionVehicleSuppFeeDto.OriFeesM);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WAIVE_F", CorrectionVehicleSuppFeeDto.WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "WORKSTATION_ID", CorrectionVehicleSuppFeeDto.WorkStationId);
                // From here on the values only select the row; they must equal the stored key
                // exactly, or nothing is updated.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", CorrectionVehicleSuppFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ADM_FEE_TYPE", CorrectionVehicleSuppFeeDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COR_UID", CorrectionVehicleSuppFeeDto.CorUid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", CorrectionVehicleSuppFeeDto.FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM", CorrectionVehicleSuppFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", CorrectionVehicleSuppFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", CorrectionVehicleSuppFeeDto.SuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", CorrectionVehicleSuppFeeDto.VehicleId);
 
                _daoImpl.AddRange(cmd, parameters);
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.updateCorrectionVehicleSuppFeeDto()-Data[" + 
                    SerializationUtil.InvokeMethods(CorrectionVehicleSuppFeeDto) + "]:" + ex.Message);
                throw new DaoException("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.updateCorrectionVehicleSuppFeeDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleSuppFeeDaoSql.updateCorrectionVehicleSuppFeeDto()");
        }

        /// <summary>
        /// Deletes the single row matched by all eight key values; as with update, a key that
        /// matches nothing completes without error.
        /// </summary>
        public void deleteCorrectionVehicleSuppFeeDto(int accountNbr, string admFeeType, int corUid, short FltExpCcyy, short FltExpMm, short FltNbr, short SuppNbr, int VehicleId)
        {
            logger.debug("Entering CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDto()");

            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("accountNbr", accountNbr);paras.Add("admFeeType", admFeeType);paras.Add("corUid", corUid);paras.Add("FltExpCcyy", FltExpCcyy);paras.Add("FltExpMm", FltExpMm);paras.Add("FltNbr", FltNbr);paras.Add("SuppNbr", SuppNbr);paras.Add("VehicleId", VehicleId);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_COR_ORI_VEH_SUP_FEE);

                // Eight parameters, matching the eight key placeholders of
                // SQL_DELETE_MCS_IR_COR_ORI_VEH_SUP_FEE in order.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 8);
                int parameterIndex = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_CCYY", FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_EXP_MM", FltExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "FL_NBR", FltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "SUP_NBR", SuppNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterIndex++], "VEH_ID", VehicleId);
                _daoImpl.AddRange(cmd, parameters);

                // The number of deleted rows returned by ExecuteNonQuery is ignored, so callers
                // cannot tell whether a row existed.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDto()-Data[" + SerializationUtil.GiveStringOfParas(paras)
                    + "]:" + ex.Message);
                throw new DaoException("Exception in CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDto()");
        }

        /// <summary>
        /// Removes every row belonging to one correction uid in a single statement, whatever its
        /// other key values, so it clears all supplement fee rows for that correction at once.
        /// </summary>
        public void deleteCorrectionVehicleSuppFeeDtoEOU(int corUid)
        {
            logger.debug("Entering CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDtoEOU()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            Dictionary<String, Object> paras = new Dictionary<String, Object>();
            paras.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // This statement filters on COR_UID only, so it can delete zero, one or many rows.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_COR_ORI_VEH_SUP_FEE_EOU);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                // The parameter is named COR_UID_IN to match the @COR_UID_IN placeholder, not the
                // column name used by the other methods.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "COR_UID_IN", corUid);

                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                    logger.fatal("Exception in  CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDtoEOU()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]"
                             + ex.Message);
                    throw new DaoException("Exception @ CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDtoEOU() @ " + ex.Message, ex);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CorrectionOriginalVehicleSuppFeeDaoSql.deleteCorrectionVehicleSuppFeeDtoEOU()");
        }
 
        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, using the IDao's typed
        /// getters; the caller must already have called Read so that a row is current.
        /// </summary>
        private CorrectionVehicleSuppFeeDto rsToDto(IDataReader dr)
        {
            CorrectionVehicleSuppFeeDto dto = null;
            // A null reader yields a null DTO rather than an exception.
            if (dr != null)
            {
                dto = new CorrectionVehicleSuppFeeDto();
                // Each getter matches the DTO property's type: int for account, correction uid and
                // vehicle id, short for the expiry, fleet and supplement numbers, decimal for the
                // two fee amounts, DateTime for the timestamp and string for the rest.
                dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                dto.AdmFeeM = _daoImpl.getDecimalValue(dr, "ADM_FEE_M");
                dto.AdmFeeType = _daoImpl.getStringValue(dr, "ADM_FEE_TYPE");
                dto.CorUid = _daoImpl.getIntValue(dr, "COR_UID");
                dto.FltExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                dto.FltExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                dto.FltNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.OriFeesM = _daoImpl.getDecimalValue(dr, "ORI_FEE_M");
                dto.SuppNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                dto.VehicleId = _daoImpl.getIntValue(dr, "VEH_ID");
                dto.WaiveF = _daoImpl.getStringValue(dr, "WAIVE_F");
                dto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
               
            }
            return dto;
        }

        /// <summary>
        /// Insert statement naming all fifteen columns; its placeholder list has to stay in step
        /// with the fifteen parameters filled in insertCorrectionVehicleSuppFeeDto.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_COR_ORI_VEH_SUP_FEE = "Insert into " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP_FEE\r\n" +
            "            (ACCOUNT_NBR,\r\n" +
            "             ADM_FEE_M,\r\n" +
            "             ADM_FEE_TYPE,\r\n" +
            "             COR_UID,\r\n" +
            "             FL_EXP_CCYY,\r\n" +
            "             FL_EXP_MM,\r\n" +
            "             FL_NBR,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             ORI_FEE_M,\r\n" +
            "             SUP_NBR,\r\n" +
            "             VEH_ID,\r\n" +
            "             WAIVE_F,\r\n" +
            "             WORKSTATION_ID)\r\n" +
            "            values\r\n" +
            "            (@ACCOUNT_NBR,\r\n" +
            "             @ADM_FEE_M,\r\n" +
            "             @ADM_FEE_TYPE,\r\n" +
            "             @COR_UID,\r\n" +
            "             @FL_EXP_CCYY,\r\n" +
            "             @FL_EXP_MM,\r\n" +
            "             @FL_NBR,\r\n" +
            "             @LAST_UPD_TS,\r\n" +
            "             @LAST_UPD_USERID,\r\n" +
            "             @OFFICE_ID,\r\n" +
            "             @ORI_FEE_M,\r\n" +
            "             @SUP_NBR,\r\n" +
            "             @VEH_ID,\r\n" +
            "             @WAIVE_F,\r\n" +
            "             @WORKSTATION_ID)";

        /// <summary>
        /// Single-row select filtered on the eight key columns; it returns every column, which
        /// rsToDto then picks from by name.
        /// </summary>
        private static string SQL_GET_MCS_IR_COR_ORI_VEH_SUP_FEE = "Select * from " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP_FEE\r\n" +
            "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n              and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n              and COR_UID = @COR_UID\r\n              and FL_EXP_CCYY = @FL_EXP_CCYY\r\n              and FL_EXP_MM = @FL_EXP_MM\r\n              and FL_NBR = @FL_NBR\r\n              and SUP_NBR = @SUP_NBR\r\n              and VEH_ID = @VEH_ID";

        /// <summary>
        /// Update statement whose set clause covers the seven non-key columns and whose where
        /// clause repeats the eight-column key used by the select and delete.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_COR_ORI_VEH_SUP_FEE = "Update " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP_FEE\r\n" +
            "            set ADM_FEE_M = @ADM_FEE_M,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                ORI_FEE_M = @ORI_FEE_M,\r\n" +
            "                WAIVE_F = @WAIVE_F,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
            "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n              and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n              and COR_UID = @COR_UID\r\n              and FL_EXP_CCYY = @FL_EXP_CCYY\r\n              and FL_EXP_MM = @FL_EXP_MM\r\n              and FL_NBR = @FL_NBR\r\n              and SUP_NBR = @SUP_NBR\r\n              and VEH_ID = @VEH_ID\r\n";

        /// <summary>
        /// Single-row delete on the same eight-column key as the select and update.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_COR_ORI_VEH_SUP_FEE = "Delete from " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP_FEE\r\n" +
            "            where ACCOUNT_NBR = @ACCOUNT_NBR\r\n              and ADM_FEE_TYPE = @ADM_FEE_TYPE\r\n              and COR_UID = @COR_UID\r\n              and FL_EXP_CCYY = @FL_EXP_CCYY\r\n              and FL_EXP_MM = @FL_EXP_MM\r\n              and FL_NBR = @FL_NBR\r\n              and SUP_NBR = @SUP_NBR\r\n              and VEH_ID = @VEH_ID";

        /// <summary>
        /// Bulk delete keyed on the correction uid alone, used by
        /// deleteCorrectionVehicleSuppFeeDtoEOU.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_COR_ORI_VEH_SUP_FEE_EOU = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP_FEE \r\n" +
            "                 WHERE COR_UID = @COR_UID_IN ";

    }
}
