/*
 * Saves, reads and deletes rows of the MCS_IR_TEMP_FORM_DATA table in the transaction schema,
 * using the ID1 column as the key. Each public method gets its own connection from the injected
 * IDao, builds a parameterised command through it, runs the command and closes the connection in a
 * finally block. insertTempData replaces a row: inside one transaction it runs the same
 * delete-by-ID1 statement that deleteTempData uses, then the insert. fetchTempData finds a row by
 * account, fleet, fleet expiry, supplement, form name and ID1, and maps it to a TempFormDataDto.
 * Every failure is logged with the input data, then rethrown as a new Exception that keeps the
 * original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public class TempFormDataDaoSql : BasicDao, TempFormDataDao
    {
        /// <summary>
        /// The constructor sets _daoImpl, logger and _isInitialized. Every method below uses
        /// _daoImpl to get connections, commands and parameters, and uses logger for its entry,
        /// exit and failure messages.
        /// </summary>
        public TempFormDataDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(TempFormDataDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// The statement names 20 columns and 20 placeholders. insertTempData sizes its parameter
        /// array to 20 and fills each slot by name, so adding a column means changing both the
        /// statement and that array.
        /// </summary>
        private static String SQL_INS_TMPDATA_TBL = $@"INSERT INTO {SCHEMA_TRANS}.MCS_IR_TEMP_FORM_DATA  
                                  (ACCOUNT_NBR,                              
                                   FL_EXP_CCYY,                              
                                   FL_EXP_MM,                                
                                   FL_NBR,                                   
                                   FORM_NAME,                                
                                   FROM_PROG,                                
                                   ID1,                                       
                                   IRP_EDIT,                                 
                                   IRP_FUNCTION,                             
                                   LAST_UPD_TS,                              
                                   LAST_UPD_USERID,                          
                                   SCREEN_DATA,                              
                                   SESSION_NBR,                              
                                   SUP_DESC,                                 
                                   SUP_NBR,                                  
                                   SUP_STATUS,                               
                                   TO_PROG,                                  
                                   TRANSACTION_ID,
                                   OFFICE_ID,WORKSTATION_ID)                           
                            VALUES                                           
                                  ( @ACCOUNT_NBR,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@FORM_NAME,
				@FROM_PROG,
				@ID1,
				@IRP_EDIT,
				@IRP_FUNCTION,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@SCREEN_DATA,
				@SESSION_NBR,
				@SUP_DESC,
				@SUP_NBR,
				@SUP_STATUS,
				@TO_PROG,
				@TRANSACTION_ID,
				@OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// insertTempData runs this statement inside its transaction, and deleteTempData runs it
        /// without one. It removes every row with the given ID1, and matching no rows is not
        /// treated as an error.
        /// </summary>
        private static String SQL_DELETE_TEMPDATA_TBL = $@" DELETE 
             FROM  {SCHEMA_TRANS}.MCS_IR_TEMP_FORM_DATA 
             WHERE ID1 = @ID1 ";

        /// <summary>
        /// All seven conditions must match for a row to be returned. Because the statement selects
        /// every column, fetchTempData reads the columns by name, so their order in the table does
        /// not affect the mapping.
        /// </summary>
        private static String SQL_FETCH_TEMPDATA_TBL = $@"SELECT *                          
                    FROM                                            
                    {SCHEMA_TRANS}.MCS_IR_TEMP_FORM_DATA            
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR               
                     AND FL_NBR = @FL_NBR                           
                     AND FL_EXP_CCYY = @FL_EXP_CCYY                 
                     AND FL_EXP_MM = @FL_EXP_MM                     
                     AND SUP_NBR = @SUP_NBR                         
                     AND FORM_NAME = @FORM_NAME                     
                     AND ID1 = @ID1";

        /// <summary>
        /// The statement deletes by ID1 and then inserts, which keeps one row per ID1. The two
        /// statements run in one transaction here. If the insert fails, the delete is rolled back
        /// and the exception is rethrown.
        /// </summary>
        public void insertTempData(TempFormDataDto tempFormDataDto)
        {
            logger.debug("Entering TempFormDataDaoSql.insertTempData()");
            IDbConnection cnn = null;
            IDbCommand cmdDelRecords = null;
            IDbCommand cmdCreateRecord = null;
            IDbTransaction tran = null;
            try
            {
                // One connection and one transaction are used for both the delete and the insert.
                cnn = _daoImpl.getDatabaseConnection();
                tran = cnn.BeginTransaction();

                // The command joins tran before it runs. ADO.NET providers such as SqlClient
                // reject a command on a connection that has a pending local transaction unless the
                // command's Transaction is set.
                cmdDelRecords = _daoImpl.CreateIDbCommand(cnn, SQL_DELETE_TEMPDATA_TBL);
                cmdDelRecords.Transaction = tran;

                // The one slot gets the name ID1 to match the @ID1 placeholder in
                // SQL_DELETE_TEMPDATA_TBL.
                IDbDataParameter[] dbParamsDelete = _daoImpl.CreateIDbDataParameter(cmdDelRecords, 1);
                _daoImpl.PopulateIDbDataParameter(dbParamsDelete[0], "ID1", tempFormDataDto.getId());

                _daoImpl.AddRange(cmdDelRecords, dbParamsDelete);

                // execute the statement
                cmdDelRecords.ExecuteNonQuery();

                //now create the new one

                cmdCreateRecord = _daoImpl.CreateIDbCommand(cnn, SQL_INS_TMPDATA_TBL);
                cmdCreateRecord.Transaction = tran;

                // Each of the 20 slots gets a name that matches a placeholder in
                // SQL_INS_TMPDATA_TBL. The slot order here is not the column order in the
                // statement; for example, FL_NBR is slot 1 here but the fourth column there.
                IDbDataParameter[] dbParamsCreate = _daoImpl.CreateIDbDataParameter(cmdCreateRecord, 20);
                // The account number is converted to Int32 here. A value that is not numeric or is
                // out of range throws, so nothing is inserted and the delete is rolled back.
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[0], "ACCOUNT_NBR", Convert.ToInt32((tempFormDataDto.getAccountNo())));
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[1], "FL_NBR", tempFormDataDto.getFlNbr());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[2], "FL_EXP_CCYY", tempFormDataDto.getFlExpYear());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[3], "FL_EXP_MM", tempFormDataDto.getFlExpMonth());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[4], "SUP_NBR", tempFormDataDto.getSupNbr());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[5], "FORM_NAME", tempFormDataDto.getFormName());
                // Screen data passes through AppUtil.EncodeNonAsciiCharacters before it is stored.
                // fetchTempData reads SCREEN_DATA back with getStringValue alone, so callers
                // receive the stored text as it is.
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[6], "SCREEN_DATA", AppUtil.EncodeNonAsciiCharacters(tempFormDataDto.getScreenData()));
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[7], "TO_PROG", tempFormDataDto.getToProgram());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[8], "FROM_PROG", tempFormDataDto.getFromProgram());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[9], "IRP_FUNCTION", tempFormDataDto.getIrpFunction());
                // The supplement description goes through StringUtil.trim, while the status and
                // user ID below call string.Trim directly. A null status or user ID throws here,
                // and the delete of the earlier row is rolled back.
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[10], "SUP_DESC", StringUtil.trim(tempFormDataDto.getSupDesc()));
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[11], "TRANSACTION_ID", tempFormDataDto.getTransactionId());
                // The session number also goes through Convert.ToInt32. If that conversion throws,
                // the catch block rolls back the delete, just as for the account number.
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[12], "SESSION_NBR", Convert.ToInt32(tempFormDataDto.getSessionNbr()));
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[13], "IRP_EDIT", tempFormDataDto.getIrpEdit());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[14], "SUP_STATUS", tempFormDataDto.getSupStatus().Trim());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[15], "LAST_UPD_USERID", tempFormDataDto.getLastUpdUserId().Trim());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[16], "LAST_UPD_TS", tempFormDataDto.getLastUpdTS());
                // ID1 is written from the same getId() value used by the delete, so the new row
                // takes the place of the one just removed.
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[17], "ID1", tempFormDataDto.getId());
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[18], "OFFICE_ID", tempFormDataDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParamsCreate[19], "WORKSTATION_ID", tempFormDataDto.WorkStationId);

                _daoImpl.AddRange(cmdCreateRecord, dbParamsCreate);

                // execute the statement
                cmdCreateRecord.ExecuteNonQuery();
                // The commit is reached only after both statements succeed. The removal of the old
                // row and the new row therefore become visible together.
                tran.Commit();
                // Clearing tran after the commit means the catch block won't try to roll back, and
                // the finally block won't dispose a transaction that has already been committed.
                tran = null;
            }
            catch (Exception e)
            {
                if (tran != null)
                {
                    // Any error from Rollback is swallowed, so the original exception is the one
                    // that gets logged and rethrown.
                    try { tran.Rollback(); } catch (Exception) { }
                }
                // The failure log contains the DTO's contents as rendered by
                // SerializationUtil.InvokeMethods, which gives the input that caused the failure.
                logger.fatal("Exception in  TempFormDataDaoSql.insertTempData() -Data[" + SerializationUtil.InvokeMethods(tempFormDataDto) + "] Exception @ " + e);
                throw new Exception("Exception @ TempFormDataDaoSql.insertTempData() @ " + e.Message, e);
            }
            finally
            {
                // The finally block runs on success and on failure alike. It closes the connection
                // first, then disposes both commands and, if it is still set, the transaction.
                if (cnn != null) cnn.Close();
                if (cmdCreateRecord != null) cmdCreateRecord.Dispose();
                if (cmdDelRecords != null) cmdDelRecords.Dispose();
                if (tran != null) tran.Dispose();
            }

            logger.debug("exiting TempFormDataDaoSql.insertTempData()");
        }

        /// <summary>
        /// Returns null when no row matches. Only the first matching row is read. The key fields of
        /// the DTO come from the arguments, while ID1 and the other columns come from the row.
        /// </summary>
        public TempFormDataDto fetchTempData(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, String formName, String id)
        {
            logger.debug("entering TempFormDataDaoSql.fetchTempData()");
            IDbConnection cnn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            TempFormDataDto tempFormDataDto = null;

            // The dictionary is used only to build the failure log message. Its keys are all
            // distinct, so none of the Add calls can throw.
            Dictionary<string, object> htTrans = new Dictionary<string, object>();
            htTrans.Add("accountNo", accountNo);
            htTrans.Add("fleetNo", fleetNo);
            htTrans.Add("fleetExpYear", fleetExpYear);
            htTrans.Add("fleetExpMonth", fleetExpMonth);
            htTrans.Add("suppNo", suppNo);
            htTrans.Add("formName", formName);
            htTrans.Add("ID1", id);

            try
            {
                cnn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cnn, SQL_FETCH_TEMPDATA_TBL);
                IDbDataParameter[] dbParamsList = _daoImpl.CreateIDbDataParameter(cmd, 7);

                _daoImpl.PopulateIDbDataParameter(dbParamsList[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParamsList[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParamsList[2], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(dbParamsList[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParamsList[4], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(dbParamsList[5], "FORM_NAME", formName);
                _daoImpl.PopulateIDbDataParameter(dbParamsList[6], "ID1", id);

                _daoImpl.AddRange(cmd, dbParamsList);

                dr = cmd.ExecuteReader();

                // A single if, not a loop, is used here, so any extra rows that match are ignored.
                if (dr.Read())
                {
                    tempFormDataDto = new TempFormDataDto();
                    tempFormDataDto.setAccountNo(accountNo);
                    tempFormDataDto.setFlNbr(fleetNo);
                    tempFormDataDto.setFlExpYear(fleetExpYear);
                    tempFormDataDto.setFlExpMonth(fleetExpMonth);
                    tempFormDataDto.setSupNbr(suppNo);
                    tempFormDataDto.setFormName(formName);
                    tempFormDataDto.setLastUpdUserId(_daoImpl.getStringValue(dr, "LAST_UPD_USERID"));
                    tempFormDataDto.setScreenData(_daoImpl.getStringValue(dr, "SCREEN_DATA"));
                    tempFormDataDto.setToProgram(_daoImpl.getStringValue(dr, "TO_PROG"));
                    tempFormDataDto.setFromProgram(_daoImpl.getStringValue(dr, "FROM_PROG"));
                    tempFormDataDto.setSupDesc(_daoImpl.getStringValue(dr, "SUP_DESC"));
                    // TRANSACTION_ID and SESSION_NBR are read through getIntValue. insertTempData
                    // writes SESSION_NBR as an Int32.
                    tempFormDataDto.setTransactionId(_daoImpl.getIntValue(dr, "TRANSACTION_ID"));
                    tempFormDataDto.setSessionNbr(_daoImpl.getIntValue(dr, "SESSION_NBR"));
                    tempFormDataDto.setIrpEdit(_daoImpl.getStringValue(dr, "IRP_EDIT"));
                    tempFormDataDto.setSupStatus(_daoImpl.getStringValue(dr, "SUP_STATUS"));
                    tempFormDataDto.setLastUpdTS(_daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"));
                    tempFormDataDto.setId(_daoImpl.getStringValue(dr, "ID1"));
                    tempFormDataDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                    tempFormDataDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  TempFormDataDaoSql.fetchTempData() -Data[" + SerializationUtil.GiveStringOfParas(htTrans) + "] Exception @ " + e);
                throw new Exception("Exception @ TempFormDataDaoSql.fetchTempData() @ " + e.Message, e);
            }
            finally
            {
                if (cnn != null) cnn.Close();
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting TempFormDataDaoSql.fetchTempData()");
            return tempFormDataDto;
        }

        /// <summary>
        /// Runs the delete statement as a single command with no explicit transaction, and removes
        /// every row that has this ID1.
        /// </summary>
        public void deleteTempData(String id)
        {
            logger.debug("entering TempFormDataDaoSql.deleteTempData()");

            IDbConnection cnn = null;
            IDbCommand cmd = null;

            Dictionary<string, object> htTrans = new Dictionary<string, object>();
            htTrans.Add("ID1", id);

            try
            {
                cnn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cnn, SQL_DELETE_TEMPDATA_TBL);

                IDbDataParameter dbParam = _daoImpl.CreateIDbDataParameter(cmd, 1)[0];
                _daoImpl.PopulateIDbDataParameter(dbParam, "ID1", id);
                // Here the single parameter is added straight to cmd.Parameters, not through
                // _daoImpl.AddRange as the other methods do.
                cmd.Parameters.Add(dbParam);

                // The affected-row count is ignored, so an ID1 with no row still completes without
                // error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  TempFormDataDaoSql.deleteTempData() -Data[" + SerializationUtil.GiveStringOfParas(htTrans) + "] Exception @ " + e);
                throw new Exception("Exception @ TempFormDataDaoSql.deleteTempData() @ " + e.Message, e);
            }
            finally
            {
                if (cnn != null) cnn.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting TempFormDataDaoSql.deleteTempData()");
        }
    }
}
