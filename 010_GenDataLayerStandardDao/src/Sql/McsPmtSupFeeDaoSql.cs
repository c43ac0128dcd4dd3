/*
 * Reads and writes rows of the MCS_PMT_SUP_FEE table in the SCHEMA_TRANS schema and maps each row
 * to a McsPmtSupFeeDto. Every public method takes the same path: get a connection from the
 * injected IDao, build a command from one of the static SQL strings, fill a parameter array in the
 * order the placeholders appear, execute, and for reads turn rows into DTOs through rsToDto. A row
 * is identified by five columns: ACCOUNT_NBR, ADM_FEE_TYPE, FL_EXP_CCYY, FL_NBR and SUP_NBR.
 * Database errors are logged with the call's inputs and rethrown as DaoException, and a finally
 * block releases whatever was opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// All database work goes through the IDao given to the constructor; this class only supplies
    /// SQL, parameter values and the row-to-DTO mapping.
    /// </summary>
    public class McsPmtSupFeeDaoSql : BasicDao, McsPmtSupFeeDao
    {

        /// <summary>
        /// Stores the IDao and a logger in the fields inherited from BasicDao and marks the
        /// instance initialized; the IDao must be non-null, because every method calls it before
        /// doing anything else.
        /// </summary>
        public McsPmtSupFeeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsPmtSupFeeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row whose twelve columns come from the DTO's twelve properties; the DTO must
        /// be non-null, since its properties are read before the try block can catch anything.
        /// </summary>
        public void insertMcsPmtSupFeeDto(McsPmtSupFeeDto mcsPmtSupFeeDto)
        {
            logger.debug("Entering McsPmtSupFeeDaoSql.insertMcsPmtSupFeeDto()");
            // Both handles start as null so that the finally block can tell which of them were
            // actually created when a step fails part way.
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_INSERT_MCS_PMT_SUP_FEE);
                // The count of 12 matches the twelve placeholders in SQL_INSERT_MCS_PMT_SUP_FEE;
                // adding a column means changing the SQL, this count and the fill list together,
                // or an index runs past the array.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 12);
                int i = 0;
                // The fill order follows the column order of the INSERT text, so binding works
                // whether the provider matches parameters by name or by position.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsPmtSupFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_M", mcsPmtSupFeeDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_TYPE", mcsPmtSupFeeDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsPmtSupFeeDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsPmtSupFeeDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsPmtSupFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsPmtSupFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsPmtSupFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ORI_FEE_M", mcsPmtSupFeeDto.OriFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsPmtSupFeeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WAIVE_F", mcsPmtSupFeeDto.WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsPmtSupFeeDto.WorkstationId);

                _daoImpl.AddRange(dbCommand, parameters);
                // The returned row count is discarded, so a successful insert returns normally
                // without reporting how many rows were written.
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException e)
            {
                // The log line carries the DTO's data as rendered by
                // SerializationUtil.InvokeMethods, so a failing row can be identified from the log
                // alone.
                logger.fatal("Exception in McsPmtSupFeeDaoSql.insertMcsPmtSupFeeDto()-Data[" + SerializationUtil.InvokeMethods(mcsPmtSupFeeDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPmtSupFeeDaoSql.insertMcsPmtSupFeeDto():" + e.Message, e);
            }
            finally
            {
                // Each resource is released only if it was created, so a failure inside
                // getDatabaseConnection leaves nothing to clean up here.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            // This exit message is written only on success, because a wrapped exception leaves the
            // method before reaching it.
            logger.debug("Exiting McsPmtSupFeeDaoSql.insertMcsPmtSupFeeDto()");
        }

        /// <summary>
        /// Looks up one row by its full five-column key and returns null when no row matches.
        /// </summary>
        public McsPmtSupFeeDto getMcsPmtSupFeeDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr)
        {
            logger.debug("Entering McsPmtSupFeeDaoSql.getMcsPmtSupFeeDto()");
            // This dictionary serves only the failure log, where it records the arguments the call
            // was made with.
            Dictionary<string, object> methodParas = new Dictionary<string, object>();
            methodParas.Add("accountNbr", accountNbr);
            methodParas.Add("admFeeType", admFeeType);
            methodParas.Add("flExpCcyy", flExpCcyy);
            methodParas.Add("flNbr", flNbr);
            methodParas.Add("supNbr", supNbr);
            McsPmtSupFeeDto mcsPmtSupFeeDto = null;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MCS_PMT_SUP_FEE);
                // Five parameters, one for each key column in the WHERE clause of
                // SQL_GET_MCS_PMT_SUP_FEE.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(dbCommand, parameters);
                dr = dbCommand.ExecuteReader();

                // Only the first row is read; a full key should match at most one row, and when
                // nothing matches mcsPmtSupFeeDto stays null and null is returned.
                if (dr.Read())
                {
                    mcsPmtSupFeeDto = rsToDto(dr);
                }
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in McsPmtSupFeeDaoSql.getMcsPmtSupFeeDto()-Data[" + SerializationUtil.GiveStringOfParas(methodParas) + "]:" + e.Message);
                throw new DaoException("Exception in McsPmtSupFeeDaoSql.getMcsPmtSupFeeDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed, then the reader is closed, then the connection is
                // closed; each step is skipped when that object was never created.
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsPmtSupFeeDaoSql.getMcsPmtSupFeeDto()");

            return mcsPmtSupFeeDto;
        }

        /// <summary>
        /// Returns every row that matches the account, expiry year, FL and SUP numbers, optionally
        /// narrowed to a set of fee types; the result is never null and is empty when nothing
        /// matches.
        /// </summary>
        public List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int accountNbr, List<string> admFeeType, short flExpCcyy, short flNbr, short supNbr)
        {
            logger.debug("Entering McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtos()");
            Dictionary<string, object> methodParas = new Dictionary<string, object>();
            methodParas.Add("accountNbr", accountNbr);
            // The whole list is stored as one entry, so the failure log shows it however
            // GiveStringOfParas renders a list.
            methodParas.Add("admFeeType", admFeeType);
            methodParas.Add("flExpCcyy", flExpCcyy);
            methodParas.Add("flNbr", flNbr);
            methodParas.Add("supNbr", supNbr);
            List<McsPmtSupFeeDto> mcsPmtSupFeeDtos = new List<McsPmtSupFeeDto>();
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            try
            {
                // Starts from the four-key ledger query and adds a fee-type filter only when the
                // list has items; an empty list means no filter on ADM_FEE_TYPE, not "match
                // nothing".
                String mySqlGetMcsPmtSupFee = SQL_GET_MCS_PMT_SUP_FEE_FOR_LEDGER;
                // admFeeType must be non-null; Count is read here, and the resulting
                // NullReferenceException is not a DbException, so it is not wrapped.
                if (admFeeType.Count > 0)
                {
                    List<string> admFeeTypeParas = new List<string>();
                    // One numbered placeholder per list item keeps every value a bound parameter
                    // instead of text pasted into the SQL.
                    for (int j = 0; j < admFeeType.Count; j++)
                    {
                        admFeeTypeParas.Add("@ADM_FEE_TYPE" + j);
                    }
                    // For the list ["A", "B"] this appends " AND ADM_FEE_TYPE IN ( @ADM_FEE_TYPE0,
                    // @ADM_FEE_TYPE1 )" after the last condition of the base query.
                    mySqlGetMcsPmtSupFee = mySqlGetMcsPmtSupFee + " AND ADM_FEE_TYPE IN ( " + String.Join(", ", admFeeTypeParas) + " )";
                }
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, mySqlGetMcsPmtSupFee);
                // Four fixed key parameters plus one per fee type; with ["A", "B"] that is 4 + 2 =
                // 6 entries, and with an empty list it is 4.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 4 + admFeeType.Count);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);
                // The fee-type parameters are filled last, in list order, to match where their
                // placeholders sit at the end of the SQL; the names use the same suffix j as the
                // placeholders built above.
                for (int j = 0; j < admFeeType.Count; j++)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_TYPE" + j, admFeeType[j]);
                }

                _daoImpl.AddRange(dbCommand, parameters);
                dr = dbCommand.ExecuteReader();

                // Every matching row is mapped and added; the query has no ORDER BY, so the order
                // of the list is whatever the database returns.
                while (dr.Read())
                {
                    mcsPmtSupFeeDtos.Add(rsToDto(dr));
                }
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtos()-Data[" + SerializationUtil.GiveStringOfParas(methodParas) + "]:" + e.Message);
                throw new DaoException("Exception in McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtos():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtos()");

            return mcsPmtSupFeeDtos;
        }

        /// <summary>
        /// Looks up a row by four of the five key columns, ignoring fee type, and returns only the
        /// first match, or null when there is none.
        /// </summary>
        public McsPmtSupFeeDto getMcsPmtSupFeeDtoForLedger(int accountNbr, short flExpCcyy, short flNbr, short supNbr)
        {
            logger.debug("Entering McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtoForLedger()");
            Dictionary<string, object> methodParas = new Dictionary<string, object>();
            methodParas.Add("accountNbr", accountNbr);
            methodParas.Add("flExpCcyy", flExpCcyy);
            methodParas.Add("flNbr", flNbr);
            methodParas.Add("supNbr", supNbr);
            McsPmtSupFeeDto mcsPmtSupFeeDto = null;
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_GET_MCS_PMT_SUP_FEE_FOR_LEDGER);
                // Four parameters, one for each condition in SQL_GET_MCS_PMT_SUP_FEE_FOR_LEDGER.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 4);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(dbCommand, parameters);
                dr = dbCommand.ExecuteReader();

                // Several fee types can match these four keys, and with no ORDER BY in the query
                // the database decides which row comes first and is returned here.
                if (dr.Read())
                {
                    mcsPmtSupFeeDto = rsToDto(dr);
                }
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtoForLedger()-Data[" + SerializationUtil.GiveStringOfParas(methodParas) + "]:" + e.Message);
                throw new DaoException("Exception in McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtoForLedger():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dr != null)
                {
                    dr.Close();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsPmtSupFeeDaoSql.getMcsPmtSupFeeDtoForLedger()");

            return mcsPmtSupFeeDto;
        }

        /// <summary>
        /// Rewrites the seven non-key columns of the row named by the DTO's five key properties;
        /// the key columns themselves are never changed by this method.
        /// </summary>
        public void updateMcsPmtSupFeeDto(McsPmtSupFeeDto mcsPmtSupFeeDto)
        {
            logger.debug("Entering McsPmtSupFeeDaoSql.updateMcsPmtSupFeeDto()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_UPDATE_MCS_PMT_SUP_FEE);
                // Twelve parameters: seven for the SET list followed by five for the WHERE clause,
                // in the same order as the placeholders in SQL_UPDATE_MCS_PMT_SUP_FEE.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 12);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_M", mcsPmtSupFeeDto.AdmFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsPmtSupFeeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsPmtSupFeeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsPmtSupFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ORI_FEE_M", mcsPmtSupFeeDto.OriFeeM);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WAIVE_F", mcsPmtSupFeeDto.WaiveF);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsPmtSupFeeDto.WorkstationId);
                // The key values come from the same DTO as the new values, so to change a key
                // column the row has to be deleted and inserted again.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsPmtSupFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_TYPE", mcsPmtSupFeeDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsPmtSupFeeDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsPmtSupFeeDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsPmtSupFeeDto.SupNbr);

                _daoImpl.AddRange(dbCommand, parameters);
                // The affected-row count is discarded, so an update whose key matches no row
                // returns normally without any error.
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in McsPmtSupFeeDaoSql.updateMcsPmtSupFeeDto()-Data[" + SerializationUtil.InvokeMethods(mcsPmtSupFeeDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsPmtSupFeeDaoSql.updateMcsPmtSupFeeDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsPmtSupFeeDaoSql.updateMcsPmtSupFeeDto()");
        }

        /// <summary>
        /// Deletes the row with the given five-column key; when no row matches, the call still
        /// returns normally because the row count is not checked.
        /// </summary>
        public void deleteMcsPmtSupFeeDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr)
        {
            logger.debug("Entering McsPmtSupFeeDaoSql.deleteMcsPmtSupFeeDto()");
            Dictionary<string, object> methodParas = new Dictionary<string, object>();
            methodParas.Add("accountNbr", accountNbr);
            methodParas.Add("admFeeType", admFeeType);
            methodParas.Add("flExpCcyy", flExpCcyy);
            methodParas.Add("flNbr", flNbr);
            methodParas.Add("supNbr", supNbr);
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;

            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_DELETE_MCS_PMT_SUP_FEE);
                // Five parameters, one for each key condition in SQL_DELETE_MCS_PMT_SUP_FEE.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(dbCommand, 5);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(dbCommand, parameters);
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in McsPmtSupFeeDaoSql.deleteMcsPmtSupFeeDto()-Data[" + SerializationUtil.GiveStringOfParas(methodParas) + "]:" + e.Message);
                throw new DaoException("Exception in McsPmtSupFeeDaoSql.deleteMcsPmtSupFeeDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null)
                {
                    dbCommand.Dispose();
                }
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting McsPmtSupFeeDaoSql.deleteMcsPmtSupFeeDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row, reading each column by name through the
        /// IDao's typed getters; it returns null only when the reader is null.
        /// </summary>
        private McsPmtSupFeeDto rsToDto(IDataReader dr)
        {
            // The caller must already have advanced the reader with Read, because this method
            // reads the current row and never moves the cursor.
            McsPmtSupFeeDto dto = null;
            if (dr != null)
            {
                dto = new McsPmtSupFeeDto();
                dto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                dto.AdmFeeM = _daoImpl.getDecimalValue(dr, "ADM_FEE_M");
                dto.AdmFeeType = _daoImpl.getStringValue(dr, "ADM_FEE_TYPE");
                dto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                dto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                dto.OriFeeM = _daoImpl.getDecimalValue(dr, "ORI_FEE_M");
                dto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                dto.WaiveF = _daoImpl.getStringValue(dr, "WAIVE_F");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return dto;
        }

        /// <summary>
        /// SCHEMA_TRANS is joined to each SQL string once, when the static fields are initialized,
        /// not on every call; the placeholders are named after their columns.
        /// </summary>
        private static string SQL_INSERT_MCS_PMT_SUP_FEE = @"Insert into " + SCHEMA_TRANS + @".MCS_PMT_SUP_FEE
            (ACCOUNT_NBR,
             ADM_FEE_M,
             ADM_FEE_TYPE,
             FL_EXP_CCYY,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             ORI_FEE_M,
             SUP_NBR,
             WAIVE_F,
             WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,
             @ADM_FEE_M,
             @ADM_FEE_TYPE,
             @FL_EXP_CCYY,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @ORI_FEE_M,
             @SUP_NBR,
             @WAIVE_F,
             @WORKSTATION_ID)";

        /// <summary>
        /// "Select *" is used throughout, so rsToDto depends on the result containing all twelve
        /// columns it reads by name.
        /// </summary>
        private static string SQL_GET_MCS_PMT_SUP_FEE = @"Select * from " + SCHEMA_TRANS + @".MCS_PMT_SUP_FEE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// This query omits the ADM_FEE_TYPE condition and ends with its last WHERE condition,
        /// which is why getMcsPmtSupFeeDtos can append its "AND ADM_FEE_TYPE IN" clause directly.
        /// </summary>
        private static string SQL_GET_MCS_PMT_SUP_FEE_FOR_LEDGER = @"Select * from " + SCHEMA_TRANS + @".MCS_PMT_SUP_FEE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";



        /// <summary>
        /// The SET list leaves out all five key columns, and they appear only in the WHERE clause.
        /// </summary>
        private static string SQL_UPDATE_MCS_PMT_SUP_FEE = @"Update " + SCHEMA_TRANS + @".MCS_PMT_SUP_FEE
            set ADM_FEE_M = @ADM_FEE_M,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                ORI_FEE_M = @ORI_FEE_M,
                WAIVE_F = @WAIVE_F,
                WORKSTATION_ID = @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Every key column is compared for equality, so one call removes the rows with exactly
        /// that five-column key.
        /// </summary>
        private static string SQL_DELETE_MCS_PMT_SUP_FEE = @"Delete from " + SCHEMA_TRANS + @".MCS_PMT_SUP_FEE
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";

    }
}
